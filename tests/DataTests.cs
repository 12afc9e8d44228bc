using Obremex.LuckyDraw.BLL;
using Xunit;

namespace LuckyDraw.Tests
{
    public class DataTests
    {
        [Fact]
        public void SettingIsSetAndReadBack()
        {
            TestDb.Fresh();
            Setting.set_setting("PrintMode", "true");
            Assert.Equal("true", Setting.get_setting_value("PrintMode"));
            Assert.Equal("1", Setting.DBKey);
        }
    }
}
