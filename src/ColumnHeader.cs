/*
 * Holds the column layout of a table: a list of ExtendColumn entries plus row height, font, header
 * visibility, and row and column spacing. It moves these settings to and from XML. LoadFromXml
 * reads a named child element and builds up to ten columns through ExtendColumn.LoadFromXml, or
 * builds a fixed default set when the element is absent. SaveToXml writes the same settings back
 * under a new element. GetKeyColumnName finds the column whose data source refers to the
 * configured database key.
 */
using System.Collections.Generic;
using System.Xml;
using Obremex.CommonLib.IO;
using System.Drawing;
using Obremex.LuckyDraw.BLL;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 扩展栏位组
    /// </summary>
    public class ColumnHeader
    {
        /// <summary>
        /// Column order matters, because SaveToXml numbers elements by list position and
        /// GetKeyColumnName returns the first match.
        /// </summary>
        private List<ExtendColumn> extendColumns;
        /// <summary>
        /// 扩展栏位
        /// </summary>
        public List<ExtendColumn> ExtendColumns
        {
            get { return extendColumns; }
            set { extendColumns = value; }
        }

        private int rowHeight;
        /// <summary>
        /// 行高
        /// </summary>
        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; }
        }

        private LuckyFont font;
        /// <summary>
        /// 字体
        /// </summary>
        public LuckyFont Font
        {
            get { return font; }
            set { font = value; }
        }

        private bool isShowHeader;
        /// <summary>
        /// 是否显示标题
        /// </summary>
        public bool IsShowHeader
        {
            get { return isShowHeader; }
            set { isShowHeader = value; }
        }

        private int colSpace;
        /// <summary>
        /// 列间距
        /// </summary>
        public int ColSpace
        {
            get { return colSpace; }
            set { colSpace = value; }
        }

        /// <summary>
        /// Stored and read through the RowSpace property, which the XML loader defaults to 1.
        /// </summary>
        private int lineSpace;
        /// <summary>
        /// 行间距
        /// </summary>
        public int RowSpace
        {
            get { return lineSpace; }
            set { lineSpace = value; }
        }

        /// <summary>
        /// Starts with an empty column list so that the loader and callers can add to it at once.
        /// The other settings keep their type defaults until set.
        /// </summary>
        public ColumnHeader()
        {
            ExtendColumns = new List<ExtendColumn>();
        }

        /// <summary>
        /// 获取dbkey列的名称
        /// </summary>
        /// <returns></returns>
        public string GetKeyColumnName()
        {
            // Scans in list order and returns the Name of the first column whose IsKey is true, so
            // with several key columns only the first counts. An empty list or no match gives an
            // empty string.
            foreach (ExtendColumn eoc in ExtendColumns)
            {
                if (eoc.IsKey)
                {
                    return eoc.Name;
                }
            }

            return "";
        }

        /// <summary>
        /// 从XML中初始化
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static ColumnHeader LoadFromXml(XmlNode parentNode, string name)
        {
            ColumnHeader ret = new ColumnHeader();
            XmlNode node = parentNode.SelectSingleNode(name);
            

            // Default layout: six visible columns of width 1, then four hidden, unnamed columns of
            // width 0, ten in all, with row height 100 and a yellow 24-point font. RowSpace and
            // ColSpace are not set here and stay 0, while the XML path defaults them to 1.
            if (node == null)
            {
                ret.ExtendColumns.Add(new ExtendColumn() { Name = Str.str101, Width = 1, IsShow = true, DataFrom = Str.str102 });
                ret.ExtendColumns.Add(new ExtendColumn() { Name = Str.str103, Width = 1, IsShow = true, DataFrom = Str.str104 });
                ret.ExtendColumns.Add(new ExtendColumn() { Name = Str.str105, Width = 1, IsShow = true, DataFrom = Str.str106 });
                ret.ExtendColumns.Add(new ExtendColumn() { Name = Str.str107, Width = 1, IsShow = true, DataFrom = Str.str108 });
                ret.ExtendColumns.Add(new ExtendColumn() { Name = Str.str109, Width = 1, IsShow = true, DataFrom = Str.str110 });
                ret.ExtendColumns.Add(new ExtendColumn() { Name = Str.str111, Width = 1, IsShow = true, DataFrom = Str.str112 });
                ret.ExtendColumns.Add(new ExtendColumn() { Name = "", Width = 0, IsShow = false, DataFrom = Str.str113 });
                ret.ExtendColumns.Add(new ExtendColumn() { Name = "", Width = 0, IsShow = false, DataFrom = Str.str114 });
                ret.ExtendColumns.Add(new ExtendColumn() { Name = "", Width = 0, IsShow = false, DataFrom = Str.str115 });
                ret.ExtendColumns.Add(new ExtendColumn() { Name = "", Width = 0, IsShow = false, DataFrom = Str.str116 });
                ret.RowHeight = 100;
                ret.Font = new LuckyFont() { Color = Color.Yellow, Family = Str.str117, Size = 24F, ClearType = true, Style = FontStyle.Regular, Weight = FontStyle.Regular };
                ret.IsShowHeader = true;

                return ret;
            }

          
            // Tries child elements numbered 1 through 10. ExtendColumn.LoadFromXml returns a new
            // column even when its element is missing, so the list always ends up with ten
            // entries, and absent ones keep constructor defaults.
            for (int i = 1; i <= 10; i++)
            {
                string columnName = Str.str118 + i.ToString();
                ExtendColumn eoc = ExtendColumn.LoadFromXml(node, columnName);
                if (eoc != null)
                {
                    ret.ExtendColumns.Add(eoc);
                }
            }
            // Each attribute falls back to the value shown when absent: row height 100, header
            // shown, row and column spacing 1.
            ret.RowHeight = Xml.ReadIntAttributeValue(node, Str.str119, 100);
            ret.Font = LuckyFont.LoadFromXml(node, Str.str120);
            ret.IsShowHeader = Xml.ReadBoolAttributeValue(node, Str.str121, true);
            ret.RowSpace = Xml.ReadIntAttributeValue(node, Str.str122, 1);
            ret.ColSpace = Xml.ReadIntAttributeValue(node, Str.str123, 1);

            return ret;
        }
        /// <summary>
        /// 保存到XML
        /// </summary>
        /// <param name="document"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode node = document.CreateElement(name);

            // Numbering starts at 1 and advances for every column, even one whose SaveToXml
            // returns null, so each suffix stays tied to the column's list position.
            int i = 1;
            foreach (ExtendColumn eoc in this.ExtendColumns)
            {
                string columnName = Str.str124 + i;
                XmlNode child = eoc.SaveToXml(document, columnName);
                if (child != null)
                {
                    node.AppendChild(child);
                }
                i++;
            }

            Xml.WriteIntAttributeValue(document, node, Str.str125, this.RowHeight);

            // Font goes out as a child element rather than an attribute and is skipped if its
            // SaveToXml returns null. Font itself must be non-null here.
            XmlNode childNode = this.Font.SaveToXml(document, Str.str126);
            if (childNode != null)
            {
                node.AppendChild(childNode);
            }

            Xml.WriteBoolAttributeValue(document, node, Str.str127, this.IsShowHeader);
            Xml.WriteIntAttributeValue(document, node, Str.str128, this.RowSpace);
            Xml.WriteIntAttributeValue(document, node, Str.str129, this.ColSpace);


            return node;

        }
    }
}
