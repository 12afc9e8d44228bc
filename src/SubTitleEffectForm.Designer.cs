namespace Obremex.LuckyDraw
{
    partial class SubTitleEffectForm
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
            this.btnApply = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.cbxSubTitleIsScroll = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(161, 64);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 0;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(242, 64);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cbxSubTitleIsScroll
            // 
            this.cbxSubTitleIsScroll.AutoSize = true;
            this.cbxSubTitleIsScroll.Location = new System.Drawing.Point(26, 26);
            this.cbxSubTitleIsScroll.Name = "cbxSubTitleIsScroll";
            this.cbxSubTitleIsScroll.Size = new System.Drawing.Size(72, 16);
            this.cbxSubTitleIsScroll.TabIndex = 21;
            this.cbxSubTitleIsScroll.Text = "Scroll";
            this.cbxSubTitleIsScroll.UseVisualStyleBackColor = true;
            this.cbxSubTitleIsScroll.CheckedChanged += new System.EventHandler(this.cbxSubTitleIsScroll_CheckedChanged);
            // 
            // SubTitleEffectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 98);
            this.Controls.Add(this.cbxSubTitleIsScroll);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SubTitleEffectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Subtitle Effect";
            this.Load += new System.EventHandler(this.SubTitleEffectForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox cbxSubTitleIsScroll;
    }
}
