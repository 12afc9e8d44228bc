using System.Xml;
using Obremex.CommonLib.IO;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 图片，只记文件名
    /// </summary>
    public class LuckyImage
    {
        /// <summary>
        /// 图片文件名
        /// </summary>
        public string Name { get; set; }

        public LuckyImage()
        {
            Name = "";
        }

        /// <summary>
        /// Reads the child element called name; a missing element gives an image with an empty name.
        /// </summary>
        public static LuckyImage LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyImage image = new LuckyImage();
            XmlNode node = parentNode.SelectSingleNode(name);
            if (node != null)
            {
                image.Name = Xml.ReadStringAttributeValue(node, "Name", "");
            }
            return image;
        }

        /// <summary>
        /// Builds the element without attaching it; the caller appends it.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode node = document.CreateElement(name);
            Xml.WriteStringAttributeValue(document, node, "Name", this.Name);
            return node;
        }
    }
}
