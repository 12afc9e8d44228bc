/*
 * Reads and writes the background music name as a Name attribute on an XML element; SaveToXml
 * creates that element under the given name, and LoadFromXml finds it as a child of the node
 * passed in.
 */
using System.Linq;
using System.Xml;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 为LuckyMusic类型提供操作方法
    /// </summary>
    public class LuckyMusic
    {
        /// <summary>
        /// 背景音乐
        /// </summary>
        public string Name { get; set; }
        public static LuckyMusic LoadFromXml(XmlNode node,string name)
        {
            LuckyMusic music = new LuckyMusic();
            XmlNode n = node.SelectSingleNode(name);
            // A missing child node yields an empty name rather than null.
            if (n == null)
            {
                music.Name ="";
                return music;
            }

            XmlAttribute musicAttribute = n.Attributes["Name"];
            // An element without a Name attribute leaves Name null.
            if (musicAttribute != null)
            {
                music.Name = musicAttribute.Value;
            }

            return music;
        }
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode node = document.CreateElement(name);

            XmlAttribute musicAttribute = document.CreateAttribute("Name");
            musicAttribute.Value = this.Name;
            node.Attributes.Append(musicAttribute);

            return node;
        }
    }
}
