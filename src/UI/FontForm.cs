/*
 * A modal dialog for editing a LuckyFont's family, size, colour, style and weight. Load fills four
 * combo boxes, starting each from the font's current value. Every change handler writes straight
 * into luckyFont and then calls callback with usage, so the caller can redraw while the dialog is
 * still open. The constructor sets luckyFont, and callback must be assigned before the form is
 * shown for any change to be reported.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Text;
using Obremex.CommonLib.Model;
using Obremex.CommonLib.UI.WinForm;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Obremex.LuckyDraw.UI
{
    /// <summary>
    /// Edits are written into luckyFont as they happen and callback is called after each one. Neither
    /// button copies or restores the font, so Save only sets DialogResult.
    /// </summary>
    public class FontForm : Form
    {
        /// <summary>
        /// May stay null; every handler checks it before calling it, and it runs right after the
        /// font has been changed.
        /// </summary>
        public FontForm.CallbackFunction callback;
        /// <summary>
        /// Passed unchanged to callback on every change. The form never reads it otherwise.
        /// </summary>
        public string usage;

        private System.ComponentModel.IContainer components;
        private Label label1;
        private ComboBox cbxFont;
        private Button btnSave;
        private Button btnClose;
        private Label label3;
        private ComboBox cbxSize;
        private Button btnColor;
        private Label label2;
        private ComboBox cbxStyle;
        private Label label4;
        private ComboBox cbxWeight;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FontForm(LuckyFont lf)
        {
            usage = "";
            this.InitializeComponent();
            // This runs after InitializeComponent but before Load, which is where the combo boxes
            // first read the font, so the font is in place before any handler can fire.
            this.luckyFont = lf;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cbxSize.Text)) {
                MessageBox.Show("字号必须指定");
                return;
            }
            // Only text that parses as a number is range-checked: "0" or "-3" stops the save,
            // while "abc" reaches the OK path. The float parse accepts "12.5", but
            // cbxSize_TextChanged parses as int, so that value never reaches luckyFont.Size.
            float size = 0f;
            if (float.TryParse(this.cbxSize.Text, out size) && size <= 0f) {
                MessageBox.Show("字号必须大于0");
                return;
            }
            // ShowDialog returns OK because DialogResult is set before Close; btnClose_Click
            // closes without setting it, and a modal form reports that as Cancel.
            base.DialogResult = DialogResult.OK;
            base.Close();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        public delegate void CallbackFunction(string usage);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbxFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            string text = this.cbxFont.SelectedValue.ToString();
            // An empty value leaves the family unchanged and skips callback.
            if (!string.IsNullOrEmpty(text)) {
                this.luckyFont.Family = text;
                if (this.callback != null) {
                    this.callback(this.usage);
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbxSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copying the chosen size into Text raises TextChanged, so a pick from the list
            // reaches luckyFont.Size and callback through cbxSize_TextChanged, not here.
            this.cbxSize.Text = this.cbxSize.SelectedValue.ToString();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.AnyColor = true;
            colorDialog.FullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.luckyFont.Color;
            if (colorDialog.ShowDialog() == DialogResult.OK) {
                this.luckyFont.Color = colorDialog.Color;
                if (this.callback != null) {
                    this.callback(this.usage);
                }
            }
            colorDialog.Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbxStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item values are the ToString names of FontStyle.Regular and FontStyle.Bold; the
            // weight list reuses the same two names.
            this.luckyFont.Style = D2DTools.ToFontStyle(this.cbxStyle.SelectedValue.ToString());
            if (this.callback != null) {
                this.callback(this.usage);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbxWeight_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.luckyFont.Weight = D2DTools.ToFontWeight(this.cbxWeight.SelectedValue.ToString());
            if (this.callback != null) {
                this.callback(this.usage);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbxSize_TextChanged(object sender, EventArgs e)
        {
            int size = 0;
            // This runs on every keystroke: typing "24" stores size 2 and calls callback, then
            // stores 24 and calls it again. Empty or non-integer text, such as "-" or "1.5", is
            // ignored with no message.
            if (int.TryParse(this.cbxSize.Text, out size)) {
                if (size <= 0) {
                    MessageBox.Show("字号必须大于0");
                    return;
                }
                else {
                    // The null check lets Load set the default text of 14 when no font was given;
                    // callback is still called in that case.
                    if (this.luckyFont != null) {
                        this.luckyFont.Size = size;
                    }
                    if (this.callback != null) {
                        this.callback(this.usage);
                        return;
                    }
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FontForm_Load(object sender, EventArgs e)
        {
            InstalledFontCollection installedFontCollection = new InstalledFontCollection();
            List<Dictionary> familyItems = new List<Dictionary>();
            foreach (System.Drawing.FontFamily family in installedFontCollection.Families) {
                // Families without the Regular style are left out; the collection is disposed once
                // the names are copied.
                if (!family.IsStyleAvailable(System.Drawing.FontStyle.Regular)) {
                    continue;
                }
                familyItems.Add(new Dictionary()
                {
                    Name = family.Name,
                    Value =family.Name
                }
                );
            }
            installedFontCollection.Dispose();
            string name = "";
            if (this.luckyFont != null) {
                name = this.luckyFont.Family;
            }
            UIHelper.BindDictionaryComboBox(this.cbxFont, familyItems, new UIHelper.IndexChangeFunction(this.cbxFont_SelectedIndexChanged), name);
            List<Dictionary> sizeItems = new List<Dictionary>();
            int[] sizes = {9, 10, 11, 12, 14, 15, 16, 18, 20, 21, 22, 24, 28, 32, 36, 48, 64, 96, 128, 256};
            foreach (int i in sizes) {
                sizeItems.Add(new Dictionary { Name = i.ToString(), Value = i.ToString() });
            }
            int size = 14;
            if (this.luckyFont != null) {
                size = (int)this.luckyFont.Size;
            }
            UIHelper.BindDictionaryComboBox(this.cbxSize, sizeItems, new UIHelper.IndexChangeFunction(this.cbxSize_SelectedIndexChanged), size.ToString());
            // Setting Text directly shows the current size even when it is not in the list, such
            // as 13, and goes through cbxSize_TextChanged like a typed edit.
            this.cbxSize.Text = size.ToString();
            List<Dictionary> styleItems = new List<Dictionary>();
            styleItems.Add(new Dictionary()
            {
                Name = "正常",
                Value = FontStyle.Regular.ToString()
            });
            styleItems.Add(new Dictionary()
            {
                Name = "粗体",
                Value = FontStyle.Bold.ToString()
            });
            string style = FontStyle.Regular.ToString();
            if (this.luckyFont != null) {
                style = this.luckyFont.Style.ToString();
            }
            UIHelper.BindDictionaryComboBox(this.cbxStyle, styleItems, new UIHelper.IndexChangeFunction(this.cbxStyle_SelectedIndexChanged), style);
            List<Dictionary> weightItems = new List<Dictionary>();
            weightItems.Add(new Dictionary()
            {
                Name = "正常",
                Value = FontStyle.Regular.ToString()
            });
            weightItems.Add(new Dictionary()
            {
                Name = "粗体",
                Value = FontStyle.Bold.ToString()
            });
            string key = FontStyle.Regular.ToString();
            if (this.luckyFont != null) {
                key = this.luckyFont.Weight.ToString();
            }
            UIHelper.BindDictionaryComboBox(this.cbxWeight, weightItems, new UIHelper.IndexChangeFunction(this.cbxWeight_SelectedIndexChanged), key);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// cbxSize is the only combo box without the DropDownList style, so a size can be typed
        /// into it. Its TextChanged handler is wired here, while the other handlers are given to
        /// UIHelper.BindDictionaryComboBox in Load.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.cbxFont = new ComboBox();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.label3 = new Label();
            this.cbxSize = new ComboBox();
            this.btnColor = new Button();
            this.label2 = new Label();
            this.cbxStyle = new ComboBox();
            this.label4 = new Label();
            this.cbxWeight = new ComboBox();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "字体：";
            this.cbxFont.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxFont.FormattingEnabled = true;
            this.cbxFont.Location = new Point(59, 6);
            this.cbxFont.Name = "cbxFont";
            this.cbxFont.Size = new Size(121, 20);
            this.cbxFont.TabIndex = 1;
            this.btnSave.Location = new Point(197, 71);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnClose.Location = new Point(278, 71);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭(&X)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(246, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(41, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "字号：";
            this.cbxSize.FormattingEnabled = true;
            this.cbxSize.Location = new Point(293, 6);
            this.cbxSize.Name = "cbxSize";
            this.cbxSize.Size = new Size(60, 20);
            this.cbxSize.TabIndex = 1;
            this.cbxSize.TextChanged += new EventHandler(this.cbxSize_TextChanged);
            this.btnColor.Location = new Point(183, 6);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new Size(46, 23);
            this.btnColor.TabIndex = 19;
            this.btnColor.Text = "颜色";
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new EventHandler(this.btnColor_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 37);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "样式：";
            this.cbxStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxStyle.FormattingEnabled = true;
            this.cbxStyle.Location = new Point(59, 34);
            this.cbxStyle.Name = "cbxStyle";
            this.cbxStyle.Size = new Size(121, 20);
            this.cbxStyle.TabIndex = 1;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(246, 37);
            this.label4.Name = "label4";
            this.label4.Size = new Size(41, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "粗细：";
            this.cbxWeight.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxWeight.FormattingEnabled = true;
            this.cbxWeight.Location = new Point(293, 34);
            this.cbxWeight.Name = "cbxWeight";
            this.cbxWeight.Size = new Size(60, 20);
            this.cbxWeight.TabIndex = 1;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(364, 103);
            base.Controls.Add(this.btnColor);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnSave);
            base.Controls.Add(this.cbxWeight);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.cbxStyle);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.cbxSize);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.cbxFont);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "FontForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "字体选择";
            base.Load += new EventHandler(this.FontForm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Holds the reference passed to the constructor, so the handlers change the caller's own
        /// object.
        /// </summary>
        public LuckyFont luckyFont {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
