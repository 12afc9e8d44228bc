/*
 * Holds one settings row as a group code, key, value and remark, with TableName shared by all
 * rows.
 */
namespace Obremex.LuckyDraw.Model
{
    public class Setting
    {
        public static string TableName = "settings";
        public int Id;
        public string GroupCode;
        public string Key;
        public string Value;
        public string Remark;

    }
}
