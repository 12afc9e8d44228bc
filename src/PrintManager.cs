/*
 * Prints lists of winners on a background task. Callers put PrintEntity items into the caches
 * queue, and LaunchTask registers execute_task with a single-thread MultiThreadManager. Each run
 * of execute_task takes entries from the queue and passes them to DoPrint. DoPrint resets the
 * paging fields and starts a PrintDocument whose PrintPage handler draws a title, a header row and
 * one line per winner, starting a new page when space runs out. Printer status is refreshed inside
 * execute_task only after CheckPrintStatus sets a flag, and it is read back as text through
 * getStatus.
 */
using Obremex.CommonLib.App;
using Obremex.LuckyDraw.BLL;
using Obremex.LuckyDraw.Model;
using Goal = Obremex.LuckyDraw.Model.Goal;
using Setting = Obremex.LuckyDraw.BLL.Setting;
using Log = Obremex.CommonLib.App.Log;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Printing;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{

    /// <summary>
    /// One print job: the winners to list in goals, plus an associated lucky item.
    /// </summary>
    public class PrintEntity
    {
        private LuckyItem _li;
        public List<Goal> goals;
        public LuckyItem li
        {
            get { return _li; }
            set { _li = value; }
        }
        public PrintEntity()
        {
            goals = new List<Goal>();
        }

    }

    //打印缓冲管理器
    public class PrintManager
    {
        protected static PrintManager _Instance;
        /// <summary>
        /// The queue is shared between the code that adds jobs and the print task, and execute_task
        /// takes its entries from here.
        /// </summary>
        public SmartCache<PrintEntity> caches = new SmartCache<PrintEntity>();
        MultiThreadManager mtmExecute = new MultiThreadManager();
        private bool EnableRunTask;
        /// <summary>
        /// CheckPrintStatus sets this flag and execute_task clears it after running the check, so
        /// the status query always runs on the print task.
        /// </summary>
        private bool isCheckStatus = false;
        string _printerStatus = "print queue 加载";
        /// <summary>
        /// 表示是手动操作打印，不是文件到达自动打印
        /// </summary>
        public bool isManual = false;
        /// <summary>
        /// The entity being printed. PrintPage_All reads it across pages, so DoPrint must set it
        /// before calling Print.
        /// </summary>
        PrintEntity _pe = new PrintEntity();
        PrintDocument docToPrint = new System.Drawing.Printing.PrintDocument();
        Font fontTitle = new Font(EncryptedStrings.Get(32390), 16, FontStyle.Bold);
        Font fontGoal = new Font(EncryptedStrings.Get(32390), 9, FontStyle.Bold);
        Brush brush = SystemBrushes.ActiveCaptionText;
        Pen pen = SystemPens.ActiveCaptionText;
        int _curRow = 0;//当前打印行
        int _curPage = 1;//当前页

        /// <summary>
        /// 当前打印大奖
        /// </summary>
        public LuckyItem CurLuckItem { get; set; }
        /// <summary>
        /// 画面名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 打印器单态
        /// </summary>
        public static PrintManager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new PrintManager();
                }
                return _Instance;
            }
        }
        /// <summary>
        /// 停止打印
        /// </summary>
        public void stop()
        {
            mtmExecute.RemoveAllThread();
            EnableRunTask = false;
            mtmExecute.Stop();
        }
        public void LaunchTask(Control control)
        {
            // The task is registered only when none is registered yet, so repeated calls never add
            // a second worker. In either case running is enabled afterwards.
            if (mtmExecute.GetThreadCount() == 0)
            {
                var val = Global.config.getValue(EncryptedStrings.Get(21348));
                // An empty setting gives 10000 and a non-numeric one makes int.Parse throw. The
                // next line then sets the timeout to 1 regardless of the setting.
                int time = string.IsNullOrEmpty(val) ? 10000 : int.Parse(val);
                time = 1;
                mtmExecute.UseSingleThread = true;
                mtmExecute.ChangeSleepTimeOut(time);
                mtmExecute.AddThread(execute_task, control, 1);
                mtmExecute.Start();
            }
            EnableRunTask = true;
        }
        public string getStatus()
        {
            return _printerStatus.ToString();
        }
        /// <summary>
        /// 执行打印任务
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public bool execute_task(object param)
        {
            try
            {
                // Returns false while running is disabled, and true after any run that got this
                // far, including a run that threw.
                if (!EnableRunTask)
                {
                    return false;
                }
                if (isCheckStatus)
                {
                    CheckPrinterStat(docToPrint.PrinterSettings.PrinterName);
                    isCheckStatus = false;
                }

                var readList = Instance.caches.Dequeue(1);
                foreach (var pe in readList)
                {
                    DoPrint(pe);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Printing errors are logged and are not rethrown.
                Log.OutputInfo(EncryptedStrings.Get(32208));
                Log.OutputException(ex);
                return true;
            }

        }
        /// <summary>
        /// 检验检验打印页打印机状态
        /// </summary>
        /// <param name="printerName"></param>
        private void CheckPrinterStat(string printerName)
        {
            // Queries the local default print queue, not the named printer. printerName appears
            // only in the error message.
            PrintQueue pq = LocalPrintServer.GetDefaultPrintQueue();
            switch (pq.QueueStatus)
            {
                // None means no status flags are set, and the text then depends on whether any
                // jobs are waiting.
                case PrintQueueStatus.None://表示当前打印机Ready
                    if (pq.NumberOfJobs > 0)
                    {
                        _printerStatus = (EncryptedStrings.Get(32224));
                    }
                    else
                    {
                        _printerStatus = (EncryptedStrings.Get(32242));
                    }
                    break;
                case PrintQueueStatus.Error:
                    _printerStatus = (String.Format(EncryptedStrings.Get(32254), printerName));
                    break;
                case PrintQueueStatus.Paused:
                // Paused, and any other state or combination of states, shows the enum's own name.
                default:
                    _printerStatus = (pq.QueueStatus.ToString());
                    break;
            }
            pq.Dispose();
        }
        /// <summary>
        /// 外部调用检查打印机状态
        /// </summary>
        public void CheckPrintStatus()
        {
            isCheckStatus = true;
        }

        public void DoPrint(PrintEntity pe)
        {
            // Each document restarts from the first winner row and from page one.
            _curRow = 0; _curPage = 1; this._pe = pe;
            // The number of copies comes from a setting with a default of 1 and is cast to short
            // for PrinterSettings.
            int copy = Setting.get_int_value(EncryptedStrings.Get(16298), 1);
            docToPrint.PrinterSettings.Copies = (short)copy;


            // StandardPrintController prints without showing a progress window.
            docToPrint.PrintController = new StandardPrintController();
            // Removing the handler before adding it keeps exactly one PrintPage subscription,
            // however many documents have been printed.
            docToPrint.PrintPage -= new PrintPageEventHandler(PrintPage_All);
            // isManual is reset here, so a manual flag applies only to the next document printed.
            if (isManual)
            {
                isManual = false;
                docToPrint.PrintPage += new PrintPageEventHandler(PrintPage_All);
            }
            else
            {
                docToPrint.PrintPage += new PrintPageEventHandler(PrintPage_All);
            }
            // Print runs synchronously and calls PrintPage_All once per page, until a page leaves
            // HasMorePages false.
            docToPrint.Print();

        }


        private void PrintPage_All(object sender, PrintPageEventArgs e)
        {
            int colX = 0;
            int rowY = 0;
            e.Graphics.DrawString(Global.CurSchema.Title.Caption + EncryptedStrings.Get(32316), fontTitle, brush, colX, rowY);
            rowY += 60;

            //打印列
            int allColumnsWidth = Global.CurSchema.GetTotalExtendColumnsWidth();
            // Visible extend columns share 450 units in proportion to their Width. With widths 100
            // and 300 and a total of 400, they get 112 and 337 units after truncation.
            int allAllowPrintWidth = 450;
            //打印列名
            for (int ci = 0; ci < 10; ci++)
            {

                // The loop indexes 0 through 9, so ExtendColumns must hold at least ten entries.
                var ec = Global.CurSchema.ColumnHeaders.ExtendColumns[ci];
                if (ec.IsShow)
                {
                    int Width = (int)((1.0 * ec.Width / allColumnsWidth) * allAllowPrintWidth);
                    e.Graphics.DrawString(ec.Name, fontGoal, brush, colX, rowY);
                    colX += Width;
                }
            }
            // Two optional fixed-width columns of 120 units follow, each shown unless its setting
            // equals the fetched string. The header and the row loop test the same settings, so
            // headers and values line up.
            if (Setting.get_value(EncryptedStrings.Get(16656)) != EncryptedStrings.Get(438))
            {
                e.Graphics.DrawString(EncryptedStrings.Get(32334), fontGoal, brush, colX, rowY);
                colX += 120;
            }
            if (Setting.get_value(EncryptedStrings.Get(16686)) != EncryptedStrings.Get(438))
            {
                e.Graphics.DrawString(EncryptedStrings.Get(32342), fontGoal, brush, colX, rowY);
                colX += 120;
            }
            e.Graphics.DrawString(EncryptedStrings.Get(32354), fontGoal, brush, colX, rowY);
            rowY += 20;

            colX = 0;
            e.Graphics.DrawLine(pen, colX, rowY, e.PageBounds.Right, rowY);
            rowY += 5;
            //开始打印
            int nextRow = _curRow;
            // Each row takes 25 units: 20 for the text and 5 below the separator line. Every page
            // starts its rows at 85. With a printable bottom of 1100 (threshold 1040) the page
            // breaks after row 39, because 85 + 39 × 25 = 1060.
            for (int row = _curRow; row < _pe.goals.Count; row++)
            {
                var goal = _pe.goals[row];
                colX = 0;
                for (int ci = 0; ci < 10; ci++)
                {

                    var ec = Global.CurSchema.ColumnHeaders.ExtendColumns[ci];
                    if (ec.IsShow)
                    {
                        var txt = ec.getGoalText(goal);
                        int Width = (int)((1.0 * ec.Width / allColumnsWidth) * allAllowPrintWidth);
                        e.Graphics.DrawString(txt, fontGoal, brush, colX, rowY);
                        colX += Width;
                    }
                }
                LuckyItem li = Global.CurSchema.GetLuckyItem(goal.LuckyItemNumber);
                if (Setting.get_value(EncryptedStrings.Get(16656)) != EncryptedStrings.Get(438))
                {
                    e.Graphics.DrawString(li.Title.Caption, fontGoal, brush, colX, rowY);
                    colX += 120;
                }
                if (Setting.get_value(EncryptedStrings.Get(16686)) != EncryptedStrings.Get(438))
                {
                    e.Graphics.DrawString(goal.Time.ToString(EncryptedStrings.Get(704)), fontGoal, brush, colX, rowY);
                }
                rowY += 20;
                colX = 0;
                e.Graphics.DrawLine(pen, colX, rowY, e.PageBounds.Right, rowY);
                rowY += 5;
                //换行，这行结束
                nextRow++;
                // When less than 60 units remain and rows are left, the next page continues from
                // nextRow; header and page number repeat there.
                if (nextRow < _pe.goals.Count && rowY > (int)e.PageSettings.PrintableArea.Bottom - 60)//当前页剩余空间不足打印下一行数据；马上分页
                {
                    // Saving the next index lets the following PrintPage call resume there.
                    // Without the break, the remaining rows would be drawn beyond the page.
                    _curRow = nextRow;
                    e.HasMorePages = true;
                    break;
                }

            }
            //打印页码
            {
                var rect = e.PageSettings.PrintableArea;
                // The page number is drawn 50 units above the printable bottom and 100 units left
                // of its right edge.
                rowY = (int)rect.Bottom - 50;
                colX = (int)e.PageSettings.PrintableArea.Right - 100;
                var text = String.Format(EncryptedStrings.Get(32362), _curPage);
                e.Graphics.DrawString(text, fontGoal, brush, colX, rowY);
                // DoPrint sets the counter back to 1 for each document.
                _curPage++;
            }
        }//end of method
    }//end of class
}
