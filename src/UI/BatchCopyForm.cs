/*
 * Shows a two-mode dialog and, on OK, checks only the inputs of the checked mode before putting
 * them in the public fields listCaption, count and format, which the caller reads after an OK
 * result. Both radio buttons share one handler that enables just the active mode's boxes. The
 * constructor checks the format mode last, so that handler runs once at start and disables the
 * list box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Obremex.LuckyDraw.UI
{
    /// <summary>
    /// Asks how to batch copy a prize: either a list of titles, one a line (listCaption), or a
    /// number of copies (count) named by a format where "{*}" is the copy's number and "{n}" the
    /// template's title. listCaption is left empty in the second case.
    /// </summary>
    public class BatchCopyForm : Form
    {
        /// <summary>
        /// Cleared on every OK press, so after a format-mode OK it is empty even if the list box
        /// still holds text.
        /// </summary>
        public List<string> listCaption = new List<string>();

        /// <summary>
        /// Set only by a successful format-mode OK; otherwise it keeps its earlier value, which
        /// starts at 0.
        /// </summary>
        public int count;

        public string format = "{n}-{*}";

        private RadioButton rbList;
        private RadioButton rbFormat;
        private TextBox tbxList;
        private Label lblCount;
        private TextBox tbxCount;
        private Label lblFormat;
        private TextBox tbxFormat;
        private Label lblFormatTip;
        private Button btnOK;
        private Button btnClose;

        public BatchCopyForm()
        {
            InitializeComponent();
            tbxFormat.Text = format;
            tbxCount.Text = "1";
            rbFormat.Checked = true;
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            tbxList.Enabled = rbList.Checked;
            tbxCount.Enabled = rbFormat.Checked;
            tbxFormat.Enabled = rbFormat.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            listCaption.Clear();
            if (rbList.Checked)
            {
                foreach (string line in tbxList.Lines)
                {
                    // Blank and whitespace-only lines are dropped and the rest are trimmed, so the
                    // lines "  A ", "" and "B" give A and B; duplicates are kept.
                    if (line.Trim().Length > 0)
                    {
                        listCaption.Add(line.Trim());
                    }
                }
                if (listCaption.Count == 0)
                {
                    MessageBox.Show("请输入名称，每行一个");
                    tbxList.Focus();
                    return;
                }
            }
            else
            {
                int n = 0;
                // On a false result the handler just returns, leaving the dialog open.
                if (!ControlTools.ToInt(tbxCount, ref n, true))
                {
                    return;
                }
                if (n < 1)
                {
                    MessageBox.Show("数量至少为1");
                    tbxCount.Focus();
                    return;
                }
                if (tbxFormat.Text.Trim().Length == 0)
                {
                    MessageBox.Show("请输入名称格式");
                    tbxFormat.Focus();
                    return;
                }
                count = n;
                format = tbxFormat.Text.Trim();
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult leaves a modal caller with Cancel.
            this.Close();
        }

        private void InitializeComponent()
        {
            this.rbList = new RadioButton();
            this.rbFormat = new RadioButton();
            this.tbxList = new TextBox();
            this.lblCount = new Label();
            this.tbxCount = new TextBox();
            this.lblFormat = new Label();
            this.tbxFormat = new TextBox();
            this.lblFormatTip = new Label();
            this.btnOK = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.rbFormat.AutoSize = true;
            this.rbFormat.Location = new Point(12, 12);
            this.rbFormat.Text = "按数量复制";
            this.rbFormat.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new Point(30, 40);
            this.lblCount.Text = "数量";
            this.tbxCount.Location = new Point(90, 37);
            this.tbxCount.Size = new Size(60, 21);
            this.lblFormat.AutoSize = true;
            this.lblFormat.Location = new Point(30, 67);
            this.lblFormat.Text = "名称格式";
            this.tbxFormat.Location = new Point(90, 64);
            this.tbxFormat.Size = new Size(180, 21);
            this.lblFormatTip.AutoSize = true;
            this.lblFormatTip.Location = new Point(30, 92);
            this.lblFormatTip.Text = "{*} 为序号，{n} 为原奖项名称";
            this.rbList.AutoSize = true;
            this.rbList.Location = new Point(12, 116);
            this.rbList.Text = "按名称列表复制（每行一个）";
            this.rbList.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            this.tbxList.Location = new Point(30, 140);
            this.tbxList.Multiline = true;
            this.tbxList.ScrollBars = ScrollBars.Vertical;
            this.tbxList.Size = new Size(240, 120);
            this.btnOK.Location = new Point(114, 272);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnClose.Location = new Point(195, 272);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 307);
            this.Controls.Add(this.rbFormat);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.tbxCount);
            this.Controls.Add(this.lblFormat);
            this.Controls.Add(this.tbxFormat);
            this.Controls.Add(this.lblFormatTip);
            this.Controls.Add(this.rbList);
            this.Controls.Add(this.tbxList);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchCopyForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "批量复制";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
