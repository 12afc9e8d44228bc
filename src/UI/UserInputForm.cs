/*
 * Modal prompt for one line of text: the constructor sets the prompt label, window caption and
 * starting text, and the OK or Cancel handler sets DialogResult and closes the form.
 */
using System;
using System.Windows.Forms;

namespace Obremex.LuckyDraw.UI
{
    public class UserInputForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblInput;
        protected TextBox tbxValue;
        private Button btnOK;
        private Button btnClose;

        public UserInputForm(string label, string title, string text)
        {
            InitializeComponent();
            this.lblInput.Text = label;
            this.Text = title;
            this.tbxValue.Text = text;
        }

        /// <summary>
        /// Reads and writes the text box directly; no separate copy is kept.
        /// </summary>
        public string Value
        {
            get { return this.tbxValue.Text; }
            set { this.tbxValue.Text = value; }
        }

        /// <summary>
        /// Enter also lands here, because btnOK is the form's AcceptButton.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Esc also lands here, because btnClose is the CancelButton.
        /// </summary>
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
            this.lblInput = new System.Windows.Forms.Label();
            this.tbxValue = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInput
            // 
            this.lblInput.AutoSize = true;
            this.lblInput.Location = new System.Drawing.Point(12, 17);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new System.Drawing.Size(41, 12);
            this.lblInput.TabIndex = 0;
            // 
            // tbxValue
            // 
            this.tbxValue.Location = new System.Drawing.Point(90, 13);
            this.tbxValue.Name = "tbxValue";
            this.tbxValue.Size = new System.Drawing.Size(180, 21);
            this.tbxValue.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(114, 46);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(195, 46);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "取消(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // UserInputForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 81);
            this.Controls.Add(this.lblInput);
            this.Controls.Add(this.tbxValue);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserInputForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
