/*
 * A Panel subclass whose only change is its painting style: the whole surface is repainted on
 * every resize and drawn through a double buffer.
 */
using System.Windows.Forms;

namespace Obremex.LuckyDraw.Draw
{
    public class IPanel : Panel
    {
        private System.ComponentModel.IContainer components;

        public IPanel()
        {
            // AllPaintingInWmPaint moves background erasing into the paint message, which lets
            // OptimizedDoubleBuffer draw each frame without flicker.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
