using System.Drawing;
using System.Xml;
using Obremex.CommonLib.IO;

namespace Obremex.LuckyDraw.Model
{
    /// <summary>
    /// 名单表格背景效果
    /// </summary>
    public class LuckyBGEffect
    {
        /// <summary>
        /// 背景颜色（可带透明度）
        /// </summary>
        public Color BGColor { get; set; }
        /// <summary>
        /// 是否显示半透明背景
        /// </summary>
        public bool IsShowBGAlpha { get; set; }

        public LuckyBGEffect()
        {
            BGColor = Color.FromArgb(128, Color.White);
            IsShowBGAlpha = false;
        }

        /// <summary>
        /// Reads the child element called name; a missing element gives the constructor's values.
        /// </summary>
        public static LuckyBGEffect LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyBGEffect effect = new LuckyBGEffect();
            XmlNode node = parentNode.SelectSingleNode(name);
            if (node != null)
            {
                effect.BGColor = Color.FromArgb(Xml.ReadIntAttributeValue(node, "BGColor", effect.BGColor.ToArgb()));
                effect.IsShowBGAlpha = Xml.ReadBoolAttributeValue(node, "IsShowBGAlpha", false);
            }
            return effect;
        }

        /// <summary>
        /// Builds the element without attaching it; the caller appends it.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode node = document.CreateElement(name);
            Xml.WriteIntAttributeValue(document, node, "BGColor", this.BGColor.ToArgb());
            Xml.WriteBoolAttributeValue(document, node, "IsShowBGAlpha", this.IsShowBGAlpha);
            return node;
        }
    }
}
