/*
 * Loads the names returned by BLL.LuckyName.query into a read-only grid of ten columns on Load. On
 * OK it returns the rows the user selected as Number objects in SelectNames, in grid order rather
 * than click order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obremex.LuckyDraw.Model;

namespace Obremex.LuckyDraw.UI
{
    public class NameSelectForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private DataGridView dgvNames;
        private Button btnOK;
        private Button btnClose;

        public List<Number> SelectNames = new List<Number>();

        public NameSelectForm()
        {
            InitializeComponent();
        }

        private void NameSelectForm_Load(object sender, EventArgs e)
        {
            // Columns are built here, not in InitializeComponent, and their count matches the Col1
            // to Col10 values added to each row.
            for (int i = 1; i <= 10; i++)
            {
                this.dgvNames.Columns.Add("Col" + i, "列" + i);
            }
            List<Number> names = BLL.LuckyName.query(new ProgressInfo(), -1, "");
            foreach (Number n in names)
            {
                int index = this.dgvNames.Rows.Add(n.Col1, n.Col2, n.Col3, n.Col4, n.Col5, n.Col6, n.Col7, n.Col8, n.Col9, n.Col10);
                // The row keeps its Number in Tag so OK can return the objects themselves rather
                // than cell text.
                this.dgvNames.Rows[index].Tag = n;
            }
            // Clears any selection made while rows were added.
            this.dgvNames.ClearSelection();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectNames.Clear();
            foreach (DataGridViewRow dgvr in this.dgvNames.Rows)
            {
                if (dgvr.Selected)
                {
                    SelectNames.Add(dgvr.Tag as Number);
                }
            }
            // At least one row is required; otherwise the dialog stays open.
            if (SelectNames.Count == 0)
            {
                MessageBox.Show("请选择人员。");
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.dgvNames = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNames)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(221, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择人员（按住Ctrl或Shift可多选）";
            // 
            // dgvNames
            // 
            this.dgvNames.AllowUserToAddRows = false;
            this.dgvNames.AllowUserToDeleteRows = false;
            this.dgvNames.AllowUserToResizeRows = false;
            this.dgvNames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvNames.BackgroundColor = System.Drawing.Color.White;
            this.dgvNames.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNames.Location = new System.Drawing.Point(12, 30);
            this.dgvNames.Name = "dgvNames";
            this.dgvNames.ReadOnly = true;
            this.dgvNames.RowHeadersVisible = false;
            this.dgvNames.RowTemplate.Height = 23;
            this.dgvNames.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNames.Size = new System.Drawing.Size(560, 290);
            this.dgvNames.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(416, 328);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(497, 328);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "取消(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // NameSelectForm
            // 
            this.CancelButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvNames);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.MinimizeBox = false;
            this.Name = "NameSelectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择人员";
            this.Load += new System.EventHandler(this.NameSelectForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNames)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
