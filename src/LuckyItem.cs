using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Drawing;
using Obremex.LuckyDraw.UI;
using Obremex.CommonLib.IO;
using System.Windows.Forms;
using Obremex.LuckyDraw.Const;
using Obremex.LuckyDraw.BLL;
using System.Threading;
using Obremex.LuckyDraw.Model;
using Num = Obremex.LuckyDraw.Model.Number;
using Goal = Obremex.LuckyDraw.Model.Goal;
using CheatMan = Obremex.LuckyDraw.Model.CheatMan;
using LuckyName = Obremex.LuckyDraw.BLL.LuckyName;
using System.Runtime.CompilerServices;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// One prize item on screen. It scrolls candidate names, draws its winners into the goal store,
    /// and reads its counts back from that store. Counts such as DidCount and CancelCount are
    /// queried on every read, so they are never cached here.
    /// </summary>
    public class LuckyItem : DragObject
    {
        #region 成员变量

        //默认列数
        int default_ColumnCount = 1;
        //默认列宽
        int default_ColumnWidth = 200;
        //默认行高
        int default_RowHeight = 50;

        public bool IsTemp;

        public bool IsNeedUpdate;

        #endregion

        #region Constructor

        /// <summary>
        /// Starts with one column, repeats not allowed, an empty winner list and status None.
        /// Quotas stays null until assigned, which GetQuota and QuotaIsUsed both allow for.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LuckyItem()
            : base()
        {
            Image = new LuckyImage();
            ColumnCount = default_ColumnCount;
            IsAllowRepeatGoal = false;
            Luckys = new List<Goal>();
            Title = new LuckyTitle();
            Status = LuckyRunStatus.None;
        }

        #endregion

        public LuckyTitle Title { get; set; }

        public string PrizeName { get; set; }

        public int LuckyCount { get; set; }

        //logo图
        public LuckyImage Image { get; set; }

        //抽奖分成几组抽
        public int GroupCount
        {
            // Always 1, so every branch below that tests GroupCount > 1 or GroupCount == 1 takes
            // the single-group path.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 1;
            }
        }

        //抽几等奖
        public LIShowType LIShowType { get; set; }

        //是否只随机出白名单中的人
        public bool IsGoalByOrderInWhiteNames { get; set; }

        //是否只滚动白名单中的人
        public bool IsScrollOnlyInWhiteNames { get; set; }

        //配额列表
        public List<LuckyQuota> Quotas { get; set; }

        /// <summary>
        /// Returns the first quota whose GroupName matches. Returns null when Quotas is null or
        /// nothing matches, so a duplicate group name after the first is never seen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LuckyQuota GetQuota(string groupName)
        {
            if (Quotas == null)
            {
                return null;
            }

            foreach (LuckyQuota quota in Quotas)
            {
                if (quota.GroupName == groupName)
                {
                    return quota;
                }
            }

            return null;
        }

        //是否分组是否已经设置
        public bool QuotaIsUsed
        {
            // True only when at least one quota has a positive Count. A list of zero-count quotas
            // counts as unused, so the normal draw is kept.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (Quotas == null)
                {
                    return false;
                }

                if (Quotas.Count == 0)
                {
                    return false;
                }

                foreach (LuckyQuota quota in Quotas)
                {
                    if (quota.Count > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// A missing quota gives 0, the same as a quota set to zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetQuotaCount(string groupName)
        {
            LuckyQuota quota = GetQuota(groupName);
            if (quota == null)
            {
                return 0;
            }

            return quota.Count;
        }

        public int BatchId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The last batch number stored for this item's code. transferNames and
                // pre_generate_goal_names stamp new goals with this value plus one.
                return BLL.Goal.get_last_batch(Number);
            }
        }

        //已经被抽中的名字
        public List<Goal> Luckys { get; set; }

        //抽出了几个
        public bool IsOver
        {
            // Done once the last stored index reaches the configured count. For example,
            // LuckyCount 5 with last index 5 or more is over.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LuckyCount <= BLL.Goal.get_last_index(Number);
            }
        }

        /// <summary>
        /// Clears only in-memory run state. Stored goals are kept, and so is the cached
        /// _CurLuckyCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            Status = LuckyRunStatus.None;
            IsGenerateResult = false;
            IsAppendMode = false;
            Luckys.Clear();
        }

        //运行状态
        public LuckyRunStatus Status { get; set; }

        //已经抽取了一个结果
        public bool IsGenerateResult { get; set; }

        //延后停止的步数
        public int StopStepCount { get; set; }

        /// <summary>
        /// The item code is the title caption. Renaming the caption changes which stored goals and
        /// list entries belong to this item.
        /// </summary>
        public string Number { get { return this.Title.Caption; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CountLayout(int scrWidth, int scrHeight)
        {
            CountTitleLayout(scrWidth, scrHeight);
        }

        /// <summary>
        /// Does nothing when the schema hides item titles. Otherwise it builds ShowTitle and places
        /// it just below the schema's item-title area, shifted by its X and Y offsets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CountTitleLayout(int scrWidth, int scrHeight)
        {
            if (!Global.CurSchema.LuckyItemTitle.Layout.IsShow)
            {
                return;
            }

            Rectangle rectSubTitle = Global.CurSchema.SubTitle.Layout.RectOccupy;
            Rectangle rectTitle = Global.CurSchema.Title.Layout.RectOccupy;
            // btmBanner is the lower edge of the title and subtitle areas. It is not used for the
            // placement below.
            int btmBanner = Math.Max(rectTitle.Bottom, rectSubTitle.Bottom);

            string group = "";
            // Never true while GroupCount is 1, so group stays empty.
            if (this.GroupCount > 1)
            {
                group = string.Format("(正在抽取第{0}/{1}组)", DidCount, this.LuckyCount);
            }

            string unit = "个";
            if (!string.IsNullOrEmpty(SchemaManager.Instance.CurrentSchema.LuckyItemUnit))
            {
                unit = SchemaManager.Instance.CurrentSchema.LuckyItemUnit;
            }

            bool isShowTotal = Global.CurSchema.LuckyItemTitle.IsShowTotalCount;
            string _count = this.LuckyCount.ToString() + unit;
            // When the schema hides the total, the count text is empty, so its measured width adds
            // nothing.
            if (!isShowTotal)
            {
                _count = "";
            }
            string _title = this.Title.Caption;
            if (Global.CurSchema.LuckyItemTitle.IsShowGroupName && this.GroupCount > 1)
            {
                _title += string.Format("(第{0}组)", this.DidCount / (this.LuckyCount / this.GroupCount) + 1);
            }
            SizeF tSize = Global.UIController.MeasureString(Global.CurSchema.ScrollArea.Font, _title);
            SizeF cSize = Global.UIController.MeasureString(Global.CurSchema.ScrollArea.Font, this.Title.Caption);
            SizeF nSize = Global.UIController.MeasureString(Global.CurSchema.ScrollArea.Font, _count);
            SizeF gSize = Global.UIController.MeasureString(Global.CurSchema.ScrollArea.Font, group);

            int mini_space = 10;
            // Width of the three parts plus two 10-pixel gaps. It is used to centre the block on
            // the screen width.
            float lenTotal = tSize.Width + mini_space + cSize.Width + mini_space + nSize.Width;
            float maxHeight = Math.Max(Math.Max(tSize.Height, cSize.Height), Math.Max(nSize.Height, gSize.Height));

            // left is moved along the parts, but only ShowTitle and left2 feed the final
            // rectangle.
            float left = scrWidth / 2 - lenTotal / 2;
            ShowTitle = "";
            ShowTitle += _title;
            left += mini_space + tSize.Width;
            ShowTitle += this.PrizeName;
            left += mini_space + cSize.Width;
            ShowTitle += _count;

            // The rectangle takes the measured size of the joined title, caption-based title plus
            // prize name plus count, not the sum of the parts.
            Size tit = Global.UIController.MeasureString(Global.CurSchema.ScrollArea.Font, ShowTitle);

            int left2 = (int)(scrWidth / 2 - lenTotal / 2);
            int top = Global.CurSchema.LuckyItemTitle.Layout.RectAuto.Bottom;
            Title.Layout.RectAuto = new Rectangle(left2 + Global.CurSchema.LuckyItemTitle.Layout.XOffset, top + Global.CurSchema.LuckyItemTitle.Layout.YOffset, tit.Width, tit.Height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawTitle(float width, float height)
        {
            // In design mode the occupied area is outlined and drag guides are drawn before the
            // text.
            if (UI.Manager.Instance.IsDesignMode)
            {
                UI.Manager.Instance.Controller.DrawRectangle(ColorDefine.Rectangle, Title.Layout.RectOccupy, false, GdiScence.Cache);
                if (Title.Layout.IsDraging)
                {
                    Title.Layout.DrawDragLines();
                }
            }

            UI.Manager.Instance.Controller.DrawText(ShowTitle, Global.CurSchema.ScrollArea.Font, Title.Layout.RectOwn.Left, Title.Layout.RectOwn.Y, GdiScence.Cache);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowLuckyItemPicture(float width, float height)
        {
            // No image name means no picture, so the draw call is skipped.
            if (string.IsNullOrEmpty(this.Image.Name))
            {
                return;
            }

            UI.Manager.Instance.Controller.DrawLuckyItemImage(this, Global.CurSchema.Description.Image.Layout.RectOwn, GdiScence.Cache);
        }

        public int PerGroupCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // With one group the whole count is drawn at once.
                if (this.GroupCount == 1)
                {
                    return this.LuckyCount;
                }

                // Ceiling division, so earlier groups take the extra. For example, 10 across 3
                // groups gives 4 per group.
                int _count = this.LuckyCount / this.GroupCount;
                if (this.LuckyCount % this.GroupCount != 0)
                {
                    _count++;
                }
                return _count;
            }
        }

        public int PrevLuckyCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.GroupCount == 1)
                {
                    return this.LuckyCount;
                }
                if (!this.IsOver)
                {
                    return this.PerGroupCount;
                }
                // The last group gets what is left. For example, 10 - 2 × 4 = 2.
                return this.LuckyCount - (this.GroupCount - 1) * this.PerGroupCount;
            }
        }

        public int _CurLuckyCount = 0;

        /// <summary>
        /// Sets _CurLuckyCount to the number to draw this round: the whole count for one group,
        /// otherwise the per-group size capped by what is still undrawn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CountCurLuckyCount()
        {
            _CurLuckyCount = 0;

            //如果组数为1则返回此奖项个数
            if (this.GroupCount == 1)
            {
                _CurLuckyCount = LuckyCount;
                return;
            }

            int restCount = this.LuckyCount - this.DidCount;
            int _pCount = this.PerGroupCount;
            // For example, 10 total with 8 already drawn and 4 per group gives min(4, 2) = 2.
            _CurLuckyCount = (_pCount > restCount ? restCount : _pCount);
        }

        //当前抽几个
        public int CurLuckyCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Only a zero value triggers a recount. Once it is nonzero, the stored value is
                // returned until CountCurLuckyCount or an assignment changes it.
                if (_CurLuckyCount == 0)
                {
                    CountCurLuckyCount();
                }

                return _CurLuckyCount;
            }
        }

        //第几组
        public int CurGroupIndex
        {
            // Always 1. In get_except_ids this means fixed entries with a GroupIndex other than 1
            // are treated as belonging to another group.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// colWidth and rowHeight are truncated to whole pixels. rowCount is ceiling division. For
        /// example, 7 names in 3 columns gives 3 rows. Both divisors must be nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void countParam(int show_count, float width, float height, out int rowCount, out float colWidth, out float rowHeight)
        {
            colWidth = (int)(width / this.ColumnCount);

            rowCount = show_count / this.ColumnCount + (show_count % this.ColumnCount == 0 ? 0 : 1);
            rowHeight = (int)(height / rowCount);
        }

        //需要显示的用户名
        private List<Goal> ShowGoals = new List<Goal>();
        /// <summary>
        /// Guards ShowGoals. The scroll step and the result step replace it while drawing reads it.
        /// </summary>
        private object lockShowGoals = new object();

        /// <summary>
        /// Returns a copy taken under the lock, so callers can iterate while ShowGoals is being
        /// replaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Goal> GetShowNames()
        {
            List<Goal> retList = new List<Goal>();
            lock (lockShowGoals)
            {
                retList.AddRange(ShowGoals);
            }
            return retList;
        }

        /// <summary>
        /// Draws the scroll table. Names fill down each display column, so column k starts at goal
        /// k × rowCount. Each visible extend column shows one field of the same goals side by side.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowScroll()
        {
            float _width = 0;
            float _height = 0;

            int colCount = this.ColumnCount;
            Size intervalSize = new Size(Global.CurSchema.ColumnHeaders.ColSpace, Global.CurSchema.ColumnHeaders.RowSpace);
            int showNamesCnt = this.ShowGoals.Count;
            int rowCount = showNamesCnt / colCount + (showNamesCnt % colCount == 0 ? 0 : 1);
            int headHeight = Global.CurSchema.ColumnHeaders.RowHeight;
            if (!Global.CurSchema.ColumnHeaders.IsShowHeader)
            {
                headHeight = 0;
            }
            float _scrollWidth = Global.CurSchema.ScrollArea.Layout.RectOccupy.Width;
            // The header row height is taken from the scroll area, so the rows share what is left.
            // With the header hidden it is 0.
            float _scrollHeight = Global.CurSchema.ScrollArea.Layout.RectOccupy.Height - headHeight;
            float _scrollLeft = Global.CurSchema.ScrollArea.Layout.RectOccupy.Left;
            float _scrollTop = Global.CurSchema.ScrollArea.Layout.RectOccupy.Top + headHeight;
            // rowCount computed above is replaced here by countParam's value for the same count
            // and column number.
            this.countParam(ShowGoals.Count, _scrollWidth, _scrollHeight, out rowCount, out _width, out _height);

            if (colCount == 0)
            {
                colCount = this.LuckyCount;
            }
            List<Goal> showGoals = new List<Goal>();
            // Drawing works from a snapshot, so a concurrent replacement cannot change the list
            // mid-loop.
            lock (lockShowGoals)
            {
                showGoals.AddRange(ShowGoals);
            }

            LuckyFont appearFont = SchemaManager.Instance.CurrentSchema.ScrollArea.Font;
            LuckyFont headerFont = SchemaManager.Instance.CurrentSchema.ColumnHeaders.Font;

            Color appearColor = BaseController.HalfTransparent;
            if (SchemaManager.Instance.CurrentSchema.BGEffect.IsShowBGAlpha)
            {
                appearColor = Global.CurSchema.BGEffect.BGColor;
            }

            int totalWidth = Global.CurSchema.GetTotalExtendColumnsWidth();

            for (int count_idx = 0; count_idx < colCount; ++count_idx)
            {
                float _left = _scrollLeft + count_idx * _width + intervalSize.Width;
                // Exactly ten extend columns are read. ExtendColumns must hold at least ten
                // entries or the indexer throws.
                for (int col_idx = 0; col_idx < 10; col_idx++)
                {
                    // Reset for each extend column, so every field column walks the same range of
                    // goals.
                    int _index = count_idx * rowCount;
                    float _top = _scrollTop - headHeight;

                    ExtendColumn col = Global.CurSchema.ColumnHeaders.ExtendColumns[col_idx];
                    if (!col.IsShow)
                    {
                        continue;
                    }

                    SizeF headerNameSize = D2DTools.MeasureString(headerFont, col.Name);

                    // Each field gets its share of the display column width, less padding on both
                    // sides. For example, width 100 of 400 total in a 800-pixel column with
                    // spacing 5 gives 200 - 10 = 190.
                    float _col_width = (float)col.Width / totalWidth * _width - 2 * intervalSize.Width;

                    float stringOffsetOfColWidth = 0f;
                    // Only "Center" is handled. Any other alignment draws the text at the left
                    // edge of the cell.
                    if (col.Alignment == "Center")
                    {
                        stringOffsetOfColWidth = _col_width / 2f - headerNameSize.Width / 2f;
                    }

                    float _rowTop = _top + headHeight;
                    float oldLeft = _left;

                    _left = _left + _col_width;

                    #region 画表头

                    if (Global.CurSchema.ColumnHeaders.IsShowHeader)
                    {
                        // Vertical position that centres the header text in the header band above
                        // _scrollTop.
                        int headerTextTop = (int)(_scrollTop - (headHeight - intervalSize.Height) / 2 - (int)(headerNameSize.Height / 2f));
                        RectangleF headRect = new RectangleF(oldLeft, _top, _col_width, headHeight);
                        if (SchemaManager.Instance.CurrentSchema.BGEffect.IsShowBGAlpha)
                        {
                            UI.Manager.Instance.Controller.FillRectangle(appearColor, headRect, GdiScence.Cache);
                        }

                        UI.Manager.Instance.Controller.DrawText(col.Name, headerFont, oldLeft + stringOffsetOfColWidth, headerTextTop, GdiScence.Cache);
                    }

                    #endregion

                    // Row height less padding above and below, which is the height of each name
                    // cell.
                    float _appearSize = _height - 2 * intervalSize.Height;

                    #region 画姓名

                    for (int c_idx = 0; c_idx < rowCount; c_idx++)
                    {
                        // The last display column may have fewer names than rowCount. Empty cells
                        // are skipped.
                        if (_index > showGoals.Count - 1)
                        {
                            continue;
                        }

                        Goal curName = showGoals[_index];
                        string showContent = col.getGoalText(curName);
                        SizeF strAppearSize = D2DTools.MeasureString(appearFont, showContent);

                        // Each row is offset by its height plus a double spacing gap, starting one
                        // double gap below the header.
                        _top = _rowTop + intervalSize.Height * 2 + c_idx * (_appearSize + intervalSize.Height * 2);

                        if (col.Alignment == "Center")
                        {
                            // Re-centred for each value, since values differ in width from the
                            // header text.
                            stringOffsetOfColWidth = _col_width / 2f - strAppearSize.Width / 2f;
                        }

                        RectangleF appearRect = new RectangleF(oldLeft, _top, _col_width, _appearSize);

                        if (SchemaManager.Instance.CurrentSchema.BGEffect.IsShowBGAlpha)
                        {
                            UI.Manager.Instance.Controller.FillRectangle(appearColor, appearRect, GdiScence.Cache);
                        }

                        UI.Manager.Instance.Controller.DrawText(showContent, appearFont, oldLeft + stringOffsetOfColWidth, _top + _appearSize / 2f - strAppearSize.Height / 2f, GdiScence.Cache);

                        _index++;
                    }

                    #endregion

                    // _left keeps moving across field columns within the display column. The next
                    // display column recomputes it from count_idx.
                    _left = _left + intervalSize.Width;
                }
            }
        }

        public bool IsAppendMode { get; set; }

        //将预抽纪录存到log
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void transferNames()
        {
            //从对象中产生Model.Goal的集合,保存到数据库
            //保证抽数时能及时返回当前的抽取情况
            //batch相当于抽了多少次
            //index相当于这次抽完后一共抽了多少个
            LuckyResult re = new LuckyResult();
            re.LuckyItem = this;

            int index = Obremex.LuckyDraw.BLL.Goal.get_last_index(false);
            int idx = 1;
            int goal_batch = this.BatchId;
            //准备要入临时表的对象
            List<Goal> preGoals = new List<Goal>();
            Goal goal;

            foreach (Num number in this.preGoalNames)
            {
                goal = new Goal();
                goal.from_number(number);
                goal.Index = index + idx;
                goal.BatchId = goal_batch + 1;
                goal.LuckyItemNumber = this.Number;
                goal.Time = DateTime.Now;
                goal.Status = GoalStatus.New;
                preGoals.Add(goal);

                this.Luckys.Add(goal);
                re.AddLuckyName(goal);

                idx++;
            }

            // Append mode pairs each new goal with a cancelled one by position. This happens only
            // when the two counts match; otherwise nothing is replaced and nothing is logged.
            if (this.IsAppendMode)
            {
                List<Goal> cancelGoals = Obremex.LuckyDraw.BLL.Goal.query(this.Number, Goal.get_list_status(3), -1);
                if (cancelGoals.Count == preGoals.Count)
                {
                    List<string> logContent = new List<string>();
                    for (int cIdx = 0; cIdx < preGoals.Count; cIdx++)
                    {
                        Obremex.LuckyDraw.BLL.Goal.append(preGoals[cIdx], cancelGoals[cIdx]);
                        string replaced = string.Format("{0}:将({1})替换为({2})", this.Title.Caption, cancelGoals[cIdx].ShowNumber, preGoals[cIdx].ShowNumber);
                        logContent.Add(replaced);
                    }
                    Obremex.LuckyDraw.BLL.Log.batch_add(LogType.Result, logContent);
                }
            }

            // results is shared with the task worker, so it is enqueued under lock_list.
            lock (TaskManager.Instance.lock_list)
            {
                TaskManager.Instance.results.Enqueue(Guid.NewGuid().ToString(), re);
            }

            this.IsGenerateResult = false;
            // Setting the action after enqueueing means the worker finds the result when it acts
            // on SaveResult.
            TaskManager.Instance.Action = TaskAction.SaveResult;

            // Unlike generateNames, this plays without first checking that a music name is set.
            string musicPath = string.Format(@"{0}\config\music\goal\{1}", Application.StartupPath, Global.CurSchema.GoalMusic.Name);
            Mp3Manager.Instance.AsynPlay(musicPath, false);

            // transferGoal always holds the goals of the latest transfer only.
            lock (this.lockTransfer)
            {
                transferGoal.Clear();
                transferGoal.AddRange(preGoals);
            }

            //打印
            if (Obremex.LuckyDraw.BLL.Setting.get_setting_value(SettingName.IsPrintResult) == "true")
            {
                PrintEntity param = new PrintEntity();
                param.goals.AddRange(preGoals);
                param.li = this;

                PrintManager.Instance.caches.Enqueue(DateTime.Now.Ticks.ToString(), param);
            }
        }

        public object lockTransfer = new object();
        public List<Goal> transferGoal = new List<Goal>();

        //生成抽奖结果
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void generateNames()
        {
            // Append mode redraws only as many as were cancelled. Otherwise it draws the current
            // round's count.
            int getCount = 0;
            if (this.IsAppendMode)
            {
                getCount = this.CancelCount;
            }
            else
            {
                getCount = this.CurLuckyCount;
            }

            Global.Instance.mqDebug.SetValue("Lucky", string.Format("{0} {1}:{2}---------", this.Title.Caption, this.Status, StopStepCount));
           
            //延后2秒
            if (StopStepCount > 0)
            {
                if (StopStepCount == 1)
                {
                    System.Threading.Thread.Sleep(500);
                }
                else if (StopStepCount > 1)
                {
                    System.Threading.Thread.Sleep((6 - StopStepCount) * 100);
                }

                StopStepCount--;
            }

            // The result is taken only after the countdown reaches zero. IsGenerateResult makes
            // this happen once per stop.
            if (Status == LuckyRunStatus.Stop && StopStepCount == 0)
            {
                //一次抽奖结束
                if (IsGenerateResult)
                {
                    Global.Instance.mqDebug.SetValue("Lucky", string.Format("need take out count:{0}", getCount));
                    Global.Instance.gDateTime = DateTime.Now;
                    Global.Instance.gTestFlag = true;

                    //从对象中产生Model.Goal的集合,保存到数据库
                    //保证抽数时能及时返回当前的抽取情况
                    //batch相当于抽了多少次
                    //index相当于这次抽完后一共抽了多少个
                    LuckyResult re = new LuckyResult();
                    re.LuckyItem = this;

                    int index = Obremex.LuckyDraw.BLL.Goal.get_last_index(false);
                    int idx = 1;
                    int goal_batch = this.BatchId;

                    // The winners shown are read back from the goals prepared earlier by
                    // pre_generate_goal_names, not drawn here.
                    List<Goal> showGoals = Obremex.LuckyDraw.BLL.Goal.query(this.Title.Caption, Goal.get_list_status(5), getCount);
                    lock (lockShowGoals)
                    {
                        ShowGoals.Clear();
                        ShowGoals.AddRange(showGoals);
                    }

                    string musicPath = string.Format(@"{0}\config\music\goal\{1}", Application.StartupPath, Global.CurSchema.GoalMusic.Name);
                    if (!string.IsNullOrEmpty(Global.CurSchema.GoalMusic.Name))
                    {
                        Mp3Manager.Instance.AsynPlay(musicPath, false);
                    }

                    if (this.IsAppendMode)
                    {
                        List<Goal> cancelGoals = Obremex.LuckyDraw.BLL.Goal.query(this.Title.Caption, Goal.get_list_status(3), -1);
                        // Replacement happens only when the cancelled and prepared counts match.
                        // Otherwise nothing is written for append mode.
                        if (cancelGoals.Count == showGoals.Count)
                        {
                            List<string> logContent = new List<string>();
                            for (int cIdx = 0; cIdx < showGoals.Count; cIdx++)
                            {
                                Obremex.LuckyDraw.BLL.Goal.append(showGoals[cIdx], cancelGoals[cIdx]);
                                string replaced = string.Format("{0}:将({1})替换为({2})", this.Title.Caption, cancelGoals[cIdx].ShowNumber, showGoals[cIdx].ShowNumber);
                                logContent.Add(replaced);
                            }
                            Obremex.LuckyDraw.BLL.Log.batch_add(LogType.Result, logContent);
                            // The replacements join this prize's results on screen and in the cache.
                            LuckyResult appended = new LuckyResult();
                            appended.LuckyItem = this;
                            appended.AddLuckyNames(showGoals);
                            SchemaManager.Instance.GenerateResult(appended);
                        }
                    }
                    else
                    {
                        // Goals are renumbered and added to Luckys only when exactly getCount were
                        // prepared. Otherwise an empty result is still queued.
                        if (showGoals.Count == getCount)
                        {
                            //准备要入临时表的对象
                            foreach (Goal goal in showGoals)
                            {
                                // The prepared row is taken out; SaveResult stores the winner as a new row.
                                Obremex.LuckyDraw.BLL.Goal.delete(goal.Id);
                                goal.Index = index + idx;
                                goal.BatchId = goal_batch + 1;
                                goal.Time = DateTime.Now;
                                goal.Status = GoalStatus.New;
                                this.Luckys.Add(goal);

                                re.AddLuckyName(goal);

                                idx++;
                            }
                        }
                    }

                    lock (TaskManager.Instance.lock_list)
                    {
                        TaskManager.Instance.results.Enqueue(Guid.NewGuid().ToString(), re);
                    }

                    // Cleared so later frames after Stop do not publish the same result again.
                    this.IsGenerateResult = false;
                    TaskManager.Instance.Action = TaskAction.SaveResult;

                    //打印
                    if (Obremex.LuckyDraw.BLL.Setting.get_setting_value(SettingName.IsPrintResult) == "true")
                    {
                        PrintEntity param = new PrintEntity();
                        param.goals.AddRange(showGoals);
                        param.li = this;

                        PrintManager.Instance.caches.Enqueue(DateTime.Now.Ticks.ToString(), param);
                        return;
                    }

                    // Prints all of the item's winners once the in-memory list reaches the
                    // configured count.
                    if (Obremex.LuckyDraw.BLL.Setting.get_setting_value(SettingName.IsPrintResult) == "printAfterAllLucky" && this.LuckyCount == this.Luckys.Count)
                    {
                        PrintEntity param = new PrintEntity();
                        param.goals.AddRange(this.Luckys);
                        param.li = this;

                        PrintManager.Instance.caches.Enqueue(DateTime.Now.Ticks.ToString(), param);
                    }
                }
                else
                {
                    // After a stop without a new result, for example on reopening, the latest
                    // stored batch is shown if nothing is on screen.
                    if (this.ShowGoals.Count == 0)
                    {
                        lock (lockShowGoals)
                        {
                            ShowGoals = Obremex.LuckyDraw.BLL.Goal.query_lastest_batch(this.Title.Caption);
                        }
                    }
                }
            }
            else if (Status == LuckyRunStatus.Running || StopStepCount > 0)
            {
                DateTime curdTime = DateTime.Now;

                // Picks a fresh random set from the scroll cache every frame. It returns an empty
                // list when the cache is empty.
                List<Num> preAppears = query_from_caches_for_scroll(getCount);
                Global.Instance.mqDebug.Enqueue("Lucky", string.Format("滚动记录数:{0}", preAppears.Count));

                //准备要入临时表的对象
                int index = Obremex.LuckyDraw.BLL.Goal.get_last_index(false);
                int idx = 1;
                List<Goal> cancelGoals = new List<Goal>();
                if (IsAppendMode)
                {
                    cancelGoals = Obremex.LuckyDraw.BLL.Goal.query(this.Title.Caption, Goal.get_list_status(3), -1);
                }

                List<Goal> tempGoal = new List<Goal>();
                for (int rdx = 0; rdx < preAppears.Count; rdx++)
                {
                    Num number = preAppears[rdx];

                    Goal goal = new Goal();

                    goal.ShowNumber = number.KeyValue;
                    goal.NumberId = number.Id;

                    goal.from_number(number);
                    if (IsAppendMode)
                    {
                        // In append mode a frame takes the cancelled goal's index only when the
                        // counts match. Otherwise Index keeps its default.
                        if (cancelGoals.Count == preAppears.Count)
                        {
                            goal.Index = cancelGoals[rdx].Index;
                        }
                    }
                    else
                    {
                        goal.Index = index + idx;
                    }
                    // Scroll frames use the current batch, not the next one, since they are never
                    // stored.
                    goal.BatchId = this.BatchId;
                    goal.LuckyItemNumber = this.Title.Caption;
                    goal.Time = DateTime.Now;
                    goal.Status = GoalStatus.New;
                    tempGoal.Add(goal);
                    idx++;
                }

                lock (lockShowGoals)
                {
                    ShowGoals.Clear();
                    ShowGoals.AddRange(tempGoal);
                }

                SchemaManager.Instance.DebugInfo = string.Format("当前滚动记录数({0})", (DateTime.Now - curdTime).Milliseconds.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        string get_except_ids(bool isPrepare)
        {
            List<CheatMan> fixs = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(this.Title.Caption, CheatType.Fix);
            List<CheatMan> ranges = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(this.Title.Caption, CheatType.Range);
            List<CheatMan> blacks = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(this.Title.Caption, CheatType.Black);

            // Fixed entries tied to a group other than CurGroupIndex are excluded now and removed
            // from fixs.
            List<CheatMan> goalFixList = new List<CheatMan>();
            foreach (CheatMan cm in fixs)
            {
                if (cm.GroupIndex > 0)
                {
                    if (cm.GroupIndex != this.CurGroupIndex)
                    {
                        goalFixList.Add(cm);
                    }
                }
            }

            string exceptId = "";
            //本次抽奖肯定不会出现的名字先放到exceptId中， 
            //其它要抽的奖项中已经定义的业内人士避开，

            //该条带走的id
            //fix 入围定义
            List<Goal> lastGoal = Obremex.LuckyDraw.BLL.Goal.query(Title.Caption, Goal.get_list_status(0), -1);
            foreach (Goal goal in lastGoal)
            {
                exceptId += string.Format("{0},", goal.NumberId);
            }

            foreach (CheatMan black in blacks)
            {
                exceptId += string.Format("{0},", black.NumberId);
            }

            foreach (CheatMan gfi in goalFixList)
            {
                fixs.Remove(gfi);
                exceptId += string.Format("{0},", gfi.NumberId);
            }

            //取得后面还未开始抽的奖
            Hashtable addedList = new Hashtable();

            List<LuckyItem> copyed = new List<LuckyItem>();
            copyed.AddRange(Global.CurSchema.LuckyItems);
            // Other items are visited in order of their current draw size, smallest first.
            copyed.Sort((x, y) => { return x.CurLuckyCount.CompareTo(y.CurLuckyCount); });

            foreach (LuckyItem li in copyed)
            {
                if (li.Title.Caption == this.Title.Caption)
                {
                    continue;
                }

                // Items that are fully prepared, fully drawn or over reserve nobody.
                if (li.PrepareCount == li.LuckyCount)
                {
                    continue;
                }

                if (li.DidCount == li.LuckyCount)
                {
                    continue;
                }

                if (li.Status == LuckyRunStatus.Over)
                {
                    continue;
                }

                List<CheatMan> cms = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Fix);
                List<CheatMan> crs = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Range);

                if (cms.Count == 0 && crs.Count == 0)
                {
                    continue;
                }

                //Fix
                foreach (CheatMan cm in cms)
                {
                    if (!addedList.Contains(cm.NumberId))
                    {
                        addedList.Add(cm.NumberId, cm);
                    }
                }

                //Range
                if (crs.Count > 0)
                {
                    // Picks LuckyCount distinct ids at random from the other item's range list.
                    // When the list holds fewer distinct new ids than LuckyCount, the loop cannot
                    // finish and stops after 1000 tries with null.
                    Random rd = new Random((int)DateTime.Now.Ticks);
                    int suc = 0;
                    int maxFor = 0;

                    while (suc < li.LuckyCount)
                    {
                        int idx = rd.Next(0, crs.Count);
                        CheatMan fCm = crs[idx];
                        if (!addedList.Contains(fCm.NumberId))
                        {
                            addedList.Add(fCm.NumberId, fCm);
                            suc++;
                        }

                        if (maxFor++ > 1000)
                        {
                            Obremex.CommonLib.App.Log.OutputInfo("设置了太多预抽业内人士，请给抽奖留点余地。");
                            return null;
                        }
                    }
                }
            }

            // Hashtable order is unspecified, so the id order in the string varies, though the set
            // does not.
            foreach (DictionaryEntry de in addedList)
            {
                exceptId += string.Format("{0},", de.Key.ToString());
            }

            // For each other pending item with an excluded list, a random set of its size is drawn
            // now from everyone outside that list. Those ids are kept out of this draw.
            foreach (LuckyItem li in Global.CurSchema.LuckyItems)
            {
                if (li.Title.Caption == this.Title.Caption)
                {
                    continue;
                }

                if (li.PrepareCount == li.LuckyCount)
                {
                    continue;
                }

                if (li.DidCount == li.LuckyCount)
                {
                    continue;
                }

                if (li.Status == LuckyRunStatus.Over)
                {
                    continue;
                }

                List<CheatMan> bCms = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Black);
                if (bCms.Count == 0)
                {
                    continue;
                }

                string _exceptID = "";

                foreach (CheatMan cm in bCms)
                {
                    _exceptID += string.Format("{0},", cm.NumberId);
                }

                if (_exceptID.Length > 0)
                {
                    _exceptID = _exceptID.Substring(0, _exceptID.Length - 1);
                }

                List<Num> nums = LuckyName.query_random(li.LuckyCount, this.IsAllowRepeatGoal, isPrepare, _exceptID, "", "");

                foreach (Num num in nums)
                {
                    exceptId += string.Format("{0},", num.Id);
                }
            }

            // Removes the trailing comma. An empty string means nothing is excluded.
            if (exceptId.Length > 0)
            {
                exceptId = exceptId.Substring(0, exceptId.Length - 1);
            }

            if (Obremex.CommonLib.App.Global.IsDebugMode)
            {
                Obremex.CommonLib.App.Log.OutputInfo("当前要排除的id:" + exceptId);
            }
            return exceptId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void clear_pre_names()
        {
            preGoalNames.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void clear_pre_show_names()
        {
            prepare_show_names.Clear();
        }

        /// <summary>
        /// Returns count distinct entries from a copy of the cache using a partial shuffle, so the
        /// cache itself is unchanged. count must not exceed the cache size, or Random.Next or the
        /// indexer throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Num> query_from_caches_for_scroll(int count)
        {
            if (this.prepare_show_names.Count == 0)
            {
                return new List<Num>();
            }

            int total = this.prepare_show_names.Count;
            int start = 0;
            List<Num> removedList = new List<Num>();
            Random rd = new Random((int)DateTime.Now.Ticks);
            List<Num> nameClone = new List<Num>();
            nameClone.AddRange(this.prepare_show_names);
            for (int delCnt = 1; delCnt <= count; delCnt++)
            {
                int randomIndex = rd.Next(start, total);
                Num num = nameClone[randomIndex];
                // Moves the entry at start into the picked slot, so later picks come only from
                // positions after start and never repeat.
                nameClone[randomIndex] = nameClone[start];
                removedList.Add(num);
                start++;
            }

            return removedList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool pre_verify_results(List<Num> preGoalNames)
        {
            // Pairwise check, O(n²), which is fine for prize-sized lists.
            for (int i = 0; i < preGoalNames.Count; i++)
            {
                Num num = preGoalNames[i];
                for (int j = i + 1; j < preGoalNames.Count; j++)
                {
                    Num num1 = preGoalNames[j];
                    if (num.KeyValue == num1.KeyValue)
                    {
                        return false;
                    }
                }
            }

            //验证各种约束--应该在抽奖开始之前去验证
            //验证固定出现在本次抽奖的名额
            List<LuckyItem> tmpLis = new List<LuckyItem>();
            tmpLis.AddRange(Global.CurSchema.LuckyItems);

            foreach (LuckyItem li in tmpLis)
            {
                List<CheatMan> cms = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Fix);
                List<CheatMan> crs = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Range);
                List<CheatMan> cbs = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(li.Title.Caption, CheatType.Black);

                //如果设置了定妆奖名单，则开启奖项只随机指定名单范围内的人
                if (cms.Count > 0)
                {
                    if (cms.Count > li.LuckyCount)
                    {
                        return false;
                    }
                }

                if (crs.Count > 0)
                {
                    if (crs.Count <= li.LuckyCount)
                    {
                        return false;
                    }
                }

                //如果设定了quota则不等于并且设置cheatman等于0
                if (Obremex.CommonLib.App.Global.IsTrial)
                {
                    if (cms.Count > 0 || crs.Count > 0 || cbs.Count > 0 || li.QuotaIsUsed)
                    {
                        return false;
                    }
                }

                // Edition rules by serial: "baseSys" allows none of the lists or quotas, "plover"
                // and "festival" allow lists but not quotas. Any other serial adds no limit here.
                switch (Obremex.CommonLib.App.Global.Serial)
                {
                    case "baseSys":
                        {
                            if (cms.Count > 0)
                            {
                                return false;
                            }

                            if (crs.Count > 0)
                            {
                                return false;
                            }

                            if (cbs.Count > 0)
                            {
                                return false;
                            }

                            if (li.QuotaIsUsed)
                            {
                                return false;
                            }
                        }
                        break;
                    case "plover":
                    case "festival":
                        {
                            if (li.QuotaIsUsed)
                            {
                                return false;
                            }
                        }
                        break;
                }
            }

            List<CheatMan> cManFixs = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(this.Title.Caption, CheatType.Fix);
            List<CheatMan> cManRanges = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(this.Title.Caption, CheatType.Range);
            List<CheatMan> cManBlacks = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(this.Title.Caption, CheatType.Black);

            bool result = true;

            //验证是否运行预抽的个数正确
            //正确的情况为:预抽个数 = 奖项个数 - 已经抽中个数 或则 取消个数
            if (preGoalNames.Count != this.LuckyCount - this.DidCount)
            {
                if (IsAppendMode)
                {
                    if (preGoalNames.Count != CancelCount)
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }

            if (!result)
            {
                Obremex.CommonLib.App.Log.OutputInfo(string.Format("{0}预抽取的个数不符合设置", this.Title.Caption));
                return false;
            }

            // When fixed entries cover the whole count, every one must be among the picks.
            if (cManFixs.Count > 0 && cManFixs.Count >= this.LuckyCount)
            {
                List<CheatMan> _list = cManFixs;

                foreach (CheatMan goalFixer in _list)
                {
                    bool find = false;
                    foreach (Num preName in preGoalNames)
                    {
                        if (preName.Id == goalFixer.NumberId)
                        {
                            find = true;
                            break;
                        }
                    }

                    if (!find)
                    {
                        Obremex.CommonLib.App.Log.OutputInfo(string.Format("{0}预抽有些名单取自非定妆名单", this.Title.Caption));
                        return false;
                    }
                }
            }
            else if (cManRanges.Count > 0 && cManRanges.Count > this.LuckyCount)
            {
                foreach (Num preName in preGoalNames)
                {
                    bool find = false;
                    foreach (CheatMan goalFixer in cManRanges)
                    {
                        if (preName.Id == goalFixer.NumberId)
                        {
                            find = true;
                            break;
                        }
                    }

                    if (!find)
                    {
                        Obremex.CommonLib.App.Log.OutputInfo(string.Format("{0}预抽有些名单取自非定妆名单", this.Title.Caption));
                        return false;
                    }
                }
            }

            // No pick may be on the excluded list, whatever the other lists say.
            if (cManBlacks.Count > 0)
            {
                foreach (Num preName in preGoalNames)
                {
                    bool find = false;
                    foreach (CheatMan goalFixer in cManBlacks)
                    {
                        if (preName.Id == goalFixer.NumberId)
                        {
                            find = true;
                            break;
                        }
                    }

                    if (find)
                    {
                        Obremex.CommonLib.App.Log.OutputInfo(string.Format("{0}预抽有些名单取自禁止定妆名单", this.Title.Caption));
                        return false;
                    }
                }
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool check_cheat(List<CheatMan> cms)
        {
            foreach (CheatMan cm in cms)
            {
                Num num = LuckyName.query(cm.NumberId);

                if (num.KeyValue != cm.ShowNumber)
                {
                    return false;
                }
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool pre_generate_goal_names(bool isFromPrepare = true)
        {
            int dest = 0;
            // Append mode refills only the cancelled places. Otherwise it takes everything still
            // undrawn.
            if (this.IsAppendMode)
            {
                dest = this.CancelCount;
            }
            else
            {
                dest = this.LuckyCount - this.DidCount;
            }

            List<CheatMan> fixs = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(this.Title.Caption, CheatType.Fix);
            if (!check_cheat(fixs))
            {
                return false;
            }

            List<CheatMan> ranges = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(this.Title.Caption, CheatType.Range);
            if (!check_cheat(ranges))
            {
                return false;
            }

            List<CheatMan> blacks = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(this.Title.Caption, CheatType.Black);
            if (!check_cheat(blacks))
            {
                return false;
            }

            List<Num> randomResult = new List<Num>();
            string exceptId = get_except_ids(isFromPrepare);
            // null means reserving picks for other items failed, so the draw stops.
            if (exceptId == null)
            {
                return false;
            }

            // Outside this mode none of the lists are applied and nothing is excluded.
            if (Global.Instance.IsRunCheatMode)
            {
                if (fixs.Count == 0 && ranges.Count == 0)
                {
                    randomResult = LuckyName.query_random(dest, this.IsAllowRepeatGoal, isFromPrepare, exceptId, "", "");
                }
                else
                {
                    //定妆了--查询出来的结果是fix按idx升序
                    //fix > result
                    string goalIds = "";

                    if (fixs.Count > 0)
                    {
                        // When fixed entries fit, all of them are taken and the rest are drawn
                        // from everyone not excluded and not already fixed.
                        if (fixs.Count <= dest)
                        {
                            foreach (CheatMan cm in fixs)
                            {
                                goalIds += string.Format("{0},", cm.NumberId);
                            }

                            if (goalIds.Length > 0)
                            {
                                goalIds = goalIds.Substring(0, goalIds.Length - 1);
                            }

                            //fix的个数小于要取的个数-再利用定妆指定的条件查1次
                            int getCount = dest - fixs.Count;
                            string addedIds = "";

                            foreach (CheatMan cm in fixs)
                            {
                                // Fixed entries are looked up by ShowNumber here. check_cheat has
                                // already required it to match the id's KeyValue.
                                Num num = LuckyName.query(cm.ShowNumber);
                                randomResult.Add(num);
                                addedIds += string.Format("{0},", num.Id);
                            }

                            if (addedIds.Length > 0)
                            {
                                addedIds = addedIds.Substring(0, addedIds.Length - 1);
                            }

                            if (getCount > 0)
                            {
                                List<Num> nms = new List<Num>();
                                if (exceptId.Length > 0)
                                {
                                    string _except = exceptId + "," + addedIds;
                                    nms = LuckyName.query_random(getCount, this.IsAllowRepeatGoal, isFromPrepare, _except, "", "");
                                }
                                else
                                {
                                    nms = LuckyName.query_random(getCount, this.IsAllowRepeatGoal, isFromPrepare, addedIds, "", "");
                                }

                                randomResult.AddRange(nms);
                            }
                        }
                        else
                        {
                            foreach (CheatMan cm in fixs)
                            {
                                goalIds += string.Format("{0},", cm.NumberId);
                            }

                            if (goalIds.Length > 0)
                            {
                                goalIds = goalIds.Substring(0, goalIds.Length - 1);
                            }

                            //fix的个数大于要取的个数
                            randomResult = LuckyName.query_random(dest, this.IsAllowRepeatGoal, isFromPrepare, exceptId, goalIds, "");
                        }
                    }
                    else if (ranges.Count > 0)
                    {
                        // A range no larger than dest adds no picks, so randomResult stays empty
                        // and verification fails on the count.
                        if (ranges.Count > dest)
                        {
                            foreach (CheatMan cm in ranges)
                            {
                                goalIds += string.Format("{0},", cm.NumberId);
                            }

                            if (goalIds.Length > 0)
                            {
                                goalIds = goalIds.Substring(0, goalIds.Length - 1);
                            }

                            randomResult = LuckyName.query_random(dest, this.IsAllowRepeatGoal, isFromPrepare, exceptId, goalIds, "");
                        }
                    }
                }
            }
            else
            {
                randomResult = LuckyName.query_random(dest, this.IsAllowRepeatGoal, isFromPrepare, "", "", "");
            }

            // Shuffles the picks unless order is kept. Removing a random element each time gives
            // every order the same chance.
            if (!this.IsGoalByOrderInWhiteNames)
            {
                List<Num> clone = new List<Num>();
                List<Num> randomResultClone = new List<Num>();
                randomResultClone.AddRange(randomResult);
                Random rd = new Random((int)DateTime.Now.Ticks);
                int max_loop = randomResult.Count;
                for (int n = 0; n < max_loop; n++)
                {
                    int randCount = randomResult.Count;
                    int randomValue = rd.Next(0, randCount);
                    clone.Add(randomResult[randomValue]);

                    randomResult.RemoveAt(randomValue);
                }

                randomResult.Clear();
                randomResult.AddRange(clone);
            }

            // Quotas replace everything chosen above. Each group draws its own count, the rest is
            // filled from anyone, and the whole is shuffled. These queries pass no exclusions or
            // lists.
            if (this.QuotaIsUsed)
            {
                randomResult.Clear();
                foreach (LuckyQuota quota in Quotas)
                {
                    if (quota.Count == 0)
                    {
                        continue;
                    }

                    List<Num> _tNums = LuckyName.query_random(quota.Count, this.IsAllowRepeatGoal, true, "", "", quota.GroupName);
                    if (_tNums.Count > 0)
                    {
                        randomResult.AddRange(_tNums);
                    }
                }

                // For example, dest 10 with quotas giving 3 and 4 fills 3 more from anyone. If
                // quotas exceed dest, nothing is added and the count check fails.
                int dest2 = dest - randomResult.Count;
                if (dest2 > 0)
                {
                    List<Num> _tNums = LuckyName.query_random(dest2, this.IsAllowRepeatGoal, true, "", "", "");
                    if (_tNums.Count > 0)
                    {
                        randomResult.AddRange(_tNums);
                    }
                }

                randomResult = Obremex.CommonLib.Util.CollectionHelper.Random<Num>(randomResult);
            }

            int index = Obremex.LuckyDraw.BLL.Goal.get_last_index(false);
            int idx = 1;
            int goal_batch = this.BatchId;
            List<Goal> preGoals = new List<Goal>();
            foreach (Num number in randomResult)
            {
                Goal goal = new Goal();
                goal.from_number(number);
                goal.Index = index + idx;
                goal.BatchId = goal_batch + 1;
                goal.LuckyItemNumber = this.Title.Caption;
                goal.Time = DateTime.Now;
                // Prepare status is what generateNames later reads back as the result.
                goal.Status = GoalStatus.Prepare;
                preGoals.Add(goal);
                idx++;
            }

            Obremex.LuckyDraw.BLL.Goal.batch_add(preGoals);

            return this.pre_verify_results(randomResult);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void pre_generate_show_names()
        {
            //从数据库中查询
            List<CheatMan> fixs = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(Title.Caption, CheatType.Fix);
            List<CheatMan> ranges = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(Title.Caption, CheatType.Range);
            List<CheatMan> blacks = Obremex.LuckyDraw.BLL.CheatMan.query_by_number(Title.Caption, CheatType.Black);
            int query_count = 0;
            if (this.IsAppendMode)
            {
                query_count = this.CancelCount;
            }
            else
            {
                query_count = this.CurLuckyCount;
            }

            string exceptIds = "";

            if (Global.Instance.IsRunCheatMode)
            {
                if (fixs.Count == 0 && ranges.Count == 0)
                {
                    // exceptIds is always empty here, so scrolling never leaves anyone out.
                    this.prepare_show_names = Obremex.LuckyDraw.BLL.LuckyName.query_random(this.max_cache_count, this.IsAllowRepeatGoal, false, exceptIds, "", "");
                }
                else
                {
                    //定妆了
                    string goalIds = "";

                    if (fixs.Count > 0)
                    {
                        if (fixs.Count <= query_count)
                        {
                            foreach (CheatMan cm in fixs)
                            {
                                goalIds += string.Format("{0},", cm.NumberId);
                            }

                            if (goalIds.Length > 0)
                            {
                                goalIds = goalIds.Substring(0, goalIds.Length - 1);
                            }

                            //fix的个数小于要取的个数-再利用定妆指定的条件查1次
                            int getCount = query_count - fixs.Count;
                            string addedIds = "";

                            foreach (CheatMan cm in fixs)
                            {
                                addedIds += string.Format("{0},", cm.NumberId);
                            }

                            if (addedIds.Length > 0)
                            {
                                addedIds = addedIds.Substring(0, addedIds.Length - 1);
                            }

                            if (getCount > 0)
                            {
                                List<Num> nms = new List<Num>();
                                if (exceptIds.Length > 0)
                                {
                                    string _except = exceptIds + "," + addedIds;
                                    nms = LuckyName.query_random(getCount, this.IsAllowRepeatGoal, false, _except, "", "");
                                }
                                else
                                {
                                    nms = LuckyName.query_random(getCount, this.IsAllowRepeatGoal, false, addedIds, "", "");
                                }
                            }
                        }
                        else
                        {
                            foreach (CheatMan cm in fixs)
                            {
                                goalIds += string.Format("{0},", cm.NumberId);
                            }

                            if (goalIds.Length > 0)
                            {
                                goalIds = goalIds.Substring(0, goalIds.Length - 1);
                            }
                        }
                    }
                    else if (ranges.Count > 0 && ranges.Count > query_count)
                    {
                        foreach (CheatMan cm in ranges)
                        {
                            goalIds += string.Format("{0},", cm.NumberId);
                        }

                        if (goalIds.Length > 0)
                        {
                            goalIds = goalIds.Substring(0, goalIds.Length - 1);
                        }
                    }

                    this.prepare_show_names = Obremex.LuckyDraw.BLL.LuckyName.query_random(this.max_cache_count, this.IsAllowRepeatGoal, false, exceptIds, this.IsScrollOnlyInWhiteNames ? goalIds : "", "");
                }
            }
            else
            {
                // Only query_count names are cached here, so every scroll frame shows the same set
                // in a different order.
                prepare_show_names = Obremex.LuckyDraw.BLL.LuckyName.query_random(query_count, IsAllowRepeatGoal, false, "", "", "");
            }
        }

        protected List<Num> preGoalNames = new List<Num>();

        //是否允许出现重复
        public bool IsAllowRepeatGoal { get; set; }

        private string ShowTitle = "";

        /// <summary>
        /// Same query as OverCount, both using status list 11.
        /// </summary>
        public int DidCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return BLL.Goal.get_goal_count(Number, Goal.get_list_status(11));
            }
        }

        public int PrepareCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return BLL.Goal.get_goal_count(Title.Caption, Goal.get_list_status(5));
            }
        }

        public int CancelCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return BLL.Goal.get_goal_count(Number, Goal.get_list_status(3));
            }
        }

        public int ConfirmCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return BLL.Goal.get_goal_count(Number, Goal.get_list_status(2));
            }
        }

        public int OverCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return BLL.Goal.get_goal_count(Number, Goal.get_list_status(11));
            }
        }

        public int NewCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return BLL.Goal.get_goal_count(Number, Goal.get_list_status(1));
            }
        }

        /// <summary>
        /// Upper bound on names loaded for scrolling, to bound memory and query time.
        /// </summary>
        private int max_cache_count = 10000;
        List<Num> prepare_show_names = new List<Num>();

        //列数
        public int ColumnCount { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LuckyItem Clone()
        {
            LuckyItem li = new LuckyItem();
            li.ColumnCount = this.ColumnCount;
            li.LuckyCount = this.LuckyCount;
            li.Title = this.Title.Clone();
            li.Image = this.Image;
            li.IsAllowRepeatGoal = this.IsAllowRepeatGoal;
            li.IsTemp = this.IsTemp;
            li.PrizeName = this.PrizeName;
            li.IsGoalByOrderInWhiteNames = this.IsGoalByOrderInWhiteNames;
            li.IsScrollOnlyInWhiteNames = this.IsScrollOnlyInWhiteNames;
            return li;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LuckyItem LoadFromXml(XmlNode node)
        {
            LuckyItem li = new LuckyItem();

            li.Title = LuckyTitle.LoadFromXml(node, "Title");

            li.PrizeName = Xml.ReadStringAttributeValue(node, "PrizeName", "");

            XmlAttribute countAttr = node.Attributes["count"];
            if (countAttr != null)
            {
                li.LuckyCount = int.Parse(countAttr.Value);
            }

            XmlAttribute allowRepeatAttr = node.Attributes["allowRepeat"];
            if (allowRepeatAttr != null)
            {
                // Only "1" enables repeats. Any other value disables them.
                li.IsAllowRepeatGoal = allowRepeatAttr.Value == "1";
            }
            else
            {
                li.IsAllowRepeatGoal = false;
            }

            li.Image = LuckyImage.LoadFromXml(node, "Image");
            li.ColumnCount = Xml.ReadIntAttributeValue(node, "ColumnCount", 0);
            if (li.ColumnCount == 0)
            {
                li.ColumnCount = li.default_ColumnCount;
            }

            li.IsGoalByOrderInWhiteNames = Xml.ReadBoolAttributeValue(node, "IsGoalByOrderInWhiteNames", false);
            li.IsScrollOnlyInWhiteNames = Xml.ReadBoolAttributeValue(node, "IsScrollOnlyInWhiteNames", false);
            return li;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode xn = document.CreateElement(name);

            xn.AppendChild(Title.SaveToXml(document, "Title"));

            Xml.WriteStringAttributeValue(document, xn, "code", this.Number);
            if (!string.IsNullOrEmpty(this.PrizeName))
            {
                Xml.WriteStringAttributeValue(document, xn, "PrizeName", this.PrizeName);
            }

            XmlAttribute countAttr = document.CreateAttribute("count");
            countAttr.Value = this.LuckyCount.ToString();
            xn.Attributes.Append(countAttr);

            XmlAttribute groupCountAttr = document.CreateAttribute("groupCount");
            groupCountAttr.Value = this.GroupCount.ToString();
            xn.Attributes.Append(groupCountAttr);

            XmlNode image;
            if (Image != null)
            {
                image = Image.SaveToXml(document, "Image");

                xn.AppendChild(image);
            }

            Xml.WriteIntAttributeValue(document, xn, "ColumnCount", ColumnCount);

            XmlAttribute allowRepeatAttr = document.CreateAttribute("allowRepeat");
            allowRepeatAttr.Value = this.IsAllowRepeatGoal ? "1" : "0";
            xn.Attributes.Append(allowRepeatAttr);

            Xml.WriteBoolAttributeValue(document, xn, "IsGoalByOrderInWhiteNames", this.IsGoalByOrderInWhiteNames);
            Xml.WriteBoolAttributeValue(document, xn, "IsScrollOnlyInWhiteNames", this.IsScrollOnlyInWhiteNames);

            return xn;
        }
    }
}
