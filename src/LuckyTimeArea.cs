/*
 * Derives from DragObject and holds a font and a layout, which it loads from and saves to a named
 * XML element.
 */
using System.Drawing;
using System.Xml;
using Obremex.CommonLib.IO;

namespace Obremex.LuckyDraw
{
    public class LuckyTimeArea : DragObject
    {
        private LuckyFont font;
        public LuckyFont Font
        {
            get { return font; }
            set { font = value; }
        }

        private LuckyLayout layout;
        public LuckyLayout Layout
        {
            get { return layout; }
            set { layout = value; }
        }

        /// <summary>
        /// Layout always gets a default, so it is set even when LoadFromXml finds no element. Font
        /// has no default and must be assigned before SaveToXml.
        /// </summary>
        public LuckyTimeArea()
        {
            Layout = new LuckyLayout();
        }

        public static LuckyTimeArea LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyTimeArea ret = new LuckyTimeArea();

            XmlNode node = parentNode.SelectSingleNode(name);
            // Without the element, Font becomes a fixed yellow 36-point font and Layout keeps the
            // constructor default.
            if (node == null)
            {
                ret.Font = new LuckyFont() { Color = Color.Yellow, Family = Str.str130, Size = 36F, Style = FontStyle.Regular, Weight = FontStyle.Regular };
            }
            else
            {
                ret.Font = LuckyFont.LoadFromXml(node, Str.str131);
                ret.Layout = LuckyLayout.LoadFromXml(node, Str.str132);
            }
            return ret;
        }

        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode node = document.CreateElement(name);

            // Both children are appended without null checks, so Font and Layout must each be set
            // and serialize to a node.
            XmlNode childNode = this.Font.SaveToXml(document, Str.str133);
            node.AppendChild(childNode);

            childNode = this.Layout.SaveToXml(document, Str.str134);
            node.AppendChild(childNode);

            return node;
        }
    }
}
