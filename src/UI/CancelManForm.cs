/*
 * Lets the user withdraw winners from a prize of the current schema. On load, the left grid lists
 * only those prizes of Global.CurSchema that already have results. Selecting one fills the right
 * grid with that prize's winning records from BLL.Goal.query. On save, after a Yes confirmation,
 * each selected winner is logged, cancelled through BLL.Goal and has its row removed; the prize
 * and the cancelled records then go together to SchemaManager.CancelResult. Each grid row keeps
 * its LuckyItem or Model.Goal in Tag, which is how the handlers get from a row back to its data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Obremex.LuckyDraw.UI
{
    public partial class CancelManForm : Form
    {
        public CancelManForm()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Add a winner row to the winner list.
        /// </summary>
        private void UpdateAssignName(Model.Goal goal)
        {
            DataGridViewRow row = new DataGridViewRow();
            // CreateCells shapes the row to the grid's two columns. For an Index of 3, the first
            // cell reads 第3 followed by the schema's unit.
            row.CreateCells(dgvSelectedName);
            row.Cells[0].Value = "第" + goal.Index + Global.CurSchema.LuckyItemUnit;
            row.Cells[1].Value = goal.ShowNumber;
            row.Tag = goal;
            dgvSelectedName.Rows.Add(row);
        }

        /// <summary>
        /// Add a prize row to the prize list.
        /// </summary>
        private void UpdateLuckyItem(LuckyItem li)
        {
            DataGridViewRow row = new DataGridViewRow();
            row.CreateCells(dgvLuckyItem);
            // A prize captioned A, with count 5 and prize name B, shows as "A(5) B".
            string text = string.Format("{0}({1}) {2}", li.Title.Caption, li.LuckyCount, li.PrizeName);
            row.Cells[0].Value = text;
            row.Tag = li;
            dgvLuckyItem.Rows.Add(row);
        }

        private void save()
        {
            // Nothing happens unless a prize and at least one winner row are selected.
            if (dgvLuckyItem.SelectedRows.Count == 0)
            {
                return;
            }
            LuckyItem item = dgvLuckyItem.SelectedRows[0].Tag as LuckyItem;
            if (item == null)
            {
                return;
            }
            if (dgvSelectedName.SelectedRows.Count == 0)
            {
                return;
            }

            List<Model.Goal> goals = new List<Model.Goal>();
            foreach (DataGridViewRow row in dgvSelectedName.SelectedRows)
            {
                Model.Goal goal = row.Tag as Model.Goal;
                goals.Add(goal);
                string message = string.Format("取消中奖: {0} {1}", item.Title.Caption, goal.ShowNumber);
                BLL.Log.add(Model.LogType.Result, message);
                BLL.Goal.cancel(goal);
                dgvSelectedName.Rows.Remove(row);
            }
            // CancelResult is called once, after every selected record has been cancelled.
            SchemaManager.Instance.CancelResult(item, goals);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要取消选中的人员吗？", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                save();
            }
        }

        private void dgvLuckyItem_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvLuckyItem.SelectedRows.Count == 0)
            {
                return;
            }
            LuckyItem item = dgvLuckyItem.SelectedRows[0].Tag as LuckyItem;
            if (item == null)
            {
                return;
            }
            List<Model.Goal> goals = BLL.Goal.query(item.Number, Model.Goal.get_list_status((int)GoalStatus.Winning), -1);
            // The grid is cleared before it is refilled, so switching prizes never mixes their
            // winners.
            dgvSelectedName.Rows.Clear();
            foreach (Model.Goal goal in goals)
            {
                UpdateAssignName(goal);
            }
        }

        private void dgvSelectedName_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Paints a 1-based row number in the header area, so row index 0 shows 1.
            Rectangle rect = new Rectangle(e.RowBounds.Location.X - 8, e.RowBounds.Location.Y + 1, dgvLuckyItem.RowHeadersWidth, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dgvLuckyItem.RowHeadersDefaultCellStyle.Font, rect, dgvLuckyItem.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        private void dgvLuckyItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void CancelManForm_Load(object sender, EventArgs e)
        {
            List<LuckyItem> items = new List<LuckyItem>();
            items.AddRange(Global.CurSchema.LuckyItems);
            foreach (LuckyItem item in items)
            {
                if (BLL.Goal.hasGoal(item.Number))
                {
                    UpdateLuckyItem(item);
                }
            }
            if (dgvLuckyItem.Rows.Count > 0)
            {
                // Selecting the first prize triggers SelectionChanged, which loads its winners.
                dgvLuckyItem.Rows[0].Selected = true;
            }
        }
    }
}
