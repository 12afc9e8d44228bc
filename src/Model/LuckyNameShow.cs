using System;
using System.Xml;
using Obremex.CommonLib.IO;

namespace Obremex.LuckyDraw.Model
{
    /// <summary>
    /// 名单显示隐私设置：从一端起用 * 遮住若干个字
    /// </summary>
    public class LuckyNameShow
    {
        /// <summary>
        /// 遮住的字数，0 表示不遮
        /// </summary>
        public int HideCount { get; set; }
        /// <summary>
        /// 从哪一端数起："Right" 从末尾，其他非空值从开头，空表示不遮
        /// </summary>
        public string HideDirection { get; set; }

        public LuckyNameShow()
        {
            HideCount = 0;
            HideDirection = "";
        }

        /// <summary>
        /// Replaces HideCount characters (at most the whole text) with '*', counted from the end when HideDirection
        /// is "Right" and from the start otherwise; text is returned unchanged when nothing is set.
        /// </summary>
        public string HideString(string text)
        {
            if (string.IsNullOrEmpty(text) || HideCount <= 0 || string.IsNullOrEmpty(HideDirection))
            {
                return text;
            }

            int count = Math.Min(HideCount, text.Length);
            string mask = new string('*', count);
            if (string.Equals(HideDirection, "Right", StringComparison.OrdinalIgnoreCase))
            {
                return text.Substring(0, text.Length - count) + mask;
            }
            return mask + text.Substring(count);
        }

        /// <summary>
        /// Reads the child element called name; a missing element gives a setting that hides nothing.
        /// </summary>
        public static LuckyNameShow LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyNameShow show = new LuckyNameShow();
            XmlNode node = parentNode.SelectSingleNode(name);
            if (node != null)
            {
                show.HideCount = Xml.ReadIntAttributeValue(node, "HideCount", 0);
                show.HideDirection = Xml.ReadStringAttributeValue(node, "HideDirection", "");
            }
            return show;
        }

        /// <summary>
        /// Builds the element without attaching it; the caller appends it.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode node = document.CreateElement(name);
            Xml.WriteIntAttributeValue(document, node, "HideCount", this.HideCount);
            Xml.WriteStringAttributeValue(document, node, "HideDirection", this.HideDirection);
            return node;
        }
    }
}
