/*
 * Holds one entrant row: an id, ten free-text columns Col1 to Col10, a group id and a display
 * position. getColValue and setColValue address the text columns by number 1 to 10. KeyValue picks
 * the column named by Setting.DBKey, the same column LuckyName uses for duplicate checks and key
 * lookups. Numbers outside 1 to 10 read as empty and are ignored on write.
 */
namespace Obremex.LuckyDraw.Model
{
    public class Number
    {
        /// <summary>
        /// Static and writable; every SQL statement in LuckyName takes its table name from here.
        /// </summary>
        public static string TableName = "number";
        public int Id;
        public string Col1;
        public string Col2;
        public string Col3;
        public string Col4;
        public string Col5;
        public string Col6;
        public string Col7;
        public string Col8;
        public string Col9;
        public string Col10;
        public int GroupId;
        public int ShowOrder;
        /// <summary>
        /// GroupId starts at -1, the value LuckyName's clear and progress query treat as every
        /// group, until a caller or Hash2Model sets it.
        /// </summary>
        public Number()
        {
            GroupId = -1;
        }
        /// <summary>
        /// Builds "Col" plus Setting.DBKey and returns the matching field, so DBKey 4 returns Col4.
        /// A key outside Col1 to Col10 yields an empty string.
        /// </summary>
        public string KeyValue
        {
            get
            {
                string key = "Col" + BLL.Setting.DBKey + "";
                if (string.IsNullOrEmpty(key))
                {
                    return "";
                }
                else if (key == "Col1")
                {
                    return Col1;
                }
                else if (key == "Col2")
                {
                    return Col2;
                }
                else if (key == "Col3")
                {
                    return Col3;
                }
                else if (key == "Col4")
                {
                    return Col4;
                }
                else if (key == "Col5")
                {
                    return Col5;
                }
                else if (key == "Col6")
                {
                    return Col6;
                }
                else if (key == "Col7")
                {
                    return Col7;
                }
                else if (key == "Col8")
                {
                    return Col8;
                }
                else if (key == "Col9")
                {
                    return Col9;
                }
                else if (key == "Col10")
                {
                    return Col10;
                }
                return "";
            }
        }

        /// <summary>
        /// Column numbers outside 1 to 10 fall through the switch and return an empty string. A
        /// field that holds null still returns null.
        /// </summary>
        public string getColValue(int col)
        {
            string v = "";
            switch(col)
            {
                case 1:
                    v = Col1;
                    break;
                case 2:
                    v = Col2;
                    break;
                case 3:
                    v = Col3;
                    break;
                case 4:
                    v = Col4;
                    break;
                case 5:
                    v = Col5;
                    break;
                case 6:
                    v = Col6;
                    break;
                case 7:
                    v = Col7;
                    break;
                case 8:
                    v = Col8;
                    break;
                case 9:
                    v = Col9;
                    break;
                case 10:
                    v = Col10;
                    break;
            }
            return v;
        }
        /// <summary>
        /// Assigns v to the numbered column and returns v unchanged; an out-of-range number changes
        /// nothing but still returns v.
        /// </summary>
        public string setColValue(int col,string v)
        {
            switch (col)
            {
                case 1:
                    Col1=v;
                    break;
                case 2:
                    Col2=v;
                    break;
                case 3:
                    Col3=v;
                    break;
                case 4:
                    Col4=v;
                    break;
                case 5:
                    Col5=v;
                    break;
                case 6:
                    Col6=v;
                    break;
                case 7:
                    Col7=v;
                    break;
                case 8:
                    Col8=v;
                    break;
                case 9:
                    Col9=v;
                    break;
                case 10:
                    Col10=v;
                    break;
            }
            return v;
        }
    }
}
