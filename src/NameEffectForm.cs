/*
 * Loads lns into the direction combo and the count box when the form opens, and writes them back
 * on OK. The caller sets lns before showing the form and reads it afterwards. The combo entries
 * line up by position with directions, whose first, empty entry means no masking.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obremex.LuckyDraw.Model;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Edits a name privacy setting (lns) in place: how many characters are masked and from which
    /// end. With no lns given, OK makes a new one. OK returns Yes.
    /// </summary>
    public class NameEffectForm : Form
    {
        public LuckyNameShow lns;

        /// <summary>
        /// Indexed by cbxHideDirection.SelectedIndex, so its order must match the combo items added
        /// in InitializeComponent; index 0 is the empty direction.
        /// </summary>
        private static readonly string[] directions = { "", "Left", "Right" };

        private Label lblHideDirection;
        private ComboBox cbxHideDirection;
        private Label lblHideCount;
        private NumericUpDown nudHideCount;
        private Button btnOK;
        private Button btnClose;

        public NameEffectForm()
        {
            InitializeComponent();
        }

        private void NameEffectForm_Load(object sender, EventArgs e)
        {
            // Index 0 is selected first, so a null lns or an unmatched HideDirection leaves the
            // empty direction shown.
            cbxHideDirection.SelectedIndex = 0;
            if (lns == null)
            {
                return;
            }
            // Clamped to 0..100 because setting Value outside the control's range throws; e.g. a
            // HideCount of 150 shows as 100.
            nudHideCount.Value = Math.Max(0, Math.Min(lns.HideCount, (int)nudHideCount.Maximum));
            // Starts at 1 because the empty entry is already selected; the match ignores case, so
            // "left" selects index 1.
            for (int i = 1; i < directions.Length; i++)
            {
                if (string.Equals(lns.HideDirection, directions[i], StringComparison.OrdinalIgnoreCase))
                {
                    cbxHideDirection.SelectedIndex = i;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Mono's NumericUpDown keeps typed digits in Text until Enter or an arrow commits them.
            decimal typed;
            // A typed 250 becomes 100 and a negative entry becomes 0; text that does not parse
            // keeps the last committed Value.
            if (decimal.TryParse(nudHideCount.Text, out typed)) nudHideCount.Value = Math.Max(nudHideCount.Minimum, Math.Min(nudHideCount.Maximum, typed));
            if (lns == null)
            {
                lns = new LuckyNameShow();
            }
            lns.HideDirection = directions[cbxHideDirection.SelectedIndex];
            // The empty direction stores a count of 0, whatever the count box shows.
            lns.HideCount = lns.HideDirection.Length == 0 ? 0 : (int)nudHideCount.Value;
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblHideDirection = new Label();
            this.cbxHideDirection = new ComboBox();
            this.lblHideCount = new Label();
            this.nudHideCount = new NumericUpDown();
            this.btnOK = new Button();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudHideCount)).BeginInit();
            this.SuspendLayout();
            this.lblHideDirection.AutoSize = true;
            this.lblHideDirection.Location = new Point(20, 23);
            this.lblHideDirection.Text = "隐藏方式";
            this.cbxHideDirection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxHideDirection.Items.AddRange(new object[] { "不隐藏", "从左边隐藏", "从右边隐藏" });
            this.cbxHideDirection.Location = new Point(90, 20);
            this.cbxHideDirection.Size = new Size(130, 20);
            this.lblHideCount.AutoSize = true;
            this.lblHideCount.Location = new Point(20, 53);
            this.lblHideCount.Text = "隐藏字数";
            this.nudHideCount.Location = new Point(90, 50);
            this.nudHideCount.Size = new Size(60, 21);
            this.nudHideCount.Maximum = 100;
            this.btnOK.Location = new Point(64, 90);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnClose.Location = new Point(145, 90);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(240, 125);
            this.Controls.Add(this.lblHideDirection);
            this.Controls.Add(this.cbxHideDirection);
            this.Controls.Add(this.lblHideCount);
            this.Controls.Add(this.nudHideCount);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NameEffectForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "隐私设置";
            this.Load += new EventHandler(this.NameEffectForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudHideCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
