using System;

namespace Obremex.LuckyDraw.Model
{
    /// <summary>
    /// One line of the draw log.
    /// </summary>
    public class Log
    {
        public static string TableName = "Log";
        public DateTime Time;
        public string Message;
    }
}
