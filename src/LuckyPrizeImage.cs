/*
 * Holds the layout of the prize picture as a draggable object and moves it to and from XML.
 * SaveToXml writes an element with the given name that wraps a "PrizeImage" child, and LoadFromXml
 * reads that same shape back from under a parent node. After loading, the width and height are not
 * left at zero: each one falls back to 300.
 */
using System.Xml;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 奖品图片布局
    /// </summary>
    public class LuckyPrizeImage : DragObject
    {
        private LuckyLayout _Layout;

        public LuckyPrizeImage()
        {
            // Starts with an empty layout, so Layout is set before any load or save.
            _Layout = new LuckyLayout();
        }

        /// <summary>
        /// 图片布局
        /// </summary>
        public LuckyLayout Layout
        {
            get
            {
                return _Layout;
            }
            set
            {
                _Layout = value;
            }
        }

        /// <summary>
        /// 加载
        /// </summary>
        public static LuckyPrizeImage LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyPrizeImage luckyImage = new LuckyPrizeImage();
            XmlNode node = parentNode.SelectSingleNode(name);
            // With no element of that name, the image gets a 300 by 300 default layout.
            if (node == null)
            {
                luckyImage.Layout.RectAuto.Width = 300;
                luckyImage.Layout.RectAuto.Height = 300;
            }
            else
            {
                luckyImage.Layout = LuckyLayout.LoadFromXml(node, "PrizeImage");

                if (luckyImage.Layout.RectAuto.Width == 0)
                {
                    luckyImage.Layout.RectAuto.Width = 300;
                }
                if (luckyImage.Layout.RectAuto.Height == 0)
                {
                    luckyImage.Layout.RectAuto.Height = 300;
                }
            }
            return luckyImage;
        }

        /// <summary>
        /// 保存
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode parentNode = document.CreateElement(name);
            XmlNode node = Layout.SaveToXml(document, "PrizeImage");
            parentNode.AppendChild(node);

            return parentNode;
        }
    }
}
