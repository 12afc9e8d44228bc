/*
 * Lists each entry's Name from listLuckItems, in order, when the form loads, so a list position
 * equals an index into listLuckItems. The caller fills listLuckItems and tip before showing. OK
 * and a double-click both resolve the chosen entry into select_index and item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Lets the user pick one entry of listLuckItems under the tip text. On OK, select_index is the
    /// entry's position and item the current schema's prize whose number is the entry's Value
    /// (null when no prize has that number).
    /// </summary>
    public class SelectLuckyItemForm : Form
    {
        /// <summary>
        /// Must not change between Load and OK, because select_index indexes it directly.
        /// </summary>
        public List<Obremex.CommonLib.Model.Dictionary> listLuckItems = new List<Obremex.CommonLib.Model.Dictionary>();

        public string tip = "";

        /// <summary>
        /// Stays -1 unless OK completes.
        /// </summary>
        public int select_index = -1;

        public LuckyItem item;

        private Label lblTip;
        private ListBox lbxItems;
        private Button btnOK;
        private Button btnClose;

        public SelectLuckyItemForm()
        {
            InitializeComponent();
        }

        private void SelectLuckyItemForm_Load(object sender, EventArgs e)
        {
            lblTip.Text = tip;
            foreach (Obremex.CommonLib.Model.Dictionary dic in listLuckItems)
            {
                lbxItems.Items.Add(dic.Name);
            }
            // Preselects the first entry so OK works without a click; with an empty list nothing
            // is selected, and OK then asks for a choice.
            if (lbxItems.Items.Count > 0)
            {
                lbxItems.SelectedIndex = 0;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lbxItems.SelectedIndex < 0)
            {
                MessageBox.Show("请选择一项");
                return;
            }
            select_index = lbxItems.SelectedIndex;
            // The prize is looked up by the entry's Value, not by its position or name.
            item = Global.CurSchema.GetLuckyItem(listLuckItems[select_index].Value);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void lbxItems_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with nothing selected does nothing; otherwise it takes the same path
            // as OK.
            if (lbxItems.SelectedIndex >= 0)
            {
                btnOK_Click(sender, e);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblTip = new Label();
            this.lbxItems = new ListBox();
            this.btnOK = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lblTip.Location = new Point(12, 12);
            this.lblTip.Size = new Size(260, 18);
            this.lbxItems.Location = new Point(12, 34);
            this.lbxItems.Size = new Size(260, 196);
            this.lbxItems.TabIndex = 0;
            this.lbxItems.DoubleClick += new EventHandler(this.lbxItems_DoubleClick);
            this.btnOK.Location = new Point(116, 240);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnClose.Location = new Point(197, 240);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 275);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.lbxItems);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectLuckyItemForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "选择抽奖项";
            this.Load += new EventHandler(this.SelectLuckyItemForm_Load);
            this.ResumeLayout(false);
        }
    }
}
