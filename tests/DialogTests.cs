/*
 * Drives the program's dialogs through reflection. Private control fields are fetched by name and
 * filled in, then private load or click handlers are invoked with a null sender, and each test
 * asserts on the model objects or grid rows that the dialog changed. Every body runs on the single
 * thread of Ui.Run. A dialog that the code under test opens modally can therefore only be answered
 * by a WinForms Timer, whose Tick is raised from that same thread's message loop while ShowDialog
 * blocks. Tests share process-wide state: SchemaManager.Instance, Global.CurSchema, Setting.DBKey
 * and the data.dat database rebuilt by TestDb.Fresh.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obremex.LuckyDraw;
using Obremex.LuckyDraw.BLL;
using Obremex.LuckyDraw.Model;
using Obremex.LuckyDraw.Name;
using Obremex.LuckyDraw.UI;
using Xunit;
using Setting = Obremex.LuckyDraw.BLL.Setting;

namespace LuckyDraw.Tests
{
    /// <summary>
    /// The dialogs as their callers use them: controls set as a user would, then the accept handler
    /// the button calls; a dialog the caller opens itself is answered from a timer.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// Reads a non-public instance field, such as a control, by its name. If no field has that
        /// name, GetField returns null and the GetValue call throws NullReferenceException, so a
        /// renamed control fails the test at this lookup.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Calls a non-public instance method with a null sender and EventArgs.Empty, in the shape
        /// of an event handler. Anything the handler throws comes out wrapped in a
        /// TargetInvocationException.
        /// </summary>
        static void Handler(object o, string name)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void PrizeIsEditedThroughItsAcceptButton()
        {
            Ui.Run(() =>
            {
                LuckyItem li = new LuckyItem { LuckyCount = 1 };
                li.Title.Caption = "一等奖";
                // A new schema holding only this item is made current before the form is built, so
                // the form works against a schema that contains the item being edited.
                SchemaManager.Instance.CurrentSchema = new Obremex.LuckyDraw.Schema.Schema();
                SchemaManager.Instance.CurrentSchema.LuckyItems.Add(li);
                LuckyItemEditForm form = new LuckyItemEditForm { item = li };
                // The form is never shown, so its Load event never fires. The handler is invoked
                // by hand before the boxes are set, so anything it writes into them is overwritten
                // by the values below.
                Handler(form, "LuckyItemEditForm_Load");
                Field<TextBox>(form, "tbxCaption").Text = "特等奖";
                Field<TextBox>(form, "tbxPrizeName").Text = "电脑";
                // The count is entered as text, "3", while the assertion expects the int 3 on the
                // item, so the accept handler has to turn the text into a number.
                Field<TextBox>(form, "tbxLuckyCount").Text = "3";
                Handler(form, "btnOK_Click");

                Assert.Equal(DialogResult.OK, form.DialogResult);
                // The three values are compared as one array, so a failure shows all of them at
                // once; the 3 is a boxed int, so LuckyCount must match as an int.
                Assert.Equal(new object[] { "特等奖", "电脑", 3 }, new object[] { li.Title.Caption, li.PrizeName, li.LuckyCount });
            });
        }

        [Fact]
        public void PrizeInsertedAtTheVeryBeginningComesFirst()
        {
            Ui.Run(() =>
            {
                // Rebuilds the database with three names and loads insert_test.xml; the final
                // assertion relies on that scheme holding 一等奖 then 二等奖.
                DrawTests.StartWithNames(3, "insert_test.xml");
                // A Forms timer keeps ticking inside a modal dialog's message loop, so add_lucky,
                // blocked in ShowDialog on this thread, can still be answered from here.
                Timer answer = new Timer { Interval = 100 };
                answer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot of the open modal forms, so OpenForms is not being
                    // enumerated while the handlers below change which forms are open. Each tick
                    // answers every modal form open at that moment.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // Two kinds of dialog are answered: the position chooser,
                        // SelectLuckyItemForm, and any other modal form, which is treated as the
                        // prize editor with a tbxCaption box.
                        if (f is SelectLuckyItemForm)
                        {
                            // Picking the last entry of lbxItems is what places the new prize at
                            // index 0, as the final assertion checks.
                            ListBox list = Field<ListBox>(f, "lbxItems");
                            list.SelectedIndex = list.Items.Count - 1; // 最开始
                        }
                        else
                        {
                            Field<TextBox>(f, "tbxCaption").Text = "特等奖";
                        }
                        // Both dialogs are accepted through a handler of the same name; a form
                        // without one would throw inside this tick.
                        Handler(f, "btnOK_Click");
                    }
                };
                answer.Start();
                // add_lucky returns only after its dialogs have closed. The timer is disposed
                // right after, so it cannot keep firing into later tests on this shared thread.
                new MainForm().add_lucky();
                answer.Dispose();

                Assert.Equal(new[] { "特等奖", "一等奖", "二等奖" }, Global.CurSchema.LuckyItems.Select(li => li.Title.Caption));
            });
        }

        [Fact]
        public void BatchCopyMakesNUniquelyNamedPrizes()
        {
            Ui.Run(() =>
            {
                LuckyItem li = new LuckyItem { LuckyCount = 2 };
                li.Title.Caption = "三等奖";
                SceneSettingForm2 settings = new SceneSettingForm2();
                // UpdateDGVR, given the item and null, adds one row for 三等奖 to dgvLuckyItem; the
                // row's Tag holds the LuckyItem that the assertion reads back.
                settings.GetType().GetMethod("UpdateDGVR", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(settings, new object[] { li, null });
                DataGridView grid = Field<DataGridView>(settings, "dgvLuckyItem");
                // The row is selected, as a user would select it, before the batch-copy button
                // handler runs.
                grid.Rows[0].Selected = true;
                // Ticks that come before BatchCopyForm opens find nothing and do nothing. The
                // first tick that finds the form stops the timer, so the count is entered and
                // confirmed only once.
                Timer answer = new Timer { Interval = 50 };
                answer.Tick += (s, e) =>
                {
                    BatchCopyForm copy = Application.OpenForms.OfType<BatchCopyForm>().FirstOrDefault();
                    if (copy != null)
                    {
                        answer.Stop();
                        // Three copies are asked for. Together with the original, the grid ends
                        // with four rows, and the copies are numbered -1 to -3 after the source
                        // caption.
                        Field<TextBox>(copy, "tbxCount").Text = "3";
                        Handler(copy, "btnOK_Click");
                    }
                };
                answer.Start();
                Handler(settings, "btnBatchCopy_Click");

                Assert.Equal(new[] { "三等奖", "三等奖-1", "三等奖-2", "三等奖-3" },
                    grid.Rows.Cast<DataGridViewRow>().Select(r => ((LuckyItem)r.Tag).Title.Caption));
            });
        }

        [Fact]
        public void InitSceneShowsItsEditFormInsideTheContainer()
        {
            Ui.Run(() =>
            {
                using (Form host = new Form())
                {
                    // The assertion requires exactly one child control on the host afterwards, an
                    // InitEditForm. So ShowTemplate embeds the edit form as a control inside the
                    // container it is given instead of opening a window.
                    new InitScene().ShowTemplate(host);
                    Assert.IsType<InitEditForm>(host.Controls.Cast<Control>().Single());
                }
            });
        }

        [Fact]
        public void NamesAreImportedFromAnXlsx()
        {
            Ui.Run(() =>
            {
                TestDb.Fresh();
                // Repeats are found by the key column; Setting caches it past a fresh database.
                Setting.DBKey = "1";
                // Row 0 of the sheet holds the headers and each later row one person. The first
                // cell comes back in Col1 and the second in Col2, as the expected "E01 张三" shows.
                string file = TestDb.Xlsx("names_import_test.xlsx", new[] { "编号", "姓名" }, new[] { "E01", "张三" }, new[] { "E02", "李四" });

                Assert.True(NameManager.ImportExcelNamesToDB(file, -1));
                Assert.Equal(new[] { "E01 张三", "E02 李四" }, NameManager.LoadNamesFromDB().Select(n => n.Col1 + " " + n.Col2));
            });
        }

        [Fact]
        public void ImportOfASheetWithNoNamesKeepsTheList()
        {
            Ui.Run(() =>
            {
                TestDb.Fresh();
                // Two names are saved first, so the refused import can be checked to have left
                // them in place.
                Assert.True(NameManager.SaveNamesToDB(new List<Number> { new Number { Col1 = "E01" }, new Number { Col1 = "E02" } }, -1));
                // The sheet has a header row and no data rows at all.
                string file = TestDb.Xlsx("names_import_empty.xlsx", new[] { "编号" });

                using (TrialTests.CloseMessageBoxes())
                {
                    Assert.False(NameManager.ImportExcelNamesToDB(file, -1));
                }
                // get_all_count still reports the two names saved above, so an import that returns
                // false leaves the existing list untouched.
                Assert.Equal(2, Obremex.LuckyDraw.BLL.LuckyName.get_all_count());
            });
        }

        [Fact]
        public void NamesAreImportedFromATextFileWithRepeatsSetAside()
        {
            Ui.Run(() =>
            {
                TestDb.Fresh();
                Setting.DBKey = "1";
                string file = Path.Combine(Path.GetTempPath(), "names_import_test.txt");
                // The text holds Alice twice and a blank line. The blank line yields no name, and
                // the second Alice is set aside as Alice_1, so names ends up holding only Alice
                // and Bob.
                File.WriteAllText(file, "Alice\r\nBob\r\n\r\nAlice\r\n");
                List<Number> repeats;
                List<Number> names = NameManager.LoadNamesFromTxtFile(file, out repeats, null, -1);

                Assert.Equal("Alice_1", repeats.Single().Col1);
                Assert.True(NameManager.SaveNamesToDB(names, -1));
                Assert.Equal(new[] { "Alice", "Bob" }, NameManager.LoadNamesFromDB().Select(n => n.Col1));
            });
        }

        [Fact]
        public void WaitFormClosesWithTheResultItsCallbackReturns()
        {
            Ui.Run(() =>
            {
                WaitForm wait = new WaitForm();
                // The callback sets IsOver as its last step and still has work to finish before it returns.
                wait.Begin(f => { f.progress.IsOver = true; System.Threading.Thread.Sleep(500); return "names"; });
                // ShowDialog blocks until the form closes itself. OutputParam must then hold the
                // callback's return value, which only exists half a second after IsOver was set.
                wait.ShowDialog();

                Assert.Equal("names", wait.OutputParam);
            });
        }

        [Fact]
        public void TicketsAreGeneratedWithPrefixZeroFillAndAnExcludedDigit()
        {
            Ui.Run(() =>
            {
                GenerateNumberForm form = new GenerateNumberForm();
                Field<ComboBox>(form, "cbxNumBegin").Text = "1";
                Field<ComboBox>(form, "cbxNumEnd").Text = "20";
                // Range 1 to 20, zero-filled to three digits, prefix A, with the digit 4 excluded.
                // 4 and 14 drop out, leaving 18 numbers running from A001 to A020 without A004 and
                // A014.
                Field<CheckBox>(form, "cbxFill0").Checked = true;
                Field<ComboBox>(form, "cbxFillNumber").Text = "3";
                Field<TextBox>(form, "tbxPrefix").Text = "A";
                Field<ComboBox>(form, "cbxExpectNumber").Text = "4";
                Handler(form, "btnGenerateNumber_Click");
                // The private static generate_names on NameManageForm turns the filled-in
                // generator form into a list of Number rows.
                List<Number> names = (List<Number>)typeof(NameManageForm).GetMethod("generate_names", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { form, -1 });

                Assert.Equal(18, names.Count);
                Assert.Equal(new[] { "A001", "A002", "A003", "A005" }, names.Take(4).Select(n => n.Col1));
                Assert.DoesNotContain(names, n => n.Col1.Contains("4"));
                Assert.Equal("A020", names.Last().Col1);
            });
        }
    }
}
