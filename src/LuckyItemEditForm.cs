/*
 * Dialog that edits one prize item. The caller may set item and SaveAndClose before showing it.
 * Load fills the controls from item, creating a new item with count 1 when none is given, and
 * lists the files of the picture folder. OK checks the title and count, copies the fields into
 * item, and closes with DialogResult.OK. The caller then reads item.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Obremex.LuckyDraw.UI;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Edits one prize: title, prize name, count and picture. The values are written into item
    /// only when OK is pressed; a new LuckyItem is made when none is given.
    /// </summary>
    public class LuckyItemEditForm : Form
    {
        /// <summary>
        /// Set before showing to edit an existing item. After OK it holds the written values.
        /// </summary>
        public LuckyItem item;

        /// <summary>
        /// When true, the OK button reads "保存并关闭".
        /// </summary>
        public bool SaveAndClose;

        private Label lblCaption;
        private Label lblPrizeName;
        private Label lblLuckyCount;
        private Label lblImage;
        private TextBox tbxCaption;
        private TextBox tbxPrizeName;
        private TextBox tbxLuckyCount;
        private ComboBox cbxImage;
        private Button btnOK;
        private Button btnClose;

        public LuckyItemEditForm()
        {
            InitializeComponent();
        }

        private void LuckyItemEditForm_Load(object sender, EventArgs e)
        {
            if (item == null)
            {
                item = new LuckyItem();
                item.LuckyCount = 1;
            }
            if (SaveAndClose)
            {
                btnOK.Text = "保存并关闭";
            }
            // The picture folder sits beside the executable, and only file names are offered. A
            // missing folder leaves the list empty.
            string folder = System.IO.Path.Combine(Application.StartupPath, "picture");
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder))
                {
                    cbxImage.Items.Add(System.IO.Path.GetFileName(file));
                }
            }
            tbxCaption.Text = item.Title.Caption;
            tbxPrizeName.Text = item.PrizeName;
            tbxLuckyCount.Text = item.LuckyCount.ToString();
            // Setting Text shows the stored name even when no such file is listed.
            cbxImage.Text = item.Image.Name;
        }

        /// <summary>
        /// Refuses an empty title, a title another prize of the current schema already has, and a
        /// count below 1; otherwise writes the fields and closes with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string caption = tbxCaption.Text.Trim();
            if (caption.Length == 0)
            {
                MessageBox.Show("请输入奖项名称");
                tbxCaption.Focus();
                return;
            }
            // Compared by reference, so an edited item may keep its own title. A new item is not
            // in the list, so any equal title blocks it. The comparison is case-sensitive.
            foreach (LuckyItem li in Global.CurSchema.LuckyItems)
            {
                if (li != item && li.Title.Caption == caption)
                {
                    MessageBox.Show("奖项名称已存在，请换一个名称");
                    tbxCaption.Focus();
                    return;
                }
            }
            int count = 0;
            // A false result from ControlTools.ToInt leaves the dialog open with nothing written.
            if (!ControlTools.ToInt(tbxLuckyCount, ref count, true))
            {
                return;
            }
            if (count < 1)
            {
                MessageBox.Show("数量至少为1");
                tbxLuckyCount.Focus();
                return;
            }
            // Fields are written only after every check passes, so a refused input leaves item
            // unchanged.
            item.Title.Caption = caption;
            item.PrizeName = tbxPrizeName.Text.Trim();
            item.LuckyCount = count;
            item.Image.Name = cbxImage.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes without setting DialogResult, so a modal ShowDialog returns Cancel and item is
        /// not written.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblCaption = new Label();
            this.lblPrizeName = new Label();
            this.lblLuckyCount = new Label();
            this.lblImage = new Label();
            this.tbxCaption = new TextBox();
            this.tbxPrizeName = new TextBox();
            this.tbxLuckyCount = new TextBox();
            this.cbxImage = new ComboBox();
            this.btnOK = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lblCaption.AutoSize = true;
            this.lblCaption.Location = new Point(20, 23);
            this.lblCaption.Text = "奖项名称";
            this.tbxCaption.Location = new Point(90, 20);
            this.tbxCaption.Size = new Size(200, 21);
            this.tbxCaption.TabIndex = 0;
            this.lblPrizeName.AutoSize = true;
            this.lblPrizeName.Location = new Point(20, 53);
            this.lblPrizeName.Text = "奖品名称";
            this.tbxPrizeName.Location = new Point(90, 50);
            this.tbxPrizeName.Size = new Size(200, 21);
            this.tbxPrizeName.TabIndex = 1;
            this.lblLuckyCount.AutoSize = true;
            this.lblLuckyCount.Location = new Point(20, 83);
            this.lblLuckyCount.Text = "抽取数量";
            this.tbxLuckyCount.Location = new Point(90, 80);
            this.tbxLuckyCount.Size = new Size(80, 21);
            this.tbxLuckyCount.TabIndex = 2;
            this.lblImage.AutoSize = true;
            this.lblImage.Location = new Point(20, 113);
            this.lblImage.Text = "奖品图片";
            this.cbxImage.Location = new Point(90, 110);
            this.cbxImage.Size = new Size(200, 20);
            this.cbxImage.TabIndex = 3;
            this.btnOK.Location = new Point(134, 150);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnClose.Location = new Point(215, 150);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(310, 188);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.tbxCaption);
            this.Controls.Add(this.lblPrizeName);
            this.Controls.Add(this.tbxPrizeName);
            this.Controls.Add(this.lblLuckyCount);
            this.Controls.Add(this.tbxLuckyCount);
            this.Controls.Add(this.lblImage);
            this.Controls.Add(this.cbxImage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LuckyItemEditForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "奖项设置";
            this.Load += new EventHandler(this.LuckyItemEditForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
