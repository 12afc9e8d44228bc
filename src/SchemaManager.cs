/*
 * SchemaManager is a lazily created singleton that holds the loaded draw schema, the list of draw
 * results and one background worker. ReLoad reads a schema XML, copying the default file when the
 * chosen one is missing, and then load_cache replays cache.json into the schema so an interrupted
 * draw can resume. LaunchTask starts a worker that repeatedly lays out the schema for the canvas
 * size and generates names for the current prize, and stop tears it down. Next chooses which prize
 * to draw and checks that enough candidates exist for it. GenerateResult and CancelResult change
 * Results and then rewrite cache.json, while SaveNamesForFile exports names to Excel using the
 * schema's extra columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obremex.LuckyDraw.Schema;
using Obremex.CommonLib.App;
using Newtonsoft.Json;
using System.Windows.Forms;
using Obremex.LuckyDraw.UI;
using System.Data;
using Obremex.CommonLib.Util;
using Obremex.CommonLib.IO;
using Obremex.LuckyDraw.Model;
using Obremex.LuckyDraw.BLL;
using System.Drawing;
using Newtonsoft.Json.Linq;
using Log = Obremex.CommonLib.App.Log;
using Goal = Obremex.LuckyDraw.BLL.Goal;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// With opt-in serialization, Json.NET writes only the members marked JsonProperty: Results,
    /// IsShowResult and CurrentSchema.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SchemaManager
    {
        /// <summary>
        /// The instance is created on the first read, and every later read returns that same
        /// object.
        /// </summary>
        public static SchemaManager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new SchemaManager();
                }
                return SchemaManager._Instance;
            }
        }
        protected static SchemaManager _Instance;
        public int RunTick = 0;
        /// <summary>
        /// HasResult takes this lock around its read of Results.Count.
        /// </summary>
        private object _lockResult;
        /// <summary>
        /// CurrentSchema stays null until ReLoad assigns it, so the members that use it need ReLoad
        /// to run first.
        /// </summary>
        public SchemaManager()
        {
            _lockResult = new object();
            mtmExecute = new MultiThreadManager();
            IsFullScreen = true;
            Results = new List<Obremex.LuckyDraw.LuckyResult>();
            NewResultScene = new NewResultScene();
            DebugInfo = "";
        }
        public string DebugInfo { get; set; }

        [JsonProperty]
        public List<LuckyResult> Results { get; set; }
        public bool HasResult
        {
            get
            {
                bool result = false;
                lock (_lockResult)
                {
                    result = Results.Count > 0;
                }
                return result;
            }
        }
        #region 任务
        private MultiThreadManager mtmExecute;

        public bool EnableRunTask { get; set; }

        /// <summary>
        /// EnableRunTask is set on every call, but a worker is added only when the manager has no
        /// threads. Repeated calls therefore do not stack up workers.
        /// </summary>
        public void LaunchTask(Control control)
        {
            EnableRunTask = true;
            if (mtmExecute.GetThreadCount() == 0)
            {
                string taskInterval = Obremex.CommonLib.App.Global.config.getValue("code_cache_delay=");
                int interval_code = string.IsNullOrEmpty(taskInterval) ? 10000 : int.Parse(taskInterval);
                // Whatever the config holds, the value passed to ChangeSleepTimeOut is 1.
                interval_code = 1;
                mtmExecute.UseSingleThread = true;
                mtmExecute.ChangeSleepTimeOut(interval_code);
                //开启线程1：刷新抽奖数据
                mtmExecute.AddThread(new ExecuteCallbackFunction(execute_task), control, (int)MultiThreadKey.GenerateLuckCode, null, null);
                mtmExecute.Start();
            }
        }

        /// <summary>
        /// Returns false only when EnableRunTask is off. Any exception is logged and still returns
        /// true.
        /// </summary>
        public bool execute_task(object param)
        {
            try
            {
                if (!EnableRunTask)
                    return false;
                //执行后延迟
                string afterSleepStr = Obremex.CommonLib.App.Global.config.getValue("codedata_run_delay=");
                int afterSleep = 1;
                // TryParse sets afterSleep to 0 when the config value is missing or not a number,
                // so that case and an explicit 0 both become a 1 ms pause.
                int.TryParse(afterSleepStr, out afterSleep);
                if (afterSleep == 0)
                {
                    afterSleep = 1;
                }


                // The layout is recomputed from the canvas size on every pass, so a resized canvas
                // is picked up on the next tick.
                int cw = Obremex.LuckyDraw.UI.Manager.Instance.GetCanvasCopy().Width;
                int ch = Obremex.LuckyDraw.UI.Manager.Instance.GetCanvasCopy().Height;

                //调整所有参数, 避免对象重新创建
                CurrentSchema.CountLayout(cw, ch);
                //产生名字
                if (CurrentSchema.CurrentLuckyItem != null)
                {
                    CurrentSchema.CurrentLuckyItem.generateNames();
                }
                else
                {
                    // When there is no current prize, a hint is queued under the key
                    // "CurrentLuckyItem" in place of generating names.
                    Global.Instance.mqDebug.Enqueue("CurrentLuckyItem", string.Format("没有抽奖项！按任意键切换抽奖项"));
                }
                System.Threading.Thread.Sleep(afterSleep);
                return true;
            }
            catch (Exception ex)
            {
                Log.OutputInfo("抽奖出错");
                Log.OutputException(ex);
                return true;
            }

        }

        #endregion

        /// <summary>
        /// 清除抽奖线程已创建的资源，如生成的名字、滚动过程中的数据
        /// </summary>
        public void clear_resource()
        {
            if (SchemaManager.Instance.CurrentSchema != null)
            {
                CurrentSchema.clear_resource();
            }
        }

        public void stop()
        {
            mtmExecute.RemoveAllThread();
            EnableRunTask = false;
            mtmExecute.Stop();
        }

        [JsonProperty]
        public bool IsShowResult { get; set; }

        public bool IsFullScreen { get; set; }

        public RectangleF Bounds { get; set; }

        /// <summary>
        /// 方案
        /// </summary>
        [JsonProperty]
        public Schema.Schema CurrentSchema { get; set; }
        /// <summary>
        /// 新中奖界面
        /// </summary>
        public NewResultScene NewResultScene { get; set; }

        /// <summary>
        /// Reads cache.json from the startup folder and, if the file exists, passes the
        /// deserialized Cache to CurrentSchema.BeginLucky. Read or parse errors are logged and
        /// swallowed, and the draw simply starts without restored state.
        /// </summary>
        public void load_cache()
        {
            try
            {
                string cache_filepath = string.Format(@"{0}\cache.json", Application.StartupPath);
                if (System.IO.File.Exists(cache_filepath))
                {
                    string json = Obremex.CommonLib.IO.File.readEntireFileContent(cache_filepath);
                    Cache cache = JsonConvert.DeserializeObject<Cache>(json);
                    CurrentSchema.BeginLucky(cache);
                }
            }
            catch (Exception ex)
            {
                Log.OutputException(ex);
            }
        }

        /// <summary>
        /// NameManager is reloaded first. A missing schema file is replaced by a copy of 系统默认.xml
        /// when that file exists. If loading returns null, a message is shown and the method
        /// returns, leaving CurrentSchema null and skipping the cache.
        /// </summary>
        public void ReLoad(string SchemaName = "系统默认.xml")
        {
            NameManager.Reload();
            string file = string.Format(@"{0}\config\schema\{1}", Application.StartupPath, SchemaName);
            if (!System.IO.File.Exists(file))
            {
                string default_schema_file = string.Format(@"{0}\config\schema\{1}", Application.StartupPath, "系统默认.xml");
                if (System.IO.File.Exists(default_schema_file))
                {
                    System.IO.File.Copy(default_schema_file, file, true);
                }
            }
            CurrentSchema = Schema.Schema.LoadFromXml(file);

            if (null == CurrentSchema)
            {
                MessageBox.Show(SchemaName + "方案加载失败！您选择的方案不存在！");
                return;
            }

            // Name and Number both take the file name, for example "系统默认.xml".
            CurrentSchema.Name = SchemaName;
            CurrentSchema.Number = SchemaName;
            load_cache();
        }

        /// <summary>
        /// With no current prize, the answer is simply whether any prize exists. Otherwise it is
        /// true when a prize in Plan, Running or Stop still has slots left; for example, LuckyCount
        /// 5 with 3 Luckys gives true.
        /// </summary>
        public bool HasNextLuckyItem()
        {
            if (CurrentSchema.CurrentLuckyItem == null)
                return CurrentSchema.LuckyItems.Count > 0;
            foreach (LuckyItem li in CurrentSchema.LuckyItems)
            {
                if (li.Status == LuckyRunStatus.Plan || li.Status == LuckyRunStatus.Running || li.Status == LuckyRunStatus.Stop)
                {
                    if (li.LuckyCount > li.Luckys.Count)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps the current prize while its LuckyCount exceeds Goal.get_last_index for its
        /// caption. Otherwise it scans the prizes in order: ones that are exactly full and stopped
        /// are marked Over and confirmed, and the first prize with room or with index 0 is chosen.
        /// For example, LuckyCount 3 with index 3 is finished, while index 1 is chosen.
        /// </summary>
        public bool Next()
        {
            LuckyItem current_li = null;
            Log.OutputDebug("开始划过");
            //判断当前奖项的中奖状态是否完成，如果完成，则切换到下一个抽奖项
            if (Global.CurSchema.CurrentLuckyItem != null)
            {
                int next_index = Goal.get_last_index(Global.CurSchema.CurrentLuckyItem.Title.Caption);
                if (Global.CurSchema.CurrentLuckyItem.LuckyCount > next_index)
                {
                    current_li = Global.CurSchema.CurrentLuckyItem;
                }
            }
            if (current_li == null)
            {
                List<LuckyItem> lis = new List<LuckyItem>();
                lis.AddRange(Global.CurSchema.LuckyItems);
                foreach (LuckyItem li in lis)
                {
                    int next_index = Goal.get_last_index(li.Title.Caption);
                    if (li.LuckyCount == next_index)
                    {
                        if (li.Status == LuckyRunStatus.Stop)
                        {
                            li.Status = LuckyRunStatus.Over;
                            Goal.confirm(li.Title.Caption);
                        }
                    }
                    if (li.LuckyCount > next_index || next_index == 0)
                    {
                        current_li = li;
                        break;
                    }
                }
            }
            if (current_li == null)
            {
                MessageBox.Show("没有找到可以执行抽奖的方案！");
                return false;
            }

            Log.OutputInfo(current_li.Title.Caption);

            //更新当前奖项的CurLuckyCount，以便动态指定每个抽奖项的数量
            current_li.CountCurLuckyCount();
            {
                bool ret = true;
                // Asks for up to CurLuckyCount goals of this prize with the status list built from
                // 5. A shortfall triggers prepare_goals before the prize is accepted.
                List<Model.Goal> query_goals = Goal.query(current_li.Number, Model.Goal.get_list_status(5), current_li.CurLuckyCount);
                Log.OutputDebug("query_goals.count:" + query_goals.Count);
                Log.OutputDebug("curLuckyCount:" + current_li.CurLuckyCount);
                if (query_goals.Count != current_li.CurLuckyCount)
                {
                    if (Global.CurSchema.prepare_goals())
                    {
                        ret = true;
                    }
                    else
                    {
                        string ret_str = "";
                        // The message depends on the candidate pool. Needing 10 with only 4
                        // candidates reports that count; when the need fits the pool, the failure
                        // is treated as no names imported and the goals are cleared.
                        if (current_li.CurLuckyCount > NameManager.RunNameNoGoalCount)
                        {
                            ret_str = string.Format("{0}执行失败！需要{1}个{2}，但当前候选数仅有{3}", current_li.Title.Caption, current_li.CurLuckyCount, Global.CurSchema.LuckyItemUnit, NameManager.RunNameNoGoalCount);
                        }
                        else
                        {
                            ret_str = "您尚未导入名字，请点击【设置】按钮导入名字！";
                            Goal.clear();
                        }
                        MessageBox.Show(ret_str);
                        ret = false;
                    }
                }

                if (ret)
                {
                    Global.CurSchema.CurrentLuckyItem = current_li;
                    // A show-once prize that has not been drawn yet waits in Plan. Every other
                    // case goes to Running with its display names generated in advance.
                    if (Global.CurSchema.CurrentLuckyItem.LIShowType == LIShowType.Once && Global.CurSchema.CurrentLuckyItem.DidCount == 0)
                    {
                        Global.CurSchema.CurrentLuckyItem.Status = LuckyRunStatus.Plan;
                    }
                    else
                    {
                        Global.CurSchema.CurrentLuckyItem.Status = LuckyRunStatus.Running;
                        Global.CurSchema.CurrentLuckyItem.pre_generate_show_names();
                    }
                }
                // False when no prize was found or preparing its candidates failed.
                return ret;
            }
        }
        /// <summary>
        /// Starts a fresh draw. Results are emptied and the old cache.json is deleted, then a new
        /// cache holding only the prize list is written before the schema starts with a null cache,
        /// unlike load_cache, which passes the stored one.
        /// </summary>
        public bool BeginLucky()
        {
            Instance.Results.Clear();
            string cache_filepath = string.Format(@"{0}\cache.json", Application.StartupPath);
            if (System.IO.File.Exists(cache_filepath))
            {
                System.IO.File.Delete(cache_filepath);
            }
            update_cache();
            return CurrentSchema.BeginLucky(null);
        }

        /// <summary>
        /// True only when every cached prize has at least one cached result with the same Number,
        /// and each such result's DidCount matches. An empty prize list gives true; a prize with no
        /// result gives false.
        /// </summary>
        public bool CacheIsOver(Cache cache)
        {
            //里面所有的数据是否完全包含在cache中存着呢？
            foreach (LuckyItem li in cache.LuckyItems)
            {
                bool flag = false;
                foreach (LuckyResult lr in cache.Results)
                {
                    if (li.Number == lr.LuckyItem.Number)
                    {
                        flag = true;
                        if (li.DidCount != lr.LuckyItem.DidCount)
                            return false;
                    }
                }
                if (false == flag)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// With no current prize, the answer is true only for an empty prize list. Otherwise any
        /// prize after the current one in list order gives false: with A, B, C and current B the
        /// result is false, and with current C it is true.
        /// </summary>
        public bool IsOver()
        {
            if (CurrentSchema.CurrentLuckyItem == null)
                return CurrentSchema.LuckyItems.Count == 0;
            bool LastIsCurrent = false;
            foreach (LuckyItem li in CurrentSchema.LuckyItems)
            {
                if (LastIsCurrent)
                    return false;
                if (li.Number == CurrentSchema.CurrentLuckyItem.Number)
                    LastIsCurrent = true;
            }
            return true;
        }

        /// <summary>
        /// Overwrites cache.json in the startup folder with the current Results and the schema's
        /// prize list. Cache is not opt-in, so both of its properties are written.
        /// </summary>
        private void update_cache()
        {
            Cache cache = new Cache();
            cache.Results = this.Results;
            cache.LuckyItems = CurrentSchema.LuckyItems;
            string json = JsonConvert.SerializeObject(cache);
            string cache_filepath = string.Format(@"{0}\cache.json", Application.StartupPath);
            Obremex.CommonLib.IO.File.WriteFileContent(cache_filepath, json);
        }

        /// <summary>
        /// Searches from the end for a result with the same prize Number and merges the new winners
        /// into it, otherwise appending the result. The cache is then rewritten, and one
        /// "caption--&gt;ShowNumber" log line is added per winner in a single batch. The method
        /// returns true on every path.
        /// </summary>
        public bool GenerateResult(LuckyResult result)
        {
            bool result_exists = false;
            for (int i = Instance.Results.Count - 1; i >= 0; i--)
            {
                LuckyResult lr = Instance.Results[i];
                if (lr.LuckyItem.Number == result.LuckyItem.Number)
                {
                    result_exists = true;
                    lr.AddLuckyNames(result.LuckyMans);
                    break;
                }
            }
            if (result_exists == false)
            {
                Instance.Results.Add(result);
            }
            update_cache();


            //记录日志
            List<string> logs = new List<string>();
            foreach (Model.Goal g in result.LuckyMans)
            {
                string log = string.Format("{0}-->{1}", result.LuckyItem.Title.Caption, g.ShowNumber);
                logs.Add(log);
            }
            BLL.Log.batch_add(LogType.Result, logs);
            return true;
        }

        /// <summary>
        /// The cancelled mans leave li's entry in Results before the cache is written, so a restart
        /// does not bring them back; ResetResult then shows the Results that remain.
        /// </summary>
        public bool CancelResult(LuckyItem li, List<Model.Goal> mans)
        {
            foreach (LuckyResult lr in Results)
            {
                if (lr.LuckyItem.Number == li.Number)
                {
                    // Every entry with li's Number is filtered, and a man is removed when any
                    // entry in mans shares his NumberId.
                    lr.LuckyMans.RemoveAll(g => mans.Exists(m => m.NumberId == g.NumberId));
                }
            }
            this.update_cache();
            Global.CurSchema.ResetResult(true);
            return true;
        }

        #region 导入名字

        /// <summary>
        /// Stops at the first name LuckyName.add rejects and returns false, and names added before
        /// it stay added. An empty list returns true.
        /// </summary>
        public bool SaveNames(List<Model.Number> names)
        {
            foreach (Model.Number n in names)
            {
                if (!LuckyName.add(n))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 按照抽奖方案的列配置导入名字
        /// </summary>
        /// <param name="names"></param>
        /// <returns></returns>
        public bool SaveNamesForFile(string filepath, List<Model.Number> names)
        {

            // The table has one name column plus ColumnHeaderCount extension columns, filled by
            // position from Col1 to Col10. With 3 extension columns, colCount is 4 and Col1 to
            // Col4 are written; any column past the tenth stays empty.
            DataTable dt = new DataTable();
            //名字
            dt.Columns.Add("姓名");
            //其他列
            for (int i = 0; i < CurrentSchema.ColumnHeaderCount; i++)
            {
                ExtendColumn c = CurrentSchema.ColumnHeaders.ExtendColumns[i];
                dt.Columns.Add(c.Name);
            }

            int colCount = dt.Columns.Count;
            foreach (Model.Number n in names)
            {
                DataRow dr = dt.NewRow();
                if (colCount > 0)
                    dr[0] = n.Col1;
                if (colCount > 1)
                    dr[1] = n.Col2;
                if (colCount > 2)
                    dr[2] = n.Col3;
                if (colCount > 3)
                    dr[3] = n.Col4;
                if (colCount > 4)
                    dr[4] = n.Col5;
                if (colCount > 5)
                    dr[5] = n.Col6;
                if (colCount > 6)
                    dr[6] = n.Col7;
                if (colCount > 7)
                    dr[7] = n.Col8;
                if (colCount > 8)
                    dr[8] = n.Col9;
                if (colCount > 9)
                    dr[9] = n.Col10;
                dt.Rows.Add(dr);
            }

            string exName = Obremex.CommonLib.IO.Path.getExtName(filepath);
            // Only the ".xlsx" extension, in any case, gets the 2007 format. Any other extension is
            // written as a 97-2003 file.
            if (exName.ToLower() == ".xlsx")
            {
                return ExcelIOHelper.Instance.Save07File(filepath, dt);
            }
            else
            {
                return ExcelIOHelper.Instance.Save03File(filepath, dt);
            }
        }

        #endregion

    }

    /// <summary>
    /// Gives the shape of cache.json. update_cache writes it, load_cache reads it back, and
    /// CacheIsOver compares its prizes against its results.
    /// </summary>
    public class Cache
    {
        public List<LuckyResult> Results { get; set; }
        public List<LuckyItem> LuckyItems { get; set; }
    }
}
