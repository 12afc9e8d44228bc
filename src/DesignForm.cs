/*
 * A borderless, 90%-opaque strip of buttons and menus that sends named command strings to the
 * owning MainForm through ParentForm.DoCmd, always with null as the second argument. It does no
 * work of its own beyond building the edition label and hiding itself. Only the settings,
 * name-list and playback handlers return early when ParentForm is null, so ParentForm must be
 * assigned before the strip is shown. On Load, update_ui fills the edition label and shows or
 * hides the purchase button.
 */
using Obremex.CommonLib.App;
using System;
using System.Drawing;
using System.Windows.Forms;
using Obremex.Framework;


namespace Obremex.LuckyDraw
{
    public partial class DesignForm : Form
    {

        public DesignForm()
        {
            // Runs before InitializeComponent, so whatever it sets is in place before any control
            // is created.
            OemHelper.forceOem();
            InitializeComponent();
        }
        private void btnExitDesignMode_Click(object sender, EventArgs e)
        {
        }
        public void update_ui()
        {
            string tip = "";
            // A trial build shows a trial tip and keeps the purchase button visible; a licensed
            // build shows the edition name and hides the button.
            if (Obremex.CommonLib.App.Global.IsTrial)
            {
                if (Global.Instance.IsOEM)
                {
                    tip = "试用版OEM";
                }
                else
                {
                    tip = "试用版";
                }
                lblTrialTip.Text = tip;
                // AutoSize makes Width fit the text, which the positioning at the end of this
                // method depends on.
                lblTrialTip.AutoSize = true;
                btnBuyForm.Visible = true;
            }
            else
            {
                string serialname = "";
                // Unrecognised serials fall to the default case; for example, a Serial of "art"
                // yields "艺术版正式版".
                switch (Obremex.CommonLib.App.Global.Serial)
                {
                    case "1":
                        serialname = "专业版";
                        break;
                    case "2":
                    case "art":
                        serialname = "艺术版";
                        break;
                    case "3":
                        serialname = "音乐版";
                        break;
                    default:
                        serialname = "未知";
                        break;
                }
                tip = string.Format("{0}正式版", serialname);
                btnBuyForm.Visible = false;
            }
            lblTrialTip.Text = tip;
            // Right-aligns the label 10 px left of the purchase button. For example, with
            // btnBuyForm.Left 884 and a width of 60, Left = 884 - 60 - 10 = 814.
            lblTrialTip.Left = btnBuyForm.Left - lblTrialTip.Width - 10;
        }
        private void btnBaseSetting_Click(object sender, EventArgs e)
        {
        }

        private void btnLISetting_Click(object sender, EventArgs e)
        {
            if (ParentForm == null)
            {
                return;
            }
            ParentForm.DoCmd("设计", null);
        }

        private void DesignForm_Load(object sender, EventArgs e)
        {
            // Set on Load so the toolbar never appears as its own taskbar entry.
            this.ShowInTaskbar = false;
            update_ui();
        }

        private void btnNameManage_Click(object sender, EventArgs e)
        {
            if (ParentForm == null)
            {
                return;
            }
            ParentForm.DoCmd("名单管理", null);
        }

        private void btnControl_Click(object sender, EventArgs e)
        {
            if (ParentForm == null)
            {
                return;
            }
            ParentForm.DoCmd("播放界面", null);
        }

        private void cbxIsVisual_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on both checking and unchecking; the same command is sent either way and the
            // checkbox state is not passed.
            ParentForm.DoCmd("图片或视频", null);
        }

        private void cbxHideBar_CheckedChanged(object sender, EventArgs e)
        {
            
        }
   
        private void btnMore_Click(object sender, EventArgs e)
        {
            // A negative Y of -cmsMore.Height opens the menu above the button, since the form is
            // only 28 px tall. X = 12 - 12 = 0.
            cmsMore.Show(btnMore, new Point(btnMore.Left-12,-cmsMore.Height));

        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            ParentForm.DoCmd("退出程序", null);
        }

        private void btnHideTaskBar_Click(object sender, EventArgs e)
        {

            // Answering No returns before any setting is saved or the form is hidden.
            if (MessageBox.Show("隐藏工具栏后，可以在系统托盘上双击：TXSB图标 显示工具栏" + "\r\n" + "确认要隐藏工具栏吗？","警告", MessageBoxButtons.YesNo) == DialogResult.No)
            { return; }
            // Persists the hidden state before hiding, then hands focus back to the main form.
            Obremex.CommonLib.App.Global.config.setBoolValue("isHideDesignForm", true, false);
            this.Hide();
            if (ParentForm != null)
            {
                ParentForm.Activate();
            }
        }
        private void btnAutoLayout_Click(object sender, EventArgs e)
        {
            ParentForm.DoCmd("自动布局设计面板", null);
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            ParentForm.DoCmd("重新启动系统", null);

        }

        private void btnBuyForm_Click(object sender, EventArgs e)
        {
            ParentForm.DoCmd("系统升级购买", null);
        }

        private void tsmiSystemSetting_Click(object sender, EventArgs e)
        {
            ParentForm.DoCmd("基础设置", null);

        }

        private void btnTableDesign_Click(object sender, EventArgs e)
        {
            ParentForm.DoCmd("表格设计", null);

        }
    }
}
