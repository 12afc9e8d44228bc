/*
 * Dialog that edits whether the current schema's subtitle scrolls. Loading copies IsScroll into
 * the checkbox, each toggle writes straight back to Global.CurSchema, and Apply saves the schema.
 */
using System;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    public partial class SubTitleEffectForm : Form
    {
        public SubTitleEffectForm()
        {
            this.InitializeComponent();
        }

        private void SubTitleEffectForm_Load(object sender, EventArgs e)
        {
            this.cbxSubTitleIsScroll.Checked = Global.CurSchema.SubTitle.IsScroll;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            Global.CurSchema.Save();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cbxSubTitleIsScroll_CheckedChanged(object sender, EventArgs e)
        {
            // Takes effect in memory at once, so closing without Apply leaves the change unsaved.
            Global.CurSchema.SubTitle.IsScroll = this.cbxSubTitleIsScroll.Checked;
        }
    }
}
