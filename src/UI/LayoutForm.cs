/*
 * Dialog for editing one LuckyLayout's big-screen placement: its offset, size, four margins and
 * visibility. The constructor stores the layout in an EntityHolder and the Layout property reads
 * it back. Because LuckyLayout is read with 'as', it is a reference type, so the handlers change
 * the very object the caller passed in. On load the text boxes are filled from that layout. OK
 * parses them back into it field by field and saves the current schema, while Cancel just closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Obremex.LuckyDraw.UI
{
    public class LayoutForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox tbxOffsetX;
        private System.Windows.Forms.TextBox tbxOffsetY;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbxWidth;
        private System.Windows.Forms.TextBox tbxHeight;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox tbxSpaceUp;
        private System.Windows.Forms.TextBox tbxSpaceDown;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbxSpaceLeft;
        private System.Windows.Forms.TextBox tbxSpaceRight;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox cbxIsShow;

        // Methods
        public LayoutForm(LuckyLayout layout)
        {
            // Layout reads this holder with 'as', so a null layout leaves Layout null and the Load
            // handler's first property access would throw.
            this.dummy = new EntityHolder();
            this.dummy.entity = layout;
            this.InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Parses the boxes in a fixed order: width, height, X and Y offset, then the top, bottom,
        /// left and right margins. It stops at the first box ControlTools.ToInt rejects.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            int value = 0;
            if (!ControlTools.ToInt(this.tbxWidth, ref value, false))
            {
                return;
            }
            // Each value is written as soon as its box parses, before the next box is checked. If
            // Width parses but Height does not, Width is already changed in memory, nothing after
            // it is touched, and no save happens.
            this.Layout.RectAuto.Width = value;
            if (!ControlTools.ToInt(this.tbxHeight, ref value, false))
            {
                return;
            }
            this.Layout.RectAuto.Height = value;
            if (!ControlTools.ToInt(this.tbxOffsetX, ref value, false))
            {
                return;
            }
            this.Layout.XOffset = value;
            if (!ControlTools.ToInt(this.tbxOffsetY, ref value, false))
            {
                return;
            }
            this.Layout.YOffset = value;
            // The margin boxes pass true as ToInt's third argument, where the size and offset
            // boxes pass false.
            if (!ControlTools.ToInt(this.tbxSpaceUp, ref value, true))
            {
                return;
            }
            this.Layout.SpaceTop = value;
            if (!ControlTools.ToInt(this.tbxSpaceDown, ref value, true))
            {
                return;
            }
            this.Layout.SpaceBottom = value;
            if (!ControlTools.ToInt(this.tbxSpaceLeft, ref value, true))
            {
                return;
            }
            this.Layout.SpaceLeft = value;
            if (!ControlTools.ToInt(this.tbxSpaceRight, ref value, true))
            {
                return;
            }
            this.Layout.SpaceRight = value;
            this.Layout.IsShow = this.cbxIsShow.Checked;
            // Saves whichever schema SchemaManager currently holds. The dialog stays open
            // afterwards, because only Cancel closes it.
            SchemaManager.Instance.CurrentSchema.Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three group boxes for position, size and margins, plus the show check box and
        /// the OK and Cancel buttons, in a fixed tool window centred on screen. The Load handler is
        /// attached last.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbxOffsetX = new System.Windows.Forms.TextBox();
            this.tbxOffsetY = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbxHeight = new System.Windows.Forms.TextBox();
            this.tbxWidth = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tbxSpaceLeft = new System.Windows.Forms.TextBox();
            this.tbxSpaceUp = new System.Windows.Forms.TextBox();
            this.tbxSpaceRight = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbxSpaceDown = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxIsShow = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            base.SuspendLayout();
            this.tbxOffsetX.Location = new System.Drawing.Point(0x34, 0x13);
            this.tbxOffsetX.Name = "tbxOffsetX";
            this.tbxOffsetX.Size = new System.Drawing.Size(0x20, 0x15);
            this.tbxOffsetX.TabIndex = 1;
            this.tbxOffsetY.Location = new System.Drawing.Point(0x80, 0x13);
            this.tbxOffsetY.Name = "tbxOffsetY";
            this.tbxOffsetY.Size = new System.Drawing.Size(0x20, 0x15);
            this.tbxOffsetY.TabIndex = 2;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 0x17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x29, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "水平坐标";
            this.groupBox1.Controls.Add(this.tbxOffsetX);
            this.groupBox1.Controls.Add(this.tbxOffsetY);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(0xac, 0x35);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "位置";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0x5d, 0x17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0x29, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "垂直坐标";
            this.groupBox2.Controls.Add(this.tbxHeight);
            this.groupBox2.Controls.Add(this.tbxWidth);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(0xc7, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(0xac, 0x35);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "规格";
            this.tbxHeight.Location = new System.Drawing.Point(0x7f, 0x13);
            this.tbxHeight.Name = "tbxHeight";
            this.tbxHeight.Size = new System.Drawing.Size(0x20, 0x15);
            this.tbxHeight.TabIndex = 4;
            this.tbxWidth.Location = new System.Drawing.Point(0x33, 0x13);
            this.tbxWidth.Name = "tbxWidth";
            this.tbxWidth.Size = new System.Drawing.Size(0x20, 0x15);
            this.tbxWidth.TabIndex = 3;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0x59, 0x17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0x29, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "高度：";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 0x17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0x29, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "宽度：";
            this.btnClose.Location = new System.Drawing.Point(0x129, 0x85);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(0x4b, 0x17);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "取消";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnOK.Location = new System.Drawing.Point(0xd8, 0x85);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(0x4b, 0x17);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.groupBox3.Controls.Add(this.tbxSpaceLeft);
            this.groupBox3.Controls.Add(this.tbxSpaceUp);
            this.groupBox3.Controls.Add(this.tbxSpaceRight);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.tbxSpaceDown);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Location = new System.Drawing.Point(12, 0x49);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(360, 0x35);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "空白边距";
            this.tbxSpaceLeft.Location = new System.Drawing.Point(0xee, 0x13);
            this.tbxSpaceLeft.Name = "tbxSpaceLeft";
            this.tbxSpaceLeft.Size = new System.Drawing.Size(0x20, 0x15);
            this.tbxSpaceLeft.TabIndex = 1;
            this.tbxSpaceUp.Location = new System.Drawing.Point(0x34, 0x13);
            this.tbxSpaceUp.Name = "tbxSpaceUp";
            this.tbxSpaceUp.Size = new System.Drawing.Size(0x20, 0x15);
            this.tbxSpaceUp.TabIndex = 1;
            this.tbxSpaceRight.Location = new System.Drawing.Point(0x13a, 0x13);
            this.tbxSpaceRight.Name = "tbxSpaceRight";
            this.tbxSpaceRight.Size = new System.Drawing.Size(0x20, 0x15);
            this.tbxSpaceRight.TabIndex = 2;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(0x114, 0x17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(0x1d, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "右：";
            this.tbxSpaceDown.Location = new System.Drawing.Point(0x80, 0x13);
            this.tbxSpaceDown.Name = "tbxSpaceDown";
            this.tbxSpaceDown.Size = new System.Drawing.Size(0x20, 0x15);
            this.tbxSpaceDown.TabIndex = 2;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(0xc6, 0x17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(0x1d, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "左：";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0x5d, 0x17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x1d, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "下：";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 0x17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x1d, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "上：";
            this.cbxIsShow.AutoSize = true;
            this.cbxIsShow.Location = new System.Drawing.Point(12, 0x89);
            this.cbxIsShow.Name = "cbxIsShow";
            this.cbxIsShow.Size = new System.Drawing.Size(0x48, 0x10);
            this.cbxIsShow.TabIndex = 7;
            this.cbxIsShow.Text = "显示";
            this.cbxIsShow.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x180, 0xa3);
            base.Controls.Add(this.cbxIsShow);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            base.Name = "LayoutForm";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "大屏显示布局";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
            base.Load += new System.EventHandler(this.LayoutForm_Load);
        }

        /// <summary>
        /// Copies every editable layout value into its box so the dialog opens showing the current
        /// settings.
        /// </summary>
        private void LayoutForm_Load(object sender, EventArgs e)
        {
            this.tbxOffsetX.Text = this.Layout.XOffset.ToString();
            this.tbxOffsetY.Text = this.Layout.YOffset.ToString();
            this.tbxWidth.Text = this.Layout.RectAuto.Width.ToString();
            this.tbxHeight.Text = this.Layout.RectAuto.Height.ToString();
            this.tbxSpaceUp.Text = this.Layout.SpaceTop.ToString();
            this.tbxSpaceDown.Text = this.Layout.SpaceBottom.ToString();
            this.tbxSpaceLeft.Text = this.Layout.SpaceLeft.ToString();
            this.tbxSpaceRight.Text = this.Layout.SpaceRight.ToString();
            this.cbxIsShow.Checked = this.Layout.IsShow;
            // Puts the caret in the X offset box so typing starts there.
            this.tbxOffsetX.Select();
        }

        // Properties
        protected EntityHolder dummy
        {
            get;
            set;
        }

        /// <summary>
        /// Returns null if the held entity is not a LuckyLayout.
        /// </summary>
        public LuckyLayout Layout
        {
            get
            {
                return (this.dummy.entity as LuckyLayout);
            }
        }
    }
}
