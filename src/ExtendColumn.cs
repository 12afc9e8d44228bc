/*
 * Describes one table column: header name, width, alignment, visibility, privacy masking and a
 * DataFrom template that decides what the column shows. getNameText and getGoalText turn that
 * template into cell text by replacing placeholders with values from a Number or a Goal, and
 * getGoalText then masks the result through Privacy. LoadFromXml and SaveToXml carry the settings
 * to and from one XML element. IsKey tests whether the template refers to the configured database
 * key, which ColumnHeader uses to find its key column.
 */
using System;
using Obremex.LuckyDraw.Model;
using Goal = Obremex.LuckyDraw.Model.Goal;
using Setting = Obremex.LuckyDraw.BLL.Setting;
using Obremex.CommonLib.IO;
using System.Xml;
using Obremex.CommonLib.Util;
using Obremex.LuckyDraw.BLL;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 扩展栏位
    /// </summary>
    public class ExtendColumn
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 宽度
        /// </summary>
        public int Width { get; set; }
        /// <summary>
        /// 来源
        /// </summary>
        public string DataFrom { get; set; }
        private bool isShow;
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool IsShow
        {
            get { return isShow; }
            set { isShow = value; }
        }
        /// <summary>
        /// 对齐方式
        /// </summary>
        public string Alignment { get; set; }
        private LuckyNameShow privacy;
        /// <summary>
        /// 隐私设置
        /// </summary>
        public LuckyNameShow Privacy
        {
            get { return privacy; }
            set { privacy = value; }
        }

        /// <summary>
        /// Privacy starts as a fresh LuckyNameShow and Alignment gets a default, so a column built
        /// in code or from a missing XML element has both. Name and DataFrom stay null.
        /// </summary>
        public ExtendColumn()
        {
            Privacy = new LuckyNameShow();
            //默认值
            this.Alignment = Str.str45;
        }

		/// <summary>
		/// 从字段中获得序号
		/// 如NameCol3返回3
		/// </summary>
		/// <param name="col">列的序号</param>
		/// <returns></returns>
		public int getFromNameCol(int col)
		{
			// Reads the column at position col of the current global schema, not this instance,
			// and a col outside the list throws from the list indexer. Returns 0 when that
			// column's DataFrom lacks the expected prefix, or when the matched text is not an
			// integer, since int.TryParse sets index to 0 on failure.
			int index = 0;

			ExtendColumn extendCol = Global.CurSchema.ColumnHeaders.ExtendColumns[col];
			if (!extendCol.DataFrom.StartsWith(Str.str46))
			{
				return index;
			}
			string text = RegexHelper.MatchOnceMultiLine(extendCol.DataFrom, Str.str47);

			int.TryParse(text, out index);

			return index;
		}

        public string getNameText(Number number, int curGroupId)
        {
            string text = DataFrom;
            // Two template forms. With the prefix, a column number is taken from the text and used
            // to format ten placeholders, each replaced by the matching Number column. int.Parse
            // throws if the non-empty match is not an integer, and a null number leaves the text
            // unchanged. Without the prefix, fixed placeholders are replaced and number must be
            // non-null.
            if (text.StartsWith(Str.str48))
            {
                string replace = RegexHelper.MatchOnceMultiLine(text, Str.str49);
                if (!String.IsNullOrEmpty(replace))
                {
                    int col = int.Parse(replace);
                    
                    if (number != null)
                    {
                        text = text.Replace(string.Format(Str.str50, col), number.Col1);
                        text = text.Replace(string.Format(Str.str51, col), number.Col2);
                        text = text.Replace(string.Format(Str.str52, col), number.Col3);
                        text = text.Replace(string.Format(Str.str53, col), number.Col4);
                        text = text.Replace(string.Format(Str.str54, col), number.Col5);
                        text = text.Replace(string.Format(Str.str55, col), number.Col6);
                        text = text.Replace(string.Format(Str.str56, col), number.Col7);
                        text = text.Replace(string.Format(Str.str57, col), number.Col8);
                        text = text.Replace(string.Format(Str.str58, col), number.Col9);
                        text = text.Replace(string.Format(Str.str59, col), number.Col10);
                    }
                }
            }
            else
            {
                // This replacement runs before the ten column substitutions that follow it.
                text = text.Replace(Str.str60, Str.str61);
                
                text = text.Replace(Str.str62, number.Col1);
                text = text.Replace(Str.str63, number.Col2);
                text = text.Replace(Str.str64, number.Col3);
                text = text.Replace(Str.str65, number.Col4);
                text = text.Replace(Str.str66, number.Col5);
                text = text.Replace(Str.str67, number.Col6);
                text = text.Replace(Str.str68, number.Col7);
                text = text.Replace(Str.str69, number.Col8);
                text = text.Replace(Str.str70, number.Col9);
                text = text.Replace(Str.str71, number.Col10);
            }

            return text;
        }


        public string getGoalText(Goal goal)
        {
            string text = DataFrom;
            // The show-number and index placeholders are replaced in every template before the
            // prefix test, so both forms support them.
            text = text.Replace(Str.str72, goal.ShowNumber);
            text = text.Replace(Str.str73, goal.Index.ToString());
            if (text.StartsWith(Str.str74))
            {
                string col = RegexHelper.MatchOnceMultiLine(text, Str.str75);
                // Column placeholders are substituted only when the extracted text equals one
                // fixed value. Any other match leaves them in the text.
                if (col == Str.str76)
                {
                    text = text.Replace(String.Format(Str.str77, col), goal.Col1);
                    text = text.Replace(String.Format(Str.str78, col), goal.Col2);
                    text = text.Replace(String.Format(Str.str79, col), goal.Col3);
                    text = text.Replace(String.Format(Str.str80, col), goal.Col4);
                    text = text.Replace(String.Format(Str.str81, col), goal.Col5);
                    text = text.Replace(String.Format(Str.str82, col), goal.Col6);
                    text = text.Replace(String.Format(Str.str83, col), goal.Col7);
                    text = text.Replace(String.Format(Str.str84, col), goal.Col8);
                    text = text.Replace(String.Format(Str.str85, col), goal.Col9);
                    text = text.Replace(String.Format(Str.str86, col), goal.Col10);
                }
            }

            // Masking comes last, so it covers the fully substituted text, including values taken
            // from the goal. getNameText applies no masking.
            if (Privacy != null)
               text = Privacy.HideString(text);

            return text;
        }

        /// <summary>
        /// 从XML中初始化
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static ExtendColumn LoadFromXml(XmlNode parentNode, string name)
        {
            // A missing element still yields a constructor-built column, so callers never receive
            // null. When the element exists, absent attributes give empty Name, DataFrom and
            // Alignment, Width 0 and IsShow true. The empty Alignment replaces the constructor
            // default.
            ExtendColumn ret = new ExtendColumn();
            XmlNode node = parentNode.SelectSingleNode(name);
            if (node != null)
            {
                ret.Name = Xml.ReadStringAttributeValue(node, Str.str87, "");
                ret.Width = Xml.ReadIntAttributeValue(node, Str.str88, 0);
                ret.DataFrom = Xml.ReadStringAttributeValue(node, Str.str89, "");
                ret.Alignment = Xml.ReadStringAttributeValue(node, Str.str90, "");
                ret.Privacy = LuckyNameShow.LoadFromXml(node, Str.str91);
                ret.IsShow = Xml.ReadBoolAttributeValue(node, Str.str92, true);
            }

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

            Xml.WriteStringAttributeValue(document, node, Str.str93, this.Name);
            Xml.WriteIntAttributeValue(document, node, Str.str94, this.Width);
            Xml.WriteStringAttributeValue(document, node, Str.str95, this.DataFrom);
            Xml.WriteStringAttributeValue(document, node, Str.str96, this.Alignment);

            // The privacy child is written only when Privacy is set. On load,
            // LuckyNameShow.LoadFromXml reads it back from the same element.
            if (Privacy != null)
            {
                XmlNode child = this.Privacy.SaveToXml(document, Str.str97);
                node.AppendChild(child);
            }

            Xml.WriteBoolAttributeValue(document, node, Str.str98, this.IsShow);
            
            return node;

        }

        /// <summary>
        /// 已设置私有
        /// </summary>
        /// <returns></returns>
        public bool IsSetPrivacy()
        {
            // Masking counts as configured only when all three hold: Privacy exists, HideCount is
            // non-zero and HideDirection is non-empty.
            if (Privacy == null)
                return false;
            if (Privacy.HideCount == 0)
                return false;
            if (String.IsNullOrEmpty(Privacy.HideDirection))
                return false;
          
            return true;
        }

        /// <summary>
        /// 包含键
        /// </summary>
        public bool IsKey
        {
            get
            {
                // Evaluated on every read against the current Setting.DBKey, so a change of key
                // takes effect at once. It is a substring test for the key wrapped in a fixed
                // prefix and suffix inside DataFrom.
                return this.DataFrom.Contains(Str.str99 + Setting.DBKey + Str.str100);
            }
        }
    }
}
