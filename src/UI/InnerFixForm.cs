/*
 * Lets the user pick a lucky item of the current schema in the left grid and edit, for that item,
 * its fixed names, range names and black names, plus per-group quotas. Lists are stored through
 * BLL.CheatMan and keyed by the item's Title.Caption; flags and quotas live on the LuckyItem and
 * are saved with Global.CurSchema. Selecting a row sets cur_select_li and last_select_dgvr, the
 * shared state that every reload_* method and edit handler reads. Edit handlers write to BLL first
 * and then call the matching reload_*; the add handlers also run verify_all, which checks every
 * item and reports only the first failure in a message box. When the user closes the form it is
 * only hidden, so its state and selection survive between showings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Obremex.CommonLib.UI.WinForm;
using Obremex.LuckyDraw.Model;
using Obremex.LuckyDraw.UI;
using Obremex.LuckyDraw.BLL;
using Obremex.LuckyDraw.Name;
using Obremex.CommonLib.App;
using CheatMan = Obremex.LuckyDraw.Model.CheatMan;
using Log = Obremex.LuckyDraw.BLL.Log;
using Goal = Obremex.LuckyDraw.BLL.Goal;

namespace Obremex.LuckyDraw.UI
{
	/// <summary>
	/// Each tab edits one kind of list for the selected item, and the grid on the left chooses that
	/// item.
	/// </summary>
	public class InnerFixForm : Form
	{
		public InnerFixForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Read only by btnClearAll_Click to send the "clear_fix" command, so it must be set before
		/// that button is used. As a public field of this name it hides the inherited
		/// Form.ParentForm property.
		/// </summary>
		public MainForm ParentForm = null;

		/// <summary>
		/// The dgvLuckyItem row for cur_select_li; the two fields are always set together. Null
		/// means nothing is selected yet, which makes UpdateLuckyItem auto-select the next row it
		/// adds. reload_names also changes this row's selection colour.
		/// </summary>
		DataGridViewRow last_select_dgvr = null;
		/// <summary>
		/// The lucky item that every reload and edit handler acts on; they return early or warn
		/// when it is null.
		/// </summary>
		LuckyItem cur_select_li = null;

		/// <summary>
		/// Hides instead of closing, so the same instance keeps its selection and can be shown
		/// again.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Hide();
		}

		/// <summary>
		/// Adds one row showing caption, count and prize name; caption "A", count 3 and prize "Pen"
		/// display as "A-3Pen". The row's Tag holds the item so dgvLuckyItem_CellClick can recover
		/// it. The first row added after refresh_LI resets the fields becomes the selection and
		/// loads its fixed names.
		/// </summary>
		private void UpdateLuckyItem(LuckyItem li)
		{
			DataGridViewRow dgvr = new DataGridViewRow();
			dgvr.CreateCells(dgvLuckyItem);

			String strdisplay = string.Format("{0}-{1}{2}", li.Title.Caption, li.LuckyCount, li.PrizeName);
			dgvr.Cells[0].Value = strdisplay;
			dgvr.Tag = li;

			dgvLuckyItem.Rows.Add(dgvr);
			if (last_select_dgvr == null)
			{
				last_select_dgvr = dgvr;
				cur_select_li = li;
				reload_fix_names();
			}
		}

		/// <summary>
		/// The selection fields must be cleared before the loop, otherwise UpdateLuckyItem would
		/// not select the first item of the rebuilt list. Items come from
		/// SchemaManager.Instance.CurrentSchema, while the other methods read Global.CurSchema.
		/// </summary>
		private void refresh_LI()
		{
			dgvLuckyItem.Rows.Clear();
			last_select_dgvr = null;
			cur_select_li = null;
			foreach (LuckyItem li in SchemaManager.Instance.CurrentSchema.LuckyItems)
			{
				UpdateLuckyItem(li);
			}
		}

		private void InnerFixForm_Load(object sender, EventArgs e)
		{
			// The quota tab is removed from the tab control here, so it cannot be selected,
			// although reload_all still fills its grid.
			tcCheat.TabPages.Remove(tpQuota);
			refresh_LI();
		}

		private void tvLuckyItem_AfterSelect(object sender, TreeViewEventArgs e)
		{
			e.Node.BackColor = Color.White;
		}

		private void tvLuckyItem_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			e.Node.BackColor = Color.Azure;
		}

		private bool save()
		{
			if (cur_select_li == null)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Runs before an add or a quota edit; the callers pass "fix", "range", "black" or "quota".
		/// A trial build always refuses. Then the serial decides: the first case refuses every
		/// type, the next two serials refuse only "quota", the last accepts all, and any other
		/// serial gets false.
		/// </summary>
		private bool verify_lic(string type)
		{
			if (CommonLib.App.Global.IsTrial)
			{
				MessageBox.Show("试用版暂不能使用灌水！");
				return false;
			}
			switch (CommonLib.App.Global.Serial)
			{
				case "SERIAL-CLASSIC-PLACEHOLDER"://传统版
				{
					MessageBox.Show("传统版暂不能使用灌水！");
					return false;
				}
				case "SERIAL-PRO-A-PLACEHOLDER":
				case "SERIAL-PRO-B-PLACEHOLDER":
				{
					if (type == "quota")
					{
						MessageBox.Show("该专业版暂不能使用黑名单！");
						return false;
					}
					return true;
				}
				case "SERIAL-FULL-PLACEHOLDER":
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Runs up to 100 rounds. Each round clears Goal and asks every lucky item to pre-generate
		/// its goal names, stopping at the first item that returns false. total_err_count holds the
		/// round in which that happened, so a failure in round 7 reports 7 together with that
		/// item's caption. Goal and the result log are cleared afterwards so the trial leaves no
		/// draw state. The progress is marked over on both paths, and the return value is a boxed
		/// bool.
		/// </summary>
		private object CallbackFunction_TestInnerFix(WaitForm form)
		{
			int count = 100;
			int total_err_count = 0;
			LuckyItem err_li = null;

			form.progress.Max = count;

			List<LuckyItem> lis = new List<LuckyItem>();
			lis.AddRange(Global.CurSchema.LuckyItems);
			for (int i = 1; i <= count; i++)
			{
				form.progress.Message = string.Format("检测黑白名单重复性，{0}/{1}...", i, count);
				Goal.clear();
				foreach (LuckyItem li in lis)
				{
					if (!li.pre_generate_goal_names(true))
					{
						total_err_count = i;
						err_li = li;
						break;
					}
				}
				form.progress.Cur = i;
				if (total_err_count > 0)
				{
					break;
				}
			}
			Goal.clear();
			Log.clear(LogType.Result);

			string err_message = "";
			if (total_err_count > 0)
			{
				err_message = string.Format("检测到有黑白名单重复！重复次数:{0}，抽奖项:{1}", total_err_count, err_li.Title.Caption);
				MessageBox.Show(err_message);
				form.progress.IsOver = true;
				return false;
			}
			else
			{
				form.progress.IsOver = true;
				return true;
			}
		}

		/// <summary>
		/// Bound to btnVerify in the designer. It saves nothing itself, because each edit handler
		/// has already stored its change; it only runs verify_all and confirms when that passes.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
            if (!verify_all())
			{
				return;
			}

            MessageBox.Show("设置保存成功！");
		}

		private void dgvSelectedName_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			Rectangle rectangle = new Rectangle(e.RowBounds.Location.X - 8,
						e.RowBounds.Location.Y + 1,
						dgvLuckyItem.RowHeadersWidth,
						e.RowBounds.Height);
			TextRenderer.DrawText(e.Graphics,
				(e.RowIndex + 1).ToString(),
				dgvLuckyItem.RowHeadersDefaultCellStyle.Font,
				rectangle,
				dgvLuckyItem.RowHeadersDefaultCellStyle.ForeColor,
				TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
		}

		private void dgvName_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			Rectangle rectangle = new Rectangle(e.RowBounds.Location.X - 8,
						e.RowBounds.Location.Y + 1,
						dgvLuckyItem.RowHeadersWidth,
						e.RowBounds.Height);
			TextRenderer.DrawText(e.Graphics,
				(e.RowIndex + 1).ToString(),
				dgvLuckyItem.RowHeadersDefaultCellStyle.Font,
				rectangle,
				dgvLuckyItem.RowHeadersDefaultCellStyle.ForeColor,
				TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
		}


		private void cbxRollInSelection_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void cbxGoalAfterRemove_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void btnCheck_Click(object sender, EventArgs e)
		{
		}

		private void tpRange_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Opens NameSelectForm modally and turns each non-null selected Number into an unsaved
		/// record for the current item, keyed by its caption. Index continues after the rows
		/// already in dgvFixNames, whatever the type: with 4 rows there and 2 picks, the new
		/// indexes are 5 and 6. A cancelled dialog returns an empty list, which the callers treat
		/// as nothing to add. cur_select_li must be non-null, and the callers check this first.
		/// </summary>
		private List<CheatMan> get_selected_names(CheatType type)
		{
			List<CheatMan> cheats = new List<CheatMan>();

			NameSelectForm form = new NameSelectForm();
			if (form.ShowDialog() == DialogResult.OK)
			{
				foreach (Number n in form.SelectNames)
				{
					if (n == null)
					{
						continue;
					}
					CheatMan cm = new CheatMan();
					cm.Index = dgvFixNames.Rows.Count + cheats.Count + 1;
					cm.LuckyItemNumber = cur_select_li.Title.Caption;
					cm.NumberId = n.Id;
					cm.ShowNumber = n.KeyValue;
					cm.Type = type;
					cheats.Add(cm);
				}
			}
			return cheats;
		}


		/// <summary>
		/// Order: require a selected item, pass the licence gate, pick names, store them, reload,
		/// then validate. The result of verify_all is ignored here because the records are already
		/// stored; a failure only warns.
		/// </summary>
		private void btnFixAdd_Click(object sender, EventArgs e)
		{
			if (cur_select_li == null)
			{
				MessageBox.Show("请选择左侧1个奖品。");
				return;
			}
			if (!verify_lic("fix"))
			{
				return;
			}
			var cheatMans = get_selected_names(CheatType.Fix);
			if (cheatMans.Count > 0 && BLL.CheatMan.batch_add(cheatMans))
			{
				reload_fix_names();
                verify_all();
			}
		}

		/// <summary>
		/// Fills the fixed grid and syncs cbxByOrder. Setting Checked raises CheckedChanged when
		/// the value differs, which writes the flag back and saves the schema. It warns when the
		/// fixed names outnumber the prizes, for example 4 names for 3 prizes. It then scans every
		/// item's fixed records and, for each one, every fixed record with the same NumberId; any
		/// record on another caption means one person is fixed to two items, and it shows one
		/// warning and stops.
		/// </summary>
		private void reload_fix_names()
		{
			if (cur_select_li == null)
			{
				return;
			}
			List<CheatMan> cheatMans = BLL.CheatMan.query_by_number(cur_select_li.Title.Caption, CheatType.Fix);
			reload_names(dgvFixNames, cheatMans);
			cbxByOrder.Checked = cur_select_li.IsGoalByOrderInWhiteNames;
			if (cheatMans.Count > cur_select_li.LuckyCount)
			{
				MessageBox.Show("注意：本项指定的中奖人数超过了奖品数量。");
			}

			foreach (LuckyItem li in Global.CurSchema.LuckyItems)
			{
				var itemFixes = BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Fix);
				foreach (var fix in itemFixes)
				{
					var samePersonFixes = BLL.CheatMan.query_by_nameId(fix.NumberId, CheatType.Fix);
					foreach (var otherFix in samePersonFixes)
					{
						if (fix.LuckyItemNumber != otherFix.LuckyItemNumber)
						{
							MessageBox.Show("注意：灌水名单中有重复项，请检查。");
							return;
						}
					}

				}
			}
		}

		/// <summary>
		/// Same pattern for range names. It warns when the range is non-empty but no larger than
		/// LuckyCount: 3 names for 3 prizes warns, 4 passes, and an empty range is silent.
		/// </summary>
		private void reload_range_names()
		{
			if (cur_select_li == null)
			{
				return;
			}
			List<CheatMan> cheatMans = BLL.CheatMan.query_by_number(cur_select_li.Title.Caption, CheatType.Range);
			reload_names(dgvRangeNames, cheatMans);
			cbxRollInRangeNames.Checked = cur_select_li.IsScrollOnlyInWhiteNames;


			if (cheatMans.Count > 0 && cheatMans.Count <= cur_select_li.LuckyCount)
			{
				MessageBox.Show("注意：指定的范围人数不能小于奖品数量。");
			}
		}

		private void reload_black_names()
		{
			if (cur_select_li == null)
			{
				return;
			}
			List<CheatMan> cheatMans = BLL.CheatMan.query_by_number(cur_select_li.Title.Caption, CheatType.Black);
			reload_names(dgvBlackNames, cheatMans);
		}

		/// <summary>
		/// Builds one row per name group with the current item's quota for that group, keeping the
		/// group in the row's Tag. Rows are inserted at the end, so the order follows get_group.
		/// </summary>
		private void reload_quota()
		{
			if (cur_select_li == null)
			{
				return;
			}

			dgvQuota.Rows.Clear();
			var groups = BLL.NameGroup.get_group();
			foreach (var group in groups)
			{
				DataGridViewRow dgvr = new DataGridViewRow();
				dgvr.CreateCells(dgvQuota);
				dgvr.Cells[0].Value = group.GroupName;
				dgvr.Cells[1].Value = cur_select_li.GetQuotaCount(group.GroupName);
				dgvr.Tag = group;
				dgvQuota.Rows.Insert(dgvQuota.Rows.Count, dgvr);
			}
		}

        /// <summary>
        /// 验证所有奖品的灌水设置
        /// 返回false代表有错误
        /// </summary>
        /// <returns></returns>
		private bool verify_all()
		{
			// First pass, for each item: count rules, quota exclusivity, then the licence rules.
			// The trial check runs inside the loop, so in a trial build it fails on the first item
			// even when that item has no records, and an empty schema passes it.
			foreach (LuckyItem li in Global.CurSchema.LuckyItems)
			{
				List<CheatMan> fix_cheats = BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Fix);
				List<CheatMan> range_cheats = BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Range);
				List<CheatMan> black_cheats = BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Black);


                //灌水人数超过可抽人数
				if (fix_cheats.Count > 0 && fix_cheats.Count > li.LuckyCount)
				{
					MessageBox.Show(string.Format("{0} 灌水人数超过奖品数量。", li.Title.Caption));
					return false;
				}
                //范围
                if (range_cheats.Count > 0 && range_cheats.Count <= li.LuckyCount)
				{
                    MessageBox.Show(string.Format("{0} 范围人数不能小于奖品数量。", li.Title.Caption));
					return false;
				}

                //有灌水设置的奖品额度不能启动
				if ((fix_cheats.Count > 0 || range_cheats.Count > 0 || black_cheats.Count > 0)
				    && li.QuotaIsUsed)
				{
                    MessageBox.Show(string.Format("{0} 只要本项中有灌水设置，就不能启动额度功能。", li.Title.Caption));
					return false;
				}

				if (CommonLib.App.Global.IsTrial)
				{
                    MessageBox.Show(string.Format("{0} 试用版不能设置灌水。", li.Title.Caption));
					return false;
				}

				// The first serial refuses any record or quota use, the next two refuse only quota
				// use, and the last allows all. An unlisted serial falls through and the loop goes
				// on to the next item.
				switch (CommonLib.App.Global.Serial)
				{
					case "SERIAL-CLASSIC-PLACEHOLDER"://传统版
					{

						if (fix_cheats.Count > 0 ||
							range_cheats.Count > 0 ||
							black_cheats.Count > 0 ||
							li.QuotaIsUsed)
						{
                            MessageBox.Show(string.Format("灌水:{0} 传统版暂不能灌水！", li.Title.Caption));
							return false;
						}
					    // Inside a switch nested in foreach, continue moves on to the next lucky
					    // item.
					    continue;
					}
					case "SERIAL-PRO-A-PLACEHOLDER":
					case "SERIAL-PRO-B-PLACEHOLDER":
					{
						if (li.QuotaIsUsed)
						{
                            MessageBox.Show(string.Format("灌水:{0} 专业版不能使用额度功能！", li.Title.Caption));
							return false;
						}
					    continue;
					}
					case "SERIAL-FULL-PLACEHOLDER":
                        continue;
				}
			}

			//一个奖品不能写2种的灌水数据
			//检查是否与白名单重复  fix and black
			//检查黑名单中有没有已经在白名单中的
			//综合考虑固定白名单，范围里和黑名单
			foreach (LuckyItem li in Global.CurSchema.LuckyItems)
			{
				List<CheatMan> fix_cheats = BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Fix);
				List<CheatMan> range_cheats = BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Range);

                //[不能]设置 [固定白名单和范围白名单] 组合
                if (fix_cheats.Count > 0 && range_cheats.Count > 0)
				{
                    MessageBox.Show(string.Format("灌水:{0} 只能有一种白名单类型。", li.Title.Caption));
					return false;   
				}
			}

			// conflict_cheat is declared outside the loops. Each break leaves only the inner loop,
			// so the check after both inner loops reports the clash. Black names are compared only
			// with the white lists of the same item.
			CheatMan conflict_cheat = null;
			foreach (LuckyItem li in Global.CurSchema.LuckyItems)
			{
				List<CheatMan> black_cheats = BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Black);
				List<CheatMan> fix_cheats = BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Fix);
				List<CheatMan> range_cheats = BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Range);

				//检查黑名单是否和白名单（固定和范围中）重复
				foreach (CheatMan black_cheat in black_cheats)
				{
					foreach (CheatMan fix_cheat in fix_cheats)
					{
						if (fix_cheat.NumberId == black_cheat.NumberId)
						{
							conflict_cheat = black_cheat;
							break;
						}
					}
					foreach (CheatMan range_cheat in range_cheats)
					{
						if (range_cheat.NumberId == black_cheat.NumberId)
						{
							conflict_cheat = black_cheat;
							break;
						}
					}
					if (conflict_cheat != null)
					{
                        MessageBox.Show(string.Format("黑白名单冲突。冲突的奖品：{0},冲突的号码：{1}。", li.Title.Caption, conflict_cheat.ShowNumber));
						return false;
					}
				}
			}

            //若设置了范围，其范围的数量必须大于可抽取人数
			if (!BLL.CheatMan.check_range_success())
			{
                MessageBox.Show("未通过范围数量合法性检查。");
				return false;
            }

            return true;
		}

		/// <summary>
		/// Rebuilds a grid from the records. For each record it looks up the current Number by
		/// NumberId, and a KeyValue that differs from the stored ShowNumber sets stale. Because
		/// stale sticks, the selected item's row stays red once any mismatch is found and is Azure
		/// only if none is. Records with no Number found leave the colour alone. A one-column grid
		/// shows ShowNumber; two or more columns show GroupIndex, then ShowNumber.
		/// </summary>
		private void reload_names(DataGridView dgv, List<CheatMan> cheatMans)
		{
			dgv.Rows.Clear();
			bool stale = false;
			foreach (CheatMan cheat in cheatMans)
			{
				DataGridViewRow dgvr = new DataGridViewRow();
					
				Number number = LuckyName.query(cheat.NumberId);
                if (number != null )
                {
                    if (stale || number.KeyValue != cheat.ShowNumber )
                    {
                        //修改过没有刷新到数据库
                        stale = true;
                        last_select_dgvr.DefaultCellStyle.SelectionBackColor = Color.Red;
                    }
                    else
                    {
                        last_select_dgvr.DefaultCellStyle.SelectionBackColor = Color.Azure;
                    }
                }

				dgvr.CreateCells(dgv);
				if (dgv.ColumnCount == 1)
				{
					dgvr.Cells[0].Value = cheat.ShowNumber;
				}
				if (dgv.ColumnCount >= 2)
				{
					dgvr.Cells[0].Value = cheat.GroupIndex;
					dgvr.Cells[1].Value = cheat.ShowNumber;
				}
				dgvr.Tag = cheat;
				dgv.Rows.Insert(dgv.Rows.Count, dgvr);
			}
		}

		private void dgvLuckyItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
		}

	

		/// <summary>
		/// Asks for confirmation before checking the selection, then clears this item's fixed
		/// records by caption and reloads only if the clear reports success.
		/// </summary>
		private void btnFixClear_Click(object sender, EventArgs e)
		{
            if (MessageBox.Show("是否确认清除该奖品的灌水人员？", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return;

			if (cur_select_li == null)
			{
				return;
			}
			if (BLL.CheatMan.clear(cur_select_li.Title.Caption, CheatType.Fix))
			{
				reload_fix_names();
			}
		}

		/// <summary>
		/// Clicking the row that is already selected does nothing, which avoids reloading every tab
		/// and re-showing warnings. A row whose Tag is not a LuckyItem is ignored.
		/// </summary>
		private void dgvLuckyItem_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (dgvLuckyItem.SelectedRows.Count == 0)
			{
				return;
			}
			DataGridViewRow dgvr = dgvLuckyItem.SelectedRows[0];
			if (last_select_dgvr == dgvr)
			{
				return;
			}
			LuckyItem li = dgvr.Tag as LuckyItem;
			
			if(li == null)
			{
				return;
			}
			cur_select_li = li;
			last_select_dgvr = dgvr;
			reload_all();
		}

		/// <summary>
		/// Each reload returns early when no item is selected. reload_quota keeps the hidden quota
		/// grid current for tsmiModifyQuota.
		/// </summary>
		private void reload_all()
		{
			reload_fix_names();
			reload_range_names();
			reload_black_names();
			reload_quota();
		}



		/// <summary>
		/// Deletes the record in each selected row by Id and then reloads; with no rows selected
		/// nothing is deleted. Unlike the add handlers, it does not run verify_all.
		/// </summary>
		private void btnFixDelete_Click(object sender, EventArgs e)
		{
            if (MessageBox.Show("是否确认删除？", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return;

			foreach (DataGridViewRow dgvr in dgvFixNames.SelectedRows)
			{
				CheatMan cma = dgvr.Tag as CheatMan;
				BLL.CheatMan.delete(cma.Id);
			}
			reload_fix_names();
		}

		/// <summary>
		/// Stores the flag on the item and saves the whole schema at once. This also runs when
		/// reload_fix_names sets Checked to a different value.
		/// </summary>
		private void cbxByOrder_CheckedChanged(object sender, EventArgs e)
		{
			if (cur_select_li == null)
			{
				return;
			}
			cur_select_li.IsGoalByOrderInWhiteNames = cbxByOrder.Checked;

			Global.CurSchema.Save();
		}

		/// <summary>
		/// Shows the menu at the cursor; its item acts on the first selected row.
		/// </summary>
		private void dgvFixNames_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				cmsFixGroup.Show(Control.MousePosition);
			}
		}

		/// <summary>
		/// Passes the item and the record to FixForm and, after OK, writes that same record object
		/// back with update before reloading.
		/// </summary>
		private void tsmiPos_Click(object sender, EventArgs e)
		{
			if (cur_select_li == null || dgvFixNames.SelectedRows.Count == 0)
			{
				return;
			}
			DataGridViewRow dgvr = dgvFixNames.SelectedRows[0];
			CheatMan cm = dgvr.Tag as CheatMan;
			FixForm form = new FixForm(cur_select_li, cm);
			if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				if(BLL.CheatMan.update(cm))
				{
					reload_fix_names();
				}
			}
		}

		/// <summary>
		/// Same flow as btnFixAdd_Click, for range names.
		/// </summary>
		private void btnRangeAdd_Click(object sender, EventArgs e)
		{
			if (cur_select_li == null)
			{
                MessageBox.Show("请选择左侧1个奖品。");
				return;
			}
			if (!verify_lic("range"))
			{
				return;
			}
			var cheatMans = get_selected_names(CheatType.Range);
			if (cheatMans.Count > 0 && BLL.CheatMan.batch_add(cheatMans))
			{
				reload_range_names();
				verify_all();
			}
		}

		/// <summary>
		/// Same as btnFixDelete_Click, for range names.
		/// </summary>
		private void btnRangeDelete_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("是否确认删除？", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return;

			foreach (DataGridViewRow dgvr in dgvRangeNames.SelectedRows)
			{
			    CheatMan cma = dgvr.Tag as CheatMan;
                BLL.CheatMan.delete(cma.Id);
            }
			reload_range_names();
		}

		/// <summary>
		/// Same as btnFixClear_Click, for range names.
		/// </summary>
		private void btnRangeClear_Click(object sender, EventArgs e)
		{
            if (MessageBox.Show("确认要清空所有的范围白名单吗？", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return;

			if (cur_select_li == null)
			{
				return;
			}
            if (BLL.CheatMan.clear(cur_select_li.Title.Caption, CheatType.Range))
			{
				reload_range_names();
			}
		}

		/// <summary>
		/// The grid order becomes the stored order: rows are renumbered 1..n and written in one
		/// batch. After B is moved below C in A, B, C, the grid reads A, C, B and the indexes
		/// become 1, 2, 3.
		/// </summary>
		private void update_fix_order()
		{
			int index = 1;
			List<CheatMan> cheatMans = new List<CheatMan>();
			foreach (DataGridViewRow dgvr in dgvFixNames.Rows)
			{
				CheatMan cm = dgvr.Tag as CheatMan;
				cm.Index = index;
				cheatMans.Add(cm);
				index++;
			}
			BLL.CheatMan.batch_update(cheatMans);
		}

		/// <summary>
		/// The top row cannot move. Removing the row and inserting it one place earlier, then
		/// reselecting it and setting CurrentCell, keeps the same record selected for repeated
		/// clicks before the order is stored.
		/// </summary>
		private void btnFixMoveUp_Click(object sender, EventArgs e)
		{
			if (dgvFixNames.SelectedRows.Count == 0)
			{
				return;
			}
			DataGridViewRow dgvr = dgvFixNames.SelectedRows[0];

			if (dgvr.Index - 1 < 0)
			{
				return;
			}
			int index = dgvr.Index - 1;
			dgvFixNames.Rows.Remove(dgvr);
			dgvFixNames.Rows.Insert(index, dgvr);
			dgvFixNames.Rows[index].Selected = true;
			dgvFixNames.CurrentCell = dgvFixNames.Rows[index].Cells[0];

			update_fix_order();
		}

		/// <summary>
		/// The last row cannot move down; otherwise this mirrors btnFixMoveUp_Click.
		/// </summary>
		private void btnFixMoveDown_Click(object sender, EventArgs e)
		{
			if (dgvFixNames.SelectedRows.Count == 0)
			{
				return;
			}
			DataGridViewRow dgvr = dgvFixNames.SelectedRows[0];
			int index = dgvr.Index + 1;
			if (index > dgvFixNames.Rows.Count - 1)
			{
				return;
			}

			dgvFixNames.Rows.Remove(dgvr);
			dgvFixNames.Rows.Insert(index, dgvr);
			dgvFixNames.Rows[index].Selected = true;
			dgvFixNames.CurrentCell = dgvFixNames.Rows[index].Cells[0];

			update_fix_order();
		}

		/// <summary>
		/// Same as cbxByOrder_CheckedChanged, for the range flag, including the programmatic
		/// trigger from reload_range_names.
		/// </summary>
		private void cbxRollInRangeNames_CheckedChanged(object sender, EventArgs e)
		{
			if (cur_select_li == null)
			{
				return;
			}
			cur_select_li.IsScrollOnlyInWhiteNames = cbxRollInRangeNames.Checked;

			Global.CurSchema.Save();
		}


		/// <summary>
		/// Same flow as btnFixAdd_Click, for black names.
		/// </summary>
		private void btnBlackAdd_Click(object sender, EventArgs e)
		{
			if (cur_select_li == null)
			{
                MessageBox.Show("请选择左侧1个奖品。");
				return;
			}
			if (!verify_lic("black"))
			{
				return;
			}
			var cheatMans = get_selected_names(CheatType.Black);
			if (cheatMans.Count > 0 && BLL.CheatMan.batch_add(cheatMans))
			{
				reload_black_names();
				verify_all();
			}
		}

		/// <summary>
		/// Same as btnFixDelete_Click, for black names.
		/// </summary>
		private void btnBlackDelete_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("是否确认删除？", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return;

			foreach (DataGridViewRow dgvr in dgvBlackNames.SelectedRows)
			{
                CheatMan cma = dgvr.Tag as CheatMan;
                BLL.CheatMan.delete(cma.Id);
            }
			reload_black_names();
		}

		/// <summary>
		/// Same as btnFixClear_Click, for black names.
		/// </summary>
		private void btnBlackClear_Click(object sender, EventArgs e)
		{
            if (MessageBox.Show("确认要清空所有的黑名单吗？", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return;

			if (cur_select_li == null)
			{
				return;
			}
            if (BLL.CheatMan.clear(cur_select_li.Title.Caption, CheatType.Black))
			{
				reload_black_names();
			}
		}



		/// <summary>
		/// Reloads only the tab being shown, matched by its designer Name.
		/// </summary>
		private void tcCheat_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (tcCheat.SelectedTab.Name)
			{
				case "tpInnerFix":
				{
					reload_fix_names();
					break;
				}
				case "tpRange":
				{
					reload_range_names();
					break;
				}
				case "tpBlack":
				{
					reload_black_names();
					break;
				}
				case "tpQuota":
				{
					reload_quota();
					break;
				}
			}
		}

		/// <summary>
		/// Asks for a number, starting at "0", and puts it in the selected row's count cell, then
		/// rebuilds the item's Quotas from every grid row. Rows with an empty group or count are
		/// skipped, and so are counts that parse to 0 or fail to parse. Example: counts 2 and 3
		/// give 5, so with 4 prizes it reports the error and does not save. When quotas are in use
		/// and GroupCount is over 1, it warns and also returns without saving.
		/// </summary>
		private void tsmiModifyQuota_Click(object sender, EventArgs e)
		{
			if (cur_select_li == null)
			{
				MessageBox.Show("请选择左侧1个奖品。");
				return;
			}
			if (!verify_lic("quota"))
			{
				return;
			}
			UserInputForm form = new UserInputForm("请输入    ", "修改额度 - 请输入一个数字", "");
			form.Value = "0";
			if (form.ShowDialog() == DialogResult.OK)
			{
				dgvQuota.SelectedRows[0].Cells[1].Value = form.Value;
				if (cur_select_li.Quotas == null)
				{
					cur_select_li.Quotas = new List<LuckyQuota>();
				}
				cur_select_li.Quotas.Clear();
				int total_count = 0;
				foreach (DataGridViewRow dgvr in dgvQuota.Rows)
				{
					if (dgvr.Cells[0].Value == null || dgvr.Cells[1].Value == null)
					{
						continue;
					}
					string group_name = dgvr.Cells[0].Value.ToString();
					if (string.IsNullOrEmpty(group_name))
					{
						continue;
					}
					string quota_count = dgvr.Cells[1].Value.ToString();
					if (string.IsNullOrEmpty(quota_count))
					{
						continue;
					}
					int count = 0;
					int.TryParse(quota_count, out count);
					if (count == 0)
					{
						continue;
					}
					LuckyQuota quota = new LuckyQuota();
					quota.GroupName = group_name;
					quota.Count = count;
					cur_select_li.Quotas.Add(quota);
					total_count += count;
				}
				if (total_count > cur_select_li.LuckyCount)
				{
					MessageBox.Show("错误：额度之和不能超过奖品数量。");
					return;
				}
				if (cur_select_li.QuotaIsUsed && cur_select_li.GroupCount > 1)
				{
					MessageBox.Show("注意：启用额度功能后部分规则失效。");
					return;
				}
				Global.CurSchema.Save();
			}
		}

		/// <summary>
		/// Right-click opens the quota menu at the cursor; tsmiModifyQuota_Click edits the selected
		/// row.
		/// </summary>
		private void dgvQuota_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				cmsQuota.Show(Control.MousePosition);
			}
		}

		/// <summary>
		/// Only a user close is turned into a hide; other close reasons, such as the application
		/// exiting, let the form close.
		/// </summary>
		private void InnerFixForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				Hide();
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Empties the item's quotas, saves the schema and rebuilds the quota grid.
		/// </summary>
		private void btnQuotaClear_Click(object sender, EventArgs e)
		{
			if (cur_select_li == null)
			{
				MessageBox.Show("请选择左侧1个奖品。");
				return;
			}
            if (MessageBox.Show("确认要清空所有的范围白名单吗？", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return;

			cur_select_li.Quotas.Clear();
			Global.CurSchema.Save();
			reload_quota();
		}

		/// <summary>
		/// refresh_LI reselects the first item and loads only its fixed names, so reload_all then
		/// refreshes all four tabs for it.
		/// </summary>
		private void btnRefreshLI_Click(object sender, EventArgs e)
		{
			refresh_LI();
			reload_all();
		}

		/// <summary>
		/// The clearing itself is done by the parent form's command handler; this only asks for it
		/// and then reloads the tabs.
		/// </summary>
		private void btnClearAll_Click(object sender, EventArgs e)
		{
			ParentForm.DoCmd("clear_fix", null);
			reload_all();
		}

        /// <summary>
        /// Draws the 1-based row number right-aligned in the row header. The width minus 4 keeps
        /// the text off the header's right edge.
        /// </summary>
        private void dgvBlackNames_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X + 0,
                        e.RowBounds.Location.Y + 0,
                        dgvBlackNames.RowHeadersWidth - 4,
                        e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics,
                (e.RowIndex + 1).ToString(),
                dgvBlackNames.RowHeadersDefaultCellStyle.Font,
                rectangle,
                dgvBlackNames.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Same row numbering as dgvBlackNames_RowPostPaint, using this grid's header metrics.
        /// </summary>
        private void dgvFixNames_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X + 0,
                        e.RowBounds.Location.Y + 0,
                        dgvFixNames.RowHeadersWidth - 4,
                        e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics,
                (e.RowIndex + 1).ToString(),
                dgvFixNames.RowHeadersDefaultCellStyle.Font,
                rectangle,
                dgvFixNames.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Same row numbering as dgvBlackNames_RowPostPaint, using this grid's header metrics.
        /// </summary>
        private void dgvRangeNames_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X +0,
                        e.RowBounds.Location.Y +0,
                        dgvRangeNames.RowHeadersWidth - 4,
                        e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics,
                (e.RowIndex + 1).ToString(),
                dgvRangeNames.RowHeadersDefaultCellStyle.Font,
                rectangle,
                dgvRangeNames.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

		/// <summary>
		/// Holds the components created with this container (timer1 and both context menus), so
		/// Dispose can release them.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.DataGridView dgvLuckyItem;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.TabControl tcCheat;
		private System.Windows.Forms.TabPage tpInnerFix;
		private System.Windows.Forms.TabPage tpRange;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TabPage tpBlack;
		private System.Windows.Forms.DataGridView dgvFixNames;
		private System.Windows.Forms.DataGridView dgvRangeNames;
		private System.Windows.Forms.Button btnFixMoveDown;
		private System.Windows.Forms.Button btnFixAdd;
		private System.Windows.Forms.Button btnFixMoveUp;
		private System.Windows.Forms.Button btnFixClear;
		private System.Windows.Forms.Button btnFixDelete;
		private System.Windows.Forms.Button btnRangeAdd;
		private System.Windows.Forms.Button btnRangeClear;
		private System.Windows.Forms.Button btnRangeDelete;
		private System.Windows.Forms.Button btnBlackAdd;
		private System.Windows.Forms.Button btnBlackClear;
		private System.Windows.Forms.Button btnBlackDelete;
		private System.Windows.Forms.DataGridView dgvBlackNames;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnVerify;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.CheckBox cbxByOrder;
		private System.Windows.Forms.CheckBox cbxRollInRangeNames;
		private System.Windows.Forms.ContextMenuStrip cmsFixGroup;
		private System.Windows.Forms.ToolStripMenuItem tsmiPos;
		private System.Windows.Forms.ContextMenuStrip cmsQuota;
		private System.Windows.Forms.ToolStripMenuItem tsmiModifyQuota;
		private System.Windows.Forms.Button btnRefreshLI;
		private System.Windows.Forms.Button btnClearAll;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TabPage tpQuota;
		private System.Windows.Forms.Button btnQuotaClear;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.DataGridView dgvQuota;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private System.Windows.Forms.Label label3;

		/// <summary>
		/// Releases the component container before the base form cleans up its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. The item grid is read-only, full-row select and single-select, so
		/// SelectedRows[0] is the clicked item. btnVerify is wired to btnSave_Click, and the four
		/// tabs are added here, with tpQuota removed again at Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			this.btnClose = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.dgvLuckyItem = new System.Windows.Forms.DataGridView();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tcCheat = new System.Windows.Forms.TabControl();
			this.tpInnerFix = new System.Windows.Forms.TabPage();
			this.cbxByOrder = new System.Windows.Forms.CheckBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.btnFixMoveDown = new System.Windows.Forms.Button();
			this.btnFixAdd = new System.Windows.Forms.Button();
			this.btnFixMoveUp = new System.Windows.Forms.Button();
			this.btnFixClear = new System.Windows.Forms.Button();
			this.btnFixDelete = new System.Windows.Forms.Button();
			this.dgvFixNames = new System.Windows.Forms.DataGridView();
			this.label4 = new System.Windows.Forms.Label();
			this.tpRange = new System.Windows.Forms.TabPage();
			this.cbxRollInRangeNames = new System.Windows.Forms.CheckBox();
			this.label21 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnRangeAdd = new System.Windows.Forms.Button();
			this.btnRangeClear = new System.Windows.Forms.Button();
			this.btnRangeDelete = new System.Windows.Forms.Button();
			this.dgvRangeNames = new System.Windows.Forms.DataGridView();
			this.tpBlack = new System.Windows.Forms.TabPage();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.btnBlackAdd = new System.Windows.Forms.Button();
			this.btnBlackClear = new System.Windows.Forms.Button();
			this.btnBlackDelete = new System.Windows.Forms.Button();
			this.dgvBlackNames = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tpQuota = new System.Windows.Forms.TabPage();
			this.btnQuotaClear = new System.Windows.Forms.Button();
			this.label26 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.dgvQuota = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnVerify = new System.Windows.Forms.Button();
			this.cmsFixGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiPos = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsQuota = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiModifyQuota = new System.Windows.Forms.ToolStripMenuItem();
			this.btnRefreshLI = new System.Windows.Forms.Button();
			this.btnClearAll = new System.Windows.Forms.Button();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.label3 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dgvLuckyItem)).BeginInit();
			this.tcCheat.SuspendLayout();
			this.tpInnerFix.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvFixNames)).BeginInit();
			this.tpRange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvRangeNames)).BeginInit();
			this.tpBlack.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvBlackNames)).BeginInit();
			this.tpQuota.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvQuota)).BeginInit();
			this.cmsFixGroup.SuspendLayout();
			this.cmsQuota.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.Location = new System.Drawing.Point(696, 294);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(65, 23);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// dgvLuckyItem
			// 
			this.dgvLuckyItem.AllowUserToAddRows = false;
			this.dgvLuckyItem.AllowUserToDeleteRows = false;
			this.dgvLuckyItem.AllowUserToResizeRows = false;
			this.dgvLuckyItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.dgvLuckyItem.BackgroundColor = System.Drawing.Color.White;
			this.dgvLuckyItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvLuckyItem.ColumnHeadersVisible = false;
			this.dgvLuckyItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Column2});
			this.dgvLuckyItem.Location = new System.Drawing.Point(13, 28);
			this.dgvLuckyItem.MultiSelect = false;
			this.dgvLuckyItem.Name = "dgvLuckyItem";
			this.dgvLuckyItem.ReadOnly = true;
			this.dgvLuckyItem.RowHeadersVisible = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Azure;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
			this.dgvLuckyItem.RowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvLuckyItem.RowTemplate.Height = 25;
			this.dgvLuckyItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvLuckyItem.Size = new System.Drawing.Size(200, 260);
			this.dgvLuckyItem.TabIndex = 2;
			this.dgvLuckyItem.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLuckyItem_CellClick);
			this.dgvLuckyItem.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLuckyItem_CellContentClick);
			// 
			// Column2
			// 
			this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Column2.HeaderText = "";
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			// 
			// tcCheat
			// 
			this.tcCheat.Controls.Add(this.tpInnerFix);
			this.tcCheat.Controls.Add(this.tpRange);
			this.tcCheat.Controls.Add(this.tpBlack);
			this.tcCheat.Controls.Add(this.tpQuota);
			this.tcCheat.Location = new System.Drawing.Point(219, 28);
			this.tcCheat.Name = "tcCheat";
			this.tcCheat.SelectedIndex = 0;
			this.tcCheat.Size = new System.Drawing.Size(542, 260);
			this.tcCheat.TabIndex = 9;
			this.tcCheat.SelectedIndexChanged += new System.EventHandler(this.tcCheat_SelectedIndexChanged);
			// 
			// tpInnerFix
			// 
			this.tpInnerFix.Controls.Add(this.cbxByOrder);
			this.tpInnerFix.Controls.Add(this.label20);
			this.tpInnerFix.Controls.Add(this.label19);
			this.tpInnerFix.Controls.Add(this.label17);
			this.tpInnerFix.Controls.Add(this.label18);
			this.tpInnerFix.Controls.Add(this.btnFixMoveDown);
			this.tpInnerFix.Controls.Add(this.btnFixAdd);
			this.tpInnerFix.Controls.Add(this.btnFixMoveUp);
			this.tpInnerFix.Controls.Add(this.btnFixClear);
			this.tpInnerFix.Controls.Add(this.btnFixDelete);
			this.tpInnerFix.Controls.Add(this.dgvFixNames);
			this.tpInnerFix.Controls.Add(this.label4);
			this.tpInnerFix.Location = new System.Drawing.Point(4, 22);
			this.tpInnerFix.Name = "tpInnerFix";
			this.tpInnerFix.Padding = new System.Windows.Forms.Padding(3);
			this.tpInnerFix.Size = new System.Drawing.Size(534, 234);
			this.tpInnerFix.TabIndex = 0;
			this.tpInnerFix.Text = "";
			this.tpInnerFix.UseVisualStyleBackColor = true;
			// 
			// cbxByOrder
			// 
			this.cbxByOrder.AutoSize = true;
			this.cbxByOrder.Location = new System.Drawing.Point(7, 212);
			this.cbxByOrder.Name = "cbxByOrder";
			this.cbxByOrder.Size = new System.Drawing.Size(84, 16);
			this.cbxByOrder.TabIndex = 69;
			this.cbxByOrder.Text = "";
			this.cbxByOrder.UseVisualStyleBackColor = true;
			this.cbxByOrder.CheckedChanged += new System.EventHandler(this.cbxByOrder_CheckedChanged);
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(239, 113);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(119, 12);
			this.label20.TabIndex = 67;
			this.label20.Text = "";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(239, 91);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(131, 12);
			this.label19.TabIndex = 67;
			this.label19.Text = "";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(239, 70);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(143, 12);
			this.label17.TabIndex = 67;
			this.label17.Text = "";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(215, 52);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(41, 12);
			this.label18.TabIndex = 68;
			this.label18.Text = "";
			// 
			// btnFixMoveDown
			// 
			this.btnFixMoveDown.Location = new System.Drawing.Point(162, 4);
			this.btnFixMoveDown.Name = "btnFixMoveDown";
			this.btnFixMoveDown.Size = new System.Drawing.Size(38, 23);
			this.btnFixMoveDown.TabIndex = 56;
			this.btnFixMoveDown.Text = "";
			this.btnFixMoveDown.UseVisualStyleBackColor = true;
			this.btnFixMoveDown.Click += new System.EventHandler(this.btnFixMoveDown_Click);
			// 
			// btnFixAdd
			// 
			this.btnFixAdd.Location = new System.Drawing.Point(6, 4);
			this.btnFixAdd.Name = "btnFixAdd";
			this.btnFixAdd.Size = new System.Drawing.Size(38, 23);
			this.btnFixAdd.TabIndex = 57;
			this.btnFixAdd.Text = "";
			this.btnFixAdd.UseVisualStyleBackColor = true;
			this.btnFixAdd.Click += new System.EventHandler(this.btnFixAdd_Click);
			// 
			// btnFixMoveUp
			// 
			this.btnFixMoveUp.Location = new System.Drawing.Point(123, 4);
			this.btnFixMoveUp.Name = "btnFixMoveUp";
			this.btnFixMoveUp.Size = new System.Drawing.Size(38, 23);
			this.btnFixMoveUp.TabIndex = 58;
			this.btnFixMoveUp.Text = "";
			this.btnFixMoveUp.UseVisualStyleBackColor = true;
			this.btnFixMoveUp.Click += new System.EventHandler(this.btnFixMoveUp_Click);
			// 
			// btnFixClear
			// 
			this.btnFixClear.Location = new System.Drawing.Point(84, 4);
			this.btnFixClear.Name = "btnFixClear";
			this.btnFixClear.Size = new System.Drawing.Size(38, 23);
			this.btnFixClear.TabIndex = 59;
			this.btnFixClear.Text = "";
			this.btnFixClear.UseVisualStyleBackColor = true;
			this.btnFixClear.Click += new System.EventHandler(this.btnFixClear_Click);
			// 
			// btnFixDelete
			// 
			this.btnFixDelete.Location = new System.Drawing.Point(45, 4);
			this.btnFixDelete.Name = "btnFixDelete";
			this.btnFixDelete.Size = new System.Drawing.Size(38, 23);
			this.btnFixDelete.TabIndex = 60;
			this.btnFixDelete.Text = "";
			this.btnFixDelete.UseVisualStyleBackColor = true;
			this.btnFixDelete.Click += new System.EventHandler(this.btnFixDelete_Click);
			// 
			// dgvFixNames
			// 
			this.dgvFixNames.AllowUserToAddRows = false;
			this.dgvFixNames.AllowUserToDeleteRows = false;
			this.dgvFixNames.AllowUserToResizeRows = false;
			this.dgvFixNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.dgvFixNames.BackgroundColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvFixNames.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dgvFixNames.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvFixNames.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn3});
			this.dgvFixNames.Location = new System.Drawing.Point(7, 28);
			this.dgvFixNames.Name = "dgvFixNames";
			this.dgvFixNames.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvFixNames.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dgvFixNames.RowHeadersWidth = 35;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Azure;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
			this.dgvFixNames.RowsDefaultCellStyle = dataGridViewCellStyle4;
			this.dgvFixNames.RowTemplate.Height = 25;
			this.dgvFixNames.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dgvFixNames.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvFixNames.Size = new System.Drawing.Size(194, 178);
			this.dgvFixNames.TabIndex = 49;
			this.dgvFixNames.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFixNames_CellMouseClick);
			this.dgvFixNames.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvFixNames_RowPostPaint);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(215, 26);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(209, 12);
			this.label4.TabIndex = 7;
			this.label4.Text = "";
			// 
			// tpRange
			// 
			this.tpRange.Controls.Add(this.cbxRollInRangeNames);
			this.tpRange.Controls.Add(this.label21);
			this.tpRange.Controls.Add(this.label22);
			this.tpRange.Controls.Add(this.label23);
			this.tpRange.Controls.Add(this.label5);
			this.tpRange.Controls.Add(this.label1);
			this.tpRange.Controls.Add(this.label2);
			this.tpRange.Controls.Add(this.btnRangeAdd);
			this.tpRange.Controls.Add(this.btnRangeClear);
			this.tpRange.Controls.Add(this.btnRangeDelete);
			this.tpRange.Controls.Add(this.dgvRangeNames);
			this.tpRange.Location = new System.Drawing.Point(4, 22);
			this.tpRange.Name = "tpRange";
			this.tpRange.Padding = new System.Windows.Forms.Padding(3);
			this.tpRange.Size = new System.Drawing.Size(534, 234);
			this.tpRange.TabIndex = 1;
			this.tpRange.Text = "";
			this.tpRange.UseVisualStyleBackColor = true;
			this.tpRange.Click += new System.EventHandler(this.tpRange_Click);
			// 
			// cbxRollInRangeNames
			// 
			this.cbxRollInRangeNames.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cbxRollInRangeNames.AutoSize = true;
			this.cbxRollInRangeNames.Location = new System.Drawing.Point(7, 212);
			this.cbxRollInRangeNames.Name = "cbxRollInRangeNames";
			this.cbxRollInRangeNames.Size = new System.Drawing.Size(96, 16);
			this.cbxRollInRangeNames.TabIndex = 73;
			this.cbxRollInRangeNames.Text = "";
			this.cbxRollInRangeNames.UseVisualStyleBackColor = true;
			this.cbxRollInRangeNames.CheckedChanged += new System.EventHandler(this.cbxRollInRangeNames_CheckedChanged);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(229, 90);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(251, 12);
			this.label21.TabIndex = 70;
			this.label21.Text = "";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(229, 69);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(191, 12);
			this.label22.TabIndex = 71;
			this.label22.Text = "";
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(206, 51);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(41, 12);
			this.label23.TabIndex = 72;
			this.label23.Text = "";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(277, 139);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(155, 12);
			this.label5.TabIndex = 66;
			this.label5.Text = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(206, 139);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 66;
			this.label1.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(206, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(215, 12);
			this.label2.TabIndex = 66;
			this.label2.Text = "";
			// 
			// btnRangeAdd
			// 
			this.btnRangeAdd.Location = new System.Drawing.Point(6, 4);
			this.btnRangeAdd.Name = "btnRangeAdd";
			this.btnRangeAdd.Size = new System.Drawing.Size(38, 23);
			this.btnRangeAdd.TabIndex = 62;
			this.btnRangeAdd.Text = "";
			this.btnRangeAdd.UseVisualStyleBackColor = true;
			this.btnRangeAdd.Click += new System.EventHandler(this.btnRangeAdd_Click);
			// 
			// btnRangeClear
			// 
			this.btnRangeClear.Location = new System.Drawing.Point(84, 4);
			this.btnRangeClear.Name = "btnRangeClear";
			this.btnRangeClear.Size = new System.Drawing.Size(38, 23);
			this.btnRangeClear.TabIndex = 64;
			this.btnRangeClear.Text = "";
			this.btnRangeClear.UseVisualStyleBackColor = true;
			this.btnRangeClear.Click += new System.EventHandler(this.btnRangeClear_Click);
			// 
			// btnRangeDelete
			// 
			this.btnRangeDelete.Location = new System.Drawing.Point(45, 4);
			this.btnRangeDelete.Name = "btnRangeDelete";
			this.btnRangeDelete.Size = new System.Drawing.Size(38, 23);
			this.btnRangeDelete.TabIndex = 65;
			this.btnRangeDelete.Text = "";
			this.btnRangeDelete.UseVisualStyleBackColor = true;
			this.btnRangeDelete.Click += new System.EventHandler(this.btnRangeDelete_Click);
			// 
			// dgvRangeNames
			// 
			this.dgvRangeNames.AllowUserToAddRows = false;
			this.dgvRangeNames.AllowUserToDeleteRows = false;
			this.dgvRangeNames.AllowUserToResizeRows = false;
			this.dgvRangeNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.dgvRangeNames.BackgroundColor = System.Drawing.Color.White;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvRangeNames.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
			this.dgvRangeNames.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvRangeNames.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn4});
			this.dgvRangeNames.Location = new System.Drawing.Point(7, 28);
			this.dgvRangeNames.Name = "dgvRangeNames";
			this.dgvRangeNames.ReadOnly = true;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvRangeNames.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
			this.dgvRangeNames.RowHeadersWidth = 35;
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.Azure;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Black;
			this.dgvRangeNames.RowsDefaultCellStyle = dataGridViewCellStyle7;
			this.dgvRangeNames.RowTemplate.Height = 25;
			this.dgvRangeNames.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvRangeNames.Size = new System.Drawing.Size(193, 178);
			this.dgvRangeNames.TabIndex = 57;
			this.dgvRangeNames.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvRangeNames_RowPostPaint);
			// 
			// tpBlack
			// 
			this.tpBlack.Controls.Add(this.label24);
			this.tpBlack.Controls.Add(this.label25);
			this.tpBlack.Controls.Add(this.label12);
			this.tpBlack.Controls.Add(this.label10);
			this.tpBlack.Controls.Add(this.label11);
			this.tpBlack.Controls.Add(this.btnBlackAdd);
			this.tpBlack.Controls.Add(this.btnBlackClear);
			this.tpBlack.Controls.Add(this.btnBlackDelete);
			this.tpBlack.Controls.Add(this.dgvBlackNames);
			this.tpBlack.Location = new System.Drawing.Point(4, 22);
			this.tpBlack.Name = "tpBlack";
			this.tpBlack.Padding = new System.Windows.Forms.Padding(3);
			this.tpBlack.Size = new System.Drawing.Size(534, 234);
			this.tpBlack.TabIndex = 3;
			this.tpBlack.Text = "";
			this.tpBlack.UseVisualStyleBackColor = true;
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(231, 71);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(209, 12);
			this.label24.TabIndex = 76;
			this.label24.Text = "";
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(203, 53);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(41, 12);
			this.label25.TabIndex = 77;
			this.label25.Text = "";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(272, 136);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(137, 12);
			this.label12.TabIndex = 71;
			this.label12.Text = "";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(203, 136);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(65, 12);
			this.label10.TabIndex = 73;
			this.label10.Text = "";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(203, 28);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(209, 12);
			this.label11.TabIndex = 74;
			this.label11.Text = "";
			// 
			// btnBlackAdd
			// 
			this.btnBlackAdd.Location = new System.Drawing.Point(6, 4);
			this.btnBlackAdd.Name = "btnBlackAdd";
			this.btnBlackAdd.Size = new System.Drawing.Size(38, 23);
			this.btnBlackAdd.TabIndex = 67;
			this.btnBlackAdd.Text = "";
			this.btnBlackAdd.UseVisualStyleBackColor = true;
			this.btnBlackAdd.Click += new System.EventHandler(this.btnBlackAdd_Click);
			// 
			// btnBlackClear
			// 
			this.btnBlackClear.Location = new System.Drawing.Point(84, 4);
			this.btnBlackClear.Name = "btnBlackClear";
			this.btnBlackClear.Size = new System.Drawing.Size(38, 23);
			this.btnBlackClear.TabIndex = 69;
			this.btnBlackClear.Text = "";
			this.btnBlackClear.UseVisualStyleBackColor = true;
			this.btnBlackClear.Click += new System.EventHandler(this.btnBlackClear_Click);
			// 
			// btnBlackDelete
			// 
			this.btnBlackDelete.Location = new System.Drawing.Point(45, 4);
			this.btnBlackDelete.Name = "btnBlackDelete";
			this.btnBlackDelete.Size = new System.Drawing.Size(38, 23);
			this.btnBlackDelete.TabIndex = 70;
			this.btnBlackDelete.Text = "";
			this.btnBlackDelete.UseVisualStyleBackColor = true;
			this.btnBlackDelete.Click += new System.EventHandler(this.btnBlackDelete_Click);
			// 
			// dgvBlackNames
			// 
			this.dgvBlackNames.AllowUserToAddRows = false;
			this.dgvBlackNames.AllowUserToDeleteRows = false;
			this.dgvBlackNames.AllowUserToResizeRows = false;
			this.dgvBlackNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.dgvBlackNames.BackgroundColor = System.Drawing.Color.White;
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle8.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvBlackNames.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
			this.dgvBlackNames.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvBlackNames.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn5});
			this.dgvBlackNames.Location = new System.Drawing.Point(7, 28);
			this.dgvBlackNames.Name = "dgvBlackNames";
			this.dgvBlackNames.ReadOnly = true;
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle9.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvBlackNames.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
			this.dgvBlackNames.RowHeadersWidth = 35;
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.Azure;
			dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.Black;
			this.dgvBlackNames.RowsDefaultCellStyle = dataGridViewCellStyle10;
			this.dgvBlackNames.RowTemplate.Height = 25;
			this.dgvBlackNames.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvBlackNames.Size = new System.Drawing.Size(190, 179);
			this.dgvBlackNames.TabIndex = 44;
			this.dgvBlackNames.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvBlackNames_RowPostPaint);
			// 
			// dataGridViewTextBoxColumn5
			// 
			this.dataGridViewTextBoxColumn5.HeaderText = "";
			this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
			this.dataGridViewTextBoxColumn5.ReadOnly = true;
			this.dataGridViewTextBoxColumn5.Width = 130;
			// 
			// tpQuota
			// 
			this.tpQuota.Controls.Add(this.btnQuotaClear);
			this.tpQuota.Controls.Add(this.label26);
			this.tpQuota.Controls.Add(this.label27);
			this.tpQuota.Controls.Add(this.label16);
			this.tpQuota.Controls.Add(this.label13);
			this.tpQuota.Controls.Add(this.label14);
			this.tpQuota.Controls.Add(this.label15);
			this.tpQuota.Controls.Add(this.dgvQuota);
			this.tpQuota.Location = new System.Drawing.Point(4, 22);
			this.tpQuota.Name = "tpQuota";
			this.tpQuota.Padding = new System.Windows.Forms.Padding(3);
			this.tpQuota.Size = new System.Drawing.Size(534, 234);
			this.tpQuota.TabIndex = 2;
			this.tpQuota.Text = "";
			this.tpQuota.UseVisualStyleBackColor = true;
			// 
			// btnQuotaClear
			// 
			this.btnQuotaClear.Location = new System.Drawing.Point(6, 6);
			this.btnQuotaClear.Name = "btnQuotaClear";
			this.btnQuotaClear.Size = new System.Drawing.Size(38, 23);
			this.btnQuotaClear.TabIndex = 81;
			this.btnQuotaClear.Text = "";
			this.btnQuotaClear.UseVisualStyleBackColor = true;
			this.btnQuotaClear.Click += new System.EventHandler(this.btnQuotaClear_Click);
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(271, 52);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(257, 12);
			this.label26.TabIndex = 79;
			this.label26.Text = "";
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(261, 33);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(41, 12);
			this.label27.TabIndex = 80;
			this.label27.Text = "";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(282, 120);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(227, 12);
			this.label16.TabIndex = 75;
			this.label16.Text = "";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(282, 99);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(227, 12);
			this.label13.TabIndex = 75;
			this.label13.Text = "";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(267, 80);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(65, 12);
			this.label14.TabIndex = 76;
			this.label14.Text = "";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(261, 6);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(185, 12);
			this.label15.TabIndex = 77;
			this.label15.Text = "";
			// 
			// dgvQuota
			// 
			this.dgvQuota.AllowUserToAddRows = false;
			this.dgvQuota.AllowUserToDeleteRows = false;
			this.dgvQuota.AllowUserToResizeRows = false;
			this.dgvQuota.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.dgvQuota.BackgroundColor = System.Drawing.Color.White;
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle11.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvQuota.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
			this.dgvQuota.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvQuota.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn6,
			this.dataGridViewTextBoxColumn7});
			this.dgvQuota.Location = new System.Drawing.Point(6, 33);
			this.dgvQuota.Name = "dgvQuota";
			this.dgvQuota.ReadOnly = true;
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle12.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvQuota.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
			this.dgvQuota.RowHeadersWidth = 20;
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.Azure;
			dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.Black;
			this.dgvQuota.RowsDefaultCellStyle = dataGridViewCellStyle13;
			this.dgvQuota.RowTemplate.Height = 25;
			this.dgvQuota.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvQuota.Size = new System.Drawing.Size(248, 195);
			this.dgvQuota.TabIndex = 45;
			this.dgvQuota.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvQuota_CellMouseClick);
			// 
			// dataGridViewTextBoxColumn6
			// 
			this.dataGridViewTextBoxColumn6.HeaderText = "";
			this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
			this.dataGridViewTextBoxColumn6.ReadOnly = true;
			this.dataGridViewTextBoxColumn6.Width = 120;
			// 
			// dataGridViewTextBoxColumn7
			// 
			this.dataGridViewTextBoxColumn7.HeaderText = "";
			this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
			this.dataGridViewTextBoxColumn7.ReadOnly = true;
			this.dataGridViewTextBoxColumn7.Width = 80;
			// 
			// btnVerify
			// 
			this.btnVerify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnVerify.Location = new System.Drawing.Point(606, 294);
			this.btnVerify.Name = "btnVerify";
			this.btnVerify.Size = new System.Drawing.Size(84, 23);
			this.btnVerify.TabIndex = 0;
			this.btnVerify.Text = "";
			this.btnVerify.UseVisualStyleBackColor = true;
			this.btnVerify.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// cmsFixGroup
			// 
			this.cmsFixGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiPos});
			this.cmsFixGroup.Name = "cmsFixGroup";
			this.cmsFixGroup.Size = new System.Drawing.Size(125, 26);
			// 
			// tsmiPos
			// 
			this.tsmiPos.Name = "tsmiPos";
			this.tsmiPos.Size = new System.Drawing.Size(124, 22);
			this.tsmiPos.Text = "";
			this.tsmiPos.Click += new System.EventHandler(this.tsmiPos_Click);
			// 
			// cmsQuota
			// 
			this.cmsQuota.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiModifyQuota});
			this.cmsQuota.Name = "cmsQuota";
			this.cmsQuota.Size = new System.Drawing.Size(101, 26);
			// 
			// tsmiModifyQuota
			// 
			this.tsmiModifyQuota.Name = "tsmiModifyQuota";
			this.tsmiModifyQuota.Size = new System.Drawing.Size(100, 22);
			this.tsmiModifyQuota.Text = "";
			this.tsmiModifyQuota.Click += new System.EventHandler(this.tsmiModifyQuota_Click);
			// 
			// btnRefreshLI
			// 
			this.btnRefreshLI.Location = new System.Drawing.Point(12, 3);
			this.btnRefreshLI.Name = "btnRefreshLI";
			this.btnRefreshLI.Size = new System.Drawing.Size(75, 23);
			this.btnRefreshLI.TabIndex = 10;
			this.btnRefreshLI.Text = "";
			this.btnRefreshLI.UseVisualStyleBackColor = true;
			this.btnRefreshLI.Click += new System.EventHandler(this.btnRefreshLI_Click);
			// 
			// btnClearAll
			// 
			this.btnClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClearAll.Location = new System.Drawing.Point(497, 294);
			this.btnClearAll.Name = "btnClearAll";
			this.btnClearAll.Size = new System.Drawing.Size(103, 23);
			this.btnClearAll.TabIndex = 0;
			this.btnClearAll.Text = "";
			this.btnClearAll.UseVisualStyleBackColor = true;
			this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.HeaderText = "";
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn4
			// 
			this.dataGridViewTextBoxColumn4.HeaderText = "";
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.ReadOnly = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 302);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(281, 12);
			this.label3.TabIndex = 66;
			this.label3.Text = "";
			// 
			// InnerFixForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(774, 323);
			this.Controls.Add(this.btnRefreshLI);
			this.Controls.Add(this.tcCheat);
			this.Controls.Add(this.dgvLuckyItem);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnClearAll);
			this.Controls.Add(this.btnVerify);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "InnerFixForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InnerFixForm_FormClosing);
			this.Load += new System.EventHandler(this.InnerFixForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgvLuckyItem)).EndInit();
			this.tcCheat.ResumeLayout(false);
			this.tpInnerFix.ResumeLayout(false);
			this.tpInnerFix.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvFixNames)).EndInit();
			this.tpRange.ResumeLayout(false);
			this.tpRange.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvRangeNames)).EndInit();
			this.tpBlack.ResumeLayout(false);
			this.tpBlack.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvBlackNames)).EndInit();
			this.tpQuota.ResumeLayout(false);
			this.tpQuota.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvQuota)).EndInit();
			this.cmsFixGroup.ResumeLayout(false);
			this.cmsQuota.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
