/*
 * Lets the user choose a character set for a text-file import and then pick the file. On load the
 * combo box gets four fixed entries and shows the charset saved in Global.config, or the first
 * entry when none is saved. The import button opens a file dialog. On OK it keeps the path in
 * filepath, saves the charset back to the config and closes with DialogResult.OK, so after that
 * result the opener can read filepath.
 */
using System.Runtime.CompilerServices;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obremex.CommonLib.App;

namespace Obremex.LuckyDraw.Name
{
    public class ImportTxtForm : Form
    {
        private IContainer components;

        private ComboBox cbxTxtCharSet;
        private Button btnImportTxt;
        private Label label15;
        private Label label14;
        private Button btnClose;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, before the base Form
            // disposes its controls.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.cbxTxtCharSet = new ComboBox();
            this.btnImportTxt = new Button();
            this.label15 = new Label();
            this.label14 = new Label();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // cbxTxtCharSet
            // 
            this.cbxTxtCharSet.FormattingEnabled = true;
            this.cbxTxtCharSet.Location = new Point(78, 12);
            this.cbxTxtCharSet.Name = SchemaEnum.L("010059#1608#15-53");
            this.cbxTxtCharSet.Size = new Size(154, 20);
            this.cbxTxtCharSet.TabIndex = 14;
            // 
            // btnImportTxt
            // 
            this.btnImportTxt.Location = new Point(88, 66);
            this.btnImportTxt.Name = SchemaEnum.L("010060#1608#15-53");
            this.btnImportTxt.Size = new Size(69, 23);
            this.btnImportTxt.TabIndex = 11;
            this.btnImportTxt.Text = SchemaEnum.L("010061#1608#15-53");
            this.btnImportTxt.UseVisualStyleBackColor = true;
            this.btnImportTxt.Click += new EventHandler(this.btnImportTxt_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(19, 16);
            this.label15.Name = SchemaEnum.L("010201#1608#15-53");
            this.label15.Size = new Size(59, 12);
            this.label15.TabIndex = 12;
            this.label15.Text = SchemaEnum.L("010062#1608#15-53");
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(19, 42);
            this.label14.Name = SchemaEnum.L("010202#1608#15-53");
            this.label14.Size = new Size(143, 12);
            this.label14.TabIndex = 13;
            this.label14.Text = SchemaEnum.L("010063#1608#15-53");
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(163, 66);
            this.btnClose.Name = SchemaEnum.L("010017#1608#15-53");
            this.btnClose.Size = new Size(69, 23);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = SchemaEnum.L("010018#1608#15-53");
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // ImportTxtForm
            // 
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(251, 101);
            base.Controls.Add(this.cbxTxtCharSet);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnImportTxt);
            base.Controls.Add(this.label15);
            base.Controls.Add(this.label14);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = SchemaEnum.L("010064#1608#15-53");
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = SchemaEnum.L("010001#1608#15-53");
            base.Load += new EventHandler(this.ImportTxtForm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImportTxtForm()
        {
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportTxtForm_Load(object sender, EventArgs e)
        {
            this.cbxTxtCharSet.Items.Add(SchemaEnum.L("10041#1608#15-53"));
            this.cbxTxtCharSet.Items.Add(SchemaEnum.L("10015#1608#15-53"));
            this.cbxTxtCharSet.Items.Add(SchemaEnum.L("10031#1608#15-53"));
            this.cbxTxtCharSet.Items.Add(SchemaEnum.L("010065#1608#15-53"));

            string codeName = Global.config.getValue(SchemaEnum.L("010003#1608#15-53"));
            // A missing or empty stored value falls back to the first list entry.
            if (string.IsNullOrEmpty(codeName)) { codeName = SchemaEnum.L("10041#1608#15-53"); }
            // This is assigned through Text, so with the editable default drop-down style a stored
            // value outside the four entries still shows as typed.
            this.cbxTxtCharSet.Text = codeName;
        }

        private string _filepath;

        public string filepath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _filepath;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _filepath = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnImportTxt_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Filter = SchemaEnum.L("010066#1608#15-53");
            if (openfile.ShowDialog() == DialogResult.OK)
            {
                this.filepath = openfile.FileName;

                // The first list entry is saved as this separate fixed value; any other selection
                // or typed text is saved as it stands.
                string charset = SchemaEnum.L("031001#1608#15-53");
                if (this.cbxTxtCharSet.Text != SchemaEnum.L("10041#1608#15-53"))
                {
                    charset = this.cbxTxtCharSet.Text;
                }

                // Saving before closing lets the next Load preselect this charset.
                Global.config.setValue(SchemaEnum.L("010003#1608#15-53"), charset, false);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            openfile.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnClose_Click(object sender, EventArgs e)
        {
            // This closes without setting DialogResult, which a modal dialog then reports as
            // Cancel.
            this.Close();
        }
    }
}
