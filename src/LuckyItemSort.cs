/*
 * Pairs a LuckyItem with a float scale value; holds no logic.
 */
namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 存储LuckyItem以及按一定比例缩放的值
    /// </summary>
    public class LuckyItemSort
    {
        public LuckyItem LI { get; set; }
        public float Scale { get; set; }

    }
}
