/*
 * Runs one background worker through MultiThreadManager. On each pass the worker takes at most one
 * pending TaskAction and carries it out: it either saves queued draw results or writes a JSON
 * snapshot. Other threads request work by setting Action, for example through call_update_cache,
 * or by queuing results. lock_list guards both the pending action and the dequeue of results.
 * LaunchTask must run before any pass does work, and stop removes the worker and disables passes.
 * DragObject only holds drag state.
 */
using Obremex.CommonLib.App;
using Obremex.LuckyDraw.BLL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Pairs an item with a list of names. Other code queues these in the cancels cache.
    /// </summary>
    public class CancelEntity
    {
        public Obremex.LuckyDraw.LuckyItem li; //节点序列
        public List<string> mans; //被取消者
    }

    public class TaskManager
    {
        /// <summary>
        /// Created lazily by Instance. The constructor is public, so other instances can exist, but
        /// call_update_cache always posts to Instance.
        /// </summary>
        protected static TaskManager _Instance;
        private Obremex.CommonLib.App.MultiThreadManager mtmExecute;

        /// <summary>
        /// Taken by the Action setter, by execute_task and by the dequeue in SaveResult. It is
        /// public so that other code can take it while it works with the caches.
        /// </summary>
        public object lock_list;

        
        /// <summary>
        /// Drained by SaveResult, which calls Dequeue(10) under lock_list.
        /// </summary>
        public Obremex.CommonLib.App.SmartCache<LuckyResult> results;
        public Obremex.CommonLib.App.SmartCache<CancelEntity> cancels;



        public static TaskManager Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new TaskManager();
                return _Instance;
            }
        }

        public TaskManager()
        {
            mtmExecute = new MultiThreadManager();
            lock_list = new object();

            results = new SmartCache<LuckyResult>();
            cancels = new SmartCache<CancelEntity>();
        }

        #region Property

        private bool enableRunTask;

        /// <summary>
        /// 能否执行任务
        /// </summary>
        public bool EnableRunTask
        {
            get { return enableRunTask; }
            set { enableRunTask = value; }
        }

        /// <summary>
        /// 当前执行指令
        /// </summary>
        private TaskAction action;

        public TaskAction Action
        {
            get { return action; }
            set { lock (lock_list) { action = value; } }
        }
        #endregion

        #region 主入口

        public void LaunchTask(MainForm param)
        {
            // A thread is added only when the manager has none, so a repeated LaunchTask call only
            // re-enables passes.
            if (mtmExecute.GetThreadCount() == 0)
            {
                string msec = Obremex.CommonLib.App.Global.config.getValue("CycleOuttimeValue");
                int iTimeoutValue = string.IsNullOrEmpty(msec) ?10 * 1000 : int.Parse(msec);

                iTimeoutValue = 1;

                mtmExecute.UseSingleThread = true;
                mtmExecute.ChangeSleepTimeOut(iTimeoutValue);
                // execute_task becomes the single worker callback. The MainForm passed in reaches
                // execute_task as param, which it does not use.
                mtmExecute.AddThread(new ExecuteCallbackFunction(execute_task), param);
                mtmExecute.Start();
            }

            // Until this runs, every pass returns false without taking the pending action.
            EnableRunTask = true;
        }



        /// <summary>
        /// Called on every worker pass; it takes at most one queued action, clearing it, then runs it.
        /// </summary>
        public bool execute_task(object param)
        {
            if (!EnableRunTask)
            {
                return false;
            }

            // Taken and cleared under the lock the setter takes, so an action set by another
            // thread while this pass runs is kept for the next pass.
            TaskAction current;
            lock (lock_list)
            {
                current = Action;
                Action = TaskAction.None;
            }

            // Any other TaskAction value is dropped, because Action has already been cleared.
            switch (current)
            {
                case TaskAction.SaveResult:
                    SaveResult();
                    break;

                case TaskAction.UpdateCache:
                    update_cache();
                    break;

                case TaskAction.None:
                    break;
            }

            return true;
        }


        /// <summary>
        /// 停止事件触发线程
        /// </summary>
        public void stop()
        {
            // The worker is removed first, then passes are disabled, and only then is the manager
            // stopped.
            mtmExecute.RemoveAllThread();
            EnableRunTask = false;
            mtmExecute.Stop();
        }


        /// <summary>
        /// 通知更新缓存
        /// </summary>
        public void call_update_cache()
        {
            // Overwrites whatever action is pending. If SaveResult was set and no pass has taken
            // it yet, it is replaced by UpdateCache.
            Instance.Action = TaskAction.UpdateCache;
        }
        #endregion

        private bool isSaveResult;
        public bool IsSaveResult
        {
            get { return isSaveResult; }
            set { isSaveResult = value; }
        }

        private void update_cache()
        {
            try
            {
                // Takes the schema's results and the current schema's items and serializes them
                // with Json.NET.
                var cache = new Cache();
                cache.Results = SchemaManager.Instance.Results;
                cache.LuckyItems = SchemaManager.Instance.CurrentSchema.LuckyItems;

                var json = Newtonsoft.Json.JsonConvert.SerializeObject(cache);

                // Writes cache.json to the application's startup folder in GBK encoding. Any
                // exception is logged and swallowed, so the worker pass still returns normally.
                string file = string.Format(@"{0}\cache.json", System.Windows.Forms.Application.StartupPath);
                Obremex.CommonLib.IO.File.WriteFileContent(file, json, Encoding.GetEncoding("GBK"), false);
            }
            catch (Exception ex)
            {
                Obremex.CommonLib.App.Log.OutputException(ex);
            }
        }

        

        /// <summary>
        /// 保存中奖结果
        /// </summary>
        private bool SaveResult()
        {

            List<LuckyResult> ls = new List<LuckyResult>();
            lock (lock_list)
            {
                // Dequeued under lock_list so that code queuing results under the same lock cannot
                // interleave with this dequeue.
                ls = results.Dequeue(10);
            }


            //先改成中奖用户
            foreach (var r in ls)
            {
                // Winners are recorded through Goal.batch_add before the results join the schema's
                // result list.
                Obremex.LuckyDraw.BLL.Goal.batch_add(r.LuckyMans);
            }

            SchemaManager.Instance.Results.AddRange(ls);
            Obremex.LuckyDraw.Global.CurSchema.ResetResult(true);

            {

                //记录日志
                List<string> lsNames = new List<string>();
                foreach (LuckyResult r in ls)
                {
                    foreach (Obremex.LuckyDraw.Model.Goal man in r.LuckyMans)
                    {
                        // Produces one log line per winner. For example, two results with three
                        // winners each give six lines in a single batch_add.
                        string name = string.Format("{0} 中奖人：{1}", r.LuckyItem.Title.Caption, man.ShowNumber);
                        lsNames.Add(name );
                    }
                }

                Obremex.LuckyDraw.BLL.Log.batch_add(Obremex.LuckyDraw.Model.LogType.Result, lsNames);
                // Called directly instead of through Action, so the file already includes the
                // results added above.
                update_cache();
                IsSaveResult = false;
                return true;
            }
        }
    }

        #region "拖动公共实现方法"

        /// <summary>
        /// 拖动状态
        /// </summary>
        public class DragObject
        {
            /// <summary>
            /// 是否激活
            /// </summary>
            private bool isActive;

            /// <summary>
            /// 是否预拖动
            /// </summary>
            private bool isPreDrag;

            /// <summary>
            /// 是否开始拖动
            /// </summary>
            private bool isDraging;

            private DragType dragType;


            /// <summary>
            /// 支持激活状态
            /// </summary>
            public bool IsActive
            {
                get { return isActive; }
                set { isActive = value; }
            }

            /// <summary>
            /// 支持预拖动状态
            /// </summary>
            public bool IsPreDrag
            {
                get { return isPreDrag; }
                set { isPreDrag = value; }
            }

            /// <summary>
            /// 支持开始拖动状态
            /// </summary>
            public bool IsDraging
            {
                get { return isDraging; }
                set { isDraging = value; }
            }

            /// <summary>
            /// 拖动类型
            /// </summary>
            public DragType DragType
            {
                get { return dragType; }
                set { dragType = value; }
            }

            /// <summary>
            /// DragObject only stores values and changes none of them itself. Both starting points
            /// are (0, 0) until they are set.
            /// </summary>
            private Point beginDragPoint = new Point(0, 0);

            /// <summary>
            /// 开始位置
            /// </summary>
            public Point BeginDragPoint
            {
                get { return beginDragPoint; }
                set { beginDragPoint = value; }
            }

            private Point beginDragMousePoint = new Point(0, 0);

            /// <summary>
            /// 鼠标位置
            /// </summary>
            public Point BeginDragMousePoint
            {
                get { return beginDragMousePoint; }
                set { beginDragMousePoint = value; }
            }

           
        }


        #endregion
}
