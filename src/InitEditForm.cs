/*
 * Borderless form with no icon and no taskbar entry that lays out two labelled text boxes, one for
 * a main title and one for a subtitle. The constructor only builds the controls, and the Load
 * handler is empty, so this class neither fills the boxes nor reads their text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obremex.CommonLib.App;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 标题编辑窗体
    /// </summary>
    public class InitEditForm : Form
    {
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private TextBox tbxTitle;
        private TextBox tbxSubTitle;


        /// <summary>
        /// 构造函数
        /// </summary>
        public InitEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 装载窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InitEditForm_Load(object sender, EventArgs e)
        {

        }

        


        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class and stays null, so only the base class
            // disposal runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Windows 窗体设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxTitle = new System.Windows.Forms.TextBox();
            this.tbxSubTitle = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "主标题：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(34, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "副标题：";
            // 
            // tbxTitle
            // 
            this.tbxTitle.Location = new System.Drawing.Point(94, 18);
            this.tbxTitle.Name = "tbxTitle";
            this.tbxTitle.Size = new System.Drawing.Size(333, 21);
            this.tbxTitle.TabIndex = 1;
            // 
            // tbxSubTitle
            // 
            this.tbxSubTitle.Location = new System.Drawing.Point(94, 45);
            this.tbxSubTitle.Name = "tbxSubTitle";
            this.tbxSubTitle.Size = new System.Drawing.Size(333, 21);
            this.tbxSubTitle.TabIndex = 1;
            // 
            // InitEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 213);
            this.Controls.Add(this.tbxSubTitle);
            this.Controls.Add(this.tbxTitle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "InitEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "InitEditForm";
            this.Load += new System.EventHandler(this.InitEditForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
