/*
 * Checks what the program does once a prize has been drawn: cancelling a winner and drawing a
 * replacement, exporting results to Excel and text, drawing the result overlay, printing, and
 * setting the volume. Every test runs its body through Ui.Run. All but the volume test start from
 * DrawFirstPrize, which seeds ten names, draws the first prize and confirms its winners. Private
 * fields and methods of PrintManager, NewResultScene and PageSettings are reached by reflection,
 * either to put state in place before a call or to read what a call left behind.
 * SchemaManager.Instance and PrintManager.Instance are shared singletons, so each test sets up the
 * state it relies on itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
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
        // A started program with the first prize (3 winners unless told) drawn and confirmed.
        static LuckyItem DrawFirstPrize(int winners = 3)
        {
            // Ten names leave enough undrawn ones for a replacement after three or four winners.
            DrawTests.StartWithNames(10, "after_test.xml");
            // Set before BeginLucky; the assertions below count on it, such as three Excel rows or
            // four overlay winners.
            Global.CurSchema.LuckyItems[0].LuckyCount = winners;
            Assert.True(SchemaManager.Instance.BeginLucky());
            // Next moves to the first prize, which CurrentLuckyItem then returns.
            Assert.True(SchemaManager.Instance.Next());
            LuckyItem li = Global.CurSchema.CurrentLuckyItem;
            DrawTests.StopAndSave(li);
            // Confirming by caption turns the saved rows into Confirm rows, which the cancel test
            // looks for.
            Obremex.LuckyDraw.BLL.Goal.confirm(li.Title.Caption);
            return li;
        }

        /// <summary>
        /// Every stored winner row, of any status, whose LuckyItemNumber equals the given prize
        /// caption.
        /// </summary>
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
                // After cancelling, the winner must be gone from the in-memory results and counted
                // once in CancelCount.
                SchemaManager.Instance.CancelResult(li, new List<Goal> { cancelled });
                Assert.DoesNotContain(SchemaManager.Instance.Results.SelectMany(r => r.LuckyMans), g => g.NumberId == cancelled.NumberId);
                Assert.Equal(1, li.CancelCount);

                // The append draw must start, and StopAndSave then stores the one name it picks.
                Assert.True(new MainForm().DoAppendAction(li));
                DrawTests.StopAndSave(li);

                List<Goal> rows = Rows(li.Title.Caption);
                Goal replacement = Assert.Single(rows, g => g.Status == GoalStatus.Append);
                // The replacement has the same Index as the cancelled row, so it takes that
                // winner's place rather than being added at the end.
                Assert.Equal(cancelled.Index, replacement.Index);
                // The cancelled row ends up Deleted rather than staying Cancel.
                Assert.Equal(GoalStatus.Deleted, rows.Single(g => g.Id == cancelled.Id).Status);
                // The three first winners plus the replacement give four different NumberIds, so
                // the replacement was not already a winner.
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
                // An emptied result folder lets Single below find exactly the files these two
                // exports wrote.
                if (Directory.Exists(Global.Instance.ResultFolder)) Directory.Delete(Global.Instance.ResultFolder, true);
                Directory.CreateDirectory(Global.Instance.ResultFolder);
                var main = new MainForm();
                main.ExportResult("Excel", false);
                main.ExportResult("txt", false);

                string xlsx = Directory.GetFiles(Global.Instance.ResultFolder, "*.xlsx").Single();
                ISheet sheet = new XSSFWorkbook(File.OpenRead(xlsx)).GetSheetAt(0);
                // LastRowNum is zero-based: a header at row 0 and three winners at rows 1 to 3
                // give 3.
                Assert.Equal(3, sheet.LastRowNum);
                IRow header = sheet.GetRow(0);
                // The prize column is found by its header text; the column just left of it holds
                // the prize level.
                int prizeCol = header.Cells.First(c => c.StringCellValue == "奖品").ColumnIndex;
                Assert.Equal("一等奖", sheet.GetRow(1).GetCell(prizeCol - 1).StringCellValue);
                Assert.Equal("TV", sheet.GetRow(1).GetCell(prizeCol).StringCellValue);

                // The text export is read as GB2312 so that its Chinese labels compare equal.
                string txt = File.ReadAllText(Directory.GetFiles(Global.Instance.ResultFolder, "*.txt").Single(), System.Text.Encoding.GetEncoding("GB2312"));
                Assert.Contains("中奖人级别：一等奖  3名(个)", txt);
                // Each winner has one line with the win-time label, so three winners give three
                // such lines.
                Assert.Equal(3, txt.Split('\n').Count(l => l.Contains("得奖时间:")));
            });
        }

        // The result overlay's pixels (ARGB, row after row) as Schema.DrawResultInOver draws them
        // for the given prizes.
        static int[] Overlay(NewResultScene scene, params LuckyItem[] prizes)
        {
            // The UI manager and controller are reset to a 1280 by 800 form and the schema is laid
            // out at that size, so pixels from separate calls can be compared.
            Obremex.LuckyDraw.UI.Manager.Instance.Init();
            Obremex.LuckyDraw.UI.Manager.Instance.Controller.Reset(new Form { Width = 1280, Height = 800 });
            Global.CurSchema.AutoLayout(1280, 800);
            scene.ShowResults.AddRange(prizes.Select(li => new LuckyResult { LuckyItem = li }));
            Bitmap bmp = null;
            // bmp goes in as null and comes back holding the drawn overlay.
            scene.Draw(ref bmp, 0, Global.CurSchema.ResultInOverArea);
            // Locked as 32-bit ARGB, each int copied is one pixel and a transparent pixel is 0;
            // the tests treat the area's width as the row length.
            BitmapData data = bmp.LockBits(new Rectangle(Point.Empty, bmp.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            var px = new int[bmp.Width * bmp.Height];
            Marshal.Copy(data.Scan0, px, 0, px.Length);
            bmp.UnlockBits(data);
            return px;
        }

        [Fact]
        public void ResultOverlayPutsEachPrizeBelowTheLastAndWithinTheScrolledHeight()
        {
            Ui.Run(() =>
            {
                LuckyItem li = DrawFirstPrize(4);
                // 4 winners in 3 columns: 2, 2 and none. The next prize starts below all rows.
                li.ColumnCount = 3;
                int[] one = Overlay(new NewResultScene(), li);
                int width = Global.CurSchema.ResultInOverArea.Layout.RectOccupy.Width;
                int[] both = Overlay(new NewResultScene(), li, Global.CurSchema.LuckyItems[1]);
                // This counts the pixels up to the end of the last row the first prize inked. For
                // example, a last non-zero pixel at 5000 with width 1000 is in row 5, which gives
                // 6000 pixels. These must match once a second prize is added, so the second prize
                // drew nothing in those rows.
                int inked = (Array.FindLastIndex(one, p => p != 0) / width + 1) * width;
                Assert.True(one.Take(inked).SequenceEqual(both.Take(inked)));

                // One column of 4 rows 20 apart: all drawn lies above the height the scroll wraps at.
                li.ColumnCount = 1;
                Global.CurSchema.ColumnHeaders.RowSpace = 20;
                var scene = new NewResultScene();
                int[] column = Overlay(scene, li);
                int lastRow = Array.FindLastIndex(column, p => p != 0) / width;
                // The scene's private scroll height, read only after Draw has run.
                int height = (int)typeof(NewResultScene).GetField("result_real_height", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(scene);
                // The last inked row must lie within the area's height plus that scroll height.
                Assert.InRange(lastRow, 0, Global.CurSchema.ResultInOverArea.Layout.RectOccupy.Height + height);

                // A column count of 0 is drawn as one column.
                li.ColumnCount = 0;
                Assert.True(column.SequenceEqual(Overlay(new NewResultScene(), li)));
            });
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PrintPageDrawsTheWinners(bool hideTime)
        {
            Ui.Run(() =>
            {
                LuckyItem li = DrawFirstPrize();
                // Stores a setting whose key and value come from EncryptedStrings; the theory runs
                // once with it and once without it.
                if (hideTime) Obremex.LuckyDraw.BLL.Setting.set_setting(EncryptedStrings.Get(16686), EncryptedStrings.Get(438));
                var pe = new PrintEntity { li = li };
                pe.goals.AddRange(Rows(li.Title.Caption));
                // The entity is put straight into PrintManager's private field, which
                // PrintPage_All reads, because going through DoPrint needs a printer.
                typeof(PrintManager).GetField("_pe", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(PrintManager.Instance, pe);
                using (var bmp = new Bitmap(800, 1100))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // A magenta background makes any drawn pixel count as ink.
                    g.Clear(Color.Magenta);
                    // With no printer here the page has no printable area: it is given the whole page.
                    var page = new PageSettings();
                    typeof(PageSettings).GetField("printableArea", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, new RectangleF(0, 0, 800, 1100));
                    var args = new PrintPageEventArgs(g, new Rectangle(0, 0, 800, 1100), new Rectangle(0, 0, 800, 1100), page);
                    // The private page handler is invoked directly, with a null sender.
                    typeof(PrintManager).GetMethod("PrintPage_All", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(PrintManager.Instance, new object[] { null, args });
                    // The first and second winners' rows, below the column names and the rules.
                    foreach (int top in new[] { 86, 112 })
                    {
                        int inked = 0;
                        // Each band is 14 rows of every second column, which is 400 samples a row
                        // and 5600 in all; more than 100 pixels that differ from magenta means
                        // text was drawn there.
                        for (int y = top; y < top + 14; y++)
                            for (int x = 0; x < 800; x += 2)
                                if (bmp.GetPixel(x, y).ToArgb() != Color.Magenta.ToArgb()) inked++;
                        Assert.True(inked > 100);
                    }
                }
            });
        }

        [Fact]
        public void EachPrintedDocumentStartsAtPageOne()
        {
            Ui.Run(() =>
            {
                LuckyItem li = DrawFirstPrize();
                FieldInfo page = typeof(PrintManager).GetField("_curPage", BindingFlags.NonPublic | BindingFlags.Instance);
                // As after an earlier document of three pages.
                page.SetValue(PrintManager.Instance, 4);
                // There is no printer here: Print throws once the document is set up.
                Assert.Throws<InvalidPrinterException>(() => PrintManager.Instance.DoPrint(new PrintEntity { li = li }));
                Assert.Equal(1, page.GetValue(PrintManager.Instance));
            });
        }

        [Fact]
        public void VolumeReachesThePlayerAndComesBack()
        {
            Ui.Run(() =>
            {
                var player = Obremex.CommonLib.MultiMedia.MediaPlayer.Instance;
                // For volume 4 the player holds 4000, and GetVolume turns that back into 4.
                Mp3Manager.Instance.SetVolume(4);
                Assert.Equal(4000, player.GetAppVolume());
                Assert.Equal(4, Mp3Manager.Instance.GetVolume());
            });
        }
    }
}
