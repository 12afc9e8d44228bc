/*
 * Holds the prize image and title for one lucky-draw item and moves them to and from XML.
 * LoadFromXml reads a named child node and builds both parts from its Image and Title children, or
 * falls back to defaults when that child is absent. SaveToXml writes the same two children back in
 * the same order, so a saved element loads again through the same path.
 */
using System.Xml;
using System.Drawing;
using Obremex.LuckyDraw.Const;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 大转盘抽奖项控制描述类
    /// </summary>
    public class LuckyItemDescription
    {
        private LuckyPrizeImage _Image;
        /// <summary>
        /// 图片
        /// </summary>
        public LuckyPrizeImage Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

        private LuckyTitle _Title;
        /// <summary>
        /// 标题
        /// </summary>
        public LuckyTitle Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        /// <summary>
        /// 从Xml中载入
        /// </summary>
        /// <param name="parentNode">父Xml节点</param>
        /// <param name="name">子节点名称</param>
        /// <returns></returns>
        public static LuckyItemDescription LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyItemDescription instance = new LuckyItemDescription();
            XmlNode node = parentNode.SelectSingleNode(name);
            // When the named child is missing, the item still gets a non-null Image and Title,
            // since SaveToXml calls into both without checks.
            if (node == null)
            {
                instance.Image = new LuckyPrizeImage();
                instance.Image.Layout.RectAuto.Width = 300;
                instance.Image.Layout.RectAuto.Height = 300;
                instance.Title = new LuckyTitle();
            }
            else
            {
                instance.Image = LuckyPrizeImage.LoadFromXml(node, "Image");
                instance.Title = LuckyTitle.LoadFromXml(node, "Title");
            }
            return instance;
        }

        /// <summary>
        /// 保存到Xml
        /// </summary>
        /// <param name="document">Xml文档</param>
        /// <param name="name">子节点名称</param>
        /// <returns></returns>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            // Image and Title must both be set before saving; LoadFromXml sets both on every path.
            XmlElement element = document.CreateElement(name);

            XmlNode node = this.Image.SaveToXml(document, "Image");
            element.AppendChild(node);

            node = this.Title.SaveToXml(document, "Title");
            element.AppendChild(node);

            return element;
        }
    }
}
