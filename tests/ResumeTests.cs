/*
 * Simulates a restart in the middle of an event. A draw runs partway, with the task worker's saves
 * done by hand. Restart then clears SchemaManager's in-memory results and reloads the scheme by
 * name, so anything present afterwards must have been restored from saved state. The tests check
 * prize order, result sets and prize statuses after the reload, and whether drawing can carry on.
 */
using System.Linq;
using System.Reflection;
using Obremex.LuckyDraw;
using Obremex.LuckyDraw.Model;
using Xunit;

namespace LuckyDraw.Tests
{
    /// <summary>
    /// A restart in the middle of an event: the running program's cache, then ReLoad as MainForm_Load calls it.
    /// </summary>
    public class ResumeTests
    {
        static void Restart(string schemeName)
        {
            // Results is cleared first; otherwise results still held in memory from before the
            // restart would remain and could not be told apart from restored ones.
            SchemaManager.Instance.Results.Clear();
            SchemaManager.Instance.ReLoad(schemeName);
        }

        [Fact]
        public void RestartResumesDrawnAndInsertedPrizesAndTheNextDrawRuns()
        {
            Ui.Run(() =>
            {
                DrawTests.StartWithNames(12, "resume_test.xml");
                MainForm main = new MainForm();
                LuckyItem bonus = Global.CurSchema.LuckyItems[0].Clone();
                bonus.Title.Caption = "加奖";
                bonus.LuckyCount = 2;
                bonus.IsTemp = true;
                // add_li inserts the cloned bonus prize, marked IsTemp, at index 1, between the
                // scheme's two prizes.
                typeof(MainForm).GetMethod("add_li", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { 1, bonus });
                Assert.True(SchemaManager.Instance.BeginLucky());
                Assert.True(SchemaManager.Instance.Next());
                DrawTests.StopAndSave(Global.CurSchema.CurrentLuckyItem);
                // main.Next queues work that the execute_task call then runs, after which the
                // bonus prize is current.
                main.Next();
                TaskManager.Instance.execute_task(null);
                Assert.Equal("加奖", Global.CurSchema.CurrentLuckyItem.Title.Caption);
                DrawTests.StopAndSave(Global.CurSchema.CurrentLuckyItem);

                Restart("resume_test.xml");

                Assert.Equal(new[] { "一等奖", "加奖", "二等奖" }, Global.CurSchema.LuckyItems.Select(li => li.Title.Caption));
                // Two result sets survive the reload: three winners for 一等奖 and two for the bonus
                // prize, which was still stopped.
                Assert.Equal(new[] { 3, 2 }, SchemaManager.Instance.Results.Select(r => r.LuckyMans.Count));
                LuckyItem stopped = Global.CurSchema.CurrentLuckyItem;
                Assert.Equal("加奖", stopped.Title.Caption);
                Assert.Equal(LuckyRunStatus.Stop, stopped.Status);
                // generateNames on the restored prize rebuilds its private ShowGoals list, which
                // must again hold its two winners.
                stopped.generateNames();
                Assert.Equal(2, ((System.Collections.Generic.List<Goal>)typeof(LuckyItem).GetField("ShowGoals", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(stopped)).Count);

                main.Next();
                LuckyItem next = Global.CurSchema.CurrentLuckyItem;
                Assert.Equal("二等奖", next.Title.Caption);
                Assert.Equal(LuckyRunStatus.Running, next.Status);
                DrawTests.StopAndSave(next);
                // After the next prize is stopped, 二等奖 has five goals in New, so drawing goes on
                // normally after the restart.
                Assert.Equal(5, Obremex.LuckyDraw.BLL.Goal.query_all("").Count(g => g.LuckyItemNumber == "二等奖" && g.Status == GoalStatus.New));
            });
        }

        [Fact]
        public void RestartAfterResetBeginsAfresh()
        {
            Ui.Run(() =>
            {
                DrawTests.StartWithNames(10, "reset_test.xml");
                Assert.True(SchemaManager.Instance.BeginLucky());
                Assert.True(SchemaManager.Instance.Next());
                DrawTests.StopAndSave(Global.CurSchema.CurrentLuckyItem);
                // MainForm.Restart runs through CommandTests.Answer with an empty answer, and
                // execute_task then applies the queued work.
                CommandTests.Answer("", new MainForm().Restart);
                TaskManager.Instance.execute_task(null);

                Restart("reset_test.xml");

                // After a reset, the reload brings back no current prize, no results, and every
                // prize in Plan.
                Assert.Null(Global.CurSchema.CurrentLuckyItem);
                Assert.Empty(SchemaManager.Instance.Results);
                Assert.All(Global.CurSchema.LuckyItems, li => Assert.Equal(LuckyRunStatus.Plan, li.Status));
            });
        }
    }
}
