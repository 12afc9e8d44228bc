/*
 * Creates and positions the controls of the number-generation dialog and wires the Load event and
 * both buttons to the handlers in the other part of this class. Disposal releases the components
 * container when there is one, then the form itself.
 */
namespace Obremex.LuckyDraw.Name
{
    partial class GenerateNumberForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is null unless a component was added to it, so the check avoids a null
            // dereference; base.Dispose then releases the form and its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cbxFill0 = new System.Windows.Forms.CheckBox();
            this.tbxSuffix = new System.Windows.Forms.TextBox();
            this.tbxPrefix = new System.Windows.Forms.TextBox();
            this.btnGenerateNumber = new System.Windows.Forms.Button();
            this.cbxFillNumber = new System.Windows.Forms.ComboBox();
            this.cbxNumEnd = new System.Windows.Forms.ComboBox();
            this.cbxExpectNumber = new System.Windows.Forms.ComboBox();
            this.cbxNumBegin = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbxFill0
            // 
            this.cbxFill0.AutoSize = true;
            this.cbxFill0.Location = new System.Drawing.Point(19, 41);
            this.cbxFill0.Name = "cbxFill0";
            this.cbxFill0.Size = new System.Drawing.Size(60, 16);
            this.cbxFill0.TabIndex = 19;
            this.cbxFill0.Text = "补齐0";
            this.cbxFill0.UseVisualStyleBackColor = true;
            // 
            // tbxSuffix
            // 
            this.tbxSuffix.Location = new System.Drawing.Point(391, 12);
            this.tbxSuffix.Name = "tbxSuffix";
            this.tbxSuffix.Size = new System.Drawing.Size(75, 21);
            this.tbxSuffix.TabIndex = 17;
            // 
            // tbxPrefix
            // 
            this.tbxPrefix.Location = new System.Drawing.Point(280, 12);
            this.tbxPrefix.Name = "tbxPrefix";
            this.tbxPrefix.Size = new System.Drawing.Size(61, 21);
            this.tbxPrefix.TabIndex = 18;
            // 
            // btnGenerateNumber
            // 
            this.btnGenerateNumber.Location = new System.Drawing.Point(310, 73);
            this.btnGenerateNumber.Name = "btnGenerateNumber";
            this.btnGenerateNumber.Size = new System.Drawing.Size(75, 23);
            this.btnGenerateNumber.TabIndex = 16;
            this.btnGenerateNumber.Text = "生成";
            this.btnGenerateNumber.UseVisualStyleBackColor = true;
            this.btnGenerateNumber.Click += new System.EventHandler(this.btnGenerateNumber_Click);
            // 
            // cbxFillNumber
            // 
            this.cbxFillNumber.FormattingEnabled = true;
            this.cbxFillNumber.Location = new System.Drawing.Point(82, 39);
            this.cbxFillNumber.Name = "cbxFillNumber";
            this.cbxFillNumber.Size = new System.Drawing.Size(48, 20);
            this.cbxFillNumber.TabIndex = 13;
            // 
            // cbxNumEnd
            // 
            this.cbxNumEnd.FormattingEnabled = true;
            this.cbxNumEnd.Location = new System.Drawing.Point(158, 12);
            this.cbxNumEnd.Name = "cbxNumEnd";
            this.cbxNumEnd.Size = new System.Drawing.Size(61, 20);
            this.cbxNumEnd.TabIndex = 14;
            // 
            // cbxExpectNumber
            // 
            this.cbxExpectNumber.FormattingEnabled = true;
            this.cbxExpectNumber.Location = new System.Drawing.Point(280, 40);
            this.cbxExpectNumber.Name = "cbxExpectNumber";
            this.cbxExpectNumber.Size = new System.Drawing.Size(61, 20);
            this.cbxExpectNumber.TabIndex = 15;
            // 
            // cbxNumBegin
            // 
            this.cbxNumBegin.FormattingEnabled = true;
            this.cbxNumBegin.Location = new System.Drawing.Point(68, 12);
            this.cbxNumBegin.Name = "cbxNumBegin";
            this.cbxNumBegin.Size = new System.Drawing.Size(61, 20);
            this.cbxNumBegin.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(135, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "结";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(352, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 7;
            this.label9.Text = "代码后";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(241, 45);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 6;
            this.label10.Text = "排除个."; 
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(134, 43);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 12);
            this.label11.TabIndex = 11;
            this.label11.Text = "位";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(241, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 10;
            this.label8.Text = "代码前";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "生成数:从";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(391, 73);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // GenerateNumberForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 108);
            this.Controls.Add(this.cbxFill0);
            this.Controls.Add(this.tbxSuffix);
            this.Controls.Add(this.tbxPrefix);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnGenerateNumber);
            this.Controls.Add(this.cbxFillNumber);
            this.Controls.Add(this.cbxNumEnd);
            this.Controls.Add(this.cbxExpectNumber);
            this.Controls.Add(this.cbxNumBegin);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GenerateNumberForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "生成数字作为最终编号";
            this.Load += new System.EventHandler(this.GenerateNumberForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The handlers read and write these controls; the labels are fixed captions.
        /// </summary>
        private System.Windows.Forms.CheckBox cbxFill0;
        private System.Windows.Forms.TextBox tbxSuffix;
        private System.Windows.Forms.TextBox tbxPrefix;
        private System.Windows.Forms.Button btnGenerateNumber;
        private System.Windows.Forms.ComboBox cbxFillNumber;
        private System.Windows.Forms.ComboBox cbxNumEnd;
        private System.Windows.Forms.ComboBox cbxExpectNumber;
        private System.Windows.Forms.ComboBox cbxNumBegin;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnClose;
    }
}
