/*
 * Shows one group's names in a read-only grid and replaces that group's names from an Excel file,
 * a text file or a generated number range. The groups list and cbxGroup hold the same entries in
 * the same order, led by an entry with default_group_id, and CurGroupId reads the selection
 * through that shared index. Each import asks for confirmation, saves through NameManager, then
 * names_changed clears the LuckyName cache and reloads the grid. A user close only hides the form,
 * so the same instance reloads each time it is shown again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obremex.LuckyDraw.Model;
using Obremex.LuckyDraw.BLL;
using Obremex.LuckyDraw.Name;
using Obremex.LuckyDraw.UI;

namespace Obremex.LuckyDraw
{
    public partial class NameManageForm : Form
    {
        public NameManageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Parallel to cbxGroup.Items: entry i is the group shown at combo index i, and
        /// reload_groups rebuilds both together.
        /// </summary>
        private List<Model.NameGroup> groups = new List<Model.NameGroup>();

        private int CurGroupId
        {
            get
            {
                int index = this.cbxGroup.SelectedIndex;
                // Falls back to default_group_id when nothing is selected, as on the first showing
                // before reload_groups has filled the combo.
                if (index < 0 || index >= this.groups.Count)
                {
                    return LuckyName.default_group_id;
                }
                return this.groups[index].Id;
            }
        }

        private void reload_groups(int selectId)
        {
            // Detached while the items are rebuilt so that clearing and reselecting do not each
            // run reload_names; every caller reloads the names once afterwards.
            this.cbxGroup.SelectedIndexChanged -= new EventHandler(this.cbxGroup_SelectedIndexChanged);
            this.cbxGroup.Items.Clear();
            this.groups.Clear();
            Model.NameGroup all = new Model.NameGroup();
            all.Id = LuckyName.default_group_id;
            all.GroupName = "全部名单";
            this.groups.Add(all);
            this.groups.AddRange(BLL.NameGroup.get_group());
            // Stays on the leading entry when selectId matches no group; if several ids match, the
            // last one is selected.
            int selectIndex = 0;
            for (int i = 0; i < this.groups.Count; i++)
            {
                this.cbxGroup.Items.Add(this.groups[i].GroupName);
                if (this.groups[i].Id == selectId)
                {
                    selectIndex = i;
                }
            }
            this.cbxGroup.SelectedIndex = selectIndex;
            this.cbxGroup.SelectedIndexChanged += new EventHandler(this.cbxGroup_SelectedIndexChanged);
        }

        private void reload_names()
        {
            this.dgvNames.Rows.Clear();
            List<Number> names = NameManager.LoadNamesFromDB(this.CurGroupId);
            // A null result is treated as an empty list, so the grid is empty and the count label
            // shows 0.
            if (names == null)
            {
                names = new List<Number>();
            }
            foreach (Number n in names)
            {
                this.dgvNames.Rows.Add(n.Col1, n.Col2, n.Col3, n.Col4, n.Col5, n.Col6, n.Col7, n.Col8, n.Col9, n.Col10);
            }
            this.lblCount.Text = string.Format("共{0}人", names.Count);
        }

        /// <summary>
        /// Runs after every save, whether it succeeded or failed: clears the LuckyName cache,
        /// reloads the grid from the database, then reports the outcome.
        /// </summary>
        private void names_changed(bool success)
        {
            LuckyName.ClearCache();
            reload_names();
            MessageBox.Show(success ? "名单导入成功！" : "名单导入失败！");
        }

        private bool confirm_replace()
        {
            // Uses the combo's text, so the message names the group whose names will be replaced.
            string msg = string.Format("导入将替换“{0}”中的现有名单，是否继续？", this.cbxGroup.Text);
            return MessageBox.Show(msg, "", MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        private void NameManageForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Passes the current id so that the same group stays selected after the group list
                // is rebuilt.
                reload_groups(this.CurGroupId);
                reload_names();
            }
        }

        private void cbxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            reload_names();
        }

        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            UserInputForm form = new UserInputForm("分组名称", "新增分组", "");
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // A cancelled dialog, or a name that is blank after trimming, adds nothing.
            string groupName = form.Value.Trim();
            if (string.IsNullOrEmpty(groupName))
            {
                return;
            }
            Model.NameGroup group = new Model.NameGroup();
            group.GroupName = groupName;
            if (!BLL.NameGroup.add_group(group))
            {
                MessageBox.Show("新增分组失败！");
                return;
            }
            // Looks up the new group's id by name; if no name matches, the current group stays
            // selected, and with duplicate names the last one listed wins.
            int selectId = this.CurGroupId;
            foreach (Model.NameGroup g in BLL.NameGroup.get_group())
            {
                if (g.GroupName == groupName)
                {
                    selectId = g.Id;
                }
            }
            reload_groups(selectId);
            reload_names();
        }

        private void btnImportExcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Filter = "Excel文件(*.xls;*.xlsx)|*.xls;*.xlsx";
            if (openfile.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (!confirm_replace())
            {
                return;
            }
            names_changed(NameManager.ImportExcelNamesToDB(openfile.FileName, this.CurGroupId));
        }

        private void btnImportTxt_Click(object sender, EventArgs e)
        {
            ImportTxtForm form = new ImportTxtForm();
            if (form.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(form.filepath))
            {
                return;
            }
            // Read once, so the load and the save both use the same group.
            int groupId = this.CurGroupId;
            List<Number> repeatNames;
            List<Number> names = NameManager.LoadNamesFromTxtFile(form.filepath, out repeatNames, null, groupId);
            // An empty load stops before any confirmation; names loaded twice come back in
            // repeatNames and are listed by Col1 for a yes/no choice.
            if (names.Count == 0)
            {
                MessageBox.Show("加载失败！没有任何数据.");
                return;
            }
            string msg = "";
            foreach (Number name in repeatNames)
            {
                msg += string.Format("  {0}\r\n", name.Col1);
            }
            if (!string.IsNullOrEmpty(msg))
            {
                msg = string.Format("有重复姓名：\r\n {0} 你确定要加载吗？", msg);
                if (MessageBox.Show(msg, "", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            if (!confirm_replace())
            {
                return;
            }
            names_changed(NameManager.SaveNamesToDB(names, groupId));
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            GenerateNumberForm form = new GenerateNumberForm();
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            int groupId = this.CurGroupId;
            // An empty result stops here, so nothing is replaced.
            List<Number> names = generate_names(form, groupId);
            if (names.Count == 0)
            {
                MessageBox.Show("没有生成任何编号！");
                return;
            }
            if (!confirm_replace())
            {
                return;
            }
            names_changed(NameManager.SaveNamesToDB(names, groupId));
        }

        /// <summary>
        /// The tickets an accepted GenerateNumberForm asks for: numbers begin..end, zero-filled to
        /// fill_num when isFill0, skipping any containing an excluded digit, each prefix + number + suffix.
        /// </summary>
        private static List<Number> generate_names(GenerateNumberForm form, int groupId)
        {
            // Checked once; when false, the loop stops with a message at the 31st number that
            // would be kept.
            bool isReg = Global.Instance.IsReg("LoadNames");
            List<Number> names = new List<Number>();
            // The range is inclusive; if begin is greater than end, the list comes back empty.
            for (int i = form.begin; i <= form.end; i++)
            {
                string digits = i.ToString();
                if (form.isFill0)
                {
                    // E.g. 7 with fill_num 3 becomes 007; numbers that already have fill_num or
                    // more digits are left as they are.
                    digits = digits.PadLeft(form.fill_num, '0');
                }
                bool except = false;
                foreach (string expect in form.expects)
                {
                    string digit = expect.Trim();
                    // Each excluded entry is matched as a substring of the padded text, so
                    // excluding 4 drops 4, 14 and 40. Because padding comes first, excluding 0
                    // with fill_num 3 also drops 7 (007). Blank entries and the entry 无 are
                    // ignored.
                    if (digit.Length > 0 && digit != "无" && digits.Contains(digit))
                    {
                        except = true;
                        break;
                    }
                }
                if (except)
                {
                    continue;
                }
                // The limit counts only numbers that survive the exclusions.
                if (!isReg && names.Count >= 30)
                {
                    MessageBox.Show("未注册版本最多只能加载30个人员名单！");
                    break;
                }
                Number name = new Number();
                // E.g. prefix A, digits 007 and an empty suffix give A007.
                name.Col1 = form.prefix + digits + form.suffix;
                name.GroupId = groupId;
                names.Add(name);
            }
            return names;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            reload_names();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Hides rather than closes, so the instance and its selected group are kept.
            this.Hide();
        }

        private void NameManageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user closes become a hide; other reasons, such as application exit, let the
            // form close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Hide();
                e.Cancel = true;
            }
        }
    }
}
