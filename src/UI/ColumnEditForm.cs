/*
 * Fills a list with ten field placeholders and lets the user splice them into the source text,
 * which callers set and read through Format before and after showing the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obremex.LuckyDraw.UI
{
    /// <summary>
    /// Edits a column's data source text (Format). The field placeholders #Txt_F1.Text# to
    /// #Txt_F10.Text# can be typed or inserted at the caret from the list. OK returns Yes.
    /// </summary>
    public class ColumnEditForm : Form
    {
        private Label lblFormat;
        private TextBox tbxFormat;
        private Label lblFields;
        private ListBox lbxFields;
        private Button btnInsert;
        private Button btnOK;
        private Button btnClose;

        public ColumnEditForm()
        {
            InitializeComponent();
            for (int i = 1; i <= 10; i++)
            {
                lbxFields.Items.Add(string.Format("#Txt_F{0}.Text#", i));
            }
        }

        public string Format
        {
            get { return tbxFormat.Text; }
            set { tbxFormat.Text = value; }
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            if (lbxFields.SelectedItem == null)
            {
                return;
            }
            // SelectedText replaces any selection or inserts at the caret, and HideSelection is
            // off so that spot stays visible while the list has focus. A double-click on the list
            // runs this same handler.
            tbxFormat.SelectedText = lbxFields.SelectedItem.ToString();
            tbxFormat.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Callers must test for Yes, not OK.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblFormat = new Label();
            this.tbxFormat = new TextBox();
            this.lblFields = new Label();
            this.lbxFields = new ListBox();
            this.btnInsert = new Button();
            this.btnOK = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lblFormat.AutoSize = true;
            this.lblFormat.Location = new Point(12, 12);
            this.lblFormat.Text = "数据来源";
            this.tbxFormat.Location = new Point(12, 30);
            this.tbxFormat.Size = new Size(300, 21);
            this.tbxFormat.HideSelection = false;
            this.lblFields.AutoSize = true;
            this.lblFields.Location = new Point(12, 62);
            this.lblFields.Text = "字段";
            this.lbxFields.Location = new Point(12, 80);
            this.lbxFields.Size = new Size(200, 136);
            this.lbxFields.DoubleClick += new EventHandler(this.btnInsert_Click);
            this.btnInsert.Location = new Point(222, 80);
            this.btnInsert.Size = new Size(90, 23);
            this.btnInsert.Text = "插入(&I)";
            this.btnInsert.UseVisualStyleBackColor = true;
            this.btnInsert.Click += new EventHandler(this.btnInsert_Click);
            this.btnOK.Location = new Point(156, 228);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnClose.Location = new Point(237, 228);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(324, 263);
            this.Controls.Add(this.lblFormat);
            this.Controls.Add(this.tbxFormat);
            this.Controls.Add(this.lblFields);
            this.Controls.Add(this.lbxFields);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnEditForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "数据来源";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
