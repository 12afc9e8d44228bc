using System.Xml;
using System.Drawing;
using Obremex.LuckyDraw.Const;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 大转盘转机控制描述
    /// </summary>
    public class LuckyLogo
    {
        private LuckyLayout _Layout;
        /// <summary>
        /// 布局
        /// </summary>
        public LuckyLayout Layout
        {
            get { return _Layout; }
            set { _Layout = value; }
        }

        private LuckyImage _Image;
        /// <summary>
        /// 图片
        /// </summary>
        public LuckyImage Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public LuckyLogo()
        {
            // Layout and Image get defaults in the constructor, so a logo can be saved without
            // having been loaded from XML.
            this.Layout = new LuckyLayout();
            this.Image = new LuckyImage();
        }

        /// <summary>
        /// 从Xml中创建
        /// </summary>
        /// <param name="parentNode">父节点</param>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public static LuckyLogo LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyLogo instance = new LuckyLogo();
            XmlNode node = parentNode.SelectSingleNode(name);
            // With no matching node, the logo keeps its default layout and an Image with no name.
            if (node != null)
            {
                instance.Layout = LuckyLayout.LoadFromXml(node, "Layout");
                instance.Image = LuckyImage.LoadFromXml(node, "Image");
            }
            return instance;
        }

        /// <summary>
        /// 保存到Xml中
        /// </summary>
        /// <param name="document">Xml文档</param>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            // Child names "Layout" and "Image" must match those read by LoadFromXml.
            XmlElement element = document.CreateElement(name);

            XmlNode node = this.Layout.SaveToXml(document, "Layout");
            element.AppendChild(node);

            node = this.Image.SaveToXml(document, "Image");
            element.AppendChild(node);

            return element;
        }
    }
}
