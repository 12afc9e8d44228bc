using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Obremex.LuckyDraw;
using Obremex.LuckyDraw.Model;
using Xunit;

namespace LuckyDraw.Tests
{
    public class AfterDrawTests
    {
        // A started program with the first prize (3 winners) drawn and confirmed.
        static LuckyItem DrawFirstPrize()
        {
            DrawTests.StartWithNames(10, "after_test.xml");
            Assert.True(SchemaManager.Instance.BeginLucky());
            Assert.True(SchemaManager.Instance.Next());
            LuckyItem li = Global.CurSchema.CurrentLuckyItem;
            DrawTests.StopAndSave(li);
            Obremex.LuckyDraw.BLL.Goal.confirm(li.Title.Caption);
            return li;
        }

        static List<Goal> Rows(string prize)
        {
            return Obremex.LuckyDraw.BLL.Goal.query_all("").Where(g => g.LuckyItemNumber == prize).ToList();
        }

        [Fact]
        public void CancelledWinnerIsReplacedInItsPlaceBySomeoneNotDrawn()
        {
            Ui.Run(() =>
            {
                LuckyItem li = DrawFirstPrize();
                Goal cancelled = Rows(li.Title.Caption).First(g => g.Status == GoalStatus.Confirm);
                // What CancelManForm.save does for the chosen winner.
                Obremex.LuckyDraw.BLL.Goal.cancel(cancelled);
                SchemaManager.Instance.CancelResult(li, new List<Goal> { cancelled });
                Assert.DoesNotContain(SchemaManager.Instance.Results.SelectMany(r => r.LuckyMans), g => g.NumberId == cancelled.NumberId);
                Assert.Equal(1, li.CancelCount);

                Assert.True(new MainForm().DoAppendAction(li));
                DrawTests.StopAndSave(li);

                List<Goal> rows = Rows(li.Title.Caption);
                Goal replacement = Assert.Single(rows, g => g.Status == GoalStatus.Append);
                Assert.Equal(cancelled.Index, replacement.Index);
                Assert.Equal(GoalStatus.Deleted, rows.Single(g => g.Id == cancelled.Id).Status);
                Assert.Equal(4, rows.Select(g => g.NumberId).Distinct().Count());
                Assert.Contains(SchemaManager.Instance.Results.SelectMany(r => r.LuckyMans), g => g.NumberId == replacement.NumberId);
            });
        }

        [Fact]
        public void ExportWritesOneRowPerWinnerToExcelAndText()
        {
            Ui.Run(() =>
            {
                LuckyItem li = DrawFirstPrize();
                li.PrizeName = "TV";
                if (Directory.Exists(Global.Instance.ResultFolder)) Directory.Delete(Global.Instance.ResultFolder, true);
                Directory.CreateDirectory(Global.Instance.ResultFolder);
                var main = new MainForm();
                main.ExportResult("Excel", false);
                main.ExportResult("txt", false);

                string xlsx = Directory.GetFiles(Global.Instance.ResultFolder, "*.xlsx").Single();
                ISheet sheet = new XSSFWorkbook(File.OpenRead(xlsx)).GetSheetAt(0);
                Assert.Equal(3, sheet.LastRowNum);
                IRow header = sheet.GetRow(0);
                int prizeCol = header.Cells.First(c => c.StringCellValue == "奖品").ColumnIndex;
                Assert.Equal("一等奖", sheet.GetRow(1).GetCell(prizeCol - 1).StringCellValue);
                Assert.Equal("TV", sheet.GetRow(1).GetCell(prizeCol).StringCellValue);

                string txt = File.ReadAllText(Directory.GetFiles(Global.Instance.ResultFolder, "*.txt").Single(), System.Text.Encoding.GetEncoding("GB2312"));
                Assert.Contains("中奖人级别：一等奖  3名(个)", txt);
                Assert.Equal(3, txt.Split('\n').Count(l => l.Contains("得奖时间:")));
            });
        }

        [Fact]
        public void PrintPageDrawsTheWinners()
        {
            Ui.Run(() =>
            {
                LuckyItem li = DrawFirstPrize();
                var pe = new PrintEntity { li = li };
                pe.goals.AddRange(Rows(li.Title.Caption));
                typeof(PrintManager).GetField("_pe", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(PrintManager.Instance, pe);
                using (var bmp = new Bitmap(800, 1100))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Magenta);
                    var args = new PrintPageEventArgs(g, new Rectangle(0, 0, 800, 1100), new Rectangle(0, 0, 800, 1100), new PageSettings());
                    typeof(PrintManager).GetMethod("PrintPage_All", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(PrintManager.Instance, new object[] { null, args });
                    int inked = 0;
                    // The first winner's row, below the column names and the rule under them.
                    for (int y = 86; y < 100; y++)
                        for (int x = 0; x < 800; x += 2)
                            if (bmp.GetPixel(x, y).ToArgb() != Color.Magenta.ToArgb()) inked++;
                    Assert.True(inked > 100);
                }
            });
        }

        [Fact]
        public void VolumeReachesThePlayerAndComesBack()
        {
            Ui.Run(() =>
            {
                var player = Obremex.CommonLib.MultiMedia.MediaPlayer.Instance;
                Mp3Manager.Instance.SetVolume(4);
                Assert.Equal(4000, player.GetAppVolume());
                Assert.Equal(4, Mp3Manager.Instance.GetVolume());
            });
        }
    }
}
