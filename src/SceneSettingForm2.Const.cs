namespace Obremex.LuckyDraw
{
    public partial class SceneSettingForm2
    {
        /// <summary>
        /// 本窗口用到的配置键和缓存前缀
        /// </summary>
        private static class Const
        {
            //配置键：当前方案文件名（config\schema 下），与主窗口加载的方案同一个键
            public const string SECNE_STYLE = "LastSchemaFile";
            //资源缓存前缀：中奖名单的绘制缓存
            public const string res_LUCKY_NAME = "lucky_name";
        }
    }
}
