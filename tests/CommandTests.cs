/*
 * Drives MainForm and its child screens by calling their private handlers through reflection and
 * answering the modal dialogs they open. Field reads a private instance field, and Handler invokes
 * a private (sender, e) handler with a null sender. Answer starts a WinForms timer that fills in
 * and closes each modal form while the action waits in ShowDialog. Most tests start from Fresh,
 * which resets the test database and clears the admin password before a MainForm is built. The
 * backup and update tests undo their folder and download address in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obremex.LuckyDraw;
using Xunit;
using AppGlobal = Obremex.CommonLib.App.Global;

namespace LuckyDraw.Tests
{
    /// <summary>
    /// The controller panel, the bottom toolbar, the system settings' hot keys and the admin password,
    /// each reaching the draw screen (a MainForm built as Program.Main builds it, not shown).
    /// </summary>
    public class CommandTests
    {
        /// <summary>
        /// Looks up a non-public instance field on the object's runtime type; a private field
        /// declared only in a base class is not found, and a missing field makes this throw
        /// NullReferenceException.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Calls a non-public handler as its event would, with a null sender and EventArgs.Empty
        /// unless e is given.
        /// </summary>
        static void Handler(object o, string name, EventArgs e = null)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, e ?? EventArgs.Empty });
        }

        static MainForm Fresh()
        {
            // The database is reset and the password cleared before the form is built, so the new
            // MainForm starts with no password set.
            TestDb.Fresh();
            AppGlobal.config.setValue("AdminPassword", "", false);
            return new MainForm();
        }

        // Plays the user at each modal dialog the action opens: fills its text boxes (a file dialog's
        // name box too), points a folder dialog's tree at the text, and presses its OK button, or
        // closes it when it has none (message boxes).
        internal static List<Form> Answer(string text, Action action)
        {
            // Forms are listed in the order answered, and the same form appears again if it stays
            // open across ticks; tests read the last one as the final message.
            var answered = new List<Form>();
            // A WinForms timer ticks on the UI thread, and the message loop a modal ShowDialog
            // runs keeps it ticking every 100 ms while action waits there.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Copied to a list first, because closing a form changes Application.OpenForms
                // while it is being walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    answered.Add(f);
                    // Only controls placed directly on the form are filled; Controls does not
                    // reach into panels or group boxes.
                    f.Controls.OfType<TextBox>().ToList().ForEach(t => t.Text = text);
                    // Only editable drop-down combo boxes take typed text; DropDownList ones are
                    // left alone.
                    f.Controls.OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown).ToList().ForEach(c => c.Text = text);
                    f.Controls.OfType<TreeView>().ToList().ForEach(t => SelectFolder(t.Nodes, text));
                    // A form with no AcceptButton, such as a message box, is closed instead.
                    if (f.AcceptButton != null) f.AcceptButton.PerformClick(); else f.Close();
                }
            };
            timer.Start();
            action();
            // Disposed once action returns, so no later dialog is answered.
            timer.Dispose();
            return answered;
        }

        // Mono's folder dialog tree: opens Desktop, My Computer and each folder on the way to path, and selects it.
        static void SelectFolder(TreeNodeCollection nodes, string path)
        {
            // Nodes carry their folder in Tag; the first node that matches or leads toward path
            // wins, and later siblings are never tried.
            foreach (TreeNode n in nodes)
            {
                string folder = n.Tag as string ?? "";
                if (folder == path)
                {
                    n.TreeView.SelectedNode = n;
                    return;
                }
                // && binds tighter than ||, so the prefix check guards only real folders. Trimming
                // and re-adding the slash keeps /home/us from leading into /home/user, and the
                // root / becomes / again, a prefix of every absolute path. For /home/u/backup_test
                // the walk expands /, /home and /home/u.
                if (folder == "Desktop://" || folder == "MyComputer://" || folder.StartsWith("/") && path.StartsWith(folder.TrimEnd('/') + "/"))
                {
                    n.Expand();
                    SelectFolder(n.Nodes, path);
                    return;
                }
            }
        }

        [Fact]
        public void ControllerMenuSwitchesDesignMode()
        {
            Ui.Run(() =>
            {
                MainForm main = Fresh();
                bool before = Obremex.LuckyDraw.UI.Manager.Instance.IsDesignMode;
                // Clicking the panel's design-mode item must flip the UI manager's flag, whichever
                // way it started.
                Handler(Field<ControllerForm>(main, "formController"), "tsmiDesignMode_Click");
                Assert.Equal(!before, Obremex.LuckyDraw.UI.Manager.Instance.IsDesignMode);
            });
        }

        [Fact]
        public void BackupIntoAFolderInsideTheProgramFolderMakesOneCopy()
        {
            // A folder inside the program folder, so the backup copies the folder that receives
            // it.
            string chosen = System.IO.Path.Combine(Application.StartupPath, "backup_test");
            System.IO.Directory.CreateDirectory(chosen);
            try
            {
                Ui.Run(() =>
                {
                    MainForm main = Fresh();
                    List<Form> shown = Answer(chosen, () => Handler(Field<ControllerForm>(main, "formController"), "tsmiBak_Click"));
                    // Exactly one folder is created for the backup, and it holds the program's
                    // executable.
                    string backup = System.IO.Directory.GetDirectories(chosen).Single();
                    Assert.True(System.IO.File.Exists(System.IO.Path.Combine(backup, "LuckyDraw.exe")));
                    // No backup folder may appear anywhere inside the copy, which shows the copy
                    // did not include itself.
                    Assert.Empty(System.IO.Directory.GetDirectories(backup, "软件备份_*", System.IO.SearchOption.AllDirectories));
                    // The last form answered is the closing message box; its private text field
                    // holds the success text.
                    Assert.Equal("备份成功", Field<string>(shown.Last(), "msgbox_text"));
                });
            }
            finally
            {
                // Deleted even when the test fails, outside Ui.Run.
                System.IO.Directory.Delete(chosen, true);
            }
        }

        [Fact]
        public void ToolbarButtonOpensControllerPanel()
        {
            Ui.Run(() =>
            {
                MainForm main = Fresh();
                DesignForm bar = Field<DesignForm>(main, "formDesign");
                // This member is assignable, so it is DesignForm's own ParentForm rather than the
                // read-only one Form inherits; the toolbar is given main before its button is
                // clicked.
                bar.ParentForm = main;
                Handler(bar, "btnControl_Click");
                Assert.True(Field<ControllerForm>(main, "formController").Visible);
            });
        }

        [Fact]
        public void SeededCtrlMOpensControllerPanel()
        {
            Ui.Run(() =>
            {
                MainForm main = Fresh();
                // This test sets no hot key, so Ctrl+M comes from the database that Fresh set up.
                main.KeyEvent(new KeyEventArgs(Keys.Control | Keys.M));
                Assert.True(Field<ControllerForm>(main, "formController").Visible);
            });
        }

        [Fact]
        public void CtrlShiftFOpensTheFixedRangeAndBlackLists()
        {
            Ui.Run(() =>
            {
                DrawTests.StartWithNames(3, "lists_test.xml");
                MainForm main = new MainForm();
                main.Show(); // Mono disables only shown owners while a screen is modal
                // Opened twice, to show the screen opens again after being closed and the draw
                // screen is left enabled both times.
                foreach (int time in new[] { 1, 2 })
                {
                    // Any modal dialog the key opens is answered with empty text.
                    Answer("", () => main.KeyEvent(new KeyEventArgs(Keys.Control | Keys.Shift | Keys.F)));
                    Assert.True(main.Enabled);
                    // There must be exactly one visible lists screen owned by the draw screen,
                    // with one grid row per prize of the current schema.
                    Form lists = main.OwnedForms.OfType<Obremex.LuckyDraw.UI.InnerFixForm>().Single(f => f.Visible);
                    Assert.Equal(SchemaManager.Instance.CurrentSchema.LuckyItems.Count, Field<DataGridView>(lists, "dgvLuckyItem").Rows.Count);
                    lists.Close();
                    Assert.False(lists.Visible);
                    Assert.True(main.Enabled);
                }
                // Stops the draw that StartWithNames started before the form goes.
                SchemaManager.Instance.stop();
                main.Dispose();
            });
        }

        [Fact]
        public void ListsScreenReloadsFixedNamesWithNoRowSelected()
        {
            Ui.Run(() =>
            {
                DrawTests.StartWithNames(3, "lists_test.xml");
                var lists = new Obremex.LuckyDraw.UI.InnerFixForm();
                // Shown first so its grids exist as they do on screen; the handler must not throw
                // with an empty list.
                lists.Show();
                // The fixed names' right-click menu item, with no name in the list.
                Handler(lists, "tsmiPos_Click");

                Obremex.LuckyDraw.Model.Number name = Obremex.LuckyDraw.BLL.LuckyName.query("001");
                string prize = SchemaManager.Instance.CurrentSchema.LuckyItems[0].Title.Caption;
                // Name 001 is fixed to the first prize directly in the database, while the screen
                // is already open.
                Obremex.LuckyDraw.BLL.CheatMan.batch_add(new List<Obremex.LuckyDraw.Model.CheatMan> { new Obremex.LuckyDraw.Model.CheatMan { LuckyItemNumber = prize, NumberId = name.Id, ShowNumber = name.KeyValue, Type = Obremex.LuckyDraw.Model.CheatType.Fix } });
                // The prize row deselected (Ctrl+click), then another tab and back: the names reload.
                Field<DataGridView>(lists, "dgvLuckyItem").ClearSelection();
                TabControl tabs = Field<TabControl>(lists, "tcCheat");
                tabs.SelectedIndex = 1;
                tabs.SelectedIndex = 0;
                // The first fixed name shows after the tab switch even though no prize row is
                // selected.
                Assert.Equal("001", Field<DataGridView>(lists, "dgvFixNames").Rows[0].Cells[0].Value);
                lists.Dispose();
            });
        }

        [Fact]
        public void HotKeySetInSystemSettingsFiresOnDrawScreen()
        {
            Ui.Run(() =>
            {
                MainForm main = Fresh();
                SystemSettingForm settings = Field<SystemSettingForm>(main, "formSystemSetting");
                // The mute box is made active, as when the user clicks into it before pressing
                // keys.
                settings.ActiveControl = Field<TextBox>(settings, "txtShortKeyMuteSwitch");
                // Ctrl pressed alone last is not stored over Ctrl+F6.
                foreach (Keys key in new[] { Keys.Control | Keys.F7, Keys.Control | Keys.F6, Keys.Control | Keys.ControlKey })
                {
                    // Each KeyDown and KeyUp pair stands for one key press in the box.
                    Handler(settings, "txtShortKeyMuteSwitch_KeyDown", new KeyEventArgs(key));
                    Handler(settings, "txtShortKeyMuteSwitch_KeyUp", new KeyEventArgs(key));
                }
                // Mute state starts at 0 so that a toggle shows as 1.
                AppGlobal.config.setValue("MediaState", "0", false);

                main.KeyEvent(new KeyEventArgs(Keys.Control | Keys.F7));
                // Ctrl+F7 was replaced by Ctrl+F6, so it must no longer change the state.
                Assert.Equal("0", AppGlobal.config.getValue("MediaState"));
                main.KeyEvent(new KeyEventArgs(Keys.Control | Keys.F6));
                Assert.Equal("1", AppGlobal.config.getValue("MediaState"));
            });
        }

        [Fact]
        public void PasswordSetInPanelIsAskedBeforeAdminForm()
        {
            Ui.Run(() =>
            {
                MainForm main = Fresh();
                // Every text box of the password dialog gets pw1.
                Answer("pw1", () => Handler(Field<ControllerForm>(main, "formController"), "btnSetPassword_Click"));
                Form admin = new Form();

                // A wrong answer must keep the admin form hidden; the right one shows it.
                Answer("wrong", () => main.ShowForm(admin, true));
                Assert.False(admin.Visible);
                Answer("pw1", () => main.ShowForm(admin, true));
                Assert.True(admin.Visible);
                admin.Dispose();
            });
        }

        [Fact]
        public void UpdateDownloadWithoutThisPublishersSignatureIsNotRun()
        {
            // Port 0 makes the system pick a free port; the listener is stopped at once so
            // HttpListener can bind that port.
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var server = new System.Net.HttpListener();
            server.Prefixes.Add(string.Format("http://localhost:{0}/", port));
            server.Start();
            // Serves one request, with a body that starts with the MZ executable header but
            // carries no signature.
            server.BeginGetContext(r =>
            {
                var context = server.EndGetContext(r);
                byte[] body = System.Text.Encoding.ASCII.GetBytes("MZ unsigned");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }, null);
            string saved = System.IO.Path.Combine(Application.StartupPath, "抽奖机.exe");
            // Deleted first, so Exists below proves this run saved the download.
            System.IO.File.Delete(saved);
            string domain = AppGlobal.DownloadDomain;
            // Update downloads go to the local server; the real address is restored in finally.
            AppGlobal.DownloadDomain = string.Format("http://localhost:{0}", port);
            try
            {
                Ui.Run(() =>
                {
                    MainForm main = Fresh();
                    // The update thread's body, run as MainForm_FormClosed starts it after 检查更新.
                    List<Form> shown = Answer("", () => main.GetType().GetMethod("DownloadAndStartUpdate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null }));
                    // The file is saved but not run.
                    Assert.True(System.IO.File.Exists(saved));
                    Assert.Single(shown); // the 更新失败 message, and the download is not started
                });
            }
            finally
            {
                AppGlobal.DownloadDomain = domain;
                server.Close();
            }
        }
    }
}
