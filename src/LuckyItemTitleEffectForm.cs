/*
 * Dialog for the current schema's prize-title display switches: total count, current count and
 * group name. Load copies the three flags from Global.CurSchema.LuckyItemTitle into check boxes.
 * OK writes them back into that same object and saves the schema. Close leaves the schema
 * unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Edits which parts the current schema's prize title shows: the total count, the current
    /// count and the group name. OK writes them, saves the schema and closes.
    /// </summary>
    public class LuckyItemTitleEffectForm : Form
    {
        private CheckBox cbxIsShowTotalCount;
        private CheckBox cbxIsShowCurCount;
        private CheckBox cbxIsShowGroupName;
        private Button btnOK;
        private Button btnClose;

        public LuckyItemTitleEffectForm()
        {
            InitializeComponent();
        }

        private void LuckyItemTitleEffectForm_Load(object sender, EventArgs e)
        {
            // Only reads here. The schema's title object changes only in btnOK_Click.
            LuckyItemTitle title = Global.CurSchema.LuckyItemTitle;
            cbxIsShowTotalCount.Checked = title.IsShowTotalCount;
            cbxIsShowCurCount.Checked = title.IsShowCurCount;
            cbxIsShowGroupName.Checked = title.IsShowGroupName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            LuckyItemTitle title = Global.CurSchema.LuckyItemTitle;
            title.IsShowTotalCount = cbxIsShowTotalCount.Checked;
            title.IsShowCurCount = cbxIsShowCurCount.Checked;
            title.IsShowGroupName = cbxIsShowGroupName.Checked;
            // Saved after all three flags are set, so the stored schema holds the new values
            // together.
            Global.CurSchema.Save();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closing without OK discards the check-box changes, because they were never copied into
        /// the title.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.cbxIsShowTotalCount = new CheckBox();
            this.cbxIsShowCurCount = new CheckBox();
            this.cbxIsShowGroupName = new CheckBox();
            this.btnOK = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.cbxIsShowTotalCount.AutoSize = true;
            this.cbxIsShowTotalCount.Location = new Point(20, 20);
            this.cbxIsShowTotalCount.Text = "显示总数量";
            this.cbxIsShowTotalCount.UseVisualStyleBackColor = true;
            this.cbxIsShowCurCount.AutoSize = true;
            this.cbxIsShowCurCount.Location = new Point(20, 46);
            this.cbxIsShowCurCount.Text = "显示本次抽取数量";
            this.cbxIsShowCurCount.UseVisualStyleBackColor = true;
            this.cbxIsShowGroupName.AutoSize = true;
            this.cbxIsShowGroupName.Location = new Point(20, 72);
            this.cbxIsShowGroupName.Text = "显示组号";
            this.cbxIsShowGroupName.UseVisualStyleBackColor = true;
            this.btnOK.Location = new Point(69, 106);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnClose.Location = new Point(150, 106);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(244, 141);
            this.Controls.Add(this.cbxIsShowTotalCount);
            this.Controls.Add(this.cbxIsShowCurCount);
            this.Controls.Add(this.cbxIsShowGroupName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LuckyItemTitleEffectForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "奖项标题效果";
            this.Load += new EventHandler(this.LuckyItemTitleEffectForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
