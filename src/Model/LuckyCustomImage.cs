using System.Xml;

namespace Obremex.LuckyDraw.Model
{
    /// <summary>
    /// 自定义图片及其布局
    /// </summary>
    public class LuckyCustomImage
    {
        /// <summary>
        /// 图片，未选图片时为 null
        /// </summary>
        public LuckyImage Image { get; set; }
        /// <summary>
        /// 图片布局
        /// </summary>
        public LuckyLayout Layout { get; set; }

        public LuckyCustomImage()
        {
            Layout = new LuckyLayout();
        }

        /// <summary>
        /// Reads the child element called name; a missing element gives no image and a default layout.
        /// </summary>
        public static LuckyCustomImage LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyCustomImage customImage = new LuckyCustomImage();
            XmlNode node = parentNode.SelectSingleNode(name);
            if (node != null)
            {
                if (node.SelectSingleNode("Image") != null)
                {
                    customImage.Image = LuckyImage.LoadFromXml(node, "Image");
                }
                customImage.Layout = LuckyLayout.LoadFromXml(node, "Layout");
            }
            return customImage;
        }

        /// <summary>
        /// Builds the element without attaching it; the image is written only when set.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode node = document.CreateElement(name);
            if (this.Image != null)
            {
                node.AppendChild(this.Image.SaveToXml(document, "Image"));
            }
            if (this.Layout != null)
            {
                node.AppendChild(this.Layout.SaveToXml(document, "Layout"));
            }
            return node;
        }
    }
}
