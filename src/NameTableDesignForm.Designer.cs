namespace Obremex.LuckyDraw
{
    partial class NameTableDesignForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle widthCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataFromCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle alignmentCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle privacyCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.dgvColumn = new System.Windows.Forms.DataGridView();
            this.cmsGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSetKey = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxRowHeight = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnFont = new System.Windows.Forms.Button();
            this.btnCellFont = new System.Windows.Forms.Button();
            this.cbxIsShowHeader = new System.Windows.Forms.CheckBox();
            this.btnBGEffect = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxColSpace = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbxRowSpace = new System.Windows.Forms.TextBox();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColumn)).BeginInit();
            this.cmsGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(570, 284);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 0;
            this.btnApply.Text = "应用";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(651, 284);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dgvColumn
            // 
            this.dgvColumn.AllowUserToAddRows = false;
            this.dgvColumn.AllowUserToDeleteRows = false;
            this.dgvColumn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvColumn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnWidth,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column1,
            this.Column5});
            this.dgvColumn.ContextMenuStrip = this.cmsGrid;
            this.dgvColumn.Location = new System.Drawing.Point(14, 37);
            this.dgvColumn.Name = "dgvColumn";
            this.dgvColumn.RowHeadersWidth = 60;
            this.dgvColumn.RowTemplate.Height = 23;
            this.dgvColumn.Size = new System.Drawing.Size(712, 241);
            this.dgvColumn.TabIndex = 11;
            this.dgvColumn.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvColumn_CellClick);
            this.dgvColumn.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvColumn_CellValueChanged);
            this.dgvColumn.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvColumn_RowPostPaint);
            this.dgvColumn.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvColumn_RowsAdded);
            // 
            // cmsGrid
            // 
            this.cmsGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSetKey});
            this.cmsGrid.Name = "cmsGrid";
            this.cmsGrid.Size = new System.Drawing.Size(125, 26);
            // 
            // tsmiSetKey
            // 
            this.tsmiSetKey.Name = "tsmiSetKey";
            this.tsmiSetKey.Size = new System.Drawing.Size(124, 22);
            this.tsmiSetKey.Text = "设为主键";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(110, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "行高";
            // 
            // tbxRowHeight
            // 
            this.tbxRowHeight.Location = new System.Drawing.Point(134, 10);
            this.tbxRowHeight.Name = "tbxRowHeight";
            this.tbxRowHeight.Size = new System.Drawing.Size(32, 21);
            this.tbxRowHeight.TabIndex = 13;
            this.tbxRowHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(170, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "像素";
            // 
            // btnFont
            // 
            this.btnFont.Location = new System.Drawing.Point(522, 8);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(64, 23);
            this.btnFont.TabIndex = 14;
            this.btnFont.Text = "标题字体";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnCellFont
            // 
            this.btnCellFont.Location = new System.Drawing.Point(592, 8);
            this.btnCellFont.Name = "btnCellFont";
            this.btnCellFont.Size = new System.Drawing.Size(64, 23);
            this.btnCellFont.TabIndex = 14;
            this.btnCellFont.Text = "内容字体";
            this.btnCellFont.UseVisualStyleBackColor = true;
            this.btnCellFont.Click += new System.EventHandler(this.btnCellFont_Click);
            // 
            // cbxIsShowHeader
            // 
            this.cbxIsShowHeader.AutoSize = true;
            this.cbxIsShowHeader.Location = new System.Drawing.Point(14, 12);
            this.cbxIsShowHeader.Name = "cbxIsShowHeader";
            this.cbxIsShowHeader.Size = new System.Drawing.Size(96, 16);
            this.cbxIsShowHeader.TabIndex = 15;
            this.cbxIsShowHeader.Text = "显示列标题";
            this.cbxIsShowHeader.UseVisualStyleBackColor = true;
            // 
            // btnBGEffect
            // 
            this.btnBGEffect.Location = new System.Drawing.Point(662, 8);
            this.btnBGEffect.Name = "btnBGEffect";
            this.btnBGEffect.Size = new System.Drawing.Size(64, 23);
            this.btnBGEffect.TabIndex = 14;
            this.btnBGEffect.Text = "背景效果";
            this.btnBGEffect.UseVisualStyleBackColor = true;
            this.btnBGEffect.Click += new System.EventHandler(this.btnBGEffect_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(205, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "列间距";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(289, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "像素";
            // 
            // tbxColSpace
            // 
            this.tbxColSpace.Location = new System.Drawing.Point(253, 10);
            this.tbxColSpace.Name = "tbxColSpace";
            this.tbxColSpace.Size = new System.Drawing.Size(32, 21);
            this.tbxColSpace.TabIndex = 13;
            this.tbxColSpace.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(320, 14);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "行间距";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(405, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "像素";
            // 
            // tbxRowSpace
            // 
            this.tbxRowSpace.Location = new System.Drawing.Point(369, 10);
            this.tbxRowSpace.Name = "tbxRowSpace";
            this.tbxRowSpace.Size = new System.Drawing.Size(32, 21);
            this.tbxRowSpace.TabIndex = 13;
            this.tbxRowSpace.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "列名";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnWidth
            // 
            widthCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnWidth.DefaultCellStyle = widthCellStyle;
            this.ColumnWidth.HeaderText = "宽度";
            this.ColumnWidth.Name = "ColumnWidth";
            this.ColumnWidth.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnWidth.Width = 60;
            // 
            // Column2
            // 
            dataFromCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column2.DefaultCellStyle = dataFromCellStyle;
            this.Column2.HeaderText = "数据来源";
            this.Column2.Name = "Column2";
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column2.Width = 160;
            // 
            // Column3
            // 
            alignmentCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = alignmentCellStyle;
            this.Column3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Column3.HeaderText = "对齐方式";
            this.Column3.Name = "Column3";
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column4
            // 
            privacyCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column4.DefaultCellStyle = privacyCellStyle;
            this.Column4.HeaderText = "隐私";
            this.Column4.Name = "Column4";
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column4.Width = 60;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "是否显示";
            this.Column1.Name = "Column1";
            this.Column1.Width = 70;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "主键";
            this.Column5.Name = "Column5";
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column5.Width = 80;
            // 
            // NameTableDesignForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(743, 312);
            this.Controls.Add(this.cbxIsShowHeader);
            this.Controls.Add(this.tbxRowHeight);
            this.Controls.Add(this.tbxColSpace);
            this.Controls.Add(this.tbxRowSpace);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnBGEffect);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnCellFont);
            this.Controls.Add(this.btnFont);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dgvColumn);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "NameTableDesignForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "名单表格设计";
            this.Load += new System.EventHandler(this.NameTableDesignForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvColumn)).EndInit();
            this.cmsGrid.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView dgvColumn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxRowHeight;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.Button btnCellFont;
        private System.Windows.Forms.CheckBox cbxIsShowHeader;
        private System.Windows.Forms.Button btnBGEffect;
        private System.Windows.Forms.ContextMenuStrip cmsGrid;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetKey;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbxColSpace;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbxRowSpace;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnWidth;
        private System.Windows.Forms.DataGridViewLinkColumn Column2;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column3;
        private System.Windows.Forms.DataGridViewLinkColumn Column4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column5;
    }
}
