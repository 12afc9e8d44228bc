/*
 * Holds the fonts, layout, caption visibility and spacing settings of a draggable result area and
 * round-trips them through XML. LoadFromXml builds an instance from a child element of the given
 * parent, or from built-in values when that element is absent. SaveToXml writes the same child
 * element and attribute names the loader reads, so a saved node can be loaded back. The instance
 * needs both fonts and a layout before saving.
 */
using System.Drawing;
using System.Xml;
using Obremex.CommonLib.IO;

namespace Obremex.LuckyDraw
{
    public class LuckyResultArea : DragObject
    {
        private LuckyFont captionFont;
        private LuckyFont nameFont;
        private LuckyLayout layout;
        private bool isShowCaption;
        private int spaceCaptionName;
        private int spaceName;
        /// <summary>
        /// Only Layout gets a value here; the two fonts stay null until they are assigned or
        /// loaded.
        /// </summary>
        public LuckyResultArea()
        {
            this.Layout = new LuckyLayout();
        }

        public LuckyFont CaptionFont
        {
            get { return this.captionFont; }
            set { this.captionFont = value; }
        }

        public LuckyFont NameFont
        {
            get { return this.nameFont; }
            set { this.nameFont = value; }
        }

        public LuckyLayout Layout
        {
            get { return this.layout; }
            set { this.layout = value; }
        }

        public bool IsShowCaption
        {
            get { return this.isShowCaption; }
            set { this.isShowCaption = value; }
        }

        public int SpaceCaptionName
        {
            get { return this.spaceCaptionName; }
            set { this.spaceCaptionName = value; }
        }

        public int SpaceName
        {
            get { return this.spaceName; }
            set { this.spaceName = value; }
        }

        /// <summary>
        /// Looks up name as an XPath relative to parentNode. With no match, the built-in branch
        /// runs, which keeps the empty layout made by the constructor.
        /// </summary>
        public static LuckyResultArea LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyResultArea area = new LuckyResultArea();

            XmlNode baseNode = parentNode.SelectSingleNode(name);
            if (baseNode == null)
            {
                area.CaptionFont = new LuckyFont
                {
                    Color = Color.Yellow,
                    Family = "方正细黑一简体",
                    Size = 36f,
                    Style = FontStyle.Regular,
                    Weight = FontStyle.Regular
                };
                area.NameFont = new LuckyFont
                {
                    Color = Color.Yellow,
                    Family = "方正细黑一简体",
                    Size = 24f,
                    Style = FontStyle.Regular,
                    Weight = FontStyle.Regular
                };
                // These spacings (10 and 5) differ from the 50 and 10 passed as last arguments to
                // the attribute readers in the branch below.
                area.IsShowCaption = true;
                area.SpaceCaptionName = 10;
                area.SpaceName = 5;
            }
            else
            {
                area.CaptionFont = LuckyFont.LoadFromXml(baseNode, "CaptionFont");
                area.NameFont = LuckyFont.LoadFromXml(baseNode, "NameFont");
                // Replaces the layout made by the constructor with the loaded one.
                area.Layout = LuckyLayout.LoadFromXml(baseNode, "LuckyLayout");
                area.IsShowCaption = Xml.ReadBoolAttributeValue(baseNode, "IsShowCaption", true);
                area.SpaceCaptionName = Xml.ReadIntAttributeValue(baseNode, "SpaceCaptionName", 50);
                area.SpaceName = Xml.ReadIntAttributeValue(baseNode, "SpaceName", 10);
            }

            return area;
        }

        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            // CreateElement does not attach the element to the document; the caller must append
            // the returned node.
            XmlNode areaNode = document.CreateElement(name);

            // CaptionFont, NameFont and Layout are used without checks, so each must be set. The
            // children are written in this order: caption font, name font, layout.
            XmlNode captionFontNode = this.CaptionFont.SaveToXml(document, "CaptionFont");
            areaNode.AppendChild(captionFontNode);

            XmlNode nameFontNode = this.NameFont.SaveToXml(document, "NameFont");
            areaNode.AppendChild(nameFontNode);

            XmlNode layoutNode = this.Layout.SaveToXml(document, "LuckyLayout");
            areaNode.AppendChild(layoutNode);

            Xml.WriteBoolAttributeValue(document, areaNode, "IsShowCaption", this.IsShowCaption);
            Xml.WriteIntAttributeValue(document, areaNode, "SpaceCaptionName", this.SpaceCaptionName);
            Xml.WriteIntAttributeValue(document, areaNode, "SpaceName", this.SpaceName);

            return areaNode;
        }
    }
}
