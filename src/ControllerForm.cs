/*
 * A WinForms control panel for the lucky-draw main window. It pauses the background music and sets
 * its volume, chooses which screen the draw shows on, and passes most button and menu actions to
 * the owning MainForm, either through direct calls or through DoCmd string commands. Changes made
 * here, such as the pause state, the volume and the admin password, are written to the shared
 * config. A close by the user hides the window instead of destroying it. Load fills the screen
 * list before it hooks that list's change event, so the first selection does not move the draw to
 * another screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Obremex.CommonLib.App;
using Obremex.CommonLib.IO;
using Obremex.CommonLib.Model;
using Obremex.CommonLib.Net;
using Obremex.CommonLib.UI.WinForm;
using Obremex.CommonLib.Util;
using Obremex.Framework.UI.WinForm;
using Obremex.LuckyDraw.Model;
using Obremex.LuckyDraw.UI;

using CommonGlobal = Obremex.CommonLib.App.Global;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Owned controller window that keeps no draw state of its own. It reads
    /// SchemaManager.Instance.IsShowResult to decide which editing buttons are enabled.
    /// </summary>
    public class ControllerForm : Form
    {
        /// <summary>
        /// The owning main form. The forwarding handlers and FormClosing use it without a null
        /// check, so it must be assigned before the window is shown.
        /// </summary>
        public MainForm ParentForm;

        /// <summary>
        /// Holds the non-control components, here the export context menu, so that Dispose can
        /// release them together.
        /// </summary>
        private IContainer components;
        private CheckBox cbxMusicPause;
        private TrackBar tbVolume;
        private Button btnRestart;
        private Button btnViewResult;
        private Button btnAddLucky;
        private GroupBox groupBox1;
        private GroupBox groupBox3;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem tsmiHelp;
        private ToolStripMenuItem tsmiBuy;
        private ToolStripMenuItem 更多ToolStripMenuItem;
        private ComboBox cbxScreen;
        private Label label1;
        private ToolStripMenuItem 会员功能ToolStripMenuItem;
        private ToolStripMenuItem tsmiLogin;
        private ToolStripMenuItem tsmiModifyPassword;
        private ToolStripMenuItem tsmiOpenAppFolder;
        private ToolStripMenuItem tsmiWebsite;
        private ToolStripMenuItem tsmiCheckUpdate;
        private Button btnCancelMan;
        private Button btnAppendMan;
        private Button btnRemoveLucky;
        private Button btnExportResult;
        private ToolStripMenuItem tsmiBak;
        private ToolStripMenuItem tsmiOnlineHelp;
        private ToolStripMenuItem tsmiWebBuy;
        private ToolStripMenuItem tsmiMemberCenter;
        private ContextMenuStrip contextMenuStripExport;
        private ToolStripMenuItem tsmiExportTxt;
        private ToolStripMenuItem tsmiExportExcel;
        private Button btnSetPassword;
        private ToolStripMenuItem tsmiViewLog;
        private ToolStripMenuItem 设置ToolStripMenuItem;
        private ToolStripMenuItem tsmiDesignMode;
        private ToolStripMenuItem tsmiSystemSetting;
        private ToolStripMenuItem tsmiNameManager;
        private ToolStripMenuItem tsmiSetting;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiPrint;
        private Button btnPlayBanJiang;
        private ToolStripMenuItem tsmiOfflineActivate;

        public ControllerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A checked box means paused, so unchecking it resumes playback. The state is saved as "1"
        /// or "0" under MediaState. Load reads it back by setting Checked, and when the saved value
        /// is "1" that change fires this handler and pauses the player at startup.
        /// </summary>
        private void cbxMusicPause_CheckedChanged(object sender, EventArgs e)
        {
            if (!cbxMusicPause.Checked)
            {
                Mp3Manager.Instance.Resume();
            }
            else
            {
                Mp3Manager.Instance.Pause();
            }
            CommonGlobal.config.setValue("MediaState", cbxMusicPause.Checked ? "1" : "0", true);
        }

        /// <summary>
        /// Sends the trackbar value straight to the player and saves it under "volume". Scroll is
        /// raised only by user input, so the value Load assigns is not written back to config.
        /// </summary>
        private void tbVolume_Scroll(object sender, EventArgs e)
        {
            Mp3Manager.Instance.SetVolume(tbVolume.Value);
            CommonGlobal.config.setValue("volume", tbVolume.Value.ToString(), true);
        }

        private void ControllerForm_Load(object sender, EventArgs e)
        {
            // The offline-activation item is shown in trial mode or when the registration check
            // fails. Debug mode then forces it visible either way.
            tsmiOfflineActivate.Visible = (CommonGlobal.IsTrial || !Global.Instance.IsReg(StringPool.Get(466)));

            if (CommonGlobal.IsDebugMode)
            {
                tsmiOfflineActivate.Visible = true;
            }

            ShowInTaskbar = false;


            // 音量设置
            tbVolume.Value = Mp3Manager.Instance.GetVolume();

            // ------------- 选择抽奖屏幕
            // 得到数据源
            List<Dictionary> screenItems = new List<Dictionary>();
            // Screen numbers in the captions start at 1 and follow AllScreens order. For example,
            // a second, non-primary monitor at 1920x1080 is listed as "屏幕2: 1920*1080 ". Each
            // Value is the DeviceName, which cbxScreen_SelectedIndexChanged matches later.
            int i = 1;
            foreach (Screen s in Screen.AllScreens)
            {
                string caption = string.Format("屏幕{0}: {1}*{2} {3}", i, s.Bounds.Width, s.Bounds.Height, s.Primary ? "(主屏幕)" : "");

                screenItems.Add(new Dictionary() { Name = caption, Value = s.DeviceName });

                i++;
            }

            // 绑定
            cbxScreen.DataSource = screenItems;
            cbxScreen.ValueMember = "Value";
            cbxScreen.DisplayMember = "Name";
            // 设置当前值
            Screen screen = Screen.FromPoint(this.Location);
            string val = screen.DeviceName;
            cbxScreen.SelectedValue = val;

            // With a single monitor, index 0 is forced in case the value match selected nothing.
            if(cbxScreen.Items.Count==1)
            {
                cbxScreen.SelectedIndex = 0;
            }
            

            // 设置change事件
            cbxScreen.SelectedIndexChanged += new EventHandler(cbxScreen_SelectedIndexChanged);

            // 背景音乐暂停状态
            cbxMusicPause.Checked = (CommonGlobal.config.getValue("MediaState") == "1");

            this.setTitle();

        }

        /// <summary>
        /// Builds the title from the product name, the version and a trial or full tag. Offline
        /// activation calls it again so the tag follows the new state.
        /// </summary>
        public void setTitle()
        {
            String r = "";
            if (CommonGlobal.IsTrial)
            {
                r += "(试用版)";
            }
            else
            {
                r += "(正式版)";
            }

            this.Text = string.Format("{0} {1} {2} ", Application.ProductName, Application.ProductVersion, r);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
        }

        private void btnLuckySetting_Click(object sender, EventArgs e)
        {
            this.ParentForm.ShowSettingForm();
        }

        private void btnBegin_Click(object sender, EventArgs e)
        {
        }

        private void btnNameList_Click(object sender, EventArgs e)
        {
        }

        private void pbxShutDown_MouseHover(object sender, EventArgs e)
        {
        }

        private void pbxShutDown_MouseLeave(object sender, EventArgs e)
        {
        }

        private void pbxShutDown_Click(object sender, EventArgs e)
        {
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            this.ParentForm.Restart();
        }

        /// <summary>
        /// Writes every Result-type log entry, one per line as "yyyy-MM-dd HH:mm:ss message". The
        /// file is new each time, placed in ResultFolder and named with the current tick count, and
        /// is then opened with its default shell handler. If there are no entries, a message is
        /// shown and no file is created.
        /// </summary>
        private void btnViewResult_Click(object sender, EventArgs e)
        {
            List<Model.Log> list = BLL.Log.query(LogType.Result);

            if (list.Count == 0)
            {
                MessageBox.Show("还没有中奖记录!");
                return;
            }

            // -------------
            String fileName =  string.Format("{0}/幸运结果_{1}.txt",Global.Instance.ResultFolder, DateTime.Now.Ticks);

            String content = "";

            foreach(Model.Log log in list)
            {
                content += string.Format("{0} {1}\r\n",log.Time.ToString("yyyy-MM-dd HH:mm:ss"),log.Message);
            }

            // A failed write is reported but does not stop the method. The existence check below
            // then decides whether to open the file or say it is missing.
            if(!File.WriteFileContent(fileName,content))
            {
                MessageBox.Show("生成结果文件失败");
            }

            if (System.IO.File.Exists(fileName))
            {
                Process.Start(fileName);
            }
            else
            {
                MessageBox.Show("文件不存在");
            }
        }

        private void btnAddLucky_Click(object sender, EventArgs e)
        {
            this.ParentForm.add_lucky();
        }

        private void ControllerForm_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A user close is turned into hide-and-refocus-the-main-form, and cancelling keeps this
        /// instance alive so it can be shown again. Other close reasons, such as the application
        /// shutting down, pass through.
        /// </summary>
        private void ControllerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                ParentForm.Activate();
                this.Hide();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// SelectedValue is null when nothing is selected. Otherwise the connected screen with the
        /// matching DeviceName is passed to MainForm as "ChangeScreen". If that monitor is gone,
        /// nothing happens.
        /// </summary>
        private void cbxScreen_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(cbxScreen.SelectedValue==null)
            {
                return;
            }

            foreach (Screen s in Screen.AllScreens)
            {
                string val= s.DeviceName;
                if(val==cbxScreen.SelectedValue.ToString())
                {
                    this.ParentForm.DoCmd("ChangeScreen", s);
                    break;
                }
            }
        }

        private void tsmiActivate_Click(object sender, EventArgs e)
        {

        }

        private void tsmiWebsite_Click(object sender, EventArgs e)
        {
            Process.Start(StringPool.Get(834));
        }

        private void tsmiOpenAppFolder_Click(object sender, EventArgs e)
        {
            Process.Start(Application.StartupPath);
        }

        private void tsmiModifyPassword_Click(object sender, EventArgs e)
        {
            UserModifyPasswordFormV1 form = new UserModifyPasswordFormV1();
            form.ShowDialog();
        }


        private void tsmiLogin_Click(object sender, EventArgs e)
        {
            this.ParentForm.UserLogin();
        }

        private void tsmiHelp_Click(object sender, EventArgs e)
        {

        }

        private void tsmiBuy_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Manual update check. It stops with a message when the official site is marked
        /// unreachable, and otherwise calls CheckVersion with prompts turned on.
        /// </summary>
        private void tsmiCheckUpdate_Click(object sender, EventArgs e)
        {
            if( Global.Instance.OfficalSiteIsOK ==false)
            {
                MessageBox.Show("官方主页全部不能访问,请手动复制如下链接在浏览器里查看新版!\r\n");
                return;
            }

            CheckVersion(true);
        }

        // 检查新版本
        private void CheckVersion(bool isTip=false)
        {
            // 访问官方主页
            string url = Global.Instance.OfficalSiteUrl + StringPool.Get(950);


            // Fetches the version page with a 2000 ms timeout. The remote version is the text
            // between two pooled markers, and an empty or missing result ends the check silently.
            PIWebRequest web = new PIWebRequest();
            web.Timeout = 2000;

            String html = web.getStringData(url, (Cookie)null, StringPool.Get(1034), 1, true);

            String version = StringHelper.getBlockContent(html, StringPool.Get(1048), StringPool.Get(1070));
            String cv = Application.ProductVersion;

            if (String.IsNullOrEmpty(version))
            {
                return;
            }

            // Both versions must be exactly three dot-separated integers. Any other shape, or a
            // part that does not parse, returns without a message.
            string[] arr = version.Split('.');
            string[] carr = cv.Split('.');
            if (arr.Length == 3 && carr.Length == 3)
            {
                int cv1 = 0;
                if (!int.TryParse(carr[0], out cv1))
                {
                    return;
                }

                int cv2 = 0;
                if (!int.TryParse(carr[1], out cv2))
                {
                    return;
                }

                int cv3 = 0;
                if (!int.TryParse(carr[2], out cv3))
                {
                    return;
                }
                int v1 = 0;
                if (!int.TryParse(arr[0], out v1))
                {
                    return;
                }

                int v2 = 0;
                if (!int.TryParse(arr[1], out v2))
                {
                    return;
                }

                int v3 = 0;
                if (!int.TryParse(arr[2], out v3))
                {
                    return;
                }

                // Compares major, then minor, then patch, and a part is checked only when the
                // parts before it are equal. For example, remote "2.10.0" against current "2.9.5":
                // the majors are both 2, then 10 > 9, so isNew is true. Against "2.10.1" the patch
                // 0 is not greater than 1, so isNew stays false.
                bool isNew = false;

                if (v1 > cv1)
                {
                    isNew = true;
                }
                else if (v1 == cv1)
                {
                    if (v2 > cv2)
                    {
                        isNew = true;
                    }
                    else if (v2 == cv2)
                    {
                        if (v3 > cv3)
                        {
                            isNew = true;
                        }
                        else if (v3 > cv3)
                        {
                            isNew = true;
                        }
                    }
                }

                // The Yes/No prompt appears only for a newer version with isTip set, and Yes
                // starts the live update. When the version is not newer, the pooled message is
                // shown whatever isTip is.
                if (isNew == true)
                {
                    if (isTip&&MessageBox.Show(StringPool.Get(1094), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        LiveUpdate();
                    }
                }
                else
                {
                    MessageBox.Show(StringPool.Get(1124));
                }
            }
        }

        /// <summary>
        /// The flag is set before Close so it is already in place while the main form shuts down.
        /// </summary>
        private void LiveUpdate()
        {
            this.ParentForm.isLaunchUpdate = true;
            this.ParentForm.Close();
        }

        private void btnCancelMan_Click(object sender, EventArgs e)
        {
            this.ParentForm.CancelMan();
        }

        /// <summary>
        /// This window closes only when AppendMan returns true. Close() from code arrives at
        /// FormClosing as UserClosing, so it becomes a hide.
        /// </summary>
        private void btnAppendMan_Click(object sender, EventArgs e)
        {
            if(this.ParentForm.AppendMan()==true)
            {
                this.Close();
            }
        }

        /// <summary>
        /// KeyPreview is on, so keys pressed in any child control reach this handler first and go
        /// on to the main form.
        /// </summary>
        private void ControllerForm_KeyDown(object sender, KeyEventArgs e)
        {
            this.KeyEvent(e);
        }

        public void KeyEvent(KeyEventArgs e)
        {
            this.ParentForm.KeyEvent(e);
        }

        private void btnRemoveLucky_Click(object sender, EventArgs e)
        {
            this.ParentForm.RemoveLucky();
        }


        /// <summary>
        /// Acts only when the registration dialog returns OK. Visibility is recomputed with Load's
        /// rule before IsTrial is cleared, so that test still sees the earlier trial flag. The
        /// title is refreshed last.
        /// </summary>
        private void tsmiOfflineActivate_Click(object sender, EventArgs e)
        {
            URegisteForm form = new URegisteForm();
            form.ProductCode=CommonGlobal.ProductCode;
            if(form.ShowDialog() == DialogResult.OK)
            {
                tsmiOfflineActivate.Visible = (CommonGlobal.IsTrial || !Global.Instance.IsReg(StringPool.Get(466)));
                CommonGlobal.IsTrial = false;
                setTitle();
            }
        }

        /// <summary>
        /// The point is in button coordinates, so an x of Width+1 places the menu's top-left just
        /// past the button's right edge.
        /// </summary>
        private void btnExportResult_Click(object sender, EventArgs e)
        {
            this.contextMenuStripExport.Show(this.btnExportResult, new Point(this.btnExportResult.Width+1, 0));
        }

        /// <summary>
        /// Asks for confirmation, then copies the whole startup folder into a subfolder of the
        /// chosen path named with a minute-precision timestamp. Two backups made in the same minute
        /// get the same name.
        /// </summary>
        private void tsmiBak_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要备份吗", "", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                String destFolder = string.Format("{0}\\软件备份_{1}", fbd.SelectedPath, DateTime.Now.ToString("yyyy年MM月dd日HH时mm分"));

                Folder.Copy(Application.StartupPath, destFolder);

                MessageBox.Show("备份成功");
            }
        }

        /// <summary>
        /// Opens the word list from the startup folder only if it exists. No message is shown
        /// otherwise.
        /// </summary>
        private void worToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String file = string.Format("{0}\\幸运词.txt", Application.StartupPath);
            if (System.IO.File.Exists(file))
            {
                Process.Start(file);
            }
        }

        private void tsmiOnlineHelp_Click(object sender, EventArgs e)
        {
            Process.Start("http://bbs.csdn.net/topics/350165407");
        }

        private void btnShowCurrentLuckyResult_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs each time the menu strip is activated, so the login item tracks the current trial
        /// flag and appears only while in trial mode.
        /// </summary>
        private void menuStrip1_MenuActivate(object sender, EventArgs e)
        {
            tsmiLogin.Visible = CommonGlobal.IsTrial;
        }

        private void tsmiTaobaoBuy_Click(object sender, EventArgs e)
        {
            Process.Start("https://shop.example/");
        }

        private void tsmiWebBuy_Click(object sender, EventArgs e)
        {
            this.ParentForm.DoCmd("BuyByWeb", null);
        }

        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }

        private void tsmiMemberCenter_Click(object sender, EventArgs e)
        {
            Process.Start(StringPool.Get(1580));
        }

        /// <summary>
        /// Refreshes the button states whenever the window regains focus.
        /// </summary>
        private void ControllerForm_Activated(object sender, EventArgs e)
        {
            this.update_button();
        }

        private void ControllerForm_Shown(object sender, EventArgs e)
        {
        }

        private void ControllerForm_StyleChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Mouse movement also refreshes the buttons, so they follow a result shown on the main
        /// form while this window stays active.
        /// </summary>
        private void ControllerForm_MouseMove(object sender, MouseEventArgs e)
        {
            this.update_button();
        }

        /// <summary>
        /// All four editing buttons follow one rule: enabled only while no result is being shown.
        /// </summary>
        private void update_button()
        {
            this.btnAddLucky.Enabled = SchemaManager.Instance.IsShowResult == false;

            this.btnRemoveLucky.Enabled = SchemaManager.Instance.IsShowResult == false;

            this.btnAppendMan.Enabled = SchemaManager.Instance.IsShowResult == false;

            this.btnCancelMan.Enabled = SchemaManager.Instance.IsShowResult == false;
        }

        /// <summary>
        /// The format string and the flag are passed unchanged to MainForm.ExportResult. The Excel
        /// item below differs only in the format string.
        /// </summary>
        private void tsmiExportTxt_Click(object sender, EventArgs e)
        {
            this.ParentForm.ExportResult("txt", true);
        }

        private void tsmiExportExcel_Click(object sender, EventArgs e)
        {
            this.ParentForm.ExportResult("Excel", true);
        }

        /// <summary>
        /// Config is written only when the dialog returns OK. Cancelling leaves the stored password
        /// untouched.
        /// </summary>
        private void btnSetPassword_Click(object sender, EventArgs e)
        {
            ModifyPasswordForm form = new ModifyPasswordForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The password from the dialog goes into config under AdminPassword. The third
                // argument is false here, unlike the music and volume settings.
                CommonGlobal.config.setValue("AdminPassword", form.Password, false);
                MessageBox.Show("修改成功");
            }
        }

        /// <summary>
        /// Today's log path repeats the date in folder and file, as
        /// StartupPath\Log\yyyy-MM-dd\yyyy-MM-dd.txt. Nothing happens if that file does not exist
        /// yet.
        /// </summary>
        private void tsmiViewLog_Click(object sender, EventArgs e)
        {
            string path= string.Format("{0}\\Log\\{1}\\{1}.txt",Application.StartupPath,DateTime.Now.ToString("yyyy-MM-dd"));
            if (System.IO.File.Exists(path))
            {
                Process.Start(path);
            }
        }

        private void btnSetting_Click(object sender, EventArgs e)
        {

        }

        private void 设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// These menu handlers send fixed command names through DoCmd with a null argument. Each
        /// name must match a command MainForm handles.
        /// </summary>
        private void tsmiSystemSetting_Click(object sender, EventArgs e)
        {
            this.ParentForm.DoCmd("ShowSystemSettingForm", null);
        }

        private void tsmiNameManager_Click(object sender, EventArgs e)
        {
            this.ParentForm.DoCmd("ShowNameListForm", null);
        }

        private void tsmiSetting_Click(object sender, EventArgs e)
        {
            this.ParentForm.DoCmd("ShowSettingForm", null);
        }

        private void tsmiDesignMode_Click(object sender, EventArgs e)
        {
            this.ParentForm.DoCmd("ShowDesignForm", null);
        }

        private void tsmiPrint_Click(object sender, EventArgs e)
        {
            this.ParentForm.DoCmd("PrintResult", null);
        }

        private void btnPlayBanJiang_Click(object sender, EventArgs e)
        {
            this.ParentForm.DoCmd("PlayBanJiang", null);
        }

        /// <summary>
        /// Disposes the component container, and with it the export context menu, before the base
        /// form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two group boxes, the menu strip and the export context menu, with layout
        /// suspended while they are filled. Control names and texts come from StringPool. It wires
        /// the event handlers, except the screen combo's change handler, which Load attaches after
        /// binding.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.cbxMusicPause = new CheckBox();
            this.tbVolume = new TrackBar();
            this.btnRestart = new Button();
            this.btnViewResult = new Button();
            this.btnAddLucky = new Button();
            this.groupBox1 = new GroupBox();
            this.cbxScreen = new ComboBox();
            this.label1 = new Label();
            this.btnRemoveLucky = new Button();
            this.btnAppendMan = new Button();
            this.btnCancelMan = new Button();
            this.groupBox3 = new GroupBox();
            this.btnPlayBanJiang = new Button();
            this.btnSetPassword = new Button();
            this.btnExportResult = new Button();
            this.menuStrip1 = new MenuStrip();
            this.会员功能ToolStripMenuItem = new ToolStripMenuItem();
            this.tsmiLogin = new ToolStripMenuItem();
            this.tsmiModifyPassword = new ToolStripMenuItem();
            this.tsmiMemberCenter = new ToolStripMenuItem();
            this.设置ToolStripMenuItem = new ToolStripMenuItem();
            this.tsmiNameManager = new ToolStripMenuItem();
            this.tsmiSetting = new ToolStripMenuItem();
            this.tsmiDesignMode = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsmiSystemSetting = new ToolStripMenuItem();
            this.tsmiBuy = new ToolStripMenuItem();
            this.tsmiWebBuy = new ToolStripMenuItem();
            this.tsmiHelp = new ToolStripMenuItem();
            this.tsmiOnlineHelp = new ToolStripMenuItem();
            this.更多ToolStripMenuItem = new ToolStripMenuItem();
            this.tsmiOpenAppFolder = new ToolStripMenuItem();
            this.tsmiViewLog = new ToolStripMenuItem();
            this.tsmiWebsite = new ToolStripMenuItem();
            this.tsmiCheckUpdate = new ToolStripMenuItem();
            this.tsmiOfflineActivate = new ToolStripMenuItem();
            this.tsmiBak = new ToolStripMenuItem();
            this.contextMenuStripExport = new ContextMenuStrip(this.components);
            this.tsmiExportTxt = new ToolStripMenuItem();
            this.tsmiExportExcel = new ToolStripMenuItem();
            this.tsmiPrint = new ToolStripMenuItem();
            ((ISupportInitialize)(this.tbVolume)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStripExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbxMusicPause
            // 
            this.cbxMusicPause.AutoSize = true;
            this.cbxMusicPause.Location = new Point(13, 22);
            this.cbxMusicPause.Name = StringPool.Get(1908);
            this.cbxMusicPause.Size = new Size(72, 16);
            this.cbxMusicPause.TabIndex = 0;
            this.cbxMusicPause.Text = StringPool.Get(1938);
            this.cbxMusicPause.UseVisualStyleBackColor = true;
            this.cbxMusicPause.CheckedChanged += new EventHandler(this.cbxMusicPause_CheckedChanged);
            // 
            // tbVolume
            // 
            this.tbVolume.Location = new Point(88, 20);
            this.tbVolume.Name = StringPool.Get(1950);
            this.tbVolume.Size = new Size(273, 45);
            this.tbVolume.TabIndex = 1;
            this.tbVolume.TickStyle = TickStyle.None;
            this.tbVolume.Scroll += new EventHandler(this.tbVolume_Scroll);
            // 
            // btnRestart
            // 
            this.btnRestart.Location = new Point(155, 83);
            this.btnRestart.Name = StringPool.Get(1970);
            this.btnRestart.Size = new Size(68, 23);
            this.btnRestart.TabIndex = 2;
            this.btnRestart.Text = StringPool.Get(1994);
            this.btnRestart.UseVisualStyleBackColor = true;
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);
            // 
            // btnViewResult
            // 
            this.btnViewResult.Location = new Point(15, 25);
            this.btnViewResult.Name = StringPool.Get(2006);
            this.btnViewResult.Size = new Size(87, 23);
            this.btnViewResult.TabIndex = 2;
            this.btnViewResult.Text = StringPool.Get(2036);
            this.btnViewResult.UseVisualStyleBackColor = true;
            this.btnViewResult.Click += new EventHandler(this.btnViewResult_Click);
            // 
            // btnAddLucky
            // 
            this.btnAddLucky.Location = new Point(12, 83);
            this.btnAddLucky.Name = StringPool.Get(2052);
            this.btnAddLucky.Size = new Size(41, 23);
            this.btnAddLucky.TabIndex = 2;
            this.btnAddLucky.Text = StringPool.Get(2078);
            this.btnAddLucky.UseVisualStyleBackColor = true;
            this.btnAddLucky.Click += new EventHandler(this.btnAddLucky_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbxScreen);
            this.groupBox1.Controls.Add(this.btnAddLucky);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cbxMusicPause);
            this.groupBox1.Controls.Add(this.tbVolume);
            this.groupBox1.Controls.Add(this.btnRemoveLucky);
            this.groupBox1.Controls.Add(this.btnAppendMan);
            this.groupBox1.Controls.Add(this.btnRestart);
            this.groupBox1.Controls.Add(this.btnCancelMan);
            this.groupBox1.Location = new Point(12, 28);
            this.groupBox1.Name = StringPool.Get(2086);
            this.groupBox1.Size = new Size(374, 116);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = StringPool.Get(2108);
            // 
            // cbxScreen
            // 
            this.cbxScreen.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxScreen.FormattingEnabled = true;
            this.cbxScreen.Location = new Point(97, 51);
            this.cbxScreen.Name = StringPool.Get(2120);
            this.cbxScreen.Size = new Size(261, 20);
            this.cbxScreen.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(11, 54);
            this.label1.Name = StringPool.Get(112);
            this.label1.Size = new Size(77, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = StringPool.Get(2142);
            // 
            // btnRemoveLucky
            // 
            this.btnRemoveLucky.Location = new Point(78, 83);
            this.btnRemoveLucky.Name = StringPool.Get(2158);
            this.btnRemoveLucky.Size = new Size(41, 23);
            this.btnRemoveLucky.TabIndex = 2;
            this.btnRemoveLucky.Text = StringPool.Get(2190);
            this.btnRemoveLucky.UseVisualStyleBackColor = true;
            this.btnRemoveLucky.Click += new EventHandler(this.btnRemoveLucky_Click);
            // 
            // btnAppendMan
            // 
            this.btnAppendMan.Location = new Point(317, 83);
            this.btnAppendMan.Name = StringPool.Get(2198);
            this.btnAppendMan.Size = new Size(41, 23);
            this.btnAppendMan.TabIndex = 2;
            this.btnAppendMan.Text = StringPool.Get(2226);
            this.btnAppendMan.UseVisualStyleBackColor = true;
            this.btnAppendMan.Click += new EventHandler(this.btnAppendMan_Click);
            // 
            // btnCancelMan
            // 
            this.btnCancelMan.Location = new Point(250, 83);
            this.btnCancelMan.Name = StringPool.Get(2234);
            this.btnCancelMan.Size = new Size(41, 23);
            this.btnCancelMan.TabIndex = 2;
            this.btnCancelMan.Text = StringPool.Get(2262);
            this.btnCancelMan.UseVisualStyleBackColor = true;
            this.btnCancelMan.Click += new EventHandler(this.btnCancelMan_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnPlayBanJiang);
            this.groupBox3.Controls.Add(this.btnSetPassword);
            this.groupBox3.Controls.Add(this.btnExportResult);
            this.groupBox3.Controls.Add(this.btnViewResult);
            this.groupBox3.Location = new Point(12, 150);
            this.groupBox3.Name = StringPool.Get(2270);
            this.groupBox3.Size = new Size(374, 58);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = StringPool.Get(2292);
            this.groupBox3.Enter += new EventHandler(this.groupBox3_Enter);
            // 
            // btnPlayBanJiang
            // 
            this.btnPlayBanJiang.Location = new Point(114, 25);
            this.btnPlayBanJiang.Name = StringPool.Get(2300);
            this.btnPlayBanJiang.Size = new Size(85, 23);
            this.btnPlayBanJiang.TabIndex = 3;
            this.btnPlayBanJiang.Text = StringPool.Get(2334);
            this.btnPlayBanJiang.UseVisualStyleBackColor = true;
            this.btnPlayBanJiang.Click += new EventHandler(this.btnPlayBanJiang_Click);
            // 
            // btnSetPassword
            // 
            this.btnSetPassword.Location = new Point(213, 25);
            this.btnSetPassword.Name = StringPool.Get(2350);
            this.btnSetPassword.Size = new Size(68, 23);
            this.btnSetPassword.TabIndex = 3;
            this.btnSetPassword.Text = StringPool.Get(2382);
            this.btnSetPassword.UseVisualStyleBackColor = true;
            this.btnSetPassword.Click += new EventHandler(this.btnSetPassword_Click);
            // 
            // btnExportResult
            // 
            this.btnExportResult.Location = new Point(293, 25);
            this.btnExportResult.Name = StringPool.Get(2394);
            this.btnExportResult.Size = new Size(65, 23);
            this.btnExportResult.TabIndex = 2;
            this.btnExportResult.Text = StringPool.Get(2428);
            this.btnExportResult.UseVisualStyleBackColor = true;
            this.btnExportResult.Click += new EventHandler(this.btnExportResult_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.会员功能ToolStripMenuItem,
            this.设置ToolStripMenuItem,
            this.tsmiBuy,
            this.tsmiHelp,
            this.更多ToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = StringPool.Get(2440);
            this.menuStrip1.Size = new Size(399, 25);
            this.menuStrip1.TabIndex = 7;
            this.menuStrip1.Text = StringPool.Get(2440);
            this.menuStrip1.MenuActivate += new EventHandler(this.menuStrip1_MenuActivate);
            // 
            // 会员功能ToolStripMenuItem
            // 
            this.会员功能ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiLogin,
            this.tsmiModifyPassword,
            this.tsmiMemberCenter});
            this.会员功能ToolStripMenuItem.Name = StringPool.Get(2464);
            this.会员功能ToolStripMenuItem.Size = new Size(68, 21);
            this.会员功能ToolStripMenuItem.Text = StringPool.Get(2510);
            // 
            // tsmiLogin
            // 
            this.tsmiLogin.Name = StringPool.Get(2522);
            this.tsmiLogin.Size = new Size(129, 22);
            this.tsmiLogin.Text = StringPool.Get(2544);
            this.tsmiLogin.Click += new EventHandler(this.tsmiLogin_Click);
            // 
            // tsmiModifyPassword
            // 
            this.tsmiModifyPassword.Name = StringPool.Get(2558);
            this.tsmiModifyPassword.Size = new Size(129, 22);
            this.tsmiModifyPassword.Text = StringPool.Get(2598);
            this.tsmiModifyPassword.Click += new EventHandler(this.tsmiModifyPassword_Click);
            // 
            // tsmiMemberCenter
            // 
            this.tsmiMemberCenter.Name = StringPool.Get(2610);
            this.tsmiMemberCenter.Size = new Size(129, 22);
            this.tsmiMemberCenter.Text = StringPool.Get(2646);
            this.tsmiMemberCenter.ToolTipText = StringPool.Get(2658);
            this.tsmiMemberCenter.Click += new EventHandler(this.tsmiMemberCenter_Click);
            // 
            // 设置ToolStripMenuItem
            // 
            this.设置ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiNameManager,
            this.tsmiSetting,
            this.tsmiDesignMode,
            this.toolStripSeparator1,
            this.tsmiSystemSetting});
            this.设置ToolStripMenuItem.Name = StringPool.Get(2676);
            this.设置ToolStripMenuItem.Size = new Size(44, 21);
            this.设置ToolStripMenuItem.Text = StringPool.Get(2718);
            // 
            // tsmiNameManager
            // 
            this.tsmiNameManager.Name = StringPool.Get(2726);
            this.tsmiNameManager.Size = new Size(124, 22);
            this.tsmiNameManager.Text = StringPool.Get(2760);
            this.tsmiNameManager.Click += new EventHandler(this.tsmiNameManager_Click);
            // 
            // tsmiSetting
            // 
            this.tsmiSetting.Name = StringPool.Get(2772);
            this.tsmiSetting.Size = new Size(124, 22);
            this.tsmiSetting.Text = StringPool.Get(2798);
            this.tsmiSetting.Click += new EventHandler(this.tsmiSetting_Click);
            // 
            // tsmiDesignMode
            // 
            this.tsmiDesignMode.Name = StringPool.Get(2810);
            this.tsmiDesignMode.Size = new Size(124, 22);
            this.tsmiDesignMode.Text = StringPool.Get(2842);
            this.tsmiDesignMode.Click += new EventHandler(this.tsmiDesignMode_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = StringPool.Get(2854);
            this.toolStripSeparator1.Size = new Size(121, 6);
            // 
            // tsmiSystemSetting
            // 
            this.tsmiSystemSetting.Name = StringPool.Get(2896);
            this.tsmiSystemSetting.Size = new Size(124, 22);
            this.tsmiSystemSetting.Text = StringPool.Get(2934);
            this.tsmiSystemSetting.Click += new EventHandler(this.tsmiSystemSetting_Click);
            // 
            // tsmiBuy
            // 
            this.tsmiBuy.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiWebBuy});
            this.tsmiBuy.Name = StringPool.Get(2946);
            this.tsmiBuy.Size = new Size(44, 21);
            this.tsmiBuy.Text = StringPool.Get(2964);
            this.tsmiBuy.Click += new EventHandler(this.tsmiBuy_Click);
            // 
            // tsmiWebBuy
            // 
            this.tsmiWebBuy.Name = StringPool.Get(2972);
            this.tsmiWebBuy.Size = new Size(220, 22);
            this.tsmiWebBuy.Text = StringPool.Get(2996);
            this.tsmiWebBuy.Click += new EventHandler(this.tsmiWebBuy_Click);
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiOnlineHelp});
            this.tsmiHelp.Name = StringPool.Get(3024);
            this.tsmiHelp.Size = new Size(44, 21);
            this.tsmiHelp.Text = StringPool.Get(3044);
            this.tsmiHelp.Click += new EventHandler(this.tsmiHelp_Click);
            // 
            // tsmiOnlineHelp
            // 
            this.tsmiOnlineHelp.Name = StringPool.Get(3052);
            this.tsmiOnlineHelp.Size = new Size(148, 22);
            this.tsmiOnlineHelp.Text = StringPool.Get(3084);
            this.tsmiOnlineHelp.Click += new EventHandler(this.tsmiOnlineHelp_Click);
            // 
            // 更多ToolStripMenuItem
            // 
            this.更多ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiOpenAppFolder,
            this.tsmiViewLog,
            this.tsmiWebsite,
            this.tsmiCheckUpdate,
            this.tsmiOfflineActivate,
            this.tsmiBak});
            this.更多ToolStripMenuItem.Name = StringPool.Get(3100);
            this.更多ToolStripMenuItem.Size = new Size(44, 21);
            this.更多ToolStripMenuItem.Text = StringPool.Get(3142);
            // 
            // tsmiOpenAppFolder
            // 
            this.tsmiOpenAppFolder.Name = StringPool.Get(3150);
            this.tsmiOpenAppFolder.Size = new Size(157, 22);
            this.tsmiOpenAppFolder.Text = StringPool.Get(3188);
            this.tsmiOpenAppFolder.Click += new EventHandler(this.tsmiOpenAppFolder_Click);
            // 
            // tsmiViewLog
            // 
            this.tsmiViewLog.Name = StringPool.Get(3204);
            this.tsmiViewLog.Size = new Size(157, 22);
            this.tsmiViewLog.Text = StringPool.Get(3230);
            this.tsmiViewLog.Click += new EventHandler(this.tsmiViewLog_Click);
            // 
            // tsmiWebsite
            // 
            this.tsmiWebsite.Name = StringPool.Get(3242);
            this.tsmiWebsite.Size = new Size(157, 22);
            this.tsmiWebsite.Text = StringPool.Get(3268);
            this.tsmiWebsite.Click += new EventHandler(this.tsmiWebsite_Click);
            // 
            // tsmiCheckUpdate
            // 
            this.tsmiCheckUpdate.Name = StringPool.Get(3280);
            this.tsmiCheckUpdate.Size = new Size(157, 22);
            this.tsmiCheckUpdate.Text = StringPool.Get(3314);
            this.tsmiCheckUpdate.Click += new EventHandler(this.tsmiCheckUpdate_Click);
            // 
            // tsmiOfflineActivate
            // 
            this.tsmiOfflineActivate.Name = StringPool.Get(3326);
            this.tsmiOfflineActivate.Size = new Size(157, 22);
            this.tsmiOfflineActivate.Text = StringPool.Get(3368);
            this.tsmiOfflineActivate.Visible = false;
            this.tsmiOfflineActivate.Click += new EventHandler(this.tsmiOfflineActivate_Click);
            // 
            // tsmiBak
            // 
            this.tsmiBak.Name = StringPool.Get(3380);
            this.tsmiBak.Size = new Size(157, 22);
            this.tsmiBak.Text = StringPool.Get(3398);
            this.tsmiBak.ToolTipText = StringPool.Get(3416);
            this.tsmiBak.Click += new EventHandler(this.tsmiBak_Click);
            // 
            // contextMenuStripExport
            // 
            this.contextMenuStripExport.Items.AddRange(new ToolStripItem[] {
            this.tsmiExportTxt,
            this.tsmiExportExcel,
            this.tsmiPrint});
            this.contextMenuStripExport.Name = StringPool.Get(3440);
            this.contextMenuStripExport.ShowImageMargin = false;
            this.contextMenuStripExport.Size = new Size(141, 70);
            // 
            // tsmiExportTxt
            // 
            this.tsmiExportTxt.Name = StringPool.Get(3488);
            this.tsmiExportTxt.Size = new Size(140, 22);
            this.tsmiExportTxt.Text = StringPool.Get(3518);
            this.tsmiExportTxt.Click += new EventHandler(this.tsmiExportTxt_Click);
            // 
            // tsmiExportExcel
            // 
            this.tsmiExportExcel.Name = StringPool.Get(3538);
            this.tsmiExportExcel.Size = new Size(140, 22);
            this.tsmiExportExcel.Text = StringPool.Get(3572);
            this.tsmiExportExcel.Click += new EventHandler(this.tsmiExportExcel_Click);
            // 
            // tsmiPrint
            // 
            this.tsmiPrint.Name = StringPool.Get(3596);
            this.tsmiPrint.Size = new Size(140, 22);
            this.tsmiPrint.Text = StringPool.Get(3618);
            this.tsmiPrint.Click += new EventHandler(this.tsmiPrint_Click);
            // 
            // ControllerForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(399, 217);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringPool.Get(3626);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringPool.Get(3658);
            this.Activated += new EventHandler(this.ControllerForm_Activated);
            this.FormClosing += new FormClosingEventHandler(this.ControllerForm_FormClosing);
            this.Load += new EventHandler(this.ControllerForm_Load);
            this.Shown += new EventHandler(this.ControllerForm_Shown);
            this.KeyDown += new KeyEventHandler(this.ControllerForm_KeyDown);
            this.MouseMove += new MouseEventHandler(this.ControllerForm_MouseMove);
            this.Resize += new EventHandler(this.ControllerForm_Resize);
            this.StyleChanged += new EventHandler(this.ControllerForm_StyleChanged);
            ((ISupportInitialize)(this.tbVolume)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStripExport.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
