/*
 * Loads the current schema's background effect into the controls on Load, keeping the colour's
 * alpha apart from its RGB. On OK it joins them again into one ARGB colour stored on
 * Global.CurSchema.BGEffect, creating that object if it is missing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obremex.LuckyDraw.Model;

namespace Obremex.LuckyDraw.UI
{
    /// <summary>
    /// Edits the current schema's background effect behind the name table: whether the
    /// background colour is shown, which colour and how opaque. OK writes them and returns Yes.
    /// </summary>
    public class NameBGEffectForm : Form
    {
        private CheckBox cbxIsShowBGAlpha;
        private Label lblColor;
        private Panel pnlColor;
        private Button btnColor;
        private Label lblAlpha;
        private NumericUpDown nudAlpha;
        private Button btnOK;
        private Button btnClose;

        public NameBGEffectForm()
        {
            InitializeComponent();
        }

        private void NameBGEffectForm_Load(object sender, EventArgs e)
        {
            // With no saved effect the checkbox keeps its unchecked default and the colour starts
            // from BaseController.HalfTransparent.
            Color color = BaseController.HalfTransparent;
            LuckyBGEffect effect = Global.CurSchema.BGEffect;
            if (effect != null)
            {
                cbxIsShowBGAlpha.Checked = effect.IsShowBGAlpha;
                color = effect.BGColor;
            }
            // The panel shows the colour fully opaque while its alpha goes to nudAlpha; a colour
            // with A = 128 gives an opaque swatch and 128 in the box.
            pnlColor.BackColor = Color.FromArgb(255, color);
            nudAlpha.Value = color.A;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = pnlColor.BackColor;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                pnlColor.BackColor = dlg.Color;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Mono's NumericUpDown keeps typed digits in Text until Enter or an arrow commits them.
            decimal typed;
            // Text that parses is clamped to 0..255, so 300 becomes 255; text that does not parse
            // leaves Value as it was.
            if (decimal.TryParse(nudAlpha.Text, out typed)) nudAlpha.Value = Math.Max(nudAlpha.Minimum, Math.Min(nudAlpha.Maximum, typed));
            if (Global.CurSchema.BGEffect == null)
            {
                Global.CurSchema.BGEffect = new LuckyBGEffect();
            }
            Global.CurSchema.BGEffect.IsShowBGAlpha = cbxIsShowBGAlpha.Checked;
            // For example, alpha 128 with a pure red swatch stores ARGB 128, 255, 0, 0.
            Global.CurSchema.BGEffect.BGColor = Color.FromArgb((int)nudAlpha.Value, pnlColor.BackColor);
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.cbxIsShowBGAlpha = new CheckBox();
            this.lblColor = new Label();
            this.pnlColor = new Panel();
            this.btnColor = new Button();
            this.lblAlpha = new Label();
            this.nudAlpha = new NumericUpDown();
            this.btnOK = new Button();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudAlpha)).BeginInit();
            this.SuspendLayout();
            this.cbxIsShowBGAlpha.AutoSize = true;
            this.cbxIsShowBGAlpha.Location = new Point(20, 20);
            this.cbxIsShowBGAlpha.Text = "显示背景色";
            this.cbxIsShowBGAlpha.UseVisualStyleBackColor = true;
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new Point(20, 54);
            this.lblColor.Text = "背景色";
            this.pnlColor.BorderStyle = BorderStyle.FixedSingle;
            this.pnlColor.Location = new Point(80, 50);
            this.pnlColor.Size = new Size(60, 21);
            this.btnColor.Location = new Point(150, 49);
            this.btnColor.Size = new Size(75, 23);
            this.btnColor.Text = "选择(&S)";
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new EventHandler(this.btnColor_Click);
            this.lblAlpha.AutoSize = true;
            this.lblAlpha.Location = new Point(20, 86);
            this.lblAlpha.Text = "不透明度";
            this.nudAlpha.Location = new Point(80, 82);
            this.nudAlpha.Size = new Size(60, 21);
            this.nudAlpha.Maximum = 255;
            this.btnOK.Location = new Point(69, 122);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnClose.Location = new Point(150, 122);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(244, 157);
            this.Controls.Add(this.cbxIsShowBGAlpha);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.pnlColor);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.lblAlpha);
            this.Controls.Add(this.nudAlpha);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NameBGEffectForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "背景效果";
            this.Load += new EventHandler(this.NameBGEffectForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudAlpha)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
