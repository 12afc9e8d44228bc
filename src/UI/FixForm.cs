/*
 * Lets the user choose which group one CheatMan may win in, and writes the choice straight into
 * that object on OK; cancel leaves it unchanged. Combo item 0 means no restriction and item k
 * means group k, so the combo index and GroupIndex are the same number.
 */
using System;
using System.Windows.Forms;

namespace Obremex.LuckyDraw.UI
{
    public class FixForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label lblName;
        private Label label2;
        private ComboBox cbxGroup;
        private Button btnOK;
        private Button btnClose;

        /// <summary>
        /// The caller's object, changed in place.
        /// </summary>
        private Model.CheatMan cheatMan;

        public FixForm(LuckyItem li, Model.CheatMan cm)
        {
            InitializeComponent();
            this.cheatMan = cm;
            this.lblName.Text = string.Format("{0} - {1}", li.Title.Caption, cm.ShowNumber);
            this.cbxGroup.Items.Add("不限");
            for (int i = 1; i <= li.GroupCount; i++)
            {
                this.cbxGroup.Items.Add(string.Format("第{0}组", i));
            }
            // Out-of-range values fall back to item 0: with GroupCount 3 there are four items, so
            // GroupIndex 2 selects the second group while 5 or -1 selects no restriction.
            if (cm.GroupIndex >= 0 && cm.GroupIndex < this.cbxGroup.Items.Count)
            {
                this.cbxGroup.SelectedIndex = cm.GroupIndex;
            }
            else
            {
                this.cbxGroup.SelectedIndex = 0;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.cheatMan.GroupIndex = this.cbxGroup.SelectedIndex;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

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
            this.label1 = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxGroup = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "人员";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(80, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(0, 12);
            this.lblName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "中奖组别";
            // 
            // cbxGroup
            // 
            this.cbxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxGroup.FormattingEnabled = true;
            this.cbxGroup.Location = new System.Drawing.Point(80, 39);
            this.cbxGroup.Name = "cbxGroup";
            this.cbxGroup.Size = new System.Drawing.Size(190, 20);
            this.cbxGroup.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(114, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(195, 72);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "取消(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FixForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 107);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbxGroup);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FixForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置中奖组别";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
