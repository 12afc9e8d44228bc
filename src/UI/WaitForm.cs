/*
 * Shows a borderless, centred progress dialog while a callback runs on a worker thread started
 * through MultiThreadManager. Begin resets the shared ProgressInfo, stores the callback, and
 * starts both the worker and a UI timer. The worker passes the form to the callback, stores the
 * callback's result in OutputParam, then sets isReturned. On each tick, the timer copies progress
 * into the label and bar, and it closes the form once IsOver is set and the callback has returned.
 * Begin must run before any tick, because the tick handler reads progress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Obremex.CommonLib.App;

namespace Obremex.LuckyDraw.UI
{
    /// <summary>
    /// 程序进度信息
    /// </summary>
    public class ProgressInfo
    {
        public bool IsOver { get; set; }
        public int Max { get; set; }
        public int Cur { get; set; }
        public String Message { get; set; }
    }

    /// <summary>
    /// 请等待窗口
    /// 用于对耗时操作，避免用户频繁操作
    /// </summary>
    public class WaitForm : Form
    {
        /// <summary>
        /// The callback receives the form itself, so it can read InputParam1 and InputParam2 and
        /// write to progress; its return value becomes OutputParam.
        /// </summary>
        public delegate object CallbackFunction(WaitForm form);

        private MultiThreadManager mtmExecute;
        /// <summary>
        /// This is volatile because it is written on the worker thread and read by the timer on the
        /// UI thread.
        /// </summary>
        private volatile bool isReturned;

        private IContainer components;
        private Label lblText;
        private ProgressBar progressBar;
        private System.Windows.Forms.Timer timer1;

        public WaitForm()
        {
            mtmExecute = new MultiThreadManager();
            InitializeComponent();
        }

        #region 属性

        public ProgressInfo progress { get; set; }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Polled on the UI thread while the background task writes progress; the form closes
            // once IsOver is set and the callback has returned into OutputParam.
            if (progress.IsOver && isReturned)
            {
                Close();
                timer1.Stop();
            }
            progressBar.Maximum = progress.Max;
            // ProgressBar rejects a Value above Maximum, so an out-of-range Cur is skipped; for
            // example, with Max 10 and Cur 12, the bar keeps its previous value.
            if (progressBar.Maximum >= progress.Cur)
            {
                progressBar.Value = progress.Cur;
            }
            lblText.Text = progress.Message;
        }

        public object InputParam1 { get; set; }
        public object InputParam2 { get; set; }
        public object OutputParam { get; set; }
        public CallbackFunction Function { get; set; }
        #endregion


        #region 业务

        /// <summary>
        /// 后台执行
        /// </summary>
        /// <param name="function"></param>
        public void Begin(CallbackFunction function)
        {
            // A new ProgressInfo starts with IsOver false, Max and Cur at 0, and Message null, so
            // a reused form does not close on the old run's state.
            progress = new ProgressInfo { };
            Function = function;

            mtmExecute.UseSingleThread = true;
            mtmExecute.AddThread(new ExecuteCallbackFunction(execute_task), this, 1, null, this);

            mtmExecute.Start();
            timer1.Start();
        }

        public bool execute_task(object param)
        {
            WaitForm form = param as WaitForm;
            // OutputParam is assigned before isReturned is set, so when the tick sees the flag,
            // the result is already in place.
            OutputParam = form.Function(form);
            isReturned = true;
            return false;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            lblText = new Label();
            progressBar = new ProgressBar();
            timer1 = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            // 
            // lblText
            // 
            lblText.Location = new Point(12, 14);
            lblText.Name = "lblText";
            lblText.Size = new Size(292, 45);
            lblText.TabIndex = 0;
            lblText.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // progressBar
            // 
            progressBar.Location = new Point(12, 68);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(292, 13);
            progressBar.TabIndex = 1;
            progressBar.Value = 10;
            // 
            // timer1
            // 
            timer1.Tick += new EventHandler(timer1_Tick);
            // 
            // WaitForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(316, 93);
            Controls.Add(progressBar);
            Controls.Add(lblText);
            FormBorderStyle = FormBorderStyle.None;
            Name = "WaitForm";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
