/*
 * Holds one font setting, the constructor's defaults, and its round trip to an XML element.
 * LoadFromXml starts from those defaults and replaces each attribute that is present and parses.
 * SaveToXml writes the same attribute names, so a saved element reads back to equal values. Size
 * is written and read in invariant culture so that its decimal point survives any locale.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Xml;
using Obremex.CommonLib.IO;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 字体设置
    /// </summary>
    public class LuckyFont
    {
        /// <summary>
        /// 字体名称
        /// </summary>
        public string Family { get; set; }
        /// <summary>
        /// 字号
        /// </summary>
        public float Size { get; set; }
        /// <summary>
        /// 样式
        /// </summary>
        public FontStyle Style { get; set; }
        /// <summary>
        /// 粗细，绘制时与 Style 合并
        /// </summary>
        public FontStyle Weight { get; set; }
        /// <summary>
        /// 颜色
        /// </summary>
        public Color Color { get; set; }
        /// <summary>
        /// 是否使用 ClearType
        /// </summary>
        public bool ClearType { get; set; }

        public LuckyFont()
        {
            Family = Obremex.Lotteries.Const.DefaultFontValue.FontFamily;
            Size = 12f;
            Style = FontStyle.Regular;
            Weight = FontStyle.Regular;
            Color = Color.Yellow;
            ClearType = false;
        }

        public LuckyFont Clone()
        {
            // The shallow copy is independent of the original, because every member is a string,
            // float, bool, enum or Color.
            return (LuckyFont)this.MemberwiseClone();
        }

        /// <summary>
        /// Reads the child element called name; a missing element or attribute keeps the constructor's value.
        /// </summary>
        public static LuckyFont LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyFont font = new LuckyFont();
            XmlNode node = parentNode.SelectSingleNode(name);
            if (node == null)
            {
                return font;
            }

            font.Family = Xml.ReadStringAttributeValue(node, "Family", font.Family);
            float size;
            // Size must parse in invariant culture and be above zero. For example, "10.5" gives
            // 10.5, while "0" or "abc" keeps 12.
            if (float.TryParse(Xml.ReadStringAttributeValue(node, "Size", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out size) && size > 0)
            {
                font.Size = size;
            }
            FontStyle style;
            // Enum.TryParse accepts the comma-joined names that FontStyle.ToString writes, such as
            // "Bold, Italic". Empty text fails and keeps the default.
            if (Enum.TryParse(Xml.ReadStringAttributeValue(node, "Style", ""), out style))
            {
                font.Style = style;
            }
            if (Enum.TryParse(Xml.ReadStringAttributeValue(node, "Weight", ""), out style))
            {
                font.Weight = style;
            }
            // Color is stored as one ARGB integer, so alpha survives the round trip.
            font.Color = Color.FromArgb(Xml.ReadIntAttributeValue(node, "Color", font.Color.ToArgb()));
            font.ClearType = Xml.ReadBoolAttributeValue(node, "ClearType", false);

            return font;
        }

        /// <summary>
        /// Builds the element without attaching it; the caller appends it under the node later given to LoadFromXml.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode node = document.CreateElement(name);

            Xml.WriteStringAttributeValue(document, node, "Family", this.Family);
            // Written in invariant culture to match the parse in LoadFromXml.
            Xml.WriteStringAttributeValue(document, node, "Size", this.Size.ToString(CultureInfo.InvariantCulture));
            Xml.WriteStringAttributeValue(document, node, "Style", this.Style.ToString());
            Xml.WriteStringAttributeValue(document, node, "Weight", this.Weight.ToString());
            Xml.WriteIntAttributeValue(document, node, "Color", this.Color.ToArgb());
            Xml.WriteBoolAttributeValue(document, node, "ClearType", this.ClearType);

            return node;
        }
    }
}
