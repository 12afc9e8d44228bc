namespace Obremex.LuckyDraw
{
    partial class SystemSettingForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtShortKeyEndScroll = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtShortKeyCallSetting = new System.Windows.Forms.TextBox();
            this.txtShortKeyRestart = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtShortKeyBanJiang = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtShortKeyMuteSwitch = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtShortKeyCallController = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtShortKeyEndScrollResult = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtShortKeyBeginScrollResult = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtShortKeyStartScroll2 = new System.Windows.Forms.TextBox();
            this.txtShortKeyStartScroll = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbxPrintMode = new System.Windows.Forms.ComboBox();
            this.cbxPrintTime = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxPrintTitle = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblPrintStatus = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.cbxPrintCopies = new System.Windows.Forms.ComboBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(13, 13);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(551, 242);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtShortKeyEndScroll);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txtShortKeyCallSetting);
            this.tabPage1.Controls.Add(this.txtShortKeyRestart);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.txtShortKeyBanJiang);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.txtShortKeyMuteSwitch);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.txtShortKeyCallController);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.txtShortKeyEndScrollResult);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.txtShortKeyBeginScrollResult);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.txtShortKeyStartScroll2);
            this.tabPage1.Controls.Add(this.txtShortKeyStartScroll);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(543, 216);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "快捷键";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txtShortKeyEndScroll
            // 
            this.txtShortKeyEndScroll.Location = new System.Drawing.Point(409, 15);
            this.txtShortKeyEndScroll.Name = "txtShortKeyEndScroll";
            this.txtShortKeyEndScroll.ReadOnly = true;
            this.txtShortKeyEndScroll.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyEndScroll.TabIndex = 1;
            this.txtShortKeyEndScroll.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyEndScroll_KeyDown);
            this.txtShortKeyEndScroll.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyEndScroll_KeyUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(272, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(137, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "停止滚动快捷键：";
            // 
            // txtShortKeyCallSetting
            // 
            this.txtShortKeyCallSetting.Location = new System.Drawing.Point(135, 153);
            this.txtShortKeyCallSetting.Name = "txtShortKeyCallSetting";
            this.txtShortKeyCallSetting.ReadOnly = true;
            this.txtShortKeyCallSetting.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyCallSetting.TabIndex = 1;
            this.txtShortKeyCallSetting.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyCallSetting_KeyDown);
            this.txtShortKeyCallSetting.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyCallSetting_KeyUp);
            // 
            // txtShortKeyRestart
            // 
            this.txtShortKeyRestart.Location = new System.Drawing.Point(409, 120);
            this.txtShortKeyRestart.Name = "txtShortKeyRestart";
            this.txtShortKeyRestart.ReadOnly = true;
            this.txtShortKeyRestart.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyRestart.TabIndex = 1;
            this.txtShortKeyRestart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyRestart_KeyDown);
            this.txtShortKeyRestart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyRestart_KeyUp);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 156);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(119, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "调出设置快捷键：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(344, 124);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "重新开始：";
            // 
            // txtShortKeyBanJiang
            // 
            this.txtShortKeyBanJiang.Location = new System.Drawing.Point(135, 185);
            this.txtShortKeyBanJiang.Name = "txtShortKeyBanJiang";
            this.txtShortKeyBanJiang.ReadOnly = true;
            this.txtShortKeyBanJiang.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyBanJiang.TabIndex = 1;
            this.txtShortKeyBanJiang.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyBanJiang_KeyDown);
            this.txtShortKeyBanJiang.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyBanJiang_KeyUp);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(34, 188);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "颁奖快捷键：";
            // 
            // txtShortKeyMuteSwitch
            // 
            this.txtShortKeyMuteSwitch.Location = new System.Drawing.Point(409, 153);
            this.txtShortKeyMuteSwitch.Name = "txtShortKeyMuteSwitch";
            this.txtShortKeyMuteSwitch.ReadOnly = true;
            this.txtShortKeyMuteSwitch.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyMuteSwitch.TabIndex = 1;
            this.txtShortKeyMuteSwitch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyMuteSwitch_KeyDown);
            this.txtShortKeyMuteSwitch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyMuteSwitch_KeyUp);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(317, 157);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "静音开关：";
            // 
            // txtShortKeyCallController
            // 
            this.txtShortKeyCallController.Location = new System.Drawing.Point(135, 120);
            this.txtShortKeyCallController.Name = "txtShortKeyCallController";
            this.txtShortKeyCallController.ReadOnly = true;
            this.txtShortKeyCallController.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyCallController.TabIndex = 1;
            this.txtShortKeyCallController.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyCallController_KeyDown);
            this.txtShortKeyCallController.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyCallController_KeyUp);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(22, 124);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(107, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "调出控制台快捷键：";
            // 
            // txtShortKeyEndScrollResult
            // 
            this.txtShortKeyEndScrollResult.Location = new System.Drawing.Point(409, 88);
            this.txtShortKeyEndScrollResult.Name = "txtShortKeyEndScrollResult";
            this.txtShortKeyEndScrollResult.ReadOnly = true;
            this.txtShortKeyEndScrollResult.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyEndScrollResult.TabIndex = 1;
            this.txtShortKeyEndScrollResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyEndScrollResult_KeyDown);
            this.txtShortKeyEndScrollResult.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyEndScrollResult_KeyUp);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(290, 93);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(119, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "停止滚动结果快捷键：";
            // 
            // txtShortKeyBeginScrollResult
            // 
            this.txtShortKeyBeginScrollResult.Location = new System.Drawing.Point(135, 88);
            this.txtShortKeyBeginScrollResult.Name = "txtShortKeyBeginScrollResult";
            this.txtShortKeyBeginScrollResult.ReadOnly = true;
            this.txtShortKeyBeginScrollResult.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyBeginScrollResult.TabIndex = 1;
            this.txtShortKeyBeginScrollResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyBeginScrollResult_KeyDown);
            this.txtShortKeyBeginScrollResult.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyBeginScrollResult_KeyUp);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 93);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(119, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "开始滚动结果快捷键：";
            // 
            // txtShortKeyStartScroll2
            // 
            this.txtShortKeyStartScroll2.Location = new System.Drawing.Point(135, 42);
            this.txtShortKeyStartScroll2.Name = "txtShortKeyStartScroll2";
            this.txtShortKeyStartScroll2.ReadOnly = true;
            this.txtShortKeyStartScroll2.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyStartScroll2.TabIndex = 1;
            this.txtShortKeyStartScroll2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyStartScroll2_KeyDown);
            this.txtShortKeyStartScroll2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyStartScroll2_KeyUp);
            // 
            // txtShortKeyStartScroll
            // 
            this.txtShortKeyStartScroll.Location = new System.Drawing.Point(135, 15);
            this.txtShortKeyStartScroll.Name = "txtShortKeyStartScroll";
            this.txtShortKeyStartScroll.ReadOnly = true;
            this.txtShortKeyStartScroll.Size = new System.Drawing.Size(119, 21);
            this.txtShortKeyStartScroll.TabIndex = 1;
            this.txtShortKeyStartScroll.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyStartScroll_KeyDown);
            this.txtShortKeyStartScroll.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtShortKeyStartScroll_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(34, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "开始滚动快捷键：";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(543, 216);
            this.tabPage2.TabIndex = 3;
            this.tabPage2.Text = "打印设置";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbxPrintCopies);
            this.groupBox1.Controls.Add(this.cbxPrintMode);
            this.groupBox1.Controls.Add(this.cbxPrintTime);
            this.groupBox1.Controls.Add(this.lblPrintStatus);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cbxPrintTitle);
            this.groupBox1.Location = new System.Drawing.Point(11, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(524, 123);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "打印机";
            // 
            // cbxPrintMode
            // 
            this.cbxPrintMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPrintMode.FormattingEnabled = true;
            this.cbxPrintMode.Location = new System.Drawing.Point(76, 20);
            this.cbxPrintMode.Name = "cbxPrintMode";
            this.cbxPrintMode.Size = new System.Drawing.Size(148, 20);
            this.cbxPrintMode.TabIndex = 1;
            // 
            // cbxPrintTime
            // 
            this.cbxPrintTime.AutoSize = true;
            this.cbxPrintTime.Location = new System.Drawing.Point(137, 51);
            this.cbxPrintTime.Name = "cbxPrintTime";
            this.cbxPrintTime.Size = new System.Drawing.Size(96, 16);
            this.cbxPrintTime.TabIndex = 3;
            this.cbxPrintTime.Text = "打印时间";
            this.cbxPrintTime.UseVisualStyleBackColor = true;
            this.cbxPrintTime.CheckedChanged += new System.EventHandler(this.cbxPrintTime_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "打印模式：";
            // 
            // cbxPrintTitle
            // 
            this.cbxPrintTitle.AutoSize = true;
            this.cbxPrintTitle.Location = new System.Drawing.Point(11, 51);
            this.cbxPrintTitle.Name = "cbxPrintTitle";
            this.cbxPrintTitle.Size = new System.Drawing.Size(120, 16);
            this.cbxPrintTitle.TabIndex = 3;
            this.cbxPrintTitle.Text = "打印名称";
            this.cbxPrintTitle.UseVisualStyleBackColor = true;
            this.cbxPrintTitle.CheckedChanged += new System.EventHandler(this.cbxPrintTitle_CheckedChanged);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(396, 261);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(477, 261);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblPrintStatus
            // 
            this.lblPrintStatus.Location = new System.Drawing.Point(11, 79);
            this.lblPrintStatus.Name = "lblPrintStatus";
            this.lblPrintStatus.Size = new System.Drawing.Size(505, 32);
            this.lblPrintStatus.TabIndex = 2;
            this.lblPrintStatus.Text = "打印机状态";
            this.lblPrintStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(301, 23);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 2;
            this.label13.Text = "打印份数：";
            // 
            // cbxPrintCopies
            // 
            this.cbxPrintCopies.FormattingEnabled = true;
            this.cbxPrintCopies.Location = new System.Drawing.Point(368, 20);
            this.cbxPrintCopies.Name = "cbxPrintCopies";
            this.cbxPrintCopies.Size = new System.Drawing.Size(148, 20);
            this.cbxPrintCopies.TabIndex = 1;
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // SystemSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 293);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SystemSettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SystemSettingForm_FormClosing);
            this.Load += new System.EventHandler(this.SystemSettingForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtShortKeyStartScroll;
        private System.Windows.Forms.TextBox txtShortKeyEndScroll;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtShortKeyRestart;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtShortKeyCallController;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtShortKeyEndScrollResult;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtShortKeyBeginScrollResult;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtShortKeyMuteSwitch;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtShortKeyStartScroll2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxPrintMode;
        private System.Windows.Forms.TextBox txtShortKeyCallSetting;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtShortKeyBanJiang;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cbxPrintTime;
        private System.Windows.Forms.CheckBox cbxPrintTitle;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblPrintStatus;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cbxPrintCopies;
        private System.Windows.Forms.Timer timer1;
    }
}
