/*
 * Copies area's caption flag and two spacings into the controls in the constructor and writes them
 * back on OK. Nothing is written unless both spacing boxes convert to integers. After writing, the
 * current schema is saved and its results are redrawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obremex.LuckyDraw.UI;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Edits a result area's own display settings: whether the prize caption is shown, the space
    /// between caption and names, and the space between names. OK writes them, saves the current
    /// schema, redraws the results and closes.
    /// </summary>
    public class ResultEffectForm : Form
    {
        /// <summary>
        /// The caller's area, changed in place on OK; closing without OK leaves it untouched.
        /// </summary>
        private LuckyResultArea area;

        private CheckBox cbxIsShowCaption;
        private Label lblSpaceCaptionName;
        private TextBox tbxSpaceCaptionName;
        private Label lblSpaceName;
        private TextBox tbxSpaceName;
        private Button btnOK;
        private Button btnClose;

        public ResultEffectForm(LuckyResultArea area)
        {
            this.area = area;
            InitializeComponent();
            cbxIsShowCaption.Checked = area.IsShowCaption;
            tbxSpaceCaptionName.Text = area.SpaceCaptionName.ToString();
            tbxSpaceName.Text = area.SpaceName.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int spaceCaptionName = 0;
            // On a failed conversion OK returns early and the form stays open; ControlTools.ToInt
            // decides what the user is shown.
            if (!ControlTools.ToInt(tbxSpaceCaptionName, ref spaceCaptionName, true))
            {
                return;
            }
            int spaceName = 0;
            if (!ControlTools.ToInt(tbxSpaceName, ref spaceName, true))
            {
                return;
            }
            // Fields are assigned only after both conversions pass, so a bad second box leaves all
            // three settings unchanged.
            area.IsShowCaption = cbxIsShowCaption.Checked;
            area.SpaceCaptionName = spaceCaptionName;
            area.SpaceName = spaceName;
            Global.CurSchema.Save();
            Global.CurSchema.ResetResult(true);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.cbxIsShowCaption = new CheckBox();
            this.lblSpaceCaptionName = new Label();
            this.tbxSpaceCaptionName = new TextBox();
            this.lblSpaceName = new Label();
            this.tbxSpaceName = new TextBox();
            this.btnOK = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.cbxIsShowCaption.AutoSize = true;
            this.cbxIsShowCaption.Location = new Point(20, 20);
            this.cbxIsShowCaption.Text = "显示奖项名称";
            this.cbxIsShowCaption.UseVisualStyleBackColor = true;
            this.lblSpaceCaptionName.AutoSize = true;
            this.lblSpaceCaptionName.Location = new Point(20, 53);
            this.lblSpaceCaptionName.Text = "名称与名单间距";
            this.tbxSpaceCaptionName.Location = new Point(130, 50);
            this.tbxSpaceCaptionName.Size = new Size(60, 21);
            this.lblSpaceName.AutoSize = true;
            this.lblSpaceName.Location = new Point(20, 83);
            this.lblSpaceName.Text = "名单间距";
            this.tbxSpaceName.Location = new Point(130, 80);
            this.tbxSpaceName.Size = new Size(60, 21);
            this.btnOK.Location = new Point(69, 118);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnClose.Location = new Point(150, 118);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(244, 153);
            this.Controls.Add(this.cbxIsShowCaption);
            this.Controls.Add(this.lblSpaceCaptionName);
            this.Controls.Add(this.tbxSpaceCaptionName);
            this.Controls.Add(this.lblSpaceName);
            this.Controls.Add(this.tbxSpaceName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResultEffectForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "结果效果";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
