/*
 * Row model for name groups; the static constructor sets the table name that the BLL's SQL uses.
 */
namespace Obremex.LuckyDraw.Model
{
    public class NameGroup
    {
        public static string TableName;
        public int Id;
        public string GroupName;

        public NameGroup()
        {
        }

        static NameGroup()
        {
            TableName = "NameGroup";
        }
		

    }
}
