/*
 * Tests that trial mode limits the lucky draw: the licence check keeps the trial flag and marks
 * the window title, an Excel import is cut to 30 names, and a fixed-winner entry makes result
 * verification fail. Each test body runs through Ui.Run. The static AppGlobal.IsTrial flag is
 * shared across tests, and two tests reset the database first with TestDb.Fresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obremex.Framework.WebServiceCaller;
using Obremex.LuckyDraw;
using Obremex.LuckyDraw.Model;
using Xunit;
using AppGlobal = Obremex.CommonLib.App.Global;

namespace LuckyDraw.Tests
{
    public class TrialTests
    {
        // Closes the message boxes a path shows on its worker thread (here the 30-name notice).
        internal static System.Threading.Timer CloseMessageBoxes()
        {
            // The timer first fires after 500 ms and then every 500 ms on a thread-pool thread, so
            // Close is sent to each form's own thread through BeginInvoke.
            return new System.Threading.Timer(_ =>
            {
                // Copies OpenForms into a list first, so forms that close do not change the
                // collection while it is being looped over.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        f.BeginInvoke(new Action(f.Close));
                    }
                }
            }, null, 500, 500);
        }

        [Fact]
        public void LicenceCheckWithRefusingStandInsLeavesATrial()
        {
            Ui.Run(() =>
            {
                // Program.Main's order: trial first, the sign-in service fails, then the licence check.
                AppGlobal.IsTrial = true;
                Assert.False(User.Instance.Init());
                Obremex.LuckyDraw.Global.Instance.LicIsChecked = false;
                Assert.False(Obremex.LuckyDraw.Global.Instance.IsReg("sn"));
                Assert.True(AppGlobal.IsTrial);

                ControllerForm form = new ControllerForm();
                form.setTitle();
                Assert.Contains("(试用版)", form.Text);
            });
        }

        [Fact]
        public void ExcelImportOfFortyNamesKeepsThirtyInTrial()
        {
            Ui.Run(() =>
            {
                TestDb.Fresh();
                // Builds a header row plus 40 data rows whose values are zero-padded to three
                // digits, for example 7 becomes "007".
                string file = TestDb.Xlsx("trial_40.xlsx", new[] { new[] { "编号" } }.Concat(Enumerable.Range(1, 40).Select(i => new[] { i.ToString("000") })).ToArray());

                // Disposing the timer when the block ends stops it from closing message boxes
                // later.
                using (CloseMessageBoxes())
                {
                    Assert.True(NameManager.ImportExcelNamesToDB(file, -1));
                }
                // The import still returns true, but only 30 of the 40 rows are stored.
                Assert.Equal(30, Obremex.LuckyDraw.BLL.LuckyName.get_all_count());
            });
        }

        [Fact]
        public void FixedListIsRefusedByPreVerifyInTrial()
        {
            Ui.Run(() =>
            {
                TestDb.Fresh();
                AppGlobal.config.loadConfig();
                NameManager.SaveNamesToDB(Enumerable.Range(1, 10).Select(i => new Number { Col1 = i.ToString("000") }).ToList(), -1);
                SchemaManager.Instance.ReLoad("系统默认.xml");
                LuckyItem li = Global.CurSchema.LuckyItems.First(i => i.LuckyCount > 1);
                List<Number> picks = Obremex.LuckyDraw.BLL.LuckyName.query_random(li.LuckyCount, false, false);
                // The method is non-public, so it is called through reflection.
                MethodInfo verify = typeof(LuckyItem).GetMethod("pre_verify_results", BindingFlags.NonPublic | BindingFlags.Instance);
                // Sets a baseline: the same picks pass before any fixed entry exists.
                Assert.True((bool)verify.Invoke(li, new object[] { picks }));

                Number fixedName = picks[0];
                // Adds a Fix-type entry for the first picked name under this item's caption.
                Obremex.LuckyDraw.BLL.CheatMan.batch_add(new List<CheatMan> { new CheatMan { LuckyItemNumber = li.Title.Caption, NumberId = fixedName.Id, ShowNumber = fixedName.KeyValue, Type = CheatType.Fix } });
                Assert.True(AppGlobal.IsTrial);
                Assert.False((bool)verify.Invoke(li, new object[] { picks }));
            });
        }
    }
}
