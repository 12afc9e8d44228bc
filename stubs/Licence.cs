// Stand-in for Obremex.Framework sign-in and licence (maker's web service and dialogs, not available): always refuses, calls no address.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Obremex.Framework.WebServiceCaller;

namespace Obremex.Framework.WebServiceCaller
{
    public class User
    {
        public static readonly User Instance = new User();

        public List<string> listHost = new List<string>();

        public bool Init()
        {
            return false;
        }

        public string Login(string loginName, string password, string productCode)
        {
            return "";
        }

        public bool UpdateLicenseCode(string productCode, string moduleId, string licenseCode)
        {
            return false;
        }

        public string RequestLicenseCode(string productCode, string machineCode, string licenseCode)
        {
            return "not_found_license_code";
        }

        public string WSCall(bool isEncrypt, string method, string param, string token)
        {
            return "";
        }
    }
}

namespace Obremex.Framework.UI.WinForm
{
    public class LoginFormV1 : Form
    {
        public string ForgetPasswordUrl { get; set; }
        public string LoginTipText { get; set; }
        public string TrialText { get; set; }
        public string LogoPath { get; set; }

        private PictureBox picLogo = new PictureBox();
        private TextBox txtLoginName = new TextBox();
        private TextBox txtPassword = new TextBox();
        private Label lblTip = new Label();
        private LinkLabel lnkForget = new LinkLabel();
        private Button btnLogin = new Button();
        private Button btnTrial = new Button();

        public LoginFormV1()
        {
            this.Text = "登录";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(320, 260);
            this.picLogo.SetBounds(10, 10, 300, 60);
            this.picLogo.SizeMode = PictureBoxSizeMode.Zoom;
            Label lblName = new Label() { Text = "用户名：", Left = 10, Top = 84, Width = 70 };
            this.txtLoginName.SetBounds(80, 80, 230, 24);
            Label lblPassword = new Label() { Text = "密码：", Left = 10, Top = 118, Width = 70 };
            this.txtPassword.SetBounds(80, 114, 230, 24);
            this.txtPassword.UseSystemPasswordChar = true;
            this.lnkForget.Text = "忘记密码";
            this.lnkForget.SetBounds(80, 146, 100, 20);
            this.lnkForget.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkForget_LinkClicked);
            this.lblTip.SetBounds(10, 172, 300, 36);
            this.btnLogin.Text = "登录";
            this.btnLogin.SetBounds(130, 220, 85, 28);
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            this.btnTrial.Text = "试用";
            this.btnTrial.SetBounds(225, 220, 85, 28);
            this.btnTrial.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnLogin;
            this.CancelButton = this.btnTrial;
            this.Controls.AddRange(new Control[] { this.picLogo, lblName, this.txtLoginName, lblPassword, this.txtPassword, this.lnkForget, this.lblTip, this.btnLogin, this.btnTrial });
            this.Load += new EventHandler(this.LoginFormV1_Load);
        }

        private void LoginFormV1_Load(object sender, EventArgs e)
        {
            this.lblTip.Text = this.LoginTipText;
            if (!string.IsNullOrEmpty(this.TrialText))
            {
                this.btnTrial.Text = this.TrialText;
            }
            this.lnkForget.Visible = !string.IsNullOrEmpty(this.ForgetPasswordUrl);
            if (!string.IsNullOrEmpty(this.LogoPath) && File.Exists(this.LogoPath))
            {
                this.picLogo.Image = Image.FromFile(this.LogoPath);
            }
        }

        private void lnkForget_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(this.ForgetPasswordUrl);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string token = User.Instance.Login(this.txtLoginName.Text, this.txtPassword.Text, Obremex.CommonLib.App.Global.ProductCode);
            if (token.Length != 36)
            {
                MessageBox.Show("登录失败：无法连接授权服务器。");
            }
        }
    }

    public class URegisteForm : Form
    {
        public string ProductCode { get; set; }

        private TextBox txtLicenseCode = new TextBox();
        private Button btnActivate = new Button();
        private Button btnClose = new Button();

        public URegisteForm()
        {
            this.Text = "离线激活";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(360, 110);
            Label lblCode = new Label() { Text = "授权码：", Left = 10, Top = 24, Width = 70 };
            this.txtLicenseCode.SetBounds(80, 20, 270, 24);
            this.btnActivate.Text = "激活";
            this.btnActivate.SetBounds(170, 68, 85, 28);
            this.btnActivate.Click += new EventHandler(this.btnActivate_Click);
            this.btnClose.Text = "关闭";
            this.btnClose.SetBounds(265, 68, 85, 28);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnActivate;
            this.CancelButton = this.btnClose;
            this.Controls.AddRange(new Control[] { lblCode, this.txtLicenseCode, this.btnActivate, this.btnClose });
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            if (!User.Instance.UpdateLicenseCode(this.ProductCode, "", this.txtLicenseCode.Text))
            {
                MessageBox.Show("激活失败：授权码无效。");
            }
        }
    }

    public class UserModifyPasswordFormV1 : Form
    {
        private TextBox txtOldPassword = new TextBox();
        private TextBox txtNewPassword = new TextBox();
        private TextBox txtConfirmPassword = new TextBox();
        private Button btnSave = new Button();
        private Button btnClose = new Button();

        public UserModifyPasswordFormV1()
        {
            this.Text = "修改密码";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(320, 170);
            Label lblOld = new Label() { Text = "原密码：", Left = 10, Top = 24, Width = 80 };
            this.txtOldPassword.SetBounds(90, 20, 220, 24);
            Label lblNew = new Label() { Text = "新密码：", Left = 10, Top = 58, Width = 80 };
            this.txtNewPassword.SetBounds(90, 54, 220, 24);
            Label lblConfirm = new Label() { Text = "确认密码：", Left = 10, Top = 92, Width = 80 };
            this.txtConfirmPassword.SetBounds(90, 88, 220, 24);
            this.txtOldPassword.UseSystemPasswordChar = true;
            this.txtNewPassword.UseSystemPasswordChar = true;
            this.txtConfirmPassword.UseSystemPasswordChar = true;
            this.btnSave.Text = "保存";
            this.btnSave.SetBounds(130, 130, 85, 28);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnClose.Text = "关闭";
            this.btnClose.SetBounds(225, 130, 85, 28);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnClose;
            this.Controls.AddRange(new Control[] { lblOld, this.txtOldPassword, lblNew, this.txtNewPassword, lblConfirm, this.txtConfirmPassword, this.btnSave, this.btnClose });
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.txtNewPassword.Text != this.txtConfirmPassword.Text)
            {
                MessageBox.Show("两次输入的新密码不一致。");
                return;
            }
            string token = User.Instance.Login(Obremex.CommonLib.App.Global.LoginName, this.txtOldPassword.Text, Obremex.CommonLib.App.Global.ProductCode);
            if (token.Length != 36)
            {
                MessageBox.Show("修改密码失败：无法连接授权服务器。");
            }
        }
    }
}
