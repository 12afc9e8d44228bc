/*
 * Holds the string keys used in the config file and the settings table, plus the numeric id of a
 * worker thread in the thread manager.
 */
namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 配置文件中的键
    /// </summary>
    public static class CONFIG
    {
        //生成号码窗口上次的输入
        public const string GENERATE_NUMBER_START = "generate_number_start";
        /// <summary>
        /// Each value is the key text under which the generate-numbers window stores its last
        /// input, so changing one no longer matches values saved earlier.
        /// </summary>
        public const string GENERATE_NUMBER_END = "generate_number_end";
        public const string GENERATE_FILLNUMBER = "generate_fill_number";
        public const string GENERATE_EXPECT = "generate_expect";
        public const string GENERATE_IS_FILL = "generate_is_fill";
        public const string GENERATE_PREFIX = "generate_prefix";
        public const string GENERATE_SUFFIX = "generate_suffix";
    }

    /// <summary>
    /// 设置表中的键
    /// </summary>
    public static class SettingName
    {
        //打印方式："true" 每次抽出即打印，"printAfterAllLucky" 本奖项抽完后打印
        public const string IsPrintResult = "PrintMode";
    }

    /// <summary>
    /// 线程管理器中的线程编号
    /// </summary>
    public enum MultiThreadKey : int
    {
        /// <summary>
        /// The thread manager identifies the luck-code generation thread by the number 1.
        /// </summary>
        GenerateLuckCode = 1,
    }
}
