/*
 * Edits how the name table is laid out: the ten extended columns of the current schema, the row
 * height, the row and column spacing and whether the header is shown. On load, each extended
 * column becomes a grid row whose Tag is that column object. The grid cells are edited there and
 * in the sub-dialogs opened from CellClick, and Apply copies them back into the same objects.
 * Apply then saves the schema and resets its result. The font buttons write their choice into the
 * schema straight away, and the background dialog saves the schema by itself, so none of these
 * three waits for Apply.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obremex.LuckyDraw.BLL;
using Obremex.LuckyDraw.UI;
using Obremex.CommonLib.Util;

namespace Obremex.LuckyDraw
{
    public partial class NameTableDesignForm : Form
    {
       
        public NameTableDesignForm()
        {
            InitializeComponent();
        }

      
        /// <summary>
        /// Builds one grid row for each of the first ten ExtendColumns slots and fills the spacing
        /// and header controls from the schema's ColumnHeaders.
        /// </summary>
        private void NameTableDesignForm_Load(object sender, EventArgs e)
        {

            for (int i = 0; i < 10; i++)
            {
                ExtendColumn ec = Global.CurSchema.ColumnHeaders.ExtendColumns[i];

                // A null slot gets a fresh ExtendColumn, put back into ExtendColumns so that applying
                // the row stores its edits there.
                if (ec == null)
                {
                    ec = new ExtendColumn();
                    ec.Name = "列" + i;
                    Global.CurSchema.ColumnHeaders.ExtendColumns[i] = ec;
                }
                // Empty fields get defaults here, and the defaults are written into the
                // ExtendColumn itself. For i = 0 the name becomes "列0" and DataFrom becomes
                // "#Txt_F1.Text#".
                if (string.IsNullOrEmpty(ec.DataFrom))
                {
                    ec.DataFrom = string.Format("#Txt_F{0}.Text#",i+1);
                }
                if (string.IsNullOrEmpty(ec.Alignment))
                {
                    ec.Alignment = "Center";
                }


                // CreateCells takes its cells from the grid's columns, so cell indices 0 to 6
                // follow the designer order: name, width, data source, alignment, privacy, show
                // and key.
                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr.CreateCells(dgvColumn);
                dgvr.Tag = ec;
                dgvr.Cells[0].Value = ec.Name;
                dgvr.Cells[1].Value = ec.Width;
                dgvr.Cells[2].Value = ec.DataFrom;
                // Every row gets its own two-entry list for the alignment combo. The cell value
                // must match one of the Value strings ("Center" or "Left") for a display name to
                // appear.
                List<Obremex.CommonLib.Model.Dictionary> dic = new List<Obremex.CommonLib.Model.Dictionary>();
                dic.Add(new Obremex.CommonLib.Model.Dictionary() { Name = "居中", Value = "Center" });
                dic.Add(new Obremex.CommonLib.Model.Dictionary() { Name = "居左", Value = "Left" });


                DataGridViewComboBoxCell cbxCell = dgvr.Cells[3] as DataGridViewComboBoxCell;
                cbxCell.DataSource = dic;
                cbxCell.DisplayMember = "Name";
                cbxCell.ValueMember = "Value";
                dgvr.Cells[3].Value = ec.Alignment;
                // The privacy cell keeps the privacy object in its Tag and only a status text in
                // its Value; Apply reads the Tag.
                dgvr.Cells[4].Tag = ec.Privacy;
                dgvr.Cells[4].Value = (ec.IsSetPrivacy()?"已设置":"未设置");
                dgvr.Cells[5].Value = ec.IsShow;

                // The key checkbox is ticked only when DataFrom holds "#Txt_F" + DBKey + ".Text#"; with
                // no DBKey set, cell 6 stays null and apply reads it as not ticked.
                if (!string.IsNullOrEmpty(Setting.DBKey))
                {
                     dgvr.Cells[6].Value = ec.DataFrom.Contains("#Txt_F" + Setting.DBKey + ".Text#");
                }
                // Rows are added in slot order, and the grid allows no adding or deleting of rows,
                // so row i stays paired with ExtendColumns[i] for Apply.
                dgvColumn.Rows.Add(dgvr);
            }
            tbxRowHeight.Text = Global.CurSchema.ColumnHeaders.RowHeight.ToString();
            cbxIsShowHeader.Checked = Global.CurSchema.ColumnHeaders.IsShowHeader;
            tbxRowSpace.Text = Global.CurSchema.ColumnHeaders.RowSpace.ToString(); 
            tbxColSpace.Text = Global.CurSchema.ColumnHeaders.ColSpace.ToString();

            List<Obremex.CommonLib.Model.Dictionary> selectDics = new List<Obremex.CommonLib.Model.Dictionary>();
            selectDics.Add(new Obremex.CommonLib.Model.Dictionary() { Name = "0-9 数字", Value = "0-9" });
            selectDics.Add(new Obremex.CommonLib.Model.Dictionary() { Name = "A-Z 大写字母", Value = "A-Z" });
            selectDics.Add(new Obremex.CommonLib.Model.Dictionary() { Name = "a-z 小写字母", Value = "a-z" });
            selectDics.Add(new Obremex.CommonLib.Model.Dictionary() { Name = "a-zA-Z 字母", Value = "a-zA-Z" });
            selectDics.Add(new Obremex.CommonLib.Model.Dictionary() { Name = "0-9a-zA-Z 数字+字母", Value = "0-9a-zA-Z" });
            selectDics.Add(new Obremex.CommonLib.Model.Dictionary() { Name = "一-龥  汉字", Value = "一-龥" });
            selectDics.Add(new Obremex.CommonLib.Model.Dictionary() { Name = "0-9一-龥 数字+汉字", Value = "0-9一-龥" });
            selectDics.Add(new Obremex.CommonLib.Model.Dictionary() { Name = "0-9A-Za-z一-龥 数字+字母+汉字", Value = "0-9A-Za-z一-龥" });
        }
       
      
        /// <summary>
        /// Copies each of the ten grid rows back into ExtendColumns[i], picks up a ticked key row,
        /// checks that a key exists, then stores the sizes and the header flag, saves and closes.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < 10; i++)
            {
                // An exception anywhere in a row abandons the rest of that row's assignments and
                // moves on to the next row. Fields assigned before the failure keep their new
                // values.
                try
                {
                    // A width that is missing or not numeric is stored as 0.
                    int width = 0;
                    if (dgvColumn.Rows[i].Cells[1].Value != null)
                    {
                        int.TryParse(dgvColumn.Rows[i].Cells[1].Value.ToString(), out width);
                    }
                    string Name = "";
                    if (dgvColumn.Rows[i].Cells[0].Value != null)
                    {
                        Name = dgvColumn.Rows[i].Cells[0].Value.ToString();
                    }
                    string DataFrom = "";
                    if (dgvColumn.Rows[i].Cells[2].Value != null)
                    {
                        DataFrom = dgvColumn.Rows[i].Cells[2].Value.ToString();
                    }
                    string alignment = "";
                    if (dgvColumn.Rows[i].Cells[3].Value != null)
                    {
                        alignment = dgvColumn.Rows[i].Cells[3].Value.ToString();
                    }
                    Model.LuckyNameShow Privacy = null;
                    if (dgvColumn.Rows[i].Cells[4].Tag != null)
                    {
                        Privacy = dgvColumn.Rows[i].Cells[4].Tag as Model.LuckyNameShow;
                    }
                    // The direct cast needs a bool in the show cell. Load always puts ec.IsShow
                    // there, and a null would throw and be caught by the try block.
                    bool IsShow = (bool)dgvColumn.Rows[i].Cells[5].Value;
                    bool IsDBKey = Convert.ToBoolean(dgvColumn.Rows[i].Cells[6].Value);
                    // This is the same object that load put in the row's Tag, so the edits go into
                    // the live schema.
                    ExtendColumn ec = Global.CurSchema.ColumnHeaders.ExtendColumns[i];
                    ec.Name = Name;
                    ec.Width = width;
                    ec.DataFrom = DataFrom;
                    ec.IsShow = IsShow;
                    ec.Alignment = alignment;
                    ec.Privacy = Privacy;
                    if (IsDBKey)
                    {
                        // The key is the column number after "#Txt_F" in DataFrom, e.g.
                        // "#Txt_F3.Text#" gives "3". DBKey is kept from the previous setting
                        // unless a ticked row overwrites it.
                        Setting.DBKey = RegexHelper.MatchOnceMultiLine(DataFrom, @"(?<=\#Txt_F)(\d+)");
                    }
                }
                catch (Exception) { }
            }
            // When no key is set, the method returns before saving. The column values written
            // above stay in memory, but the spacing and header settings are left unchanged.
            if (string.IsNullOrEmpty(Setting.DBKey))
            { MessageBox.Show("请设置主键"); return; }
            int RowHeight;
            // TryParse writes 0 on failure, so an empty or non-numeric text falls back to 100.
            if (!int.TryParse(tbxRowHeight.Text, out RowHeight)) RowHeight = 100;
            Global.CurSchema.ColumnHeaders.RowHeight = RowHeight;
            Global.CurSchema.ColumnHeaders.IsShowHeader = cbxIsShowHeader.Checked;
            int rowSpace;
            // On failure rowSpace and colSpace fall back to 1.
            if (!int.TryParse(tbxRowSpace.Text, out rowSpace)) rowSpace = 1;
            int colSpace;
            if (!int.TryParse(tbxColSpace.Text, out colSpace)) colSpace = 1;
            Global.CurSchema.ColumnHeaders.RowSpace = rowSpace;
            Global.CurSchema.ColumnHeaders.ColSpace = colSpace;
            // The schema is saved first and its result reset afterwards, and DialogResult.Yes
            // tells the caller that the settings were applied.
            Global.CurSchema.Save();
            Global.CurSchema.ResetResult(true);
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }
    

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void cbxColumnCount_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void dgvColumn_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
           
        }

        private void dgvColumn_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
           
        }

        /// <summary>
        /// Draws the row number into the row header as "第N个". Row index 0 shows "第1个",
        /// right-aligned and vertically centred in the header width minus 4 pixels.
        /// </summary>
        private void dgvColumn_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            System.Drawing.Rectangle rectangle = e.RowBounds;
            System.Drawing.Point point = rectangle.Location;
            System.Drawing.Rectangle headerBounds = new System.Drawing.Rectangle(point.X,
                e.RowBounds.Location.Y, dgvColumn.RowHeadersWidth - 4, e.RowBounds.Height);
            string rowNumber = string.Format("第{0}个", (e.RowIndex + 1));
            TextRenderer.DrawText(e.Graphics, rowNumber, dgvColumn.RowHeadersDefaultCellStyle.Font,
                headerBounds, dgvColumn.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        /// <summary>
        /// Reacts to clicks on the data source, privacy and key columns. The header row, where
        /// RowIndex is -1, is ignored.
        /// </summary>
        private void dgvColumn_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            { return; }
            switch (e.ColumnIndex)
            {
                // Opens the format editor with the current data source text and writes the edited
                // text back only when the editor returns Yes.
                case 2://数据来源
                    Obremex.LuckyDraw.UI.ColumnEditForm FormatForm = new Obremex.LuckyDraw.UI.ColumnEditForm();
                    FormatForm.Format = dgvColumn.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    if (FormatForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                    {
                        dgvColumn.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = FormatForm.Format;
                    }
                    break;
                // Hands the row's ExtendColumn privacy object to the effect dialog. On Yes, the
                // status text is recomputed from that column's IsSetPrivacy.
                case 4:
                    NameEffectForm NameForm = new NameEffectForm();
                    ExtendColumn ext = dgvColumn.Rows[e.RowIndex].Tag as ExtendColumn;
                    if (ext == null)
                    { ext = new ExtendColumn(); }
                    NameForm.lns = ext.Privacy;
                    if (NameForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                    {
                        dgvColumn.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (ext.IsSetPrivacy() ? "已设置" : "未设置");
                    }
                    break;
                // Clears the key checkbox on every other row, so that at most one row can carry
                // the key. The clicked row's own box is left to the checkbox cell, and the clear
                // happens on every click in this column, ticking or not.
                case 6:
                    foreach (DataGridViewRow dvr in dgvColumn.Rows)
                    {
                        if (e.RowIndex != dvr.Index)
                        {
                            dvr.Cells[e.ColumnIndex].Value = false;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The header font chosen in FontForm goes straight into ColumnHeaders.Font when the dialog
        /// returns OK.
        /// </summary>
        private void btnFont_Click(object sender, EventArgs e)
        {
			var font = new FontForm(Global.CurSchema.ColumnHeaders.Font);
			if (font.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				Global.CurSchema.ColumnHeaders.Font = font.luckyFont;
			}
        }

        /// <summary>
        /// The content font is stored on ScrollArea rather than ColumnHeaders, again only when the
        /// dialog returns OK.
        /// </summary>
        private void btnCellFont_Click(object sender, EventArgs e)
        {
			var font = new FontForm(Global.CurSchema.ScrollArea.Font);
			if (font.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				Global.CurSchema.ScrollArea.Font = font.luckyFont;
			}
        }

        /// <summary>
        /// When the background effect dialog returns Yes, the whole current schema is saved at
        /// once, without waiting for Apply.
        /// </summary>
        private void btnBGEffect_Click(object sender, EventArgs e)
        {
			var form = new Obremex.LuckyDraw.UI.NameBGEffectForm();
			if (form.ShowDialog() == DialogResult.Yes)
			{
				Global.CurSchema.Save();
			}
        }

        private void cbxTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }


    }
}
