using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LuckyDraw.Tests
{
    /// <summary>
    /// A fresh data.dat beside the test host, opened the way Program.Main opens it.
    /// </summary>
    public static class TestDb
    {
        public static void Fresh()
        {
            string file = Path.Combine(Application.StartupPath, "data.dat");
            Obremex.CommonLib.Util.SqlLiteHelper.Instance.connectToDatabase(Path.Combine(Path.GetTempPath(), "unused.dat"));
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            Assert.True(Obremex.LuckyDraw.DBController.connect_db());
        }
    }
}
