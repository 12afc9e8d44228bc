namespace Obremex.LuckyDraw
{
    partial class SceneSettingForm2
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tbResultScrollSpeed = new System.Windows.Forms.TrackBar();
            this.lblResultScrollSpeed = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.cbxSubTitleIsScroll = new System.Windows.Forms.CheckBox();
            this.btnSchemaExport = new System.Windows.Forms.Button();
            this.btnImportLogoImage = new System.Windows.Forms.Button();
            this.btnImportCustomImage = new System.Windows.Forms.Button();
            this.btnImportBGImage = new System.Windows.Forms.Button();
            this.btnImportBGImageResult = new System.Windows.Forms.Button();
            this.cbxSchema = new System.Windows.Forms.ComboBox();
            this.cbxLogo = new System.Windows.Forms.ComboBox();
            this.cbxCustomPicture = new System.Windows.Forms.ComboBox();
            this.cbxBackgroundResult = new System.Windows.Forms.ComboBox();
            this.cbxBackground = new System.Windows.Forms.ComboBox();
            this.tbxSubTitle = new System.Windows.Forms.TextBox();
            this.tbxTitle = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.tpLuckyItem = new System.Windows.Forms.TabPage();
            this.tbxLuckyItemUnit = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.btnBatchCopy = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.dgvLuckyItem = new System.Windows.Forms.DataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.cbxBanJiangMusic = new System.Windows.Forms.ComboBox();
            this.cbxResultMusic = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnImportBanJiangMusic = new System.Windows.Forms.Button();
            this.btnImportResultMusic = new System.Windows.Forms.Button();
            this.btnImportGoalMusic = new System.Windows.Forms.Button();
            this.btnImportSrollMusic = new System.Windows.Forms.Button();
            this.btnImportBGMusic = new System.Windows.Forms.Button();
            this.cbxGoalMusic = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.cbxScrollStartMusic = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.cbxBackgroundMusic = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.fontDialog2 = new System.Windows.Forms.FontDialog();
            this.fontDialog3 = new System.Windows.Forms.FontDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.cmsLuckyItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiModifyLuckyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeleteLuckyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMoveUpLuckyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMoveDownLuckyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cImageName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tabControl1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbResultScrollSpeed)).BeginInit();
            this.tpLuckyItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLuckyItem)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.cmsLuckyItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tpLuckyItem);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(13, 13);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(551, 212);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.tbResultScrollSpeed);
            this.tabPage4.Controls.Add(this.lblResultScrollSpeed);
            this.tabPage4.Controls.Add(this.label22);
            this.tabPage4.Controls.Add(this.cbxSubTitleIsScroll);
            this.tabPage4.Controls.Add(this.btnSchemaExport);
            this.tabPage4.Controls.Add(this.btnImportLogoImage);
            this.tabPage4.Controls.Add(this.btnImportCustomImage);
            this.tabPage4.Controls.Add(this.btnImportBGImage);
            this.tabPage4.Controls.Add(this.btnImportBGImageResult);
            this.tabPage4.Controls.Add(this.cbxSchema);
            this.tabPage4.Controls.Add(this.cbxLogo);
            this.tabPage4.Controls.Add(this.cbxCustomPicture);
            this.tabPage4.Controls.Add(this.cbxBackgroundResult);
            this.tabPage4.Controls.Add(this.cbxBackground);
            this.tabPage4.Controls.Add(this.tbxSubTitle);
            this.tabPage4.Controls.Add(this.tbxTitle);
            this.tabPage4.Controls.Add(this.label13);
            this.tabPage4.Controls.Add(this.label14);
            this.tabPage4.Controls.Add(this.label3);
            this.tabPage4.Controls.Add(this.label1);
            this.tabPage4.Controls.Add(this.label44);
            this.tabPage4.Controls.Add(this.label45);
            this.tabPage4.Controls.Add(this.label46);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(543, 186);
            this.tabPage4.TabIndex = 5;
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tbResultScrollSpeed
            // 
            this.tbResultScrollSpeed.Location = new System.Drawing.Point(349, 133);
            this.tbResultScrollSpeed.Maximum = 2;
            this.tbResultScrollSpeed.Name = "tbResultScrollSpeed";
            this.tbResultScrollSpeed.Size = new System.Drawing.Size(124, 45);
            this.tbResultScrollSpeed.TabIndex = 49;
            // 
            // lblResultScrollSpeed
            // 
            this.lblResultScrollSpeed.AutoSize = true;
            this.lblResultScrollSpeed.Location = new System.Drawing.Point(297, 153);
            this.lblResultScrollSpeed.Name = "lblResultScrollSpeed";
            this.lblResultScrollSpeed.Size = new System.Drawing.Size(17, 12);
            this.lblResultScrollSpeed.TabIndex = 48;
            this.lblResultScrollSpeed.Text = "标准";
            this.lblResultScrollSpeed.Visible = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(280, 133);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 12);
            this.label22.TabIndex = 47;
            // 
            // cbxSubTitleIsScroll
            // 
            this.cbxSubTitleIsScroll.AutoSize = true;
            this.cbxSubTitleIsScroll.Location = new System.Drawing.Point(479, 76);
            this.cbxSubTitleIsScroll.Name = "cbxSubTitleIsScroll";
            this.cbxSubTitleIsScroll.Size = new System.Drawing.Size(48, 16);
            this.cbxSubTitleIsScroll.TabIndex = 20;
            this.cbxSubTitleIsScroll.UseVisualStyleBackColor = true;
            this.cbxSubTitleIsScroll.CheckedChanged += new System.EventHandler(this.cbxSubTitleIsScroll_CheckedChanged);
            // 
            // btnSchemaExport
            // 
            this.btnSchemaExport.Location = new System.Drawing.Point(478, 14);
            this.btnSchemaExport.Name = "btnSchemaExport";
            this.btnSchemaExport.Size = new System.Drawing.Size(46, 23);
            this.btnSchemaExport.TabIndex = 0;
            this.btnSchemaExport.UseVisualStyleBackColor = true;
            this.btnSchemaExport.Click += new System.EventHandler(this.btnSchemaExport_Click);
            // 
            // btnImportLogoImage
            // 
            this.btnImportLogoImage.Location = new System.Drawing.Point(202, 128);
            this.btnImportLogoImage.Name = "btnImportLogoImage";
            this.btnImportLogoImage.Size = new System.Drawing.Size(46, 23);
            this.btnImportLogoImage.TabIndex = 14;
            this.btnImportLogoImage.UseVisualStyleBackColor = true;
            this.btnImportLogoImage.Click += new System.EventHandler(this.btnImportLogoImage_Click);
            // 
            // btnImportCustomImage
            // 
            this.btnImportCustomImage.Location = new System.Drawing.Point(202, 157);
            this.btnImportCustomImage.Name = "btnImportCustomImage";
            this.btnImportCustomImage.Size = new System.Drawing.Size(46, 23);
            this.btnImportCustomImage.TabIndex = 14;
            this.btnImportCustomImage.UseVisualStyleBackColor = true;
            this.btnImportCustomImage.Click += new System.EventHandler(this.btnImportCustomImage_Click);
            // 
            // btnImportBGImage
            // 
            this.btnImportBGImage.Location = new System.Drawing.Point(202, 100);
            this.btnImportBGImage.Name = "btnImportBGImage";
            this.btnImportBGImage.Size = new System.Drawing.Size(46, 23);
            this.btnImportBGImage.TabIndex = 14;
            this.btnImportBGImage.UseVisualStyleBackColor = true;
            this.btnImportBGImage.Click += new System.EventHandler(this.btnImportBGImage_Click);
            // 
            // btnImportBGImageResult
            // 
            this.btnImportBGImageResult.Location = new System.Drawing.Point(478, 101);
            this.btnImportBGImageResult.Name = "btnImportBGImageResult";
            this.btnImportBGImageResult.Size = new System.Drawing.Size(46, 23);
            this.btnImportBGImageResult.TabIndex = 14;
            this.btnImportBGImageResult.UseVisualStyleBackColor = true;
            this.btnImportBGImageResult.Click += new System.EventHandler(this.btnImportBGImage_Click);
            // 
            // cbxSchema
            // 
            this.cbxSchema.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSchema.FormattingEnabled = true;
            this.cbxSchema.Location = new System.Drawing.Point(74, 16);
            this.cbxSchema.Name = "cbxSchema";
            this.cbxSchema.Size = new System.Drawing.Size(399, 20);
            this.cbxSchema.TabIndex = 13;
            // 
            // cbxLogo
            // 
            this.cbxLogo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLogo.FormattingEnabled = true;
            this.cbxLogo.Location = new System.Drawing.Point(74, 129);
            this.cbxLogo.Name = "cbxLogo";
            this.cbxLogo.Size = new System.Drawing.Size(124, 20);
            this.cbxLogo.TabIndex = 13;
            // 
            // cbxCustomPicture
            // 
            this.cbxCustomPicture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCustomPicture.FormattingEnabled = true;
            this.cbxCustomPicture.Location = new System.Drawing.Point(74, 158);
            this.cbxCustomPicture.Name = "cbxCustomPicture";
            this.cbxCustomPicture.Size = new System.Drawing.Size(124, 20);
            this.cbxCustomPicture.TabIndex = 13;
            // 
            // cbxBackgroundResult
            // 
            this.cbxBackgroundResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBackgroundResult.FormattingEnabled = true;
            this.cbxBackgroundResult.Location = new System.Drawing.Point(348, 102);
            this.cbxBackgroundResult.Name = "cbxBackgroundResult";
            this.cbxBackgroundResult.Size = new System.Drawing.Size(124, 20);
            this.cbxBackgroundResult.TabIndex = 13;
            // 
            // cbxBackground
            // 
            this.cbxBackground.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBackground.FormattingEnabled = true;
            this.cbxBackground.Location = new System.Drawing.Point(74, 101);
            this.cbxBackground.Name = "cbxBackground";
            this.cbxBackground.Size = new System.Drawing.Size(124, 20);
            this.cbxBackground.TabIndex = 13;
            // 
            // tbxSubTitle
            // 
            this.tbxSubTitle.Location = new System.Drawing.Point(74, 72);
            this.tbxSubTitle.Name = "tbxSubTitle";
            this.tbxSubTitle.Size = new System.Drawing.Size(399, 21);
            this.tbxSubTitle.TabIndex = 11;
            // 
            // tbxTitle
            // 
            this.tbxTitle.Location = new System.Drawing.Point(74, 44);
            this.tbxTitle.Name = "tbxTitle";
            this.tbxTitle.Size = new System.Drawing.Size(450, 21);
            this.tbxTitle.TabIndex = 12;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(265, 106);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(77, 12);
            this.label13.TabIndex = 9;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(27, 132);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 12);
            this.label14.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 162);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 9;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(5, 105);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(65, 12);
            this.label44.TabIndex = 9;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(5, 49);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(65, 12);
            this.label45.TabIndex = 10;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(5, 76);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(65, 12);
            this.label46.TabIndex = 8;
            // 
            // tpLuckyItem
            // 
            this.tpLuckyItem.Controls.Add(this.tbxLuckyItemUnit);
            this.tpLuckyItem.Controls.Add(this.label38);
            this.tpLuckyItem.Controls.Add(this.btnBatchCopy);
            this.tpLuckyItem.Controls.Add(this.btnAdd);
            this.tpLuckyItem.Controls.Add(this.dgvLuckyItem);
            this.tpLuckyItem.Location = new System.Drawing.Point(4, 22);
            this.tpLuckyItem.Name = "tpLuckyItem";
            this.tpLuckyItem.Padding = new System.Windows.Forms.Padding(3);
            this.tpLuckyItem.Size = new System.Drawing.Size(543, 186);
            this.tpLuckyItem.TabIndex = 1;
            this.tpLuckyItem.UseVisualStyleBackColor = true;
            this.tpLuckyItem.Click += new System.EventHandler(this.tpLuckyItem_Click);
            // 
            // tbxLuckyItemUnit
            // 
            this.tbxLuckyItemUnit.Location = new System.Drawing.Point(475, 11);
            this.tbxLuckyItemUnit.Name = "tbxLuckyItemUnit";
            this.tbxLuckyItemUnit.Size = new System.Drawing.Size(50, 21);
            this.tbxLuckyItemUnit.TabIndex = 55;
            this.tbxLuckyItemUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbxLuckyItemUnit.TextChanged += new System.EventHandler(this.tbxLuckyItemUnit_TextChanged);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(414, 15);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(65, 12);
            this.label38.TabIndex = 54;
            // 
            // btnBatchCopy
            // 
            this.btnBatchCopy.Location = new System.Drawing.Point(62, 8);
            this.btnBatchCopy.Name = "btnBatchCopy";
            this.btnBatchCopy.Size = new System.Drawing.Size(76, 23);
            this.btnBatchCopy.TabIndex = 1;
            this.btnBatchCopy.UseVisualStyleBackColor = true;
            this.btnBatchCopy.Click += new System.EventHandler(this.btnBatchCopy_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(6, 8);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(50, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // dgvLuckyItem
            // 
            this.dgvLuckyItem.AllowUserToAddRows = false;
            this.dgvLuckyItem.AllowUserToDeleteRows = false;
            this.dgvLuckyItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLuckyItem.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dgvLuckyItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLuckyItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.cName,
            this.cCount,
            this.cImageName,
            this.Column2});
            this.dgvLuckyItem.Location = new System.Drawing.Point(6, 38);
            this.dgvLuckyItem.Name = "dgvLuckyItem";
            this.dgvLuckyItem.ReadOnly = true;
            this.dgvLuckyItem.RowHeadersWidth = 30;
            this.dgvLuckyItem.RowTemplate.Height = 23;
            this.dgvLuckyItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLuckyItem.Size = new System.Drawing.Size(519, 142);
            this.dgvLuckyItem.TabIndex = 0;
            this.dgvLuckyItem.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLuckyItem_CellContentClick);
            this.dgvLuckyItem.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLuckyItem_CellContentDoubleClick);
            this.dgvLuckyItem.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLuckyItem_CellMouseClick);
            this.dgvLuckyItem.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvLuckyItem_RowPostPaint);
            this.dgvLuckyItem.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dgvLuckyItem_MouseDoubleClick);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.cbxBanJiangMusic);
            this.tabPage3.Controls.Add(this.cbxResultMusic);
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Controls.Add(this.label5);
            this.tabPage3.Controls.Add(this.btnImportBanJiangMusic);
            this.tabPage3.Controls.Add(this.btnImportResultMusic);
            this.tabPage3.Controls.Add(this.btnImportGoalMusic);
            this.tabPage3.Controls.Add(this.btnImportSrollMusic);
            this.tabPage3.Controls.Add(this.btnImportBGMusic);
            this.tabPage3.Controls.Add(this.cbxGoalMusic);
            this.tabPage3.Controls.Add(this.label43);
            this.tabPage3.Controls.Add(this.cbxScrollStartMusic);
            this.tabPage3.Controls.Add(this.label41);
            this.tabPage3.Controls.Add(this.cbxBackgroundMusic);
            this.tabPage3.Controls.Add(this.label4);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(543, 186);
            this.tabPage3.TabIndex = 4;
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // cbxBanJiangMusic
            // 
            this.cbxBanJiangMusic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBanJiangMusic.FormattingEnabled = true;
            this.cbxBanJiangMusic.Location = new System.Drawing.Point(85, 142);
            this.cbxBanJiangMusic.Name = "cbxBanJiangMusic";
            this.cbxBanJiangMusic.Size = new System.Drawing.Size(181, 20);
            this.cbxBanJiangMusic.TabIndex = 17;
            // 
            // cbxResultMusic
            // 
            this.cbxResultMusic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxResultMusic.FormattingEnabled = true;
            this.cbxResultMusic.Location = new System.Drawing.Point(85, 112);
            this.cbxResultMusic.Name = "cbxResultMusic";
            this.cbxResultMusic.Size = new System.Drawing.Size(181, 20);
            this.cbxResultMusic.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 146);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 116);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 16;
            // 
            // btnImportBanJiangMusic
            // 
            this.btnImportBanJiangMusic.Location = new System.Drawing.Point(268, 141);
            this.btnImportBanJiangMusic.Name = "btnImportBanJiangMusic";
            this.btnImportBanJiangMusic.Size = new System.Drawing.Size(46, 23);
            this.btnImportBanJiangMusic.TabIndex = 10;
            this.btnImportBanJiangMusic.UseVisualStyleBackColor = true;
            this.btnImportBanJiangMusic.Click += new System.EventHandler(this.btnImportBanJiangMusic_Click);
            // 
            // btnImportResultMusic
            // 
            this.btnImportResultMusic.Location = new System.Drawing.Point(268, 111);
            this.btnImportResultMusic.Name = "btnImportResultMusic";
            this.btnImportResultMusic.Size = new System.Drawing.Size(46, 23);
            this.btnImportResultMusic.TabIndex = 10;
            this.btnImportResultMusic.UseVisualStyleBackColor = true;
            this.btnImportResultMusic.Click += new System.EventHandler(this.btnImportResultMusic_Click);
            // 
            // btnImportGoalMusic
            // 
            this.btnImportGoalMusic.Location = new System.Drawing.Point(268, 81);
            this.btnImportGoalMusic.Name = "btnImportGoalMusic";
            this.btnImportGoalMusic.Size = new System.Drawing.Size(46, 23);
            this.btnImportGoalMusic.TabIndex = 10;
            this.btnImportGoalMusic.UseVisualStyleBackColor = true;
            this.btnImportGoalMusic.Click += new System.EventHandler(this.btnImportGoalMusic_Click);
            // 
            // btnImportSrollMusic
            // 
            this.btnImportSrollMusic.Location = new System.Drawing.Point(268, 50);
            this.btnImportSrollMusic.Name = "btnImportSrollMusic";
            this.btnImportSrollMusic.Size = new System.Drawing.Size(46, 23);
            this.btnImportSrollMusic.TabIndex = 10;
            this.btnImportSrollMusic.UseVisualStyleBackColor = true;
            this.btnImportSrollMusic.Click += new System.EventHandler(this.btnImportSrollMusic_Click);
            // 
            // btnImportBGMusic
            // 
            this.btnImportBGMusic.Location = new System.Drawing.Point(268, 20);
            this.btnImportBGMusic.Name = "btnImportBGMusic";
            this.btnImportBGMusic.Size = new System.Drawing.Size(46, 23);
            this.btnImportBGMusic.TabIndex = 10;
            this.btnImportBGMusic.UseVisualStyleBackColor = true;
            this.btnImportBGMusic.Click += new System.EventHandler(this.btnImportBGMusic_Click);
            // 
            // cbxGoalMusic
            // 
            this.cbxGoalMusic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxGoalMusic.FormattingEnabled = true;
            this.cbxGoalMusic.Location = new System.Drawing.Point(85, 82);
            this.cbxGoalMusic.Name = "cbxGoalMusic";
            this.cbxGoalMusic.Size = new System.Drawing.Size(181, 20);
            this.cbxGoalMusic.TabIndex = 9;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(16, 87);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(65, 12);
            this.label43.TabIndex = 8;
            // 
            // cbxScrollStartMusic
            // 
            this.cbxScrollStartMusic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxScrollStartMusic.FormattingEnabled = true;
            this.cbxScrollStartMusic.Location = new System.Drawing.Point(85, 52);
            this.cbxScrollStartMusic.Name = "cbxScrollStartMusic";
            this.cbxScrollStartMusic.Size = new System.Drawing.Size(181, 20);
            this.cbxScrollStartMusic.TabIndex = 9;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(16, 56);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(65, 12);
            this.label41.TabIndex = 8;
            // 
            // cbxBackgroundMusic
            // 
            this.cbxBackgroundMusic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBackgroundMusic.FormattingEnabled = true;
            this.cbxBackgroundMusic.Location = new System.Drawing.Point(85, 22);
            this.cbxBackgroundMusic.Name = "cbxBackgroundMusic";
            this.cbxBackgroundMusic.Size = new System.Drawing.Size(181, 20);
            this.cbxBackgroundMusic.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 8;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(408, 231);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(489, 231);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cmsLuckyItem
            // 
            this.cmsLuckyItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiModifyLuckyItem,
            this.tsmiDeleteLuckyItem,
            this.tsmiMoveUpLuckyItem,
            this.tsmiMoveDownLuckyItem});
            this.cmsLuckyItem.Name = "cmsLuckyItem";
            this.cmsLuckyItem.Size = new System.Drawing.Size(101, 92);
            // 
            // tsmiModifyLuckyItem
            // 
            this.tsmiModifyLuckyItem.Name = "tsmiModifyLuckyItem";
            this.tsmiModifyLuckyItem.Size = new System.Drawing.Size(100, 22);
            this.tsmiModifyLuckyItem.Click += new System.EventHandler(this.tsmiModifyLuckyItem_Click);
            // 
            // tsmiDeleteLuckyItem
            // 
            this.tsmiDeleteLuckyItem.Name = "tsmiDeleteLuckyItem";
            this.tsmiDeleteLuckyItem.Size = new System.Drawing.Size(100, 22);
            this.tsmiDeleteLuckyItem.Click += new System.EventHandler(this.tsmiDeleteLuckyItem_Click);
            // 
            // tsmiMoveUpLuckyItem
            // 
            this.tsmiMoveUpLuckyItem.Name = "tsmiMoveUpLuckyItem";
            this.tsmiMoveUpLuckyItem.Size = new System.Drawing.Size(100, 22);
            this.tsmiMoveUpLuckyItem.Click += new System.EventHandler(this.tsmiMoveUp_Click);
            // 
            // tsmiMoveDownLuckyItem
            // 
            this.tsmiMoveDownLuckyItem.Name = "tsmiMoveDownLuckyItem";
            this.tsmiMoveDownLuckyItem.Size = new System.Drawing.Size(100, 22);
            this.tsmiMoveDownLuckyItem.Click += new System.EventHandler(this.tsmiMoveDown_Click);
            // 
            // Column1
            // 
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 300;
            // 
            // cName
            // 
            this.cName.Name = "cName";
            this.cName.ReadOnly = true;
            this.cName.Visible = false;
            this.cName.Width = 120;
            // 
            // cCount
            // 
            this.cCount.Name = "cCount";
            this.cCount.ReadOnly = true;
            this.cCount.Width = 80;
            // 
            // cImageName
            // 
            this.cImageName.Name = "cImageName";
            this.cImageName.ReadOnly = true;
            this.cImageName.Visible = false;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "编辑";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // SceneSettingForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 261);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "SceneSettingForm2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SceneSettingForm_FormClosing);
            this.Load += new System.EventHandler(this.SceneSettingForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SceneSettingForm2_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbResultScrollSpeed)).EndInit();
            this.tpLuckyItem.ResumeLayout(false);
            this.tpLuckyItem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLuckyItem)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.cmsLuckyItem.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpLuckyItem;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView dgvLuckyItem;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.FontDialog fontDialog2;
        private System.Windows.Forms.FontDialog fontDialog3;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btnImportBGMusic;
        private System.Windows.Forms.ComboBox cbxBackgroundMusic;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbxResultMusic;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbxScrollStartMusic;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox cbxGoalMusic;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Button btnImportBGImageResult;
        private System.Windows.Forms.ComboBox cbxBackground;
        private System.Windows.Forms.TextBox tbxSubTitle;
        private System.Windows.Forms.TextBox tbxTitle;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Button btnSchemaExport;
        private System.Windows.Forms.CheckBox cbxSubTitleIsScroll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxSchema;
        private System.Windows.Forms.ContextMenuStrip cmsLuckyItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiModifyLuckyItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeleteLuckyItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiMoveUpLuckyItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiMoveDownLuckyItem;
        private System.Windows.Forms.Button btnImportResultMusic;
        private System.Windows.Forms.Button btnImportGoalMusic;
        private System.Windows.Forms.Button btnImportSrollMusic;
        private System.Windows.Forms.TextBox tbxLuckyItemUnit;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TrackBar tbResultScrollSpeed;
        private System.Windows.Forms.Label lblResultScrollSpeed;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cbxBackgroundResult;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnImportBGImage;
        private System.Windows.Forms.Button btnImportLogoImage;
        private System.Windows.Forms.ComboBox cbxLogo;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cbxBanJiangMusic;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnImportBanJiangMusic;
        private System.Windows.Forms.Button btnImportCustomImage;
        private System.Windows.Forms.ComboBox cbxCustomPicture;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnBatchCopy;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn cName;
        private System.Windows.Forms.DataGridViewTextBoxColumn cCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn cImageName;
        private System.Windows.Forms.DataGridViewButtonColumn Column2;
    }
}
