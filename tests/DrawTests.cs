/*
 * Runs draws the way the main window does, without showing it. StartWithNames rebuilds the
 * database, the config and the current scheme. StopAndSave carries out the stop of a prize and
 * then runs the task worker's save directly, so the goals are in the database before the test
 * reads them. The draw steps go through the process-wide SchemaManager.Instance,
 * TaskManager.Instance and Global.CurSchema, so every draw test starts with StartWithNames to drop
 * whatever an earlier test left behind.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Obremex.LuckyDraw;
using Obremex.LuckyDraw.Model;
using Xunit;

namespace LuckyDraw.Tests
{
    public class DrawTests
    {
        // The start path of MainForm_Load: a fresh database with names, then the scheme loaded by name.
        internal static void StartWithNames(int count, string schemeName)
        {
            // No worker left by an earlier test's shown MainForm takes the actions StopAndSave runs.
            TaskManager.Instance.stop();
            // The database is recreated and cache.json removed before the config is reloaded, so
            // nothing saved by an earlier run comes back into the new one.
            TestDb.Fresh();
            // File.Delete does not throw when cache.json is absent, so this also works on the
            // first run.
            System.IO.File.Delete(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "cache.json"));
            Obremex.CommonLib.App.Global.config.loadConfig();
            var names = new List<Number>();
            for (int i = 1; i <= count; i++)
            {
                // Numbers are zero-padded to three digits: i = 7 gives Col1 "007" and Col2
                // "Name7".
                names.Add(new Number { Col1 = i.ToString("000"), Col2 = "Name" + i });
            }
            Assert.True(NameManager.SaveNamesToDB(names, -1));
            SchemaManager.Instance.ReLoad(schemeName);
            // Tasks are enabled only after the names and the scheme are in place; the execute_task
            // calls made later depend on this flag being on.
            TaskManager.Instance.EnableRunTask = true;
        }

        // What MainForm.Stop and the draw thread do, then the task worker's save.
        internal static void StopAndSave(LuckyItem li)
        {
            // The item is marked as stopped, with no stop steps left and results requested, before
            // generateNames picks its winners.
            li.StopStepCount = 0;
            li.IsGenerateResult = true;
            li.Status = LuckyRunStatus.Stop;
            li.generateNames();
            // execute_task with null runs the queued save on this thread right away, so the goals
            // exist in the database when the method returns.
            TaskManager.Instance.execute_task(null);
        }

        [Fact]
        public void StartLoadsDatabaseSchemeAndNames()
        {
            Ui.Run(() =>
            {
                StartWithNames(10, "start_test.xml");

                // start_test.xml is expected to carry this title and exactly two prizes, in this
                // order.
                Assert.Equal("年会抽奖", Global.CurSchema.Title.Caption);
                Assert.Equal(new[] { "一等奖", "二等奖" }, Global.CurSchema.LuckyItems.Select(li => li.Title.Caption));
                Assert.Equal(10, Obremex.LuckyDraw.BLL.LuckyName.get_all_count());
            });
        }

        [Fact]
        public void WholeDrawGivesDistinctWinnersSavedAsGoals()
        {
            Ui.Run(() =>
            {
                StartWithNames(10, "draw_test.xml");
                // BeginLucky followed by Next makes the first prize current and running, as the
                // loop's first pass asserts.
                Assert.True(SchemaManager.Instance.BeginLucky());
                Assert.True(SchemaManager.Instance.Next());
                foreach (LuckyItem li in Global.CurSchema.LuckyItems)
                {
                    Assert.Same(li, Global.CurSchema.CurrentLuckyItem);
                    Assert.Equal(LuckyRunStatus.Running, li.Status);
                    StopAndSave(li);
                    // Each stopped prize's goals are confirmed by its caption, which is why every
                    // winner is in GoalStatus.Confirm at the end.
                    Obremex.LuckyDraw.BLL.Goal.confirm(li.Title.Caption);
                    // Only when another prize follows is the current one set to Over and Next
                    // called; after the last prize the loop simply ends, so Next is never called
                    // past the end.
                    if (SchemaManager.Instance.HasNextLuckyItem())
                    {
                        li.Status = LuckyRunStatus.Over;
                        SchemaManager.Instance.Next();
                    }
                }

                // Goals still in Prepare are left out, leaving only the drawn winners: eight in
                // all, three of them for 一等奖.
                List<Goal> winners = Obremex.LuckyDraw.BLL.Goal.query_all("").Where(g => g.Status != GoalStatus.Prepare).ToList();
                Assert.Equal(8, winners.Count);
                Assert.All(winners, g => Assert.Equal(GoalStatus.Confirm, g.Status));
                // Eight distinct NumberIds show that no name won twice across prizes.
                Assert.Equal(8, winners.Select(g => g.NumberId).Distinct().Count());
                // Winner numbers count on across prizes.
                Assert.Equal(8, winners.Select(g => g.Index).Distinct().Count());
                Assert.Equal(3, winners.Count(g => g.LuckyItemNumber == "一等奖"));
            });
        }

        [Fact]
        public void PicturesAreDrawnToTheResultBufferWhereAsked()
        {
            Ui.Run(() =>
            {
                // The item image is looked up by name in this folder under the startup path, so
                // the test picture is saved there before drawing.
                string folder = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Obremex", "IMAGE", "LuckItem");
                System.IO.Directory.CreateDirectory(folder);
                using (Bitmap red = new Bitmap(4, 4))
                {
                    using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
                    red.Save(System.IO.Path.Combine(folder, "red_test.png"));
                }
                LuckyItem li = new LuckyItem();
                li.Image.Name = "red_test.png";
                Obremex.LuckyDraw.UI.Manager.Instance.Init();
                // The cast throws InvalidCastException if Init chose a controller other than
                // GdiController.
                var gdi = (Obremex.LuckyDraw.UI.GdiController)Obremex.LuckyDraw.UI.Manager.Instance.Controller;
                using (var form = new System.Windows.Forms.Form())
                using (Bitmap result = new Bitmap(10, 10))
                {
                    // Reset is given a form before drawing, and the result buffer is then pointed
                    // at the 10x10 bitmap so its pixels can be read.
                    gdi.Reset(form);
                    gdi.SetResultGraphics(Graphics.FromImage(result));
                    // Drawing into the full 10x10 rectangle for GdiScence.Result turns the centre
                    // pixel red, which shows the image reached the result buffer.
                    gdi.DrawLuckyItemImage(li, new RectangleF(0, 0, 10, 10), Obremex.LuckyDraw.UI.GdiScence.Result);
                    Assert.Equal(Color.Red.ToArgb(), result.GetPixel(5, 5).ToArgb());
                    // A part of an image goes from its source rectangle to the destination one.
                    using (Graphics g = Graphics.FromImage(result)) g.Clear(Color.White);
                    using (Bitmap red = new Bitmap(4, 4))
                    {
                        using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
                        // The source is the whole 4x4 bitmap and the destination the 4x4 square
                        // from (6,6) to (10,10). Pixel (8,8) falls inside and turns red, while
                        // (1,1) lies outside and stays white.
                        gdi.DrawImage(red, new RectangleF(0, 0, 4, 4), new RectangleF(6, 6, 4, 4), Obremex.LuckyDraw.UI.GdiScence.Result);
                    }
                    Assert.Equal(Color.Red.ToArgb(), result.GetPixel(8, 8).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), result.GetPixel(1, 1).ToArgb());
                }
            });
        }

        [Fact]
        public void DrawAskingForMoreWinnersThanNamesNeverGivesMore()
        {
            Ui.Run(() =>
            {
                StartWithNames(4, "short_test.xml");
                // The second prize of short_test.xml is made current directly, without BeginLucky,
                // and its count is worked out before its goals are pre-generated.
                LuckyItem li = Global.CurSchema.LuckyItems[1];
                Global.CurSchema.CurrentLuckyItem = li;
                li.CountCurLuckyCount();
                li.pre_generate_goal_names(true);
                StopAndSave(li);

                List<Goal> goals = Obremex.LuckyDraw.BLL.Goal.query_all("");
                // With only four names in the database, at most four goals can exist whatever the
                // prize asks for, each with its own NumberId.
                Assert.True(goals.Count <= 4);
                Assert.Equal(goals.Count, goals.Select(g => g.NumberId).Distinct().Count());
                Assert.DoesNotContain(goals, g => g.Status == GoalStatus.New);
            });
        }
    }
}
