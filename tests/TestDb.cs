using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LuckyDraw.Tests
{
    /// <summary>
    /// A fresh data.dat beside the runner (Application.StartupPath), opened the way Program.Main opens it.
    /// </summary>
    public static class TestDb
    {
        public static void Fresh()
        {
            string file = Path.Combine(Application.StartupPath, "data.dat");
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            Assert.True(Obremex.LuckyDraw.DBController.connect_db());
            // Settings and name lookups are cached in memory for the life of the program.
            ((System.Collections.Hashtable)typeof(Obremex.LuckyDraw.BLL.Setting).GetField("htCache", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
            Obremex.LuckyDraw.BLL.LuckyName.ClearCache();
        }

        // An .xlsx in the temp folder: one sheet, Sheet1, with a row for each array of cells.
        public static string Xlsx(string name, params string[][] rows)
        {
            string file = Path.Combine(Path.GetTempPath(), name);
            var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            var sheet = book.CreateSheet("Sheet1");
            for (int i = 0; i < rows.Length; i++)
            {
                var row = sheet.CreateRow(i);
                for (int j = 0; j < rows[i].Length; j++)
                {
                    row.CreateCell(j).SetCellValue(rows[i][j]);
                }
            }
            using (FileStream fs = File.Create(file))
            {
                book.Write(fs);
            }
            return file;
        }
    }

    /// <summary>
    /// Mono's Windows Forms talks to X from one thread only, so every test runs its body on this one thread.
    /// </summary>
    public static class Ui
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        static Ui()
        {
            var thread = new Thread(() => { foreach (Action a in queue.GetConsumingEnumerable()) a(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            queue.Add(() => { try { body(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
            if (error != null)
            {
                throw new Exception(error.Message, error);
            }
        }
    }
}
