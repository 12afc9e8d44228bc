namespace Obremex.LuckyDraw.Model
{
    public enum CheatType : int
    {
        Fix = 0,
        Range = 1,
        Black = 2,
    }

    /// <summary>
    /// One name put on a prize item's fixed, range or black list.
    /// </summary>
    public class CheatMan
    {
        public static string TableName = "CheatMan";
        public int Id;
        public int Index;
        public int GroupIndex;
        public string LuckyItemNumber;
        public int NumberId;
        public string ShowNumber;
        public CheatType Type;
    }
}
