/*
 * Holds a title's text, font, scroll flag and layout, and moves them to and from XML. LoadFromXml
 * reads a named child of a given parent node. SaveToXml builds an element with that name. Clone
 * makes a copy, cloning the layout and, when present, the font. Caption and is_scroll are stored
 * as attributes, while font and layout become child elements whose names, "font" and "layout",
 * match the names LoadFromXml looks up. Font may be null, so cloning and saving skip it in that
 * case.
 */
using System;
using System.Drawing;
using System.Xml;
using Obremex.CommonLib.IO;

namespace Obremex.LuckyDraw
{
    public class LuckyTitle : DragObject
    {
        private String caption;
        /// <summary>
        /// 标题文本
        /// </summary>
        public String Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        private LuckyFont font;
        /// <summary>
        /// 标题字体
        /// </summary>
        public LuckyFont Font
        {
            get { return font; }
            set { font = value; }
        }

        private bool isScroll;
        /// <summary>
        /// 标题是否需要滚动
        /// </summary>
        public bool IsScroll
        {
            get { return isScroll; }
            set { isScroll = value; }
        }

        private LuckyLayout layout;
        /// <summary>
        /// 标题位置
        /// </summary>
        public LuckyLayout Layout
        {
            get { return layout; }
            set { layout = value; }
        }


        /// <summary>
        /// Layout is created up front because Clone calls Layout.Clone without checking for null,
        /// while Font is left null until set or loaded.
        /// </summary>
        public LuckyTitle()
        {
            Layout = new LuckyLayout();
        }

        public LuckyTitle Clone()
        {
            LuckyTitle model = new LuckyTitle();
            model.Caption = this.Caption;
            model.IsScroll = this.IsScroll;
            model.Layout = this.Layout.Clone();
            if(this.Font!=null)
            {
                model.Font = this.Font.Clone();
            }
            
            return model;
        }

 
        public static LuckyTitle LoadFromXml(XmlNode node, String name)
        {
            LuckyTitle title = new LuckyTitle();
            XmlNode p = node.SelectSingleNode(name);
            // When the named child is absent, the result is a blank, non-scrolling title with a
            // fresh default layout, and Font stays null.
            if (p == null)
            {
                title.Caption = "";
                title.IsScroll = false;
                title.Layout = new LuckyLayout();
            }
            else
            {
                XmlAttribute attr = p.Attributes["caption"];
                // A missing caption attribute leaves Caption null, unlike the missing-node case
                // above, which sets it to an empty string.
                if (attr != null)
                {
                    title.Caption = attr.Value;
                }
                title.Font = LuckyFont.LoadFromXml(p, "font");
                // false is passed as the fallback for is_scroll.
                title.IsScroll = Xml.ReadBoolAttributeValue(p, "is_scroll", false);
                title.Layout = LuckyLayout.LoadFromXml(p, "layout");
            }
            return title;
        }


        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode node = document.CreateElement(name);
            //caption
            XmlAttribute attr = document.CreateAttribute("caption");
            attr.Value = this.Caption;
            node.Attributes.Append(attr);
            //font
            if (this.Font != null)
            {
                // The child element is named "font" here, the same name LoadFromXml passes to
                // LuckyFont.LoadFromXml.
                XmlNode fontnode = this.Font.SaveToXml(document, "font");
                node.AppendChild(fontnode);
            }
            //is_scroll
            Xml.WriteBoolAttributeValue(document, node, "is_scroll", this.IsScroll);
            //layout
            if (this.Layout != null)
            {
                XmlNode layoutNode = this.Layout.SaveToXml(document, "layout");
                node.AppendChild(layoutNode);
            }

            return node;
        }
    }

}
