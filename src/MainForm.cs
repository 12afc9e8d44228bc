/*
 * Runs a prize-draw window. It loads a display scheme, sizes a drawing panel to the current screen
 * and redraws it every 10 ms through the UI manager, while a 500 ms timer polls asynchronous music
 * and a pending activation message. Panel clicks and stored shortcut keys lead to DoAction1, Next
 * and Stop, which move the current lucky item through Plan, Running, Stop and Over and confirm
 * winners through the business layer. In design mode the same panel hit-tests scheme elements to
 * open a context menu for each element and lets elements be dragged and resized. Results can be
 * shown in an overlay, exported to Excel or text, or queued for printing; closing shuts down the
 * background managers, saves configuration and can start a signature-checked update download.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Obremex.LuckyDraw.UI;
using System.IO;
using System.Runtime.InteropServices;
using Obremex.LuckyDraw.BLL;
using Obremex.LuckyDraw.Model;
using Setting = Obremex.LuckyDraw.BLL.Setting;
using Obremex.CommonLib.App;
using Obremex.CommonLib.Util;
using Obremex.CommonLib.IO;
using Obremex.LuckyDraw.Draw;
using Obremex.CommonLib.Net;
using Obremex.LuckyDraw.Name;
using Obremex.Framework.UI.WinForm;
using Obremex.Framework.WebServiceCaller;
using System.Diagnostics;
using Obremex.CommonLib.MultiMedia;
using Obremex.CommonLib.Model;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// The constructor registers this form as Global.Instance.mainForm, so other windows reach it
    /// through that global; DoCmd is their string-based entry point for commands.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Set at the end of MainForm_Load; until then ShowOrHideDesignForm returns at once, so
        /// resize and move events raised while loading cannot show the design bar early.
        /// </summary>
        bool loadOver = false;

        /// <summary>
        /// Window offset from the left and top of the screen it is on, captured by ResizeForm in
        /// the normal windowed state; the screen-change command in DoCmd adds these offsets back
        /// onto the new screen's origin.
        /// </summary>
        int last_form_left = 0;
        int last_form_top = 0;

        /// <summary>
        /// Show-command values passed to ShowWindow when SetFormFullScreen hides or shows the
        /// taskbar window.
        /// </summary>
        public const int SW_SHOW = 5;
        public const int SW_HIDE = 0;

        /// <summary>
        /// Action codes and flag for SystemParametersInfo: read or set the desktop work area, and
        /// write the change to the user profile.
        /// </summary>
        public const int SPIF_UPDATEINIFILE = 0x01;
        public const int SPI_SETWORKAREA = 0x002F;
        public const int SPI_GETWORKAREA = 0x0030;

        /// <summary>
        /// Win32 ShowWindow, taking the window handle as an int, in the same form FindWindow below
        /// returns it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int ShowWindow(int hwnd, int nCmdShow);

        /// <summary>
        /// Win32 SystemParametersInfo, used with the work-area actions to read into or write from a
        /// Rectangle passed by reference.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int SystemParametersInfo(int uAction, int uParam, ref Rectangle lpvParam, int fuWinIni);

        /// <summary>
        /// Win32 FindWindow; it returns 0 when no window of the given class exists, and
        /// SetFormFullScreen checks for that.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Disposes the designer container, which owns both timers and every context menu created
        /// in InitializeComponent, before the base form does its own cleanup.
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
        /// Container handed to the timers and context menus so that Dispose releases them together.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Drawing surface for the whole draw screen; ResizeForm keeps it at the form's origin and
        /// at the form's full size, which lets panel and form coordinates be treated alike.
        /// </summary>
        private IPanel panelBody;
        /// <summary>
        /// Ticks every 500 ms to poll asynchronous music playback and to show the activation
        /// message that UserLogin queues.
        /// </summary>
        private Timer timerDraw;
        /// <summary>
        /// Ticks every 10 ms to redraw through the UI manager, run a pending relayout, and
        /// reposition the help and buy buttons.
        /// </summary>
        private Timer timerPaint;
        /// <summary>
        /// Design menus, one per scheme element, each offering font, position and reset-to-default
        /// items; panelBody_MouseClick picks which one to open by hit-testing the pointer in design
        /// mode.
        /// </summary>
        private ContextMenuStrip cmsTitle;
        private ToolStripMenuItem tsmiTitleFont;
        private ToolStripMenuItem tsmiTitleLayout;
        private ToolStripMenuItem tsmiTitleAutoLayout;
        private ContextMenuStrip cmsSubTitle;
        private ToolStripMenuItem tsmiSubTitleFont;
        private ToolStripMenuItem tsmiSubTitleLayout;
        private ToolStripMenuItem tsmiSubTitleAutoLayout;
        private ToolStripMenuItem tsmiSubTitleIsScroll;
        private ContextMenuStrip cmsLuckyItemTitle;
        private ToolStripMenuItem tsmiLuckyItemTitleFont;
        private ToolStripMenuItem tsmiLuckyItemTitleLayout;
        private ToolStripMenuItem tsmiLuckyItemTitleAutoLayout;
        /// <summary>
        /// Button menu; its style item drops down cmsButtonStyle, which is refilled from the button
        /// image folders every time it opens.
        /// </summary>
        private ContextMenuStrip cmsButton;
        private ToolStripMenuItem tsmiButtonStyle;
        private ToolStripMenuItem tsmiButtonLayout;
        private ToolStripMenuItem tsmiButtonAutoLayout;
        private ContextMenuStrip cmsButtonStyle;
        /// <summary>
        /// Designer placeholder in cmsButtonStyle; tsmiButtonStyle_DropDownOpening clears it and
        /// adds one item per style folder.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItem1;
        private ContextMenuStrip cmsLuckyItemPicture;
        private ToolStripMenuItem tsmiLuckyItemPictureLayout;
        private ToolStripMenuItem tsmiLuckyItemPictureAutoLayout;
        private ContextMenuStrip cmsScrollArea;
        private ToolStripMenuItem tsmiScrollAreaLayout;
        private ToolStripMenuItem tsmiScrollAreaAutoLayout;
        private ToolStripMenuItem tsmiScrollAreaFont;
        private ContextMenuStrip cmsResultArea;
        private ToolStripMenuItem tsmiResultAreaNameFont;
        private ToolStripMenuItem tsmiResultAreaLayout;
        private ToolStripMenuItem tsmiResultAreaAutoLayout;
        private ToolStripMenuItem tsmiResultAreaCaptionFont;
        private ToolStripMenuItem tsmiLuckyItemTitleEffect;
        private ContextMenuStrip cmsTimeArea;
        private ToolStripMenuItem tsmiTimeAreaFont;
        private ToolStripMenuItem tsmiTimeAreaLayout;
        private ToolStripMenuItem tsmiTimeAreaAutoLayout;
        private ContextMenuStrip cmsResultInOverArea;
        private ToolStripMenuItem tsmiResultInOverAreaCaptionFont;
        private ToolStripMenuItem tsmiResultInOverAreaNameFont;
        private ToolStripMenuItem tsmiResultInOverAreaLayout;
        private ToolStripMenuItem tsmiResultInOverAreaAutoLayout;
        private ToolStripMenuItem tsmiResultInOverEffect;
        private ToolStripMenuItem tsmiResultEffect;
        private ContextMenuStrip cmsLogo;
        private ToolStripMenuItem tsmiLogoLayout;
        private ToolStripMenuItem tsmiLogoAutoLayout;
        /// <summary>
        /// Visible only while design mode is on, as set by DoCmd; clicking it leaves design mode.
        /// </summary>
        private Button btnExitDesignMode;
        private ContextMenuStrip cmsCustomImage;
        private ToolStripMenuItem tsmiCustomLayout;
        private ToolStripMenuItem tsmiCustomAutoLayout;
        private ContextMenuStrip cmsDesctriptionTitle;
        private ToolStripMenuItem tsmiDescriptionTitleFont;
        private ToolStripMenuItem tsmiDescriptionTitleLayout;
        private ToolStripMenuItem tsmiDescriptionTitleAutoLayout;
        /// <summary>
        /// Items of the general right-click menu; contextMenuStrip_Opening and
        /// contextMenuStrip_Opened refresh their checked, enabled, visible and text states each
        /// time it opens.
        /// </summary>
        private ToolStripMenuItem tsmiShowController;
        private ToolStripMenuItem tsmiShowTaskBar;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem tsmiResult;
        private ToolStripMenuItem tsmiShowOrHideResult;
        private ToolStripMenuItem tsmiResultStopScroll;
        private ToolStripMenuItem tsmiMusic;
        private ToolStripMenuItem tsmiMinisize;
        private ToolStripMenuItem tsmiWindowShow;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tsmiLogin;
        private ToolStripMenuItem tsmiExit;
        private ContextMenuStrip contextMenuStrip;
        /// <summary>
        /// Help button; timerPaint_Tick keeps it at the top right and shows it unless the
        /// isHideHelp setting is true, and clicking it opens cmsHelp.
        /// </summary>
        private Button btnNeedHelp;
        /// <summary>
        /// Purchase button, placed to the left of the help button and shown only while the program
        /// runs in trial mode.
        /// </summary>
        private Button btnBuyOffical;
        /// <summary>
        /// Help menu whose items open pages under the official website in the default browser.
        /// </summary>
        private ContextMenuStrip cmsHelp;
        private ToolStripMenuItem tsmiViewHelp;
        private ToolStripMenuItem tsmiQuestion;
        private ToolStripMenuItem tsmiWorkOrder;
        private ToolStripMenuItem tsmiContact;
        private ToolStripMenuItem tsmiShowHelp;

        /// <summary>
        /// Builds every control and menu, wires their event handlers and sets the timer intervals;
        /// each menu's layout is suspended while its items are added and resumed at the end. The
        /// three buttons on panelBody start hidden and are shown later by design mode, the paint
        /// timer or the trial state, and the manual start position leaves placement to
        /// change_window and ResizeForm.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.timerDraw = new System.Windows.Forms.Timer(this.components);
            this.timerPaint = new System.Windows.Forms.Timer(this.components);
            this.cmsTitle = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiTitleFont = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTitleLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTitleAutoLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSubTitle = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSubTitleFont = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSubTitleLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSubTitleAutoLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSubTitleIsScroll = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsLuckyItemTitle = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiLuckyItemTitleFont = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLuckyItemTitleLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLuckyItemTitleEffect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLuckyItemTitleAutoLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsButton = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiButtonStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsButtonStyle = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiButtonLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiButtonAutoLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsLuckyItemPicture = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiLuckyItemPictureLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLuckyItemPictureAutoLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsScrollArea = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiScrollAreaFont = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScrollAreaLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScrollAreaAutoLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsResultArea = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiResultAreaCaptionFont = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResultAreaNameFont = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResultAreaLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResultEffect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResultAreaAutoLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsTimeArea = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiTimeAreaFont = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTimeAreaLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTimeAreaAutoLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsResultInOverArea = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiResultInOverAreaCaptionFont = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResultInOverAreaNameFont = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResultInOverAreaLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResultInOverEffect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResultInOverAreaAutoLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsLogo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiLogoLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLogoAutoLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsCustomImage = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCustomLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCustomAutoLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsDesctriptionTitle = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiDescriptionTitleFont = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDescriptionTitleLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDescriptionTitleAutoLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowController = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowTaskBar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiResult = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowOrHideResult = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResultStopScroll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMusic = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMinisize = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWindowShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiShowHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsHelp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiViewHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiQuestion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWorkOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiContact = new System.Windows.Forms.ToolStripMenuItem();
            this.panelBody = new Obremex.LuckyDraw.Draw.IPanel();
            this.btnBuyOffical = new System.Windows.Forms.Button();
            this.btnNeedHelp = new System.Windows.Forms.Button();
            this.btnExitDesignMode = new System.Windows.Forms.Button();
            this.cmsTitle.SuspendLayout();
            this.cmsSubTitle.SuspendLayout();
            this.cmsLuckyItemTitle.SuspendLayout();
            this.cmsButton.SuspendLayout();
            this.cmsButtonStyle.SuspendLayout();
            this.cmsLuckyItemPicture.SuspendLayout();
            this.cmsScrollArea.SuspendLayout();
            this.cmsResultArea.SuspendLayout();
            this.cmsTimeArea.SuspendLayout();
            this.cmsResultInOverArea.SuspendLayout();
            this.cmsLogo.SuspendLayout();
            this.cmsCustomImage.SuspendLayout();
            this.cmsDesctriptionTitle.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.cmsHelp.SuspendLayout();
            this.panelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerDraw
            // 
            this.timerDraw.Interval = 500;
            this.timerDraw.Tick += new System.EventHandler(this.timerDraw_Tick);
            // 
            // timerPaint
            // 
            this.timerPaint.Interval = 10;
            this.timerPaint.Tick += new System.EventHandler(this.timerPaint_Tick);
            // 
            // cmsTitle
            // 
            this.cmsTitle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTitleFont,
            this.tsmiTitleLayout,
            this.tsmiTitleAutoLayout});
            this.cmsTitle.Name = "contextMenuStrip";
            this.cmsTitle.Size = new System.Drawing.Size(125, 70);
            // 
            // tsmiTitleFont
            // 
            this.tsmiTitleFont.Name = "tsmiTitleFont";
            this.tsmiTitleFont.Size = new System.Drawing.Size(124, 22);
            this.tsmiTitleFont.Text = "字体设置";
            this.tsmiTitleFont.Click += new System.EventHandler(this.tsmiTitleFont_Click);
            // 
            // tsmiTitleLayout
            // 
            this.tsmiTitleLayout.Name = "tsmiTitleLayout";
            this.tsmiTitleLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiTitleLayout.Text = "位置设置";
            this.tsmiTitleLayout.Click += new System.EventHandler(this.tsmiTitleLayout_Click);
            // 
            // tsmiTitleAutoLayout
            // 
            this.tsmiTitleAutoLayout.Name = "tsmiTitleAutoLayout";
            this.tsmiTitleAutoLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiTitleAutoLayout.Text = "恢复默认";
            this.tsmiTitleAutoLayout.Click += new System.EventHandler(this.tsmiTitleToDefaultLayout_Click);
            // 
            // cmsSubTitle
            // 
            this.cmsSubTitle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSubTitleFont,
            this.tsmiSubTitleLayout,
            this.tsmiSubTitleAutoLayout,
            this.tsmiSubTitleIsScroll});
            this.cmsSubTitle.Name = "contextMenuStrip";
            this.cmsSubTitle.Size = new System.Drawing.Size(125, 92);
            this.cmsSubTitle.Opening += new System.ComponentModel.CancelEventHandler(this.cmsSubTitle_Opening);
            // 
            // tsmiSubTitleFont
            // 
            this.tsmiSubTitleFont.Name = "tsmiSubTitleFont";
            this.tsmiSubTitleFont.Size = new System.Drawing.Size(124, 22);
            this.tsmiSubTitleFont.Text = "字体设置";
            this.tsmiSubTitleFont.Click += new System.EventHandler(this.tsmiSubTitleFont_Click);
            // 
            // tsmiSubTitleLayout
            // 
            this.tsmiSubTitleLayout.Name = "tsmiSubTitleLayout";
            this.tsmiSubTitleLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiSubTitleLayout.Text = "位置设置";
            this.tsmiSubTitleLayout.Click += new System.EventHandler(this.tsmiSubTitleLayout_Click);
            // 
            // tsmiSubTitleAutoLayout
            // 
            this.tsmiSubTitleAutoLayout.Name = "tsmiSubTitleAutoLayout";
            this.tsmiSubTitleAutoLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiSubTitleAutoLayout.Text = "恢复默认";
            this.tsmiSubTitleAutoLayout.Click += new System.EventHandler(this.tsmiSubTitleToDefaultLayout_Click);
            // 
            // tsmiSubTitleIsScroll
            // 
            this.tsmiSubTitleIsScroll.Name = "tsmiSubTitleIsScroll";
            this.tsmiSubTitleIsScroll.Size = new System.Drawing.Size(124, 22);
            this.tsmiSubTitleIsScroll.Text = "滚动";
            this.tsmiSubTitleIsScroll.Click += new System.EventHandler(this.tsmiSubTitleIsScroll_Click);
            // 
            // cmsLuckyItemTitle
            // 
            this.cmsLuckyItemTitle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLuckyItemTitleFont,
            this.tsmiLuckyItemTitleLayout,
            this.tsmiLuckyItemTitleEffect,
            this.tsmiLuckyItemTitleAutoLayout});
            this.cmsLuckyItemTitle.Name = "contextMenuStrip";
            this.cmsLuckyItemTitle.Size = new System.Drawing.Size(125, 92);
            // 
            // tsmiLuckyItemTitleFont
            // 
            this.tsmiLuckyItemTitleFont.Name = "tsmiLuckyItemTitleFont";
            this.tsmiLuckyItemTitleFont.Size = new System.Drawing.Size(124, 22);
            this.tsmiLuckyItemTitleFont.Text = "字体设置";
            this.tsmiLuckyItemTitleFont.Click += new System.EventHandler(this.tsmiLuckyItemTitleFont_Click);
            // 
            // tsmiLuckyItemTitleLayout
            // 
            this.tsmiLuckyItemTitleLayout.Name = "tsmiLuckyItemTitleLayout";
            this.tsmiLuckyItemTitleLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiLuckyItemTitleLayout.Text = "位置设置";
            this.tsmiLuckyItemTitleLayout.Click += new System.EventHandler(this.tsmiLuckyItemTitleLayout_Click);
            // 
            // tsmiLuckyItemTitleEffect
            // 
            this.tsmiLuckyItemTitleEffect.Name = "tsmiLuckyItemTitleEffect";
            this.tsmiLuckyItemTitleEffect.Size = new System.Drawing.Size(124, 22);
            this.tsmiLuckyItemTitleEffect.Text = "滚动效果";
            this.tsmiLuckyItemTitleEffect.Click += new System.EventHandler(this.tsmiLuckyItemTitleEffect_Click);
            // 
            // tsmiLuckyItemTitleAutoLayout
            // 
            this.tsmiLuckyItemTitleAutoLayout.Name = "tsmiLuckyItemTitleAutoLayout";
            this.tsmiLuckyItemTitleAutoLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiLuckyItemTitleAutoLayout.Text = "恢复默认";
            this.tsmiLuckyItemTitleAutoLayout.Click += new System.EventHandler(this.tsmiLuckyItemTitleAutoLayout_Click);
            // 
            // cmsButton
            // 
            this.cmsButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiButtonStyle,
            this.tsmiButtonLayout,
            this.tsmiButtonAutoLayout});
            this.cmsButton.Name = "contextMenuStrip";
            this.cmsButton.Size = new System.Drawing.Size(125, 70);
            // 
            // tsmiButtonStyle
            // 
            this.tsmiButtonStyle.DropDown = this.cmsButtonStyle;
            this.tsmiButtonStyle.Name = "tsmiButtonStyle";
            this.tsmiButtonStyle.Size = new System.Drawing.Size(124, 22);
            this.tsmiButtonStyle.Text = "按钮样式";
            this.tsmiButtonStyle.DropDownOpening += new System.EventHandler(this.tsmiButtonStyle_DropDownOpening);
            // 
            // cmsButtonStyle
            // 
            this.cmsButtonStyle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.cmsButtonStyle.Name = "contextMenuStrip";
            this.cmsButtonStyle.OwnerItem = this.tsmiButtonStyle;
            this.cmsButtonStyle.Size = new System.Drawing.Size(125, 26);
            this.cmsButtonStyle.Opening += new System.ComponentModel.CancelEventHandler(this.cmsButtonStyle_Opening);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItem1.Text = "默认样式";
            // 
            // tsmiButtonLayout
            // 
            this.tsmiButtonLayout.Name = "tsmiButtonLayout";
            this.tsmiButtonLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiButtonLayout.Text = "位置设置";
            this.tsmiButtonLayout.Click += new System.EventHandler(this.tsmiButtonLayout_Click);
            // 
            // tsmiButtonAutoLayout
            // 
            this.tsmiButtonAutoLayout.Name = "tsmiButtonAutoLayout";
            this.tsmiButtonAutoLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiButtonAutoLayout.Text = "恢复默认";
            this.tsmiButtonAutoLayout.Click += new System.EventHandler(this.tsmiButtonAutoLayout_Click);
            // 
            // cmsLuckyItemPicture
            // 
            this.cmsLuckyItemPicture.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLuckyItemPictureLayout,
            this.tsmiLuckyItemPictureAutoLayout});
            this.cmsLuckyItemPicture.Name = "contextMenuStrip";
            this.cmsLuckyItemPicture.Size = new System.Drawing.Size(125, 48);
            // 
            // tsmiLuckyItemPictureLayout
            // 
            this.tsmiLuckyItemPictureLayout.Name = "tsmiLuckyItemPictureLayout";
            this.tsmiLuckyItemPictureLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiLuckyItemPictureLayout.Text = "位置设置";
            this.tsmiLuckyItemPictureLayout.Click += new System.EventHandler(this.tsmiLuckyItemPictureLayout_Click);
            // 
            // tsmiLuckyItemPictureAutoLayout
            // 
            this.tsmiLuckyItemPictureAutoLayout.Name = "tsmiLuckyItemPictureAutoLayout";
            this.tsmiLuckyItemPictureAutoLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiLuckyItemPictureAutoLayout.Text = "恢复默认";
            this.tsmiLuckyItemPictureAutoLayout.Click += new System.EventHandler(this.tsmiLuckyItemPictureAutoLayout_Click);
            // 
            // cmsScrollArea
            // 
            this.cmsScrollArea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiScrollAreaFont,
            this.tsmiScrollAreaLayout,
            this.tsmiScrollAreaAutoLayout});
            this.cmsScrollArea.Name = "contextMenuStrip";
            this.cmsScrollArea.Size = new System.Drawing.Size(125, 70);
            // 
            // tsmiScrollAreaFont
            // 
            this.tsmiScrollAreaFont.Name = "tsmiScrollAreaFont";
            this.tsmiScrollAreaFont.Size = new System.Drawing.Size(124, 22);
            this.tsmiScrollAreaFont.Text = "字体设置";
            this.tsmiScrollAreaFont.Click += new System.EventHandler(this.tsmiScrollAreaFont_Click);
            // 
            // tsmiScrollAreaLayout
            // 
            this.tsmiScrollAreaLayout.Name = "tsmiScrollAreaLayout";
            this.tsmiScrollAreaLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiScrollAreaLayout.Text = "位置设置";
            this.tsmiScrollAreaLayout.Click += new System.EventHandler(this.tsmiScrollAreaLayout_Click);
            // 
            // tsmiScrollAreaAutoLayout
            // 
            this.tsmiScrollAreaAutoLayout.Name = "tsmiScrollAreaAutoLayout";
            this.tsmiScrollAreaAutoLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiScrollAreaAutoLayout.Text = "恢复默认";
            this.tsmiScrollAreaAutoLayout.Click += new System.EventHandler(this.tsmiScrollAreaAutoLayout_Click);
            // 
            // cmsResultArea
            // 
            this.cmsResultArea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiResultAreaCaptionFont,
            this.tsmiResultAreaNameFont,
            this.tsmiResultAreaLayout,
            this.tsmiResultEffect,
            this.tsmiResultAreaAutoLayout});
            this.cmsResultArea.Name = "contextMenuStrip";
            this.cmsResultArea.Size = new System.Drawing.Size(125, 114);
            // 
            // tsmiResultAreaCaptionFont
            // 
            this.tsmiResultAreaCaptionFont.Name = "tsmiResultAreaCaptionFont";
            this.tsmiResultAreaCaptionFont.Size = new System.Drawing.Size(124, 22);
            this.tsmiResultAreaCaptionFont.Text = "标题字体";
            this.tsmiResultAreaCaptionFont.Click += new System.EventHandler(this.tsmiResultAreaCaptionFont_Click);
            // 
            // tsmiResultAreaNameFont
            // 
            this.tsmiResultAreaNameFont.Name = "tsmiResultAreaNameFont";
            this.tsmiResultAreaNameFont.Size = new System.Drawing.Size(124, 22);
            this.tsmiResultAreaNameFont.Text = "姓名字体";
            this.tsmiResultAreaNameFont.Click += new System.EventHandler(this.tsmiResultAreaNameFont_Click);
            // 
            // tsmiResultAreaLayout
            // 
            this.tsmiResultAreaLayout.Name = "tsmiResultAreaLayout";
            this.tsmiResultAreaLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiResultAreaLayout.Text = "位置设置";
            this.tsmiResultAreaLayout.Click += new System.EventHandler(this.tsmiResultAreaLayout_Click);
            // 
            // tsmiResultEffect
            // 
            this.tsmiResultEffect.Name = "tsmiResultEffect";
            this.tsmiResultEffect.Size = new System.Drawing.Size(124, 22);
            this.tsmiResultEffect.Text = "滚动效果";
            this.tsmiResultEffect.Click += new System.EventHandler(this.tsmiResultEffect_Click);
            // 
            // tsmiResultAreaAutoLayout
            // 
            this.tsmiResultAreaAutoLayout.Name = "tsmiResultAreaAutoLayout";
            this.tsmiResultAreaAutoLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiResultAreaAutoLayout.Text = "恢复默认";
            this.tsmiResultAreaAutoLayout.Click += new System.EventHandler(this.tsmiResultAreaAutoLayout_Click);
            // 
            // cmsTimeArea
            // 
            this.cmsTimeArea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTimeAreaFont,
            this.tsmiTimeAreaLayout,
            this.tsmiTimeAreaAutoLayout});
            this.cmsTimeArea.Name = "contextMenuStrip";
            this.cmsTimeArea.Size = new System.Drawing.Size(125, 70);
            // 
            // tsmiTimeAreaFont
            // 
            this.tsmiTimeAreaFont.Name = "tsmiTimeAreaFont";
            this.tsmiTimeAreaFont.Size = new System.Drawing.Size(124, 22);
            this.tsmiTimeAreaFont.Text = "字体设置";
            this.tsmiTimeAreaFont.Click += new System.EventHandler(this.tsmiTimeAreaFont_Click);
            // 
            // tsmiTimeAreaLayout
            // 
            this.tsmiTimeAreaLayout.Name = "tsmiTimeAreaLayout";
            this.tsmiTimeAreaLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiTimeAreaLayout.Text = "位置设置";
            this.tsmiTimeAreaLayout.Click += new System.EventHandler(this.tsmiTimeAreaLayout_Click);
            // 
            // tsmiTimeAreaAutoLayout
            // 
            this.tsmiTimeAreaAutoLayout.Name = "tsmiTimeAreaAutoLayout";
            this.tsmiTimeAreaAutoLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiTimeAreaAutoLayout.Text = "恢复默认";
            this.tsmiTimeAreaAutoLayout.Click += new System.EventHandler(this.tsmiTimeAreaAutoLayout_Click);
            // 
            // cmsResultInOverArea
            // 
            this.cmsResultInOverArea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiResultInOverAreaCaptionFont,
            this.tsmiResultInOverAreaNameFont,
            this.tsmiResultInOverAreaLayout,
            this.tsmiResultInOverEffect,
            this.tsmiResultInOverAreaAutoLayout});
            this.cmsResultInOverArea.Name = "contextMenuStrip";
            this.cmsResultInOverArea.Size = new System.Drawing.Size(125, 114);
            // 
            // tsmiResultInOverAreaCaptionFont
            // 
            this.tsmiResultInOverAreaCaptionFont.Name = "tsmiResultInOverAreaCaptionFont";
            this.tsmiResultInOverAreaCaptionFont.Size = new System.Drawing.Size(124, 22);
            this.tsmiResultInOverAreaCaptionFont.Text = "标题字体";
            this.tsmiResultInOverAreaCaptionFont.Click += new System.EventHandler(this.tsmiResultInOverAreaCaptionFont_Click);
            // 
            // tsmiResultInOverAreaNameFont
            // 
            this.tsmiResultInOverAreaNameFont.Name = "tsmiResultInOverAreaNameFont";
            this.tsmiResultInOverAreaNameFont.Size = new System.Drawing.Size(124, 22);
            this.tsmiResultInOverAreaNameFont.Text = "姓名字体";
            this.tsmiResultInOverAreaNameFont.Click += new System.EventHandler(this.tsmiResultInOverAreaNameFont_Click);
            // 
            // tsmiResultInOverAreaLayout
            // 
            this.tsmiResultInOverAreaLayout.Name = "tsmiResultInOverAreaLayout";
            this.tsmiResultInOverAreaLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiResultInOverAreaLayout.Text = "位置设置";
            this.tsmiResultInOverAreaLayout.Click += new System.EventHandler(this.tsmiResultInOverAreaLayout_Click);
            // 
            // tsmiResultInOverEffect
            // 
            this.tsmiResultInOverEffect.Name = "tsmiResultInOverEffect";
            this.tsmiResultInOverEffect.Size = new System.Drawing.Size(124, 22);
            this.tsmiResultInOverEffect.Text = "滚动效果";
            this.tsmiResultInOverEffect.Click += new System.EventHandler(this.tsmiResultInOverEffect_Click);
            // 
            // tsmiResultInOverAreaAutoLayout
            // 
            this.tsmiResultInOverAreaAutoLayout.Name = "tsmiResultInOverAreaAutoLayout";
            this.tsmiResultInOverAreaAutoLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiResultInOverAreaAutoLayout.Text = "恢复默认";
            this.tsmiResultInOverAreaAutoLayout.Click += new System.EventHandler(this.tsmiResultInOverAreaAutoLayout_Click);
            // 
            // cmsLogo
            // 
            this.cmsLogo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLogoLayout,
            this.tsmiLogoAutoLayout});
            this.cmsLogo.Name = "contextMenuStrip";
            this.cmsLogo.Size = new System.Drawing.Size(125, 48);
            // 
            // tsmiLogoLayout
            // 
            this.tsmiLogoLayout.Name = "tsmiLogoLayout";
            this.tsmiLogoLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiLogoLayout.Text = "位置设置";
            this.tsmiLogoLayout.Click += new System.EventHandler(this.tsmiLogoLayout_Click);
            // 
            // tsmiLogoAutoLayout
            // 
            this.tsmiLogoAutoLayout.Name = "tsmiLogoAutoLayout";
            this.tsmiLogoAutoLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiLogoAutoLayout.Text = "恢复默认";
            this.tsmiLogoAutoLayout.Click += new System.EventHandler(this.tsmiLogoAutoLayout_Click);
            // 
            // cmsCustomImage
            // 
            this.cmsCustomImage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCustomLayout,
            this.tsmiCustomAutoLayout});
            this.cmsCustomImage.Name = "cmsLogo";
            this.cmsCustomImage.Size = new System.Drawing.Size(125, 48);
            // 
            // tsmiCustomLayout
            // 
            this.tsmiCustomLayout.Name = "tsmiCustomLayout";
            this.tsmiCustomLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiCustomLayout.Text = "位置设置";
            this.tsmiCustomLayout.Click += new System.EventHandler(this.tsmiCustomLayout_Click);
            // 
            // tsmiCustomAutoLayout
            // 
            this.tsmiCustomAutoLayout.Name = "tsmiCustomAutoLayout";
            this.tsmiCustomAutoLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiCustomAutoLayout.Text = "恢复默认";
            this.tsmiCustomAutoLayout.Click += new System.EventHandler(this.tsmiCustomAutoLayout_Click);
            // 
            // cmsDesctriptionTitle
            // 
            this.cmsDesctriptionTitle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDescriptionTitleFont,
            this.tsmiDescriptionTitleLayout,
            this.tsmiDescriptionTitleAutoLayout});
            this.cmsDesctriptionTitle.Name = "contextMenuStrip";
            this.cmsDesctriptionTitle.Size = new System.Drawing.Size(125, 70);
            // 
            // tsmiDescriptionTitleFont
            // 
            this.tsmiDescriptionTitleFont.Name = "tsmiDescriptionTitleFont";
            this.tsmiDescriptionTitleFont.Size = new System.Drawing.Size(124, 22);
            this.tsmiDescriptionTitleFont.Text = "字体设置";
            this.tsmiDescriptionTitleFont.Click += new System.EventHandler(this.tsmiDescriptionTitleFont_Click);
            // 
            // tsmiDescriptionTitleLayout
            // 
            this.tsmiDescriptionTitleLayout.Name = "tsmiDescriptionTitleLayout";
            this.tsmiDescriptionTitleLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiDescriptionTitleLayout.Text = "位置设置";
            this.tsmiDescriptionTitleLayout.Click += new System.EventHandler(this.tsmiDescriptionTitleLayout_Click);
            // 
            // tsmiDescriptionTitleAutoLayout
            // 
            this.tsmiDescriptionTitleAutoLayout.Name = "tsmiDescriptionTitleAutoLayout";
            this.tsmiDescriptionTitleAutoLayout.Size = new System.Drawing.Size(124, 22);
            this.tsmiDescriptionTitleAutoLayout.Text = "恢复默认";
            this.tsmiDescriptionTitleAutoLayout.Click += new System.EventHandler(this.tsmiDescriptionTitleAutoLayout_Click);
            // 
            // tsmiShowController
            // 
            this.tsmiShowController.Name = "tsmiShowController";
            this.tsmiShowController.Size = new System.Drawing.Size(136, 22);
            this.tsmiShowController.Text = "显示控制面板";
            this.tsmiShowController.Click += new System.EventHandler(this.tsmiShowController_Click);
            // 
            // tsmiShowTaskBar
            // 
            this.tsmiShowTaskBar.Name = "tsmiShowTaskBar";
            this.tsmiShowTaskBar.Size = new System.Drawing.Size(136, 22);
            this.tsmiShowTaskBar.Text = "显示任务栏";
            this.tsmiShowTaskBar.Click += new System.EventHandler(this.tsmiShowTaskBar_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(133, 6);
            // 
            // tsmiResult
            // 
            this.tsmiResult.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiShowOrHideResult,
            this.tsmiResultStopScroll});
            this.tsmiResult.Name = "tsmiResult";
            this.tsmiResult.Size = new System.Drawing.Size(136, 22);
            this.tsmiResult.Text = "中奖结果";
            // 
            // tsmiShowOrHideResult
            // 
            this.tsmiShowOrHideResult.Name = "tsmiShowOrHideResult";
            this.tsmiShowOrHideResult.Size = new System.Drawing.Size(124, 22);
            this.tsmiShowOrHideResult.Text = "显示结果";
            this.tsmiShowOrHideResult.Click += new System.EventHandler(this.tsmiShowOrHideResult_Click);
            // 
            // tsmiResultStopScroll
            // 
            this.tsmiResultStopScroll.Name = "tsmiResultStopScroll";
            this.tsmiResultStopScroll.Size = new System.Drawing.Size(124, 22);
            this.tsmiResultStopScroll.Text = "停止滚动";
            this.tsmiResultStopScroll.Click += new System.EventHandler(this.tsmiResultStopScroll_Click);
            // 
            // tsmiMusic
            // 
            this.tsmiMusic.Name = "tsmiMusic";
            this.tsmiMusic.Size = new System.Drawing.Size(136, 22);
            this.tsmiMusic.Text = "背景音乐";
            this.tsmiMusic.Click += new System.EventHandler(this.tsmiMusic_Click);
            // 
            // tsmiMinisize
            // 
            this.tsmiMinisize.Name = "tsmiMinisize";
            this.tsmiMinisize.Size = new System.Drawing.Size(136, 22);
            this.tsmiMinisize.Text = "最小化";
            this.tsmiMinisize.Click += new System.EventHandler(this.tsmiMinisize_Click);
            // 
            // tsmiWindowShow
            // 
            this.tsmiWindowShow.Name = "tsmiWindowShow";
            this.tsmiWindowShow.Size = new System.Drawing.Size(136, 22);
            this.tsmiWindowShow.Text = "全屏显示";
            this.tsmiWindowShow.Click += new System.EventHandler(this.tsmiWindowShow_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(133, 6);
            // 
            // tsmiLogin
            // 
            this.tsmiLogin.Name = "tsmiLogin";
            this.tsmiLogin.Size = new System.Drawing.Size(136, 22);
            this.tsmiLogin.Text = "用户登入";
            this.tsmiLogin.Click += new System.EventHandler(this.tsmiLogin_Click);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(136, 22);
            this.tsmiExit.Text = "退出系统";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiShowController,
            this.tsmiShowTaskBar,
            this.tsmiShowHelp,
            this.toolStripSeparator3,
            this.tsmiResult,
            this.tsmiMusic,
            this.tsmiMinisize,
            this.tsmiWindowShow,
            this.toolStripMenuItem2,
            this.tsmiLogin,
            this.tsmiExit});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(137, 214);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            this.contextMenuStrip.Opened += new System.EventHandler(this.contextMenuStrip_Opened);
            this.contextMenuStrip.MouseCaptureChanged += new System.EventHandler(this.contextMenuStrip_MouseCaptureChanged);
            this.contextMenuStrip.MouseLeave += new System.EventHandler(this.contextMenuStrip_MouseLeave);
            // 
            // tsmiShowHelp
            // 
            this.tsmiShowHelp.Name = "tsmiShowHelp";
            this.tsmiShowHelp.Size = new System.Drawing.Size(136, 22);
            this.tsmiShowHelp.Text = "显示帮助按钮";
            this.tsmiShowHelp.Click += new System.EventHandler(this.tsmiShowHelp_Click);
            // 
            // cmsHelp
            // 
            this.cmsHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiViewHelp,
            this.tsmiQuestion,
            this.tsmiWorkOrder,
            this.tsmiContact});
            this.cmsHelp.Name = "contextMenuStrip";
            this.cmsHelp.Size = new System.Drawing.Size(201, 92);
            // 
            // tsmiViewHelp
            // 
            this.tsmiViewHelp.Name = "tsmiViewHelp";
            this.tsmiViewHelp.Size = new System.Drawing.Size(200, 22);
            this.tsmiViewHelp.Text = "查看帮助文档";
            this.tsmiViewHelp.Click += new System.EventHandler(this.tsmiViewHelp_Click);
            // 
            // tsmiQuestion
            // 
            this.tsmiQuestion.Name = "tsmiQuestion";
            this.tsmiQuestion.Size = new System.Drawing.Size(200, 22);
            this.tsmiQuestion.Text = "常见问题";
            this.tsmiQuestion.Click += new System.EventHandler(this.tsmiQuestion_Click);
            // 
            // tsmiWorkOrder
            // 
            this.tsmiWorkOrder.Name = "tsmiWorkOrder";
            this.tsmiWorkOrder.Size = new System.Drawing.Size(200, 22);
            this.tsmiWorkOrder.Text = "提交工单";
            this.tsmiWorkOrder.Click += new System.EventHandler(this.tsmiWorkOrder_Click);
            // 
            // tsmiContact
            // 
            this.tsmiContact.Name = "tsmiContact";
            this.tsmiContact.Size = new System.Drawing.Size(200, 22);
            this.tsmiContact.Text = "联系我们";
            this.tsmiContact.Click += new System.EventHandler(this.tsmiContact_Click);
            // 
            // panelBody
            // 
            this.panelBody.AutoSize = true;
            this.panelBody.BackColor = System.Drawing.SystemColors.Control;
            this.panelBody.Controls.Add(this.btnBuyOffical);
            this.panelBody.Controls.Add(this.btnNeedHelp);
            this.panelBody.Controls.Add(this.btnExitDesignMode);
            this.panelBody.Location = new System.Drawing.Point(24, 12);
            this.panelBody.Name = "panelBody";
            this.panelBody.Size = new System.Drawing.Size(459, 267);
            this.panelBody.TabIndex = 0;
            this.panelBody.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBody_Paint);
            this.panelBody.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelBody_MouseClick);
            this.panelBody.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBody_MouseDown);
            this.panelBody.MouseHover += new System.EventHandler(this.panelBody_MouseHover);
            this.panelBody.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelBody_MouseMove);
            this.panelBody.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelBody_MouseUp);
            this.panelBody.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.panelBody_PreviewKeyDown);
            // 
            // btnBuyOffical
            // 
            this.btnBuyOffical.FlatAppearance.BorderSize = 0;
            this.btnBuyOffical.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuyOffical.Image = ((System.Drawing.Image)(resources.GetObject("btnBuyOffical.Image")));
            this.btnBuyOffical.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBuyOffical.Location = new System.Drawing.Point(24, 199);
            this.btnBuyOffical.Name = "btnBuyOffical";
            this.btnBuyOffical.Size = new System.Drawing.Size(80, 23);
            this.btnBuyOffical.TabIndex = 101;
            this.btnBuyOffical.Text = "&1:购买";
            this.btnBuyOffical.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBuyOffical.UseVisualStyleBackColor = true;
            this.btnBuyOffical.Visible = false;
            this.btnBuyOffical.Click += new System.EventHandler(this.btnBuyOffical_Click);
            // 
            // btnNeedHelp
            // 
            this.btnNeedHelp.FlatAppearance.BorderSize = 0;
            this.btnNeedHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNeedHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnNeedHelp.Image")));
            this.btnNeedHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNeedHelp.Location = new System.Drawing.Point(15, 228);
            this.btnNeedHelp.Name = "btnNeedHelp";
            this.btnNeedHelp.Size = new System.Drawing.Size(26, 23);
            this.btnNeedHelp.TabIndex = 100;
            this.btnNeedHelp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNeedHelp.UseVisualStyleBackColor = true;
            this.btnNeedHelp.Visible = false;
            this.btnNeedHelp.Click += new System.EventHandler(this.btnNeedHelp_Click);
            this.btnNeedHelp.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnNeedHelp_PreviewKeyDown);
            // 
            // btnExitDesignMode
            // 
            this.btnExitDesignMode.Image = ((System.Drawing.Image)(resources.GetObject("btnExitDesignMode.Image")));
            this.btnExitDesignMode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExitDesignMode.Location = new System.Drawing.Point(3, 3);
            this.btnExitDesignMode.Name = "btnExitDesignMode";
            this.btnExitDesignMode.Size = new System.Drawing.Size(101, 23);
            this.btnExitDesignMode.TabIndex = 0;
            this.btnExitDesignMode.Text = "退出设计模式";
            this.btnExitDesignMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExitDesignMode.UseVisualStyleBackColor = true;
            this.btnExitDesignMode.Visible = false;
            this.btnExitDesignMode.Click += new System.EventHandler(this.btnExitDesignMode_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(511, 308);
            this.Controls.Add(this.panelBody);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TX抽奖机 v1.0";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.Move += new System.EventHandler(this.MainForm_Move);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.MainForm_PreviewKeyDown);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.cmsTitle.ResumeLayout(false);
            this.cmsSubTitle.ResumeLayout(false);
            this.cmsLuckyItemTitle.ResumeLayout(false);
            this.cmsButton.ResumeLayout(false);
            this.cmsButtonStyle.ResumeLayout(false);
            this.cmsLuckyItemPicture.ResumeLayout(false);
            this.cmsScrollArea.ResumeLayout(false);
            this.cmsResultArea.ResumeLayout(false);
            this.cmsTimeArea.ResumeLayout(false);
            this.cmsResultInOverArea.ResumeLayout(false);
            this.cmsLogo.ResumeLayout(false);
            this.cmsCustomImage.ResumeLayout(false);
            this.cmsDesctriptionTitle.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.cmsHelp.ResumeLayout(false);
            this.panelBody.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        /// <summary>
        /// Field initializers run before this body, so formController and formSchemaSetting already
        /// exist when their ParentForm is set; the form registers itself globally before its
        /// controls are built.
        /// </summary>
        public MainForm()
        {
            // Starting the action clock now means a click within 500 ms of opening is ignored by
            // DoAction1.
            this.dtLastAction = DateTime.Now;
            Global.Instance.mainForm = this;
            formController.ParentForm = this;
            formSchemaSetting.ParentForm = this;
            InitializeComponent();
        }
        /// <summary>
        /// Time of the last accepted DoAction1; clicks or keys arriving within 500 ms of it are
        /// dropped.
        /// </summary>
        public DateTime dtLastAction;

        /// <summary>
        /// Runs DownloadAndStartUpdate on its own thread after the window has closed.
        /// </summary>
        SingleThreadManager stmUpdate = new SingleThreadManager();
        /// <summary>
        /// Secondary windows are created once along with this form and reused; ShowForm toggles
        /// their visibility rather than creating new ones, and MainForm_FormClosed closes them all.
        /// </summary>
        ControllerForm formController = new ControllerForm();
        SystemSettingForm formSystemSetting = new SystemSettingForm();
        NameManageForm formNameManager = new NameManageForm();
        SceneSettingForm2 formSchemaSetting = new SceneSettingForm2();
        DesignForm formDesign = new DesignForm();
        /// <summary>
        /// Requests an update download at shutdown; it is read only in MainForm_FormClosed.
        /// </summary>
        public bool isLaunchUpdate = false;

        private void panelBody_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// The activation message is raised here rather than in UserLogin, and the flag is cleared
        /// before the modal box opens, so later ticks that fire while the box is up do not show it
        /// a second time.
        /// </summary>
        private void timerDraw_Tick(object sender, EventArgs e)
        {
            Mp3Manager.Instance.CheckAsynPlay();
            if (isShowRegTip)
            {
                isShowRegTip = false;
                MessageBox.Show("用户激活完成！");
            }
        }

        /// <summary>
        /// The order matters: the manager is initialized before the timers start drawing, the saved
        /// geometry and full-screen flag are applied while the form is hidden, and the scheme is
        /// loaded and data preloaded before the form is shown. Only then do the panel task, the
        /// task manager and the print manager start. loadOver is set last, so ShowOrHideDesignForm
        /// can finally place the design bar.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Manager.Instance.Init();
            // KeyPreview lets the form's KeyDown see keys before the focused control does, so
            // shortcuts work wherever focus is.
            this.KeyPreview = true;
            timerDraw.Start();
            timerPaint.Start();

            // An empty database key gets a default value, which is stored back through Setting.
            if (string.IsNullOrEmpty(Setting.DBKey))
            {
                Setting.DBKey = "1";
            }

            // Default scheme and scene file names are written back to config, so later runs and
            // tsmiBegin_Click read the same names.
            string lastSchemaFile = Obremex.CommonLib.App.Global.config.getValue("LastSchemaFile");
            if (string.IsNullOrEmpty(lastSchemaFile))
            {
                lastSchemaFile = "scheme_lottery_default.json";
                Obremex.CommonLib.App.Global.config.setValue("LastSchemaFile", lastSchemaFile, true);
            }
            string lastSceneFile = Obremex.CommonLib.App.Global.config.getValue("SceneSchemaFile");
            if (string.IsNullOrEmpty(lastSceneFile))
            {
                lastSceneFile = "secene_lottery_CN_default.json";
                Obremex.CommonLib.App.Global.config.setValue("SceneSchemaFile", lastSceneFile, true);
            }
            this.Visible = false;
            // Any FullScreen setting other than "0", including no stored value at all, starts the
            // window in full screen.
            SchemaManager.Instance.IsFullScreen = Setting.get_setting_value("FullScreen") == "0" ? false : true;
            // The saved position and size are restored first, so the screen passed to ResizeForm
            // is the one the window was last on.
            change_window();
            Screen screen = Screen.FromPoint(new Point(this.Left, this.Top));
            this.ResizeForm(screen);
            // The design bar is semi-transparent and owned by this form, so it stays above the
            // form and minimizes along with it.
            formDesign.Opacity = 0.7;
            formDesign.ParentForm = this;
            this.AddOwnedForm(formDesign);

            SchemaManager.Instance.ReLoad(lastSchemaFile);
            Manager.Instance.PreLoadData();
            this.Visible = true;

            SchemaManager.Instance.LaunchTask(panelBody);
            this.Activate();

            TaskManager.Instance.LaunchTask(this);
            PrintManager.Instance.LaunchTask(this);

            // Without a loaded config file there are no saved positions, so the scheme lays itself
            // out for the current window size.
            if (!Obremex.CommonLib.App.Global.config.IsLoaded())
            {
                Global.CurSchema.AutoLayout(this.Width, this.Height);
            }

            loadOver = true;

            this.ShowOrHideDesignForm();
        }

        /// <summary>
        /// Each resize reapplies the whole ResizeForm logic for the screen that contains the
        /// top-left corner; MainForm_Move does the same, so moving to another monitor refits the
        /// canvas to that monitor.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            Screen screen = Screen.FromPoint(new Point(this.Left, this.Top));
            this.ResizeForm(screen);
        }

        /// <summary>
        /// In full screen, fits the form and panel to the given screen; in windowed mode, fits them
        /// to the window and saves the window's geometry. Either way it resets the drawing canvas
        /// to the new size. It also flags an automatic relayout when the screen resolution differs
        /// from the stored one; timerPaint_Tick performs that relayout and calls this method again.
        /// </summary>
        public void ResizeForm(Screen screen)
        {
            if (SchemaManager.Instance.IsFullScreen)
            {
                // A maximized window must return to Normal before its Bounds can be set to the
                // screen rectangle.
                if (this.WindowState == FormWindowState.Maximized)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                this.FormBorderStyle = FormBorderStyle.None;
            }
            else
            {
                // Maximized and minimized windows keep their state; any other state is forced to
                // Normal.
                if (this.WindowState != FormWindowState.Maximized && this.WindowState != FormWindowState.Minimized)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                this.FormBorderStyle = FormBorderStyle.Sizable;
            }
            if (SchemaManager.Instance.IsFullScreen)
            {
                // Example: a 1920×1080 screen at X=1920 gives form bounds (1920,0,1920,1080),
                // while the panel and canvas get (0,0,1920,1080) because they are relative to the
                // form.
                this.Bounds = screen.Bounds;
                this.DesktopLocation = new Point(screen.Bounds.X, screen.Bounds.Y);
                this.panelBody.Bounds = new Rectangle(0, 0, screen.Bounds.Width, screen.Bounds.Height);
                Manager.Instance.ResetCanvas(new Rectangle(0, 0, screen.Bounds.Width, screen.Bounds.Height), this.panelBody);
            }
            else
            {
                // Position is captured only in the Normal state, so coordinates of a minimized or
                // maximized window are never stored as the window's place.
                if (this.WindowState == FormWindowState.Normal)
                {
                    // Offsets are relative to the screen: a window at Left 2020 on a screen
                    // starting at X 1920 stores 100.
                    last_form_left = this.Left - screen.Bounds.X;
                    last_form_top = this.Top - screen.Bounds.Y;
                    // A window partly past the screen's left edge is stored at offset 0.
                    if (last_form_left < 0)
                    {
                        last_form_left = 0;
                    }
                    if (last_form_left > screen.Bounds.Right)
                    {
                        last_form_left = screen.Bounds.Width / 2;
                    }
                }
                // Written on every resize and move, and read back by change_window at start-up and
                // when leaving full screen.
                Setting.set_setting("LastWindowLeft", last_form_left.ToString());
                Setting.set_setting("LastWindowTop", last_form_top.ToString());
                Setting.set_setting("LastWindowWidth", this.Bounds.Width.ToString());
                Setting.set_setting("LastWindowHeight", this.Bounds.Height.ToString());

                this.panelBody.Bounds = new Rectangle(0, 0, this.Bounds.Width, this.Bounds.Height);
                // The scheme manager keeps the panel's area in screen coordinates.
                SchemaManager.Instance.Bounds = this.RectangleToScreen(this.panelBody.Bounds);
                Manager.Instance.ResetCanvas(new Rectangle(0, 0, this.Bounds.Width, this.Bounds.Height), this.panelBody);
            }
            // The resolution key looks like "1920_1080". A missing or different stored key sets
            // isNeedAutoLaylout, and timerPaint_Tick stores the new key after relaying out, so the
            // flag is not raised again for the same screen.
            string str_resolution = string.Format("{0}_{1}", screen.Bounds.Width, screen.Bounds.Height);
            string last_resolution = Setting.get_setting_value(Setting.KEY_RESOLUTION);
            if (string.IsNullOrEmpty(last_resolution))
            {
                isNeedAutoLaylout = true;
            }
            else
            {
                if (str_resolution != last_resolution)
                {
                    isNeedAutoLaylout = true;
                }
            }

            // Keeps the design bar attached to the bottom of the resized window.
            this.ResizeDesignForm();
            this.Activate();
        }
        private void MainForm_MouseClick(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// A left click stops a scrolling result overlay and, outside design mode, triggers
        /// DoAction1 when the pointer is over the draw button. A right click in design mode opens
        /// the menu of the first element under the pointer, tested in a fixed priority order, and
        /// falls back to the general menu. Outside design mode a right click always opens the
        /// general menu.
        /// </summary>
        private void panelBody_MouseClick(object sender, MouseEventArgs e)
        {
            // The mouse-up that ends a button drag also raises a click; returning here keeps that
            // drag from firing a draw action or opening a menu.
            if (SchemaManager.Instance.CurrentSchema.Button.IsDraging)
            {
                return;
            }

            switch (e.Button)
            {
                case MouseButtons.Left:

                    // This runs before the design-mode check, so a left click toggles result
                    // scrolling in design mode too.
                    SchemaManager.Instance.NewResultScene.SwitchStop();
                    if (Manager.Instance.IsDesignMode)
                    {
                        return;
                    }
                    // Hit tests use Control.MousePosition, a screen coordinate, not e.Location.
                    if (Manager.Instance.IsInButton(Control.MousePosition))
                    {
                        DoAction1();
                    }

                    break;
                case MouseButtons.Right:

                    if (Manager.Instance.IsDesignMode)
                    {
                        if (Manager.Instance.IsInTitle(Control.MousePosition))
                        {
                            cmsTitle.Show(Control.MousePosition);
                        }
                        else if (Manager.Instance.IsInSubTitle(Control.MousePosition))
                        {
                            cmsSubTitle.Show(Control.MousePosition);
                        }
                        else if (Manager.Instance.IsInLogo(Control.MousePosition))
                        {
                            this.cmsLogo.Show(Control.MousePosition);
                        }
                        else if (Manager.Instance.IsInCustomImage(Control.MousePosition))
                        {
                            this.cmsCustomImage.Show(Control.MousePosition);
                        }
                        else if (Manager.Instance.IsInButton(Control.MousePosition))
                        {
                            cmsButton.Show(Control.MousePosition);
                        }
                        else if (Manager.Instance.IsInTimeArea(Control.MousePosition))
                        {
                            cmsTimeArea.Show(Control.MousePosition);
                        }
                        else if (SchemaManager.Instance.IsShowResult)
                        {
                            if (Manager.Instance.IsInResultInOverArea(Control.MousePosition))
                            {
                                cmsResultInOverArea.Show(Control.MousePosition);
                            }
                            else
                            {
                                this.contextMenuStrip.Show(Control.MousePosition);
                            }
                        }
                        else
                        {
                            if (Manager.Instance.IsInLucktItemTitle(Control.MousePosition))
                            {
                                this.cmsLuckyItemTitle.Show(Control.MousePosition);

                            }
                            else if (Manager.Instance.IsInLucktItemDescriptionTitle(Control.MousePosition))
                            {
                                this.cmsDesctriptionTitle.Show(Control.MousePosition);

                            }
                            else if (Manager.Instance.IsInLucktItemImage(Control.MousePosition))
                            {
                                this.cmsLuckyItemPicture.Show(Control.MousePosition);
                            }
                            else if (Manager.Instance.IsInScrollArea(Control.MousePosition))
                            {
                                this.cmsScrollArea.Show(Control.MousePosition);
                            }
                            else if (Manager.Instance.IsInResultArea(Control.MousePosition))
                            {
                                this.cmsResultArea.Show(Control.MousePosition);
                            }
                            else
                            {
                                this.contextMenuStrip.Show(Control.MousePosition);
                            }

                        }
                    }
                    else
                    {
                        this.contextMenuStrip.Show(Control.MousePosition);
                    }
                    break;
            }
        }

        /// <summary>
        /// Stops a running draw: StopStepCount resets to 0 and IsGenerateResult asks the item to
        /// produce winners as it winds down. It does nothing while results are displayed, warns
        /// when no draw has started, and ignores items that are not Running, so pressing the stop
        /// key again changes nothing.
        /// </summary>
        public void Stop()
        {
            if (SchemaManager.Instance.IsShowResult)
            {
                return;
            }
            if (Global.CurSchema.CurrentLuckyItem == null)
            {
                MessageBox.Show("尚未开始抽奖!");
                return;
            }

            if (Global.CurSchema.CurrentLuckyItem.Status == LuckyRunStatus.Running)
            {
                Global.CurSchema.CurrentLuckyItem.StopStepCount = 0;
                Global.CurSchema.CurrentLuckyItem.IsGenerateResult = true;
                Global.CurSchema.CurrentLuckyItem.Status = LuckyRunStatus.Stop;
                Obremex.CommonLib.App.Log.OutputDebug("停止抽奖");

            }

        }
        /// <summary>
        /// Advances the draw by one step. With no current item it starts the session through
        /// BeginLucky and moves to the first item. A Plan item starts running with scroll music and
        /// freshly generated display names. A stopped item has its winners confirmed and then
        /// either moves on, finishes with exported results, or is left to SchemaManager.Next.
        /// Running and Over items are left alone, so Stop is the only way out of Running.
        /// </summary>
        public void Next()
        {
            if (SchemaManager.Instance.IsShowResult)
            {
                return;
            }

            if (Global.CurSchema.CurrentLuckyItem == null)
            {
                // Music is paused before BeginLucky; if BeginLucky fails, the method returns with
                // the music still paused.
                Mp3Manager.Instance.Pause();
                if (!SchemaManager.Instance.BeginLucky())
                {
                    return;
                }
                SchemaManager.Instance.Next();
                // Each step that changes the draw state asks the task manager to refresh its
                // cache.
                TaskManager.Instance.call_update_cache();
                return;
            }

            LuckyItem cur_li = Global.CurSchema.CurrentLuckyItem;
            if (cur_li.Status == LuckyRunStatus.Over)
            {
                return;
            }
            if (cur_li.Status == LuckyRunStatus.Running)
            {
                return;
            }

            switch (cur_li.Status)
            {
                // Only Plan and Stop reach this switch, because Over and Running returned above.
                case LuckyRunStatus.Plan:

                    // Scroll music lives under config\music\scroll in the program folder and is
                    // picked by the scheme's ScrollStartMusic name.
                    string musicFile1 = string.Format(@"{0}\config\music\scroll\{1}", Application.StartupPath,
                                                    Global.CurSchema.ScrollStartMusic.Name);
                    Mp3Manager.Instance.AsynPlay(musicFile1, true);
                    cur_li.Status = LuckyRunStatus.Running;
                    // The names to scroll are prepared at the moment the item starts running.
                    Global.CurSchema.CurrentLuckyItem.pre_generate_show_names();
                    break;

                case LuckyRunStatus.Stop:
                    Obremex.CommonLib.App.Log.OutputInfo("获奖人确认:" + cur_li.Title.Caption);
                    // Winners are confirmed here by the item's title caption, whereas
                    // DoAppendAction confirms by item number.
                    BLL.Goal.confirm(cur_li.Title.Caption);
                    // When IsOver is false, only SchemaManager.Next is called and the item's
                    // status is not changed here.
                    if (cur_li.IsOver)
                    {
                        if (SchemaManager.Instance.HasNextLuckyItem())
                        {
                            cur_li.Status = LuckyRunStatus.Over;
                            SchemaManager.Instance.Next();
                            if (SchemaManager.Instance.CurrentSchema.CurrentLuckyItem != null)
                            {
                                string musicFile = string.Format(@"{0}\config\music\scroll\{1}", Application.StartupPath,
                                                                Global.CurSchema.ScrollStartMusic.Name);
                                Mp3Manager.Instance.AsynPlay(musicFile, true);
                            }
                            else
                            {
                                string musicFile = string.Format(@"{0}\config\music\scroll\{1}", Application.StartupPath,
                                                      Global.CurSchema.ScrollStartMusic.Name);

                                Mp3Manager.Instance.AsynPlay(musicFile, true);
                            }
                        }
                        else
                        {
                            // Answering No returns before the status change and the cache update,
                            // so the item stays in Stop and the same question comes back on the
                            // next action.
                            if (MessageBox.Show("本场景抽奖已经完毕，是否打开抽奖结果？", "",
                                                           MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                return;
                            }
                            cur_li.Status = LuckyRunStatus.Over;
                            // The Excel file is written without being opened, then the result
                            // overlay is switched on and the scheme's result display is reset.
                            ExportResult("Excel", false);
                            SchemaManager.Instance.IsShowResult = true;


                            Global.CurSchema.ResetResult(true);
                        }
                    }
                    else
                    {
                        SchemaManager.Instance.Next();
                    }


                    TaskManager.Instance.call_update_cache();

                    break;
            }
        }

        /// <summary>
        /// Only the exact string "Excel" selects the workbook; any other format writes the text
        /// file. Nothing is written when the scheme manager holds no results, even though both
        /// exporters read their rows from BLL.Goal rather than from Results.
        /// </summary>
        public void ExportResult(string format, bool isShowResult = true)
        {
            if (SchemaManager.Instance.Results.Count == 0)
            {
                MessageBox.Show("没有中奖结果！");
                return;
            }
            if (format == "Excel")
            {
                export_excel(isShowResult);
            }
            else
            {
                export_txt(isShowResult);
            }
        }

        /// <summary>
        /// Builds a table with a header in row 0 and one row per kept goal, saves it as .xlsx in
        /// the result folder, and opens it with its associated program when isShowResult is true.
        /// </summary>
        private void export_excel(bool isShowResult)
        {

            // The file name is a timestamp that uses underscores in the time part, because colons
            // are not allowed in Windows file names; two exports in the same second get the same
            // name.
            string file = string.Format(@"{0}\{1}.xlsx", Global.Instance.ResultFolder, System.DateTime.Now.ToString("yyyy年MM月dd日 HH_mm_ss"));


            List<Model.Goal> goals = BLL.Goal.query_all("");

            // Column widths are percentages of the summed width of the extend columns: a column of
            // width 100 out of a total of 400 becomes (int)(100/400×100) = 25.
            int total_width = Global.CurSchema.GetTotalExtendColumnsWidth();
            int total_percent_width = 100;
            int cur_col = 0;
            int cur_row = 0;
            Table table = new Table();
            // Only the first ten extend columns are read, so ExtendColumns must hold at least ten
            // entries. Hidden columns are skipped without advancing cur_col, so the visible
            // columns pack to the left.
            for (int col = 0; col < 10; col++)
            {
                ExtendColumn col_h = Global.CurSchema.ColumnHeaders.ExtendColumns[col];
                if (!col_h.IsShow)
                {
                    continue;
                }
                int per_width = (int)(col_h.Width * 1.0f / total_width * total_percent_width);
                table.add_column(cur_col, cur_row, col_h.Name, per_width, CellResultState.Read);
                cur_col++;
            }
            // Four fixed columns follow the visible extend columns; the remark column gets a
            // header but no cells.
            table.add_column(cur_col, cur_row, "级别", 15, CellResultState.Read);
            table.add_column(cur_col + 1, cur_row, "奖品", 15, CellResultState.Read);
            table.add_column(cur_col + 2, cur_row, "时间", 10, CellResultState.Read);
            table.add_column(cur_col + 3, cur_row, "备注", 20, CellResultState.Read);

            foreach (Model.Goal goal in goals)
            {
                cur_col = 0;
                // Goals whose item is not in the current scheme are left out, as are deleted,
                // cancelled and prepared goals; DoCmd applies the same filter when printing.
                LuckyItem li = Global.CurSchema.GetLuckyItem(goal.LuckyItemNumber);
                if (li == null)
                {
                    continue;
                }
                if (goal.Status == GoalStatus.Deleted || goal.Status == GoalStatus.Cancel || goal.Status == GoalStatus.Prepare)
                {
                    continue;
                }
                // The row number advances only for kept goals, so the rows stay contiguous.
                cur_row++;
                for (int col = 0; col < 10; col++)
                {
                    ExtendColumn col_h = Global.CurSchema.ColumnHeaders.ExtendColumns[col];
                    if (!col_h.IsShow)
                    {
                        continue;
                    }
                    string text = col_h.getGoalText(goal);
                    table.add_cell(cur_col, cur_row, text, CellStyle.Default, CellFormat.Default);
                    cur_col++;
                }
                table.add_cell(cur_col, cur_row, li.Title.Caption, CellStyle.Default, CellFormat.Default);
                table.add_cell(cur_col + 1, cur_row, li.PrizeName, CellStyle.Default, CellFormat.Default);
                table.add_cell(cur_col + 2, cur_row, goal.Time.ToString("yyyy-MM-dd HH:mm"), CellStyle.Default, CellFormat.Default);
            }

            if (!ExcelIOHelper.Instance.Save07File(file, table, "1"))
            {
                MessageBox.Show("导出excel失)");
                return;
            }

            // The file's existence is checked after a successful save, and the no-results message
            // appears if it is absent.
            if (System.IO.File.Exists(file))
            {
                if (isShowResult)
                {
                    Process.Start(file);
                }
            }
            else
            {
                MessageBox.Show("没有中奖结果！");
            }
        }

        /// <summary>
        /// Writes goals as GB2312 text, grouped by lucky item. Each group starts with a header line
        /// giving the item's caption, planned count and unit, followed by one line per kept goal.
        /// </summary>
        private void export_txt(bool isShowResult)
        {

            string file = string.Format(@"{0}\{1}.txt", Global.Instance.ResultFolder,
                                                    System.DateTime.Now.ToString("yyyy年MM月dd日 HH_mm_ss"));


            List<Model.Goal> goals = BLL.Goal.query_all("");
            string text = "";
            string current_prize_number = "";
            int choujiangbanci = 1;
            foreach (Model.Goal goal in goals)
            {
                LuckyItem li = Global.CurSchema.GetLuckyItem(goal.LuckyItemNumber);
                if (li == null)
                {
                    continue;
                }
                // A new header is written whenever the item number differs from the previous
                // goal's, so each item forms one block only if query_all returns goals ordered by
                // item. The header comes before the status filter, so an item whose goals are all
                // filtered out still gets a header.
                if (current_prize_number != goal.LuckyItemNumber)
                {
                    if (!string.IsNullOrEmpty(current_prize_number))
                    {
                        // A blank line separates blocks; none comes before the first block.
                        text += "\r\n";
                    }
                    text += string.Format("中奖人级别：{0}  {1}名({2})\r\n", li.Title.Caption, li.LuckyCount.ToString(), Global.CurSchema.LuckyItemUnit);
                    current_prize_number = goal.LuckyItemNumber;
                }
                if (goal.Status == GoalStatus.Deleted || goal.Status == GoalStatus.Cancel || goal.Status == GoalStatus.Prepare)
                {
                    continue;
                }
                for (int col = 0; col < 10; col++)
                {
                    ExtendColumn col_h = Global.CurSchema.ColumnHeaders.ExtendColumns[col];
                    if (!col_h.IsShow)
                    {
                        continue;
                    }
                    string col_text = col_h.getGoalText(goal);
                    // Each visible column's text is followed by a semicolon; with two visible
                    // columns a line reads "A;B; 得奖时间:<time>;".
                    text += string.Format("{0};", col_text);
                }
                text += string.Format(" 得奖时间:{0};\r\n", goal.Time.ToString("yyyy-MM-dd HH:mm"));
                choujiangbanci++;
            }

            // A failed write shows an error and skips both the existence check and opening the
            // file.
            if (!Obremex.CommonLib.IO.File.WriteFileContent(file, text, Encoding.GetEncoding("GB2312"), true))
            {
                MessageBox.Show("导出txt失)");
                return;
            }

            if (System.IO.File.Exists(file))
            {
                if (isShowResult)
                {
                    Process.Start(file);
                }
            }
            else
            {
                MessageBox.Show("没有中奖结果！");
            }
        }

        /// <summary>
        /// Single entry point for the draw button and the start/next keys. It ignores input while
        /// results are shown and within 500 ms of the last accepted action. Otherwise it calls Next
        /// for a missing, planned or stopped item and Stop for a running one.
        /// </summary>
        public void DoAction1()
        {
            if (SchemaManager.Instance.IsShowResult)
            {
                return;
            }

            // Example: clicks at 0 ms and 300 ms run once; a third click at 600 ms runs again,
            // because the clock was last reset at 0 ms.
            if ((DateTime.Now - this.dtLastAction).TotalMilliseconds < 500)
            {
                return;
            }
            // The clock moves only for accepted actions, so rapid repeated input cannot keep
            // postponing the next accepted one.
            this.dtLastAction = System.DateTime.Now;
            if (SchemaManager.Instance.CurrentSchema.CurrentLuckyItem == null)
            {
                this.Next();
                return;
            }

            List<LuckyItem> list = new List<LuckyItem>();
            list.AddRange(Global.CurSchema.LuckyItems);

            LuckyItem li = Global.CurSchema.CurrentLuckyItem;

            Obremex.CommonLib.App.Log.OutputDebug("CurrentLuckyItemStatusAction1:" + li.Title.Caption + li.Status.ToString());
            if (li.Status == LuckyRunStatus.Over)
            {
                return;
            }

            switch (li.Status)
            {
                case LuckyRunStatus.Plan:

                    this.Next();
                    break;

                case LuckyRunStatus.Stop:

                    // Leaving a stopped item clears the append mode set by DoAppendAction before
                    // Next confirms its winners.
                    if (li.IsAppendMode)
                    {
                        li.IsAppendMode = false;
                    }
                    this.Next();
                    break;

                case LuckyRunStatus.Running:
                    Obremex.CommonLib.App.Log.OutputDebug("01");
                    Stop();

                    break;
            }

        }
        private void tsmiExitFullscreen_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closing goes through MainForm_FormClosing, which still asks for confirmation.
        /// </summary>
        private void tsmiExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shuts down in this order: the scheme manager and its resources, then music (the current
        /// file is cleared before Stop), then the background task and print managers; the config is
        /// saved last. If an update was requested, the download thread starts before the secondary
        /// windows close and Application.Exit ends the message loop.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SchemaManager.Instance.stop();
            SchemaManager.Instance.clear_resource();
            Mp3Manager.Instance.CurrentPlayFile = "";
            Mp3Manager.Instance.Stop();
            TaskManager.Instance.stop();
            PrintManager.Instance.stop();
            Obremex.CommonLib.App.Global.config.save(true);

            if (this.isLaunchUpdate)
            {
                this.stmUpdate.EnableRun = true;
                this.stmUpdate.CreateThread(null, new ExecuteCallbackFunction(DownloadAndStartUpdate), this, null);
                this.stmUpdate.Start();
            }
            this.formController.Close();
            this.formDesign.Close();
            this.formNameManager.Close();
            this.formSchemaSetting.Close();
            this.formSystemSetting.Close();
            Application.Exit();
        }

        #region 升级版本
        /// <summary>
        /// Downloads the update executable from the download domain into the program folder. It
        /// starts the file only when the download succeeds and IsSignedByThisPublisher accepts it,
        /// and otherwise shows a message pointing to the official site. It returns false on every
        /// path.
        /// </summary>
        private bool DownloadAndStartUpdate(object param)
        {
            string downloadUrl = string.Format("{0}/update/抽奖机.exe", Obremex.CommonLib.App.Global.DownloadDomain);
            string saveFile = string.Format(@"{0}\抽奖机.exe", System.Windows.Forms.Application.StartupPath);
            PIWebRequest pwr = new PIWebRequest();
            if (pwr.Download2File(downloadUrl, saveFile, 2) && IsSignedByThisPublisher(saveFile))
            {
                System.Diagnostics.Process.Start(saveFile);
                return false;
            }
            MessageBox.Show(string.Format("更新失败。请联系客服人员协助您更新抽奖机。您也可以自助到官网 {0} 下载。", Global.Instance.OfficalSiteUrl));

            return false;
        }

        /// <summary>
        /// Returns 0 when the file's signature verifies under the given action and policy data.
        /// </summary>
        [DllImport("wintrust.dll", CharSet = CharSet.Unicode)]
        static extern int WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, WinTrustData pWVTData);

        /// <summary>
        /// Marshaled layout of the file-info block that WinTrustData.pFile points to; cbStruct must
        /// hold the structure's own size, which its initializer computes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        class WinTrustFileInfo
        {
            public int cbStruct = Marshal.SizeOf(typeof(WinTrustFileInfo));
            public string pcwszFilePath;
            public IntPtr hFile;
            public IntPtr pgKnownSubject;
        }

        /// <summary>
        /// Passed to WinVerifyTrust by reference as a class, so field order and sizes must match
        /// the native structure; dwUnionChoice selects the file variant, so pFile is read as a
        /// pointer to file info.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        class WinTrustData
        {
            public int cbStruct = Marshal.SizeOf(typeof(WinTrustData));
            public IntPtr pPolicyCallbackData;
            public IntPtr pSIPClientData;
            public int dwUIChoice = 2;      // WTD_UI_NONE
            public int fdwRevocationChecks; // WTD_REVOKE_NONE
            public int dwUnionChoice = 1;   // WTD_CHOICE_FILE
            public IntPtr pFile;
            public int dwStateAction;       // WTD_STATEACTION_IGNORE
            public IntPtr hWVTStateData;
            public IntPtr pwszURLReference;
            public int dwProvFlags;
            public int dwUIContext;
        }

        // The download runs only when its Authenticode signature is intact, chains to a trusted root
        // (WINTRUST_ACTION_GENERIC_VERIFY_V2) and names the publisher that signed this program.
        private static bool IsSignedByThisPublisher(string file)
        {
            // The file info is copied into unmanaged memory because pFile is a raw pointer; the
            // finally block frees the marshaled path string first and then the block itself.
            WinTrustData data = new WinTrustData { pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinTrustFileInfo))) };
            Marshal.StructureToPtr(new WinTrustFileInfo { pcwszFilePath = file }, data.pFile, false);
            try
            {
                // Both conditions must hold: the signature must verify, and the signer's
                // certificate subject must equal the one on the running executable, so an update
                // signed by any other trusted publisher is refused.
                return WinVerifyTrust(IntPtr.Zero, new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE"), data) == 0
                    && X509Certificate.CreateFromSignedFile(file).Subject == X509Certificate.CreateFromSignedFile(Application.ExecutablePath).Subject;
            }
            catch (Exception)
            {
                // No wintrust.dll (not Windows), or this program carries no signature to match.
                return false;
            }
            finally
            {
                Marshal.DestroyStructure(data.pFile, typeof(WinTrustFileInfo));
                Marshal.FreeHGlobal(data.pFile);
            }
        }

        #endregion
        private void tsmiNext_Click(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Forwards to KeyEvent, which other windows can also call directly.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            KeyEvent(e);
        }

        /// <summary>
        /// Looks up a stored shortcut by key name and modifier state and dispatches on its business
        /// code; each action answers to two codes. Keys with no stored shortcut fall through to the
        /// built-in combinations and are not marked handled. The controller and restart actions
        /// also require Ctrl to be held, whatever combination is stored.
        /// </summary>
        public void KeyEvent(KeyEventArgs e)
        {
            // The key is matched by its enum name, such as "F5", together with the Ctrl, Alt and
            // Shift flags.
            Model.ShortKey sk = BLL.ShortKey.query_by_keycode(e.KeyCode.ToString(), e.Control, e.Alt, e.Shift);
            if (sk == null)
            {
                switch (e.KeyCode)
                {
                    case Keys.P:
                        if (e.Control && e.Shift)
                        {
                            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
                            rsa.FromXmlString("RSA_PRIVATE_KEY_XML_PLACEHOLDER");
                            string msg = "ENCRYPTED_MESSAGE_PLACEHOLDER";
                            MessageBox.Show(Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(msg), false)), "公网钥解密");
                        }
                        break;
                    // Ctrl+Shift+F opens InnerFixForm through ShowInnerFixForm.
                    case Keys.F:
                        if (e.Control && e.Shift)
                        {
                            ShowInnerFixForm();
                        }
                        break;
                }
                return;
            }

            switch (sk.BizCode)
            {
                case "action_key_start":
                case "action_key_next":
                case "ShortKeyStartScroll1":
                case "ShortKeyStartScroll2":
                    this.DoAction1();
                    break;
                case "action_key_stop":
                case "ShortKeyEndScroll":
                    this.Stop();
                    break;
                case "action_key_show_hide_result":
                case "ShortKeyBeginScrollResult":
                    // The show/hide key passes true, which shows every result without asking; the
                    // winners key opens the item picker instead.
                    this.ShowOrHideResult(true);
                    break;
                case "action_key_show_winners":
                case "ShortKeyEndScrollResult":
                    this.ShowOrHideResult();
                    break;
                case "action_key_show_controller":
                case "ShortKeyCallController":
                    if (e.Control)
                    {
                        ShowControllForm();
                    }
                    break;
                case "action_key_restart":
                case "ShortKeyRestart":
                    if (e.Control)
                    {
                        this.Restart();
                    }
                    break;
                case "action_key_music":
                case "ShortKeyMuteSwitch":
                    this.MusicPauseOrStart();
                    break;
                case "action_key_setting":
                case "ShortKeyCallSetting":
                    ShowSettingForm();
                    break;
                case "action_key_ban_jiang":
                case "ShortKeyBanJiang":
                    PlayBanJiang();
                    break;



            }
            // Only keys that matched a stored shortcut are marked handled.
            e.Handled = true;
        }

        /// <summary>
        /// Stops the MediaPlayer instance, which is separate from the Mp3Manager used for draw
        /// music.
        /// </summary>
        private void tsmiTest_Click(object sender, EventArgs e)
        {
            MediaPlayer.Instance.Stop();
        }

        private void tsmiShowController_Click(object sender, EventArgs e)
        {
            ShowControllForm();
        }

        /// <summary>
        /// After confirmation, wipes all draw state: it clears the current item, the result overlay
        /// and its lists, the stored goals and the result log. It then resets every permanent lucky
        /// item and removes the temporary ones added by add_lucky.
        /// </summary>
        public void Restart()
        {
            if (MessageBox.Show("此操作将清除所有的抽奖记录，是否要继续操作？", "",
                        MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            SchemaManager.Instance.CurrentSchema.CurrentLuckyItem = null;
            SchemaManager.Instance.IsShowResult = false;
            SchemaManager.Instance.Results.Clear();
            SchemaManager.Instance.NewResultScene.ShowResults.Clear();
            SchemaManager.Instance.CurrentSchema.ResetResult(true);

            BLL.Goal.clear();
            BLL.Log.clear(LogType.Result);
            List<LuckyItem> tmp_list = new List<LuckyItem>();

            foreach (LuckyItem li in SchemaManager.Instance.CurrentSchema.LuckyItems)
            {

                // Temporary items are collected here and removed after the loop, so the list is
                // not modified while it is being enumerated.
                if (li.IsTemp)
                {
                    tmp_list.Add(li);
                    continue;
                }
                li.Reset();
            }
            foreach (LuckyItem li in tmp_list)
            {
                SchemaManager.Instance.CurrentSchema.LuckyItems.Remove(li);
            }
            TaskManager.Instance.call_update_cache();
        }
        /// <summary>
        /// Reloads the scheme file whose name was last recorded in config.
        /// </summary>
        private void tsmiBegin_Click(object sender, EventArgs e)
        {
            string lastSchemaFile = Obremex.CommonLib.App.Global.config.getValue("LastSchemaFile");
            SchemaManager.Instance.ReLoad(lastSchemaFile);
        }

        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void panelBody_MouseHover(object sender, EventArgs e)
        {

        }

        private void pbxControl_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every close path, including DoCmd and the exit menu, asks for confirmation here;
        /// answering No cancels the close, so FormClosed never runs.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show("是否要关闭软件？", "",
                                        MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Maximizes the window without a border, or restores a sizable normal window. It then
        /// hides or shows the taskbar and adjusts the work area through SetFormFullScreen.
        /// </summary>
        public void SetFullScreen(bool isFullScreen)
        {
            if (isFullScreen)
            {
                this.WindowState = FormWindowState.Maximized;
                this.FormBorderStyle = FormBorderStyle.None;
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
                this.FormBorderStyle = FormBorderStyle.Sizable;
            }
            this.SetFormFullScreen(isFullScreen);

        }

        // The desktop work area before full screen, put back when full screen ends.
        Rectangle oldRectangle = Rectangle.Empty;

        /// <summary>
        /// Entering full screen hides the taskbar window found by its class name, saves the current
        /// desktop work area in oldRectangle, and sets the work area to the monitor's working area.
        /// Leaving shows the taskbar and writes oldRectangle back, which relies on an earlier
        /// full-screen call having filled it. With no taskbar window found, it returns false and
        /// changes nothing.
        /// </summary>
        public bool SetFormFullScreen(bool fullscreen)
        {
            // The monitor used is the one that contains the form's top-left corner.
            Screen currentMonitor = Screen.FromPoint(new Point(this.Left, this.Top));
            int hwnd = 0;
            hwnd = FindWindow("Shell_TrayWnd", null);

            if (hwnd == 0)
            {
                return false;
            }

            if (fullscreen)
            {
                ShowWindow(hwnd, SW_HIDE);
                SystemParametersInfo(SPI_GETWORKAREA, 0, ref oldRectangle, SPIF_UPDATEINIFILE);
                Rectangle newRectangle = currentMonitor.WorkingArea;
                SystemParametersInfo(SPI_SETWORKAREA, 0, ref newRectangle, SPIF_UPDATEINIFILE);
            }
            else
            {
                ShowWindow(hwnd, SW_SHOW);
                SystemParametersInfo(SPI_SETWORKAREA, 0, ref oldRectangle, SPIF_UPDATEINIFILE);
            }
            return true;
        }

        /// <summary>
        /// The panel sits at the form's origin, so converting e.Location with the form's
        /// PointToScreen gives the correct screen point. The element under that point, if any,
        /// enters pre-drag with a 5-pixel edge tolerance.
        /// </summary>
        private void panelBody_MouseDown(object sender, MouseEventArgs e)
        {
            Point sp = this.PointToScreen(e.Location);
            this.CurDragObject = Manager.Instance.GetActiveDragObject(sp);
            if (this.CurDragObject != null)
            {
                this.CurDragObject.PreDrag(sp, 5);
            }
        }
        Point offset = new Point();
        /// <summary>
        /// Element under the pointer, set on mouse down and on every move without a button pressed;
        /// it stays set after mouse up.
        /// </summary>
        LuckyLayout CurDragObject;

        /// <summary>
        /// Records the pointer for the UI manager in every mode; in design mode it also handles
        /// hovering, dragging and the choice of resize cursor.
        /// </summary>
        private void panelBody_MouseMove(object sender, MouseEventArgs e)
        {
            Manager.Instance.MousePoint = Control.MousePosition;
            if (!Manager.Instance.IsDesignMode)
            {
                return;
            }
            DragType dragType = DragType.Out;
            // The element is hit-tested again and its drag type computed only when no button is
            // pressed, so during a drag dragType stays Out and the cursor is set to Arrow.
            if (e.Button == System.Windows.Forms.MouseButtons.None)
            {
                Point sp = this.PointToScreen(e.Location);
                this.CurDragObject = Manager.Instance.GetActiveDragObject(sp);
                if (this.CurDragObject != null)
                {
                    this.CurDragObject.IsActive = true;
                    dragType = this.CurDragObject.GetDragType(Control.MousePosition, 5);
                }
            }
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (CurDragObject != null)
                {
                    // Moving with the button down after a pre-drag turns it into a real drag,
                    // which MouseUp later ends.
                    if (this.CurDragObject.IsPreDrag)
                    {
                        this.CurDragObject.IsDraging = true;
                    }
                    if (this.CurDragObject.IsDraging)
                    {
                        this.CurDragObject.DrawDragLines();
                    }
                }
                // With the left button held, entering a menu-sized square at the panel's top-left
                // or bottom-right corner sets isAutoShowMenu, which contextMenuStrip_MouseLeave
                // then uses to hide the menu.
                if (e.X >= 0 && e.X <= contextMenuStrip.Width && e.Y >= 0 && e.Y <= contextMenuStrip.Height)
                {
                    isAutoShowMenu = true;
                }
                else if (e.X >= panelBody.Right - contextMenuStrip.Width && e.X <= panelBody.Right && e.Y >= panelBody.Bottom - contextMenuStrip.Height && e.Y <= panelBody.Bottom)
                {
                    isAutoShowMenu = true;
                }
            }

            // Corners get diagonal cursors, edges get two-way arrows, and the inside of an element
            // gets the move cursor.
            switch (dragType)
            {
                case DragType.LeftTop:
                case DragType.RightBottom:
                    this.Cursor = Cursors.SizeNWSE;
                    break;
                case DragType.RightTop:
                case DragType.LeftBottom:
                    this.Cursor = Cursors.SizeNESW;
                    break;
                case DragType.Left:
                case DragType.Right:
                    this.Cursor = Cursors.SizeWE;
                    break;
                case DragType.Top:
                case DragType.Bottom:
                    this.Cursor = Cursors.SizeNS;
                    break;
                case DragType.In:
                    this.Cursor = Cursors.SizeAll;
                    break;
                case DragType.Out:
                default:
                    this.Cursor = Cursors.Arrow;
                    break;

            }
        }

        /// <summary>
        /// Clears pre-drag, and ends the drag only if the element actually went into dragging; a
        /// press and release without movement changes nothing else.
        /// </summary>
        private void panelBody_MouseUp(object sender, MouseEventArgs e)
        {

            if (this.CurDragObject != null && this.CurDragObject.IsPreDrag)
            {
                this.CurDragObject.IsPreDrag = false;
                if (this.CurDragObject.IsDraging)
                {
                    this.CurDragObject.EndDrag();
                }
            }
        }

        private void panelBody_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        private void MainForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {

        }

        /// <summary>
        /// Hides the general menu when the pointer leaves it, but only after isAutoShowMenu has
        /// been set by a left-button move into a corner area.
        /// </summary>
        private void contextMenuStrip_MouseLeave(object sender, EventArgs e)
        {
            if (isAutoShowMenu)
            {
                contextMenuStrip.Hide();
                isAutoShowMenu = false;
            }
        }
        bool isAutoShowMenu = false;

        private void tsmiMinisize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void contextMenuStrip_MouseCaptureChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Restores the last saved windowed geometry. Missing or unparsable values become 0, and a
        /// left value above 5000 is reset to 0. The values are applied only when both width and
        /// height are positive, so a first run keeps the form's existing bounds.
        /// </summary>
        private void change_window()
        {
            string top = Setting.get_setting_value("LastWindowTop");
            string left = Setting.get_setting_value("LastWindowLeft");
            string width = Setting.get_setting_value("LastWindowWidth");
            string height = Setting.get_setting_value("LastWindowHeight");
            int iWidth = 0, iHeight = 0, iLeft = 0, iTop = 0;
            int.TryParse(width, out iWidth);
            int.TryParse(height, out iHeight);
            int.TryParse(top, out iTop);
            int.TryParse(left, out iLeft);
            if (iLeft > 5000)
            {
                iLeft = 0;
            }
            if (iWidth > 0 && iHeight > 0)
            {
                this.Left = iLeft;
                this.Top = iTop;
                this.Width = iWidth;
                this.Height = iHeight;
            }
        }

        /// <summary>
        /// Toggles full screen, stores it as "1" or "0", restores the saved windowed geometry, and
        /// resizes to the screen that is now under the form.
        /// </summary>
        private void tsmiWindowShow_Click(object sender, EventArgs e)
        {
            SchemaManager.Instance.IsFullScreen = !SchemaManager.Instance.IsFullScreen;
            Setting.set_setting("FullScreen", SchemaManager.Instance.IsFullScreen ? "1" : "0");
            change_window();
            Screen screen = Screen.FromPoint(new Point(this.Left, this.Top));
            this.ResizeForm(screen);

        }

        private void MainForm_Move(object sender, EventArgs e)
        {
            Screen screen = Screen.FromPoint(new Point(this.Left, this.Top));
            this.ResizeForm(screen);
        }

        /// <summary>
        /// Merges results with the same lucky item title caption into one entry per caption, in
        /// order of first appearance, appending winners in result order. Example: results A(2
        /// winners), B(1), A(3) give A with 5 and then B with 1. The merged entries are new
        /// LuckyResult objects with their own winner lists.
        /// </summary>
        public List<LuckyResult> mergeResult()
        {
            List<LuckyResult> listResult = new List<LuckyResult>();
            Hashtable hs = new Hashtable();
            foreach (LuckyResult lr in SchemaManager.Instance.Results)
            {
                string key = lr.LuckyItem.Title.Caption;
                if (hs.Contains(key))
                {
                    LuckyResult merged = hs[key] as LuckyResult;
                    merged.LuckyMans.AddRange(lr.LuckyMans);
                }
                else
                {
                    LuckyResult merged = new LuckyResult();
                    merged.LuckyItem = lr.LuckyItem;
                    merged.LuckyMans.AddRange(lr.LuckyMans);
                    listResult.Add(merged);
                    hs.Add(key, merged);
                }
            }
            return listResult;
        }
        /// <summary>
        /// Toggles the result overlay. Outside design mode it does nothing unless at least one goal
        /// has winning status. When the overlay is about to appear, and always in design mode, it
        /// refills the overlay: isAll takes every result, otherwise a picker offers "全部" plus one
        /// entry per merged caption. Cancelling the picker returns without toggling.
        /// </summary>
        private void ShowOrHideResult(bool isAll = false)
        {
            if (!Manager.Instance.IsDesignMode && BLL.Goal.get_goal_count("", Model.Goal.get_list_status((int)GoalStatus.Winning)) <= 0)
            {
                return;
            }

            if (!SchemaManager.Instance.IsShowResult || Manager.Instance.IsDesignMode)
            {
                if (isAll)
                {
                    // Showing all replaces the overlay list with every raw result, without
                    // merging.
                    SchemaManager.Instance.NewResultScene.ShowResults.Clear();
                    SchemaManager.Instance.NewResultScene.ShowResults.AddRange(SchemaManager.Instance.Results);
                }
                else
                {
                    List<LuckyResult> listMergeResult = this.mergeResult();

                    List<Dictionary> listItems = new List<Dictionary>();
                    listItems.Add(new Dictionary() { Name = "全部", Value = "全部" });
                    foreach (LuckyResult lr in listMergeResult)
                    {
                        LuckyItem li = lr.LuckyItem;
                        string caption = string.Format("{0}", li.Title.Caption);
                        listItems.Add(new Dictionary() { Name = caption, Value = caption });
                    }

                    SelectLuckyItemForm si = new SelectLuckyItemForm();
                    si.listLuckItems = listItems;
                    si.tip = "请选择要查看结果项?";
                    if (si.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    if (SchemaManager.Instance.NewResultScene != null)
                    {
                        // ResetResult(false) runs only on the picker path; the isAll path refills
                        // without it.
                        Global.CurSchema.ResetResult(false);
                        SchemaManager.Instance.NewResultScene.ShowResults.Clear();
                        // Index 0 is the "全部" entry; index n maps to merged result n-1.
                        if (si.select_index == 0)
                        {
                            SchemaManager.Instance.NewResultScene.ShowResults.AddRange(SchemaManager.Instance.Results);
                        }
                        else
                        {
                            SchemaManager.Instance.NewResultScene.ShowResults.Add(listMergeResult[si.select_index - 1]);
                        }

                    }

                }

            }
            // The flag flips after the refill, so outside design mode a hide request skips the
            // refill branch and only flips the flag.
            SchemaManager.Instance.IsShowResult = !SchemaManager.Instance.IsShowResult;
            Mp3Manager.Instance.CheckAsynPlay();
        }

        private void tsmiShowOrHideResult_Click(object sender, EventArgs e)
        {
            this.ShowOrHideResult();
        }

        private void tsmiShowOrHideResult_DropDownOpened(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Syncs menu state as the menu opens. The music check mirrors MediaState "1", which means
        /// paused. The result items follow whether results exist and whether they are showing, and
        /// login is offered only in trial mode.
        /// </summary>
        private void contextMenuStrip_Opened(object sender, EventArgs e)
        {
            this.tsmiMusic.Checked = Obremex.CommonLib.App.Global.config.getValue("MediaState") == "1";
            this.tsmiShowOrHideResult.Enabled = SchemaManager.Instance.Results.Count > 0;
            this.tsmiResultStopScroll.Enabled = SchemaManager.Instance.IsShowResult;
            this.tsmiWindowShow.Checked = SchemaManager.Instance.IsFullScreen;
            if (SchemaManager.Instance.IsShowResult)
            {
                this.tsmiShowOrHideResult.Text = "隐藏结果";
            }
            else
            {
                this.tsmiShowOrHideResult.Text = "显示结果";
            }
            if (Obremex.CommonLib.App.Global.IsTrial)
            {
                this.tsmiLogin.Visible = true;
            }
            else
            {
                this.tsmiLogin.Visible = false;
            }
        }

        /// <summary>
        /// Flips scrolling of the result overlay and relabels the item with the action that is now
        /// available.
        /// </summary>
        private void tsmiResultStopScroll_Click(object sender, EventArgs e)
        {
            SchemaManager.Instance.NewResultScene.StopScroll = !SchemaManager.Instance.NewResultScene.StopScroll;
            if (SchemaManager.Instance.NewResultScene.StopScroll)
            {
                tsmiResultStopScroll.Text = "启用滚动";
            }
            else
            {
                tsmiResultStopScroll.Text = "停止滚动";
            }
        }

        /// <summary>
        /// MediaState "1" means paused: from "1" it stores "0" and resumes, otherwise it stores "1"
        /// and pauses; each change is written to config.
        /// </summary>
        private void MusicPauseOrStart()
        {
            string s = Obremex.CommonLib.App.Global.config.getValue("MediaState");
            if (s == "1")
            {
                Obremex.CommonLib.App.Global.config.setValue("MediaState", "0", true);
                Mp3Manager.Instance.Resume();
            }
            else
            {
                Obremex.CommonLib.App.Global.config.setValue("MediaState", "1", true);
                Mp3Manager.Instance.Pause();
            }
        }
        /// <summary>
        /// Same toggle, driven by the menu's checked state, which contextMenuStrip_Opened set from
        /// MediaState.
        /// </summary>
        private void tsmiMusic_Click(object sender, EventArgs e)
        {

            tsmiMusic.Checked = !tsmiMusic.Checked;


            if (tsmiMusic.Checked)
            {
                Obremex.CommonLib.App.Global.config.setValue("MediaState", "1", true);
                Mp3Manager.Instance.Pause();
            }
            else
            {
                Obremex.CommonLib.App.Global.config.setValue("MediaState", "0", true);
                Mp3Manager.Instance.Resume();
            }
        }

        /// <summary>
        /// The name, scheme-setting and controller windows all open through ShowForm with the admin
        /// password check.
        /// </summary>
        public void ShowNameForm()
        {
            ShowForm(this.formNameManager, true);
        }
        public void ShowSettingForm()
        {
            ShowForm(this.formSchemaSetting, true);
        }
        public void ShowControllForm()
        {
            ShowForm(this.formController, true);
        }
        /// <summary>
        /// Shows or hides the design bar according to the isHideDesignForm setting and repositions
        /// it; until loading has finished it returns at once.
        /// </summary>
        public void ShowOrHideDesignForm()
        {
            if (!loadOver)
            {
                return;
            }

            bool isHide = Obremex.CommonLib.App.Global.config.getBoolValue("isHideDesignForm");
            if (isHide)
            {
                this.formDesign.Hide();
            }
            else
            {
                this.formDesign.Show();
            }
            this.ResizeDesignForm();
        }
        /// <summary>
        /// Places the design bar along the bottom of the form. Its height is the scheme's
        /// TaskBarHeight, or 40 before a scheme is loaded; its top is the form's bottom minus that
        /// height and the margin; its width is the form width minus both margins on each side.
        /// Example: a 1920-wide form with both margins at 3 gives 1920−(3+3)×2 = 1908.
        /// </summary>
        public void ResizeDesignForm()
        {
            int height = 40;
            if (Global.CurSchema != null)
            {
                height = Global.CurSchema.TaskBarHeight;
            }
            int top = this.Bottom - height - this.Margin.All;
            int width = this.Bounds.Width - (this.DefaultMargin.All + this.panelBody.Margin.All) * 2;

            int left = 0;
            if (SchemaManager.Instance.IsFullScreen)
            {
                left = this.Bounds.Left + this.DefaultMargin.All + this.panelBody.Margin.All;
            }
            else
            {
                left = this.Bounds.Left + this.DefaultMargin.All + this.panelBody.Margin.All;
            }
            this.formDesign.Left = left;
            this.formDesign.Top = top;
            this.formDesign.Width = width;
            this.formDesign.Height = height;
            this.formDesign.update_ui();

        }

        /// <summary>
        /// With isAdmin and a non-empty AdminPassword in config, the entered password must match
        /// exactly or the form is not shown. A form that is not yet owned becomes owned and is
        /// centred using the main form's size, so a 400×300 form over a 1920×1080 window goes to
        /// (760,390). Each call then flips the form's visibility, so a second call hides it again.
        /// </summary>
        public void ShowForm(Form form, bool isAdmin = false)
        {
            if (isAdmin)
            {
                string password = Obremex.CommonLib.App.Global.config.getValue("AdminPassword");
                if (!string.IsNullOrEmpty(password))
                {
                    InputPasswordForm frm = new InputPasswordForm();
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    if (frm.Password != password)
                    {
                        MessageBox.Show("没有权限访问！");
                        return;
                    }
                }

            }

            bool isFind = false;
            foreach (Form existForm in this.OwnedForms)
            {
                if (existForm == form)
                {
                    isFind = true;
                    break;
                }
            }
            if (!isFind)
            {
                this.AddOwnedForm(form);
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(this.Bounds.Width / 2 - form.Width / 2, this.Bounds.Height / 2 - form.Height / 2);
            }

            form.Visible = !form.Visible;
        }

        private void tsmiNameManager_Click(object sender, EventArgs e)
        {
            this.ShowNameForm();
        }

        private void tsmiSetting_Click(object sender, EventArgs e)
        {
            this.ShowSettingForm();
        }

        /// <summary>
        /// Creates a new InnerFixForm on every call and shows it modelessly, owned by this form.
        /// </summary>
        public void ShowInnerFixForm()
        {
            Obremex.LuckyDraw.UI.InnerFixForm form = new Obremex.LuckyDraw.UI.InnerFixForm();
            form.ParentForm = this;
            form.Show(this);
        }


        /// <summary>
        /// Offers the items that getLuckItems returns, which excludes Running, Stopped and Over
        /// items. It removes the first scheme item whose caption, prize name and lucky count match
        /// the choice, and returns after that first match.
        /// </summary>
        public void RemoveLucky()
        {
            int index = 0;
            List<LuckyRunStatus> expectStatusList = new List<LuckyRunStatus>();
            expectStatusList.Add(LuckyRunStatus.Running);
            expectStatusList.Add(LuckyRunStatus.Stop);
            expectStatusList.Add(LuckyRunStatus.Over);
            SelectLuckyItemForm si = new SelectLuckyItemForm();
            si.listLuckItems = this.getLuckItems(expectStatusList, false);
            si.tip = "请选择要删除的抽奖项?";
            if (si.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            foreach (LuckyItem li in SchemaManager.Instance.CurrentSchema.LuckyItems)
            {
                index++;
                if (li.Title.Caption == si.item.Title.Caption && li.PrizeName == si.item.PrizeName && li.LuckyCount == si.item.LuckyCount)
                {
                    var li2 = SchemaManager.Instance.CurrentSchema.LuckyItems[index - 1];
                    if (li2.Number == li.Number)
                    {
                        SchemaManager.Instance.CurrentSchema.LuckyItems.Remove(li);
                    }
                    return;
                }

            }

            return;
        }

        /// <summary>
        /// Opens the cancel dialog modally, but only when results exist.
        /// </summary>
        public void CancelMan()
        {
            if (SchemaManager.Instance.Results.Count == 0)
            {
                MessageBox.Show("没有可取消的人员！");
                return;
            }
            CancelManForm cmf = new CancelManForm();
            cmf.ShowDialog();
        }

        /// <summary>
        /// Puts the chosen item into append mode, confirms the current item's goals, and asks the
        /// item to generate replacement winners; if it cannot, it reports that every prize has been
        /// drawn. On success the item becomes current and Running with fresh display names, and the
        /// append is logged.
        /// </summary>
        public bool DoAppendAction(LuckyItem li)
        {
            li.IsAppendMode = true;
            BLL.Goal.confirm(Global.CurSchema.CurrentLuckyItem.Number);
            if (li.pre_generate_goal_names(true) == false)
            {
                MessageBox.Show("所有奖项抽奖完毕，无法补充！");
                return false;
            }
            Global.CurSchema.CurrentLuckyItem = li;
            Global.CurSchema.CurrentLuckyItem.Status = LuckyRunStatus.Running;
            Global.CurSchema.CurrentLuckyItem.pre_generate_show_names();



            BLL.Log.add(LogType.Result, "补充抽奖");
            return true;
        }

        /// <summary>
        /// Lets the user top up an item whose winners were cancelled. It requires existing results
        /// and a non-zero count from get_nogoal_count before offering the picker.
        /// </summary>
        public bool AppendMan()
        {
            if (SchemaManager.Instance.Results.Count == 0)
            {
                MessageBox.Show("尚未有中奖人员！");
                return false;
            }
            int count = BLL.LuckyName.get_nogoal_count(true);
            if (count == 0)
            {
                MessageBox.Show("中奖人已经全部确认！");
                return false;
            }

            List<LuckyItem> tmpLuckyResultList = new List<LuckyItem>();
            tmpLuckyResultList.AddRange(Global.CurSchema.LuckyItems);
            List<Dictionary> listResult = new List<Dictionary>();
            foreach (LuckyItem li in tmpLuckyResultList)
            {
                // Only items with cancelled winners are offered, labelled "Caption(count)", with
                // the item number as the value.
                if (li.CancelCount > 0)
                {
                    string name = string.Format("{0}({1})", li.Title.Caption, li.CancelCount);
                    string value = string.Format("{0}", li.Number);
                    listResult.Add(new Dictionary() { Name = name, Value = value });
                }

            }
            if (listResult.Count == 0)
            {
                MessageBox.Show("没有可补充的中奖记录！");
                return false;
            }
            SelectLuckyItemForm si = new SelectLuckyItemForm();
            si.listLuckItems = listResult;
            si.tip = "请选择要补充抽取的奖项?";
            if (si.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            return this.DoAppendAction(si.item);
        }

        /// <summary>
        /// After a confirmed login, requests a license code for this product and machine and sets
        /// trial mode from the reply. "unactivated" clears trial mode, refreshes titles, queues the
        /// activation message for timerDraw_Tick and copies the token's configuration into
        /// settings. "not_found_license_code" keeps trial mode and says the trial has ended. Any
        /// other reply keeps trial mode.
        /// </summary>
        public void UserLogin()
        {
            LoginFormV1 frm = new LoginFormV1();
            frm.ForgetPasswordUrl = "http://www.draw-vendor.example/" + Obremex.CommonLib.App.Global.ProductCode;
            frm.LoginTipText = "如有问题请联系客服电话：00000000";
            frm.TrialText = "试用";
            frm.LogoPath = string.Format(@"{0}\app.gif", Application.StartupPath);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string result = User.Instance.RequestLicenseCode(Obremex.CommonLib.App.Global.ProductCode, SystemInfo.MachineCode, "");
                switch (result)
                {
                    case "unactivated":

                        Obremex.CommonLib.App.Global.IsTrial = false;
                        this.formController.setTitle();
                        this.isShowRegTip = true;
                        this.formDesign.update_ui();
                        string p = string.Format("{{\"TokenKey\":\"{0}\"}}", Obremex.CommonLib.App.Global.Token);
                        string json = User.Instance.WSCall(false, "get_token_config", p, "");
                        if (string.IsNullOrEmpty(json))
                        {
                            return;
                        }
                        // The reply is a JSON object read into a Hashtable; pairs with an empty
                        // key or value are skipped, and the rest go into the "KeyCode" settings
                        // group, as WndProc does with the registration key code.
                        Hashtable ht = Newtonsoft.Json.JsonConvert.DeserializeObject<Hashtable>(json);
                        foreach (DictionaryEntry de in ht)
                        {
                            if (string.IsNullOrEmpty(de.Key.ToString()))
                            {
                                continue;
                            }
                            if (string.IsNullOrEmpty(de.Value.ToString()))
                            {
                                continue;
                            }
                            Setting.set_setting(de.Key.ToString(), de.Value.ToString(), "KeyCode");
                        }
                        break;
                    case "not_found_license_code":
                        Obremex.CommonLib.App.Global.IsTrial = true;
                        MessageBox.Show("试用期已经结束!");
                        break;
                    default:
                        Obremex.CommonLib.App.Global.IsTrial = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Items whose status appears in listExpectStatus are excluded, so passing Running, Stop
        /// and Over leaves only Plan items; isExpectCurrent also drops the current item. Each entry
        /// reads as the caption, lucky count and unit, such as "Caption(3&lt;unit&gt;)", with the
        /// item number as its value.
        /// </summary>
        private List<Dictionary> getLuckItems(List<LuckyRunStatus> listExpectStatus, bool isExpectCurrent)
        {
            List<Dictionary> listResult = new List<Dictionary>();
            foreach (LuckyItem li in Global.CurSchema.LuckyItems)
            {
                bool bFind = false;
                foreach (LuckyRunStatus status in listExpectStatus)
                {
                    if (li.Status == status)
                    {
                        bFind = true;
                        break;
                    }
                }
                if (!bFind)
                {
                    if (!isExpectCurrent || SchemaManager.Instance.CurrentSchema.CurrentLuckyItem != li)
                    {
                        string name = string.Format("{0}({1}{2})", li.Title.Caption, li.LuckyCount, Global.CurSchema.LuckyItemUnit);
                        string value = string.Format("{0}", li.Number, li.LuckyCount);
                        listResult.Add(new Dictionary() { Name = name, Value = value });
                    }
                }
            }
            return listResult;
        }

        /// <summary>
        /// Inserts a clone with Plan status at the given index, so the edited object itself never
        /// enters the list.
        /// </summary>
        private void add_li(int index, LuckyItem li)
        {
            LuckyItem new_li = li.Clone();
            new_li.Status = LuckyRunStatus.Plan;
            SchemaManager.Instance.CurrentSchema.LuckyItems.Insert(index, new_li);
        }

        /// <summary>
        /// Asks where to insert a new temporary item among the planned items, opens it for editing
        /// and inserts a clone. The index counts the items before the first one that matches the
        /// chosen item's number, prize name and count. A null selection stops at 0 and inserts at
        /// the start, and a choice that matches nothing appends at the end.
        /// </summary>
        public void add_lucky()
        {
            List<LuckyRunStatus> expectStatusList = new List<LuckyRunStatus>();
            expectStatusList.Add(LuckyRunStatus.Running);
            expectStatusList.Add(LuckyRunStatus.Stop);
            expectStatusList.Add(LuckyRunStatus.Over);
            List<Dictionary> listItems = this.getLuckItems(expectStatusList, true);

            Dictionary item = new Dictionary() { Name = "最开始", Value = "最开始" };
            listItems.Add(item);

            int index = 0;
            SelectLuckyItemForm si = new SelectLuckyItemForm();
            si.listLuckItems = listItems;
            si.tip = "请选择插入在哪个抽奖项前?";
            if (si.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            foreach (LuckyItem li in Global.CurSchema.LuckyItems)
            {
                if (si.item == null || li.Number == si.item.Number && li.PrizeName == si.item.PrizeName && li.LuckyCount == si.item.LuckyCount)
                {
                    break;
                }
                index++;
            }

            LuckyItemEditForm lief = new LuckyItemEditForm();
            lief.SaveAndClose = true;
            LuckyItem newItem = new LuckyItem();
            newItem.IsTemp = true;
            // New items default to one winner.
            newItem.LuckyCount = 1;
            lief.item = newItem;
            if (lief.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            this.add_li(index, newItem);

        }

        /// <summary>
        /// The check marks show the inverse of the hide flags stored in config.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            this.tsmiShowTaskBar.Checked = !Obremex.CommonLib.App.Global.config.getBoolValue("isHideDesignForm");
            this.tsmiShowHelp.Checked = !Obremex.CommonLib.App.Global.config.getBoolValue("isHideHelp");
        }

        private void tsmiLogin_Click(object sender, EventArgs e)
        {
            UserLogin();
        }


        /// <summary>
        /// Runs every 10 ms: draws a frame, performs any pending automatic relayout once a scheme
        /// is loaded, and keeps the help and buy buttons at the top right. The relayout refits the
        /// form, lays the scheme out for the current screen size, saves it, and stores the
        /// resolution so ResizeForm stops requesting a relayout.
        /// </summary>
        private void timerPaint_Tick(object sender, EventArgs e)
        {

            Obremex.LuckyDraw.UI.Manager.Instance.Draw();

            if (isNeedAutoLaylout)
            {
                // The flag stays set until a scheme exists, so a resolution change noticed during
                // loading is handled on the first tick after the scheme loads.
                if (Global.CurSchema != null)
                {
                    Screen screen = Screen.FromPoint(new Point(this.Left, this.Top));
                    this.ResizeForm(screen);
                    string str_resolution = string.Format("{0}_{1}", screen.Bounds.Width, screen.Bounds.Height);
                    Global.CurSchema.AutoLayout(ScreenWidth, ScreenHeight);
                    Global.CurSchema.Save();
                    Setting.set_setting(Setting.KEY_RESOLUTION, str_resolution);
                    isNeedAutoLaylout = false;
                }

            }

            // The help button sits 10 pixels from the right edge and the buy button 10 pixels to
            // its left, both 5 pixels from the top.
            this.btnNeedHelp.Left = this.Right - this.btnNeedHelp.Width - 10;
            this.btnNeedHelp.Top = 5;
            this.btnNeedHelp.Visible = !Obremex.CommonLib.App.Global.config.getBoolValue("isHideHelp");
            if (Obremex.CommonLib.App.Global.IsTrial)
            {
                this.btnBuyOffical.Left = this.btnNeedHelp.Left - this.btnBuyOffical.Width - 10;
                this.btnBuyOffical.Top = 5;
                // Show and Hide are called only when the state changes, since this code runs on
                // every tick.
                if (!this.btnBuyOffical.Visible)
                {
                    this.btnBuyOffical.Show();
                }
            }
            else
            {
                if (this.btnBuyOffical.Visible)
                {
                    this.btnBuyOffical.Hide();
                }
            }

        }
        /// <summary>
        /// Set by UserLogin on activation and cleared by timerDraw_Tick once the message has been
        /// shown.
        /// </summary>
        bool isShowRegTip = false;

        private void tsmiDesignMode_Click(object sender, EventArgs e)
        {
            DoCmd("CmdDesignMode");
        }

        /// <summary>
        /// The reset items recompute one element's default layout and then save the scheme.
        /// </summary>
        private void tsmiTitleToDefaultLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.Global.CurSchema.AutoTitleLayout(this.Width, this.Height);
            Global.CurSchema.Save();
        }

        /// <summary>
        /// A font change reruns the element's automatic layout for the screen size, so the new text
        /// size fits, and then saves.
        /// </summary>
        private void tsmiTitleFont_Click(object sender, EventArgs e)
        {
            FontForm frm = new FontForm(Global.CurSchema.Title.Font);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.Title.Font = frm.luckyFont;
                Global.CurSchema.AutoTitleLayout(this.ScreenWidth, this.ScreenHeight);
                Global.CurSchema.Save();
            }
        }

        /// <summary>
        /// The layout dialogs edit the element's layout object directly; no save happens here.
        /// </summary>
        private void tsmiTitleLayout_Click(object sender, EventArgs e)
        {
            LayoutForm frm = new LayoutForm(Global.CurSchema.Title.Layout);
            frm.ShowDialog();
        }

        private void tsmiSubTitleToDefaultLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.Global.CurSchema.AutoSubTitleLayout(this.ScreenWidth, this.ScreenHeight);
            Global.CurSchema.Save();
        }

        private void tsmiSubTitleFont_Click(object sender, EventArgs e)
        {
            FontForm frm = new FontForm(Global.CurSchema.SubTitle.Font);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.SubTitle.Font = frm.luckyFont;
                Global.CurSchema.AutoSubTitleLayout(this.ScreenWidth, this.ScreenHeight);
                Global.CurSchema.Save();
            }
        }

        /// <summary>
        /// After a layout change, the sub-title marquee is rebuilt with the current caption and
        /// font.
        /// </summary>
        private void tsmiSubTitleLayout_Click(object sender, EventArgs e)
        {
            LayoutForm frm = new LayoutForm(Global.CurSchema.SubTitle.Layout);
            frm.ShowDialog();
            Global.UIController.ResetMarquee("REPORT", Global.CurSchema.SubTitle.Caption, Global.CurSchema.SubTitle.Font);
        }

        /// <summary>
        /// Toggling scrolling switches the sub-title between its scrolling and static rectangles
        /// before saving.
        /// </summary>
        private void tsmiSubTitleIsScroll_Click(object sender, EventArgs e)
        {
            Global.CurSchema.SubTitle.IsScroll = !Global.CurSchema.SubTitle.IsScroll;
            Global.CurSchema.SwitchSubTitleRect(this.ScreenWidth, this.ScreenHeight);
            Global.CurSchema.Save();
        }

        private void cmsSubTitle_Opening(object sender, CancelEventArgs e)
        {
            tsmiSubTitleIsScroll.Checked = Global.CurSchema.SubTitle.IsScroll;
        }

        /// <summary>
        /// Lays out the whole scheme again, toggles design mode through DoCmd, and saves.
        /// </summary>
        private void tsmiAutoLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.Global.CurSchema.AutoLayout(this.Width, this.Height);
            this.DoCmd("CmdDesignMode");
            Global.CurSchema.Save();
        }

        private void tsmiLuckyItemTitleAutoLayout_Click(object sender, EventArgs e)
        {
            Global.CurSchema.AutoLuckyItemTitleLayout(this.Width, this.Height);
            Global.CurSchema.Save();
        }

        /// <summary>
        /// Width of the screen that contains the form's top-left corner; the height and right-edge
        /// properties below use the same screen.
        /// </summary>
        private int ScreenWidth
        {
            get
            {
                Screen screen = Screen.FromPoint(new Point(this.Left, this.Top));
                return screen.Bounds.Width;
            }
        }

        private int ScreenHeight
        {
            get
            {
                Screen screen = Screen.FromPoint(new Point(this.Left, this.Top));
                return screen.Bounds.Height;
            }
        }

        private int ScreenRight
        {
            get
            {
                Screen screen = Screen.FromPoint(new Point(this.Left, this.Top));
                return screen.Bounds.Right;
            }
        }

        private void tsmiLuckyItemTitleFont_Click(object sender, EventArgs e)
        {
            FontForm frm = new FontForm(Global.CurSchema.LuckyItemTitle.Font);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.LuckyItemTitle.Font = frm.luckyFont;
                Global.CurSchema.AutoLuckyItemTitleLayout(this.ScreenWidth, this.ScreenHeight);
                Global.CurSchema.Save();
            }
        }

        private void tsmiLuckyItemTitleLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.UI.LayoutForm frm = new LayoutForm(Global.CurSchema.LuckyItemTitle.Layout);
            frm.ShowDialog();
        }

        private void tsmiButtonLayout_Click(object sender, EventArgs e)
        {
            LayoutForm frm = new LayoutForm(Global.CurSchema.Button.Layout);
            frm.ShowDialog();
        }

        private void tsmiButtonAutoLayout_Click(object sender, EventArgs e)
        {
            Global.CurSchema.AutoButtonLayout(this.Width, this.Height);
            Global.CurSchema.Save();
        }

        /// <summary>
        /// The menu item's text is the style folder name; the choice is saved, the button images
        /// are reloaded, and the button is laid out for the screen.
        /// </summary>
        private void tsmiButtonStyleItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem itemActive = sender as ToolStripMenuItem;
            if (!string.IsNullOrEmpty(itemActive.Text))
            {
                SchemaManager.Instance.CurrentSchema.Button.FolderName = itemActive.Text;
                Global.CurSchema.Save();
                Obremex.LuckyDraw.UI.Manager.Instance.ResetButton();
                Global.CurSchema.AutoButtonLayout(this.ScreenWidth, this.ScreenHeight);
            }

        }

        /// <summary>
        /// Rebuilds the style list from the subfolders of Resources\Images\Buttons each time it
        /// opens and checks the folder in use; clearing first leaves no stale items or duplicate
        /// handlers.
        /// </summary>
        private void tsmiButtonStyle_DropDownOpening(object sender, EventArgs e)
        {

            cmsButtonStyle.Items.Clear();
            DirectoryInfo folder = new DirectoryInfo(string.Format(@"{0}\Resources\Images\Buttons", Application.StartupPath));
            DirectoryInfo[] folders = folder.GetDirectories();
            foreach (DirectoryInfo fileinfo in folders)
            {
                ToolStripItem item = cmsButtonStyle.Items.Add(fileinfo.Name);
                ToolStripMenuItem menItem = item as ToolStripMenuItem;
                menItem.Click += new EventHandler(this.tsmiButtonStyleItem_Click);
                menItem.Checked = (SchemaManager.Instance.CurrentSchema.Button.FolderName == fileinfo.Name);
            }
        }

        private void tsmiLuckyItemPictureLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.UI.LayoutForm frm = new LayoutForm(Global.CurSchema.Description.Image.Layout);
            frm.ShowDialog();
        }

        private void tsmiLuckyItemPictureAutoLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.Global.CurSchema.AutoLuckyItemDescriptionImage(this.Width, this.Height);
            Global.CurSchema.Save();
        }

        /// <summary>
        /// Unlike the title fonts, the scroll area and time area fonts keep the current layout
        /// after a change.
        /// </summary>
        private void tsmiScrollAreaFont_Click(object sender, EventArgs e)
        {
            FontForm frm = new FontForm(Global.CurSchema.ScrollArea.Font);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.ScrollArea.Font = frm.luckyFont;
                Global.CurSchema.Save();
            }
        }

        private void tsmiScrollAreaLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.UI.LayoutForm frm = new LayoutForm(Global.CurSchema.ScrollArea.Layout);
            frm.ShowDialog();
        }

        private void tsmiScrollAreaAutoLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.Global.CurSchema.AutoLuckyScrollArea(this.ScreenWidth, this.ScreenHeight);
            Global.CurSchema.Save();
        }

        private void tsmiResultAreaLayout_Click(object sender, EventArgs e)
        {
        }

        private void tsmiResultAreaAutoLayout_Click(object sender, EventArgs e)
        {
        }

        private void tsmiResultAreaCaptionFont_Click(object sender, EventArgs e)
        {
        }

        private void tsmiResultAreaNameFont_Click(object sender, EventArgs e)
        {
        }

        private void tsmiLuckyItemTitleEffect_Click(object sender, EventArgs e)
        {
            LuckyItemTitleEffectForm frm = new LuckyItemTitleEffectForm();
            frm.ShowDialog();
        }

        private void tsmiTimeAreaFont_Click(object sender, EventArgs e)
        {
            FontForm frm = new FontForm(Global.CurSchema.TimeArea.Font);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.TimeArea.Font = frm.luckyFont;
                Global.CurSchema.Save();
            }
        }

        private void tsmiTimeAreaLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.UI.LayoutForm frm = new LayoutForm(Global.CurSchema.TimeArea.Layout);
            frm.ShowDialog();
        }

        private void tsmiTimeAreaAutoLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.Global.CurSchema.AutoTimeArea(this.Width, this.Height);
            Global.CurSchema.Save();

        }

        private void tsmiScrollAreaImageLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.UI.LayoutForm frm = new LayoutForm(Global.CurSchema.Description.Image.Layout);
            frm.ShowDialog();
        }

        /// <summary>
        /// Result overlay fonts take effect through ResetResult(true), called after saving, which
        /// rebuilds the result display.
        /// </summary>
        private void tsmiResultInOverAreaCaptionFont_Click(object sender, EventArgs e)
        {
            FontForm frm = new FontForm(Global.CurSchema.ResultInOverArea.CaptionFont);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.ResultInOverArea.CaptionFont = frm.luckyFont;
                Global.CurSchema.Save();
                Global.CurSchema.ResetResult(true);
            }
        }

        private void tsmiResultInOverAreaNameFont_Click(object sender, EventArgs e)
        {
            FontForm frm = new FontForm(Global.CurSchema.ResultInOverArea.NameFont);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.ResultInOverArea.NameFont = frm.luckyFont;
                Global.CurSchema.Save();
                Global.CurSchema.ResetResult(true);
            }
        }

        private void tsmiResultInOverAreaLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.UI.LayoutForm frm = new LayoutForm(Global.CurSchema.ResultInOverArea.Layout);
            frm.ShowDialog();
        }

        private void tsmiResultInOverAreaAutoLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.Global.CurSchema.AutoLuckyResultInOverArea(this.Width, this.Height);
            Global.CurSchema.Save();
        }

        private void tsmiResultInOverEffect_Click(object sender, EventArgs e)
        {
            ResultEffectForm frm = new ResultEffectForm(Global.CurSchema.ResultInOverArea);
            frm.ShowDialog();
        }

        private void tsmiResultEffect_Click(object sender, EventArgs e)
        {

        }

        private void cmsButtonStyle_Opening(object sender, CancelEventArgs e)
        {

        }


        private void tsmiLogoSelectImage_Click(object sender, EventArgs e)
        {

        }

        private void tsmiLogoLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.UI.LayoutForm frm = new LayoutForm(Global.CurSchema.Logo.Layout);
            frm.ShowDialog();
        }

        private void tsmiLogoAutoLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.Global.CurSchema.AutoLogoLayout(this.Width, this.Height);
            Global.CurSchema.Save();
        }

        private void tsmiExitDesignMode_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Leaves design mode, hides this button and restores the arrow cursor.
        /// </summary>
        private void btnExitDesignMode_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.UI.Manager.Instance.IsDesignMode = false;
            this.btnExitDesignMode.Hide();
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Plays the scheme's BanJiang music from config\music\banjiang in the program folder,
        /// through the same asynchronous player as the scroll music.
        /// </summary>
        private void PlayBanJiang()
        {
            string banJiangFile = string.Format(@"{0}\config\music\banjiang\{1}", Application.StartupPath, SchemaManager.Instance.CurrentSchema.BanJiangMusic.Name);
            Mp3Manager.Instance.AsynPlay(banJiangFile, true);
        }
        /// <summary>
        /// String command dispatcher for the controller and other windows. Each command answers to
        /// a Cmd code and usually to one or more aliases, some in Chinese. Unknown commands are
        /// ignored.
        /// </summary>
        public void DoCmd(string cmd, object param = null)
        {
            switch (cmd)
            {
                case "CmdLogin":
                    this.UserLogin();
                    break;

                case "CmdBuyOffical":
                case "BuyByWeb":
                case "系统升级购买":
                    this.buy();
                    break;
                case "CmdRestart":
                case "重新启动系统":
                    this.Restart();
                    break;
                case "CmdChangeFullScreen":
                case "ChangeScreen":
                    {
                        // param must be the target Screen: the form is resized for it and then
                        // moved to the same offsets from its origin. Example: offsets (100,50) on
                        // a screen at X=1920 place the window at (2020,50).
                        Screen screen = param as Screen;
                        this.ResizeForm(screen);
                        this.DesktopLocation = new Point(screen.Bounds.X + last_form_left, screen.Bounds.Y + last_form_top);
                        break;

                    }
                case "CmdSystemSetting":
                case "ShowSystemSettingForm":
                case "基础设置":
                    // System settings open without the admin password, unlike the name, scheme and
                    // controller windows.
                    this.ShowForm(formSystemSetting);
                    break;

                case "CmdResultManager":
                case "ShowNameListForm":
                case "名单管理":
                    this.ShowNameForm();
                    break;

                case "CmdShowControllForm":
                case "播放界面":
                    this.ShowControllForm();
                    break;
                case "CmdShowSchemaSettingForm":
                case "ShowSettingForm":
                case "设计":
                    this.ShowSettingForm();
                    break;
                case "CmdDesignMode":
                case "ShowDesignForm":
                    // Toggles design mode, and the exit button's visibility follows it.
                    Manager.Instance.IsDesignMode = !Manager.Instance.IsDesignMode;
                    this.btnExitDesignMode.Visible = Manager.Instance.IsDesignMode;
                    this.Cursor = Cursors.Default;
                    break;
                case "CmdLuckyName":
                case "表格设计":
                    NameTableDesignForm ntdf = new NameTableDesignForm();
                    ntdf.ShowDialog();
                    break;

                case "CmdAutoLayout":
                case "自动布局设计面板":
                    Obremex.LuckyDraw.Global.CurSchema.AutoLayout(this.Width, this.Height);
                    Obremex.LuckyDraw.Global.CurSchema.Save();

                    break;

                case "CmdBanJiang":
                case "PlayBanJiang":
                    this.PlayBanJiang();
                    break;

                case "CmdPrint":
                case "PrintResult":
                    {
                        // Printing takes the same goals the exporters keep and queues them as a
                        // single print job marked manual.
                        List<Model.Goal> goals = BLL.Goal.query_all("");
                        List<Model.Goal> listGoal = new List<Model.Goal>();
                        foreach (Model.Goal goal in goals)
                        {
                            LuckyItem li = Global.CurSchema.GetLuckyItem(goal.LuckyItemNumber);
                            if (li == null)
                            {
                                continue;
                            }
                            if (goal.Status == GoalStatus.Deleted || goal.Status == GoalStatus.Cancel || goal.Status == GoalStatus.Prepare)
                            {
                                continue;
                            }
                            listGoal.Add(goal);
                        }
                        PrintEntity pe = new PrintEntity();
                        pe.goals.AddRange(listGoal);
                        PrintManager.Instance.isManual = true;
                        PrintManager.Instance.caches.Enqueue("", pe);

                    }
                    break;

                case "CmdProgramOver":
                case "退出程序":
                    this.Close();
                    break;

                default:
                    break;
            }
        }

        private void tsmiCustomLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.UI.LayoutForm frm = new LayoutForm(Global.CurSchema.CustomImage.Layout);
            frm.ShowDialog();
        }

        private void tsmiCustomAutoLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.Global.CurSchema.AutoCustomImageLayout(this.Width, this.Height);
            Global.CurSchema.Save();
        }

        private void tsmiScrollAreaNameEffect_Click(object sender, EventArgs e)
        {
            NameEffectForm frm = new NameEffectForm();
            frm.Show();
        }

        private void tsmiTabelDesign_Click(object sender, EventArgs e)
        {
            NameTableDesignForm frm = new NameTableDesignForm();
            frm.ShowDialog();
        }

        private void tsmiLuckyItemPictureFont_Click(object sender, EventArgs e)
        {
            FontForm frm = new FontForm(Global.CurSchema.LuckyItemFont);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.LuckyItemFont = frm.luckyFont;
                Global.CurSchema.AutoLuckyItemDescriptionImage(this.ScreenWidth, this.ScreenHeight);
                Global.CurSchema.Save();
            }
        }

        private void tsmiDescriptionTitleFont_Click(object sender, EventArgs e)
        {
            FontForm frm = new FontForm(Global.CurSchema.Description.Title.Font);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Global.CurSchema.Description.Title.Font = frm.luckyFont;
                Global.CurSchema.Save();
            }
        }

        private void tsmiDescriptionTitleLayout_Click(object sender, EventArgs e)
        {
            Obremex.LuckyDraw.UI.LayoutForm frm = new LayoutForm(Global.CurSchema.Description.Title.Layout);
            frm.ShowDialog();
        }

        private void tsmiDescriptionTitleAutoLayout_Click(object sender, EventArgs e)
        {
            Global.CurSchema.AutoLuckyItemDescriptionTitle(this.ScreenWidth, this.ScreenHeight);
            Global.CurSchema.Save();
        }

        /// <summary>
        /// Logs every message to the console. For message 537 with WParam 7, trial mode is
        /// re-evaluated: in trial mode LoadSoftDog is called first, then IsReg decides trial mode,
        /// and if the program is registered the key-code table is copied into settings and the
        /// design bar refreshed. Exceptions are logged, so base.WndProc still runs for every
        /// message.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                Console.WriteLine("LParam1:" + m.LParam.ToInt32());
                Console.WriteLine("WParam1:" + m.WParam.ToInt32());
                Console.WriteLine("消息:" + m.Msg);
                switch (m.Msg)
                {
                    case 537:
                        if (m.WParam.ToInt32() == 7)
                        {
                            if (Obremex.CommonLib.App.Global.IsTrial)
                            {
                                Obremex.CommonLib.App.Global.LoadSoftDog();
                            }
                            Obremex.CommonLib.App.Global.IsTrial = !Global.Instance.IsReg("RJSquirrel");
                            if (!Obremex.CommonLib.App.Global.IsTrial)
                            {
                                System.Collections.Hashtable ht = Obremex.CommonLib.App.Global.KeyCode;
                                foreach (DictionaryEntry de in ht)
                                {
                                    if (string.IsNullOrEmpty(de.Key.ToString()))
                                    {
                                        continue;
                                    }
                                    if (string.IsNullOrEmpty(de.Value.ToString()))
                                    {
                                        continue;
                                    }

                                    Setting.set_setting(de.Key.ToString(), de.Value.ToString(), "KeyCode");

                                }
                                this.formDesign.update_ui();
                            }
                        }
                        break;
                    default:
                        break;


                }
            }
            catch (Exception ex)
            {
                Obremex.CommonLib.App.Log.OutputException(ex);
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Flips the stored isHideDesignForm flag and applies it at once.
        /// </summary>
        private void tsmiShowTaskBar_Click(object sender, EventArgs e)
        {
            bool isHide = Obremex.CommonLib.App.Global.config.getBoolValue("isHideDesignForm");
            Obremex.CommonLib.App.Global.config.setBoolValue("isHideDesignForm", !isHide);
            this.ShowOrHideDesignForm();
        }

        /// <summary>
        /// The help menu opens at the pointer's X position and at the help button's bottom.
        /// </summary>
        private void btnNeedHelp_Click(object sender, EventArgs e)
        {
            this.cmsHelp.Show(Control.MousePosition.X, this.btnNeedHelp.Bottom);
        }

        /// <summary>
        /// The help items open paths under the official website in the default browser.
        /// </summary>
        private void tsmiViewHelp_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Obremex.CommonLib.App.Global.OfficalWebsite + "/hulp");
        }

        private void tsmiQuestion_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Obremex.CommonLib.App.Global.OfficalWebsite + "/faq");
        }

        private void tsmiWorkOrder_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Obremex.CommonLib.App.Global.OfficalWebsite + "/workorder");
        }

        private void tsmiContact_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Obremex.CommonLib.App.Global.OfficalWebsite + "/footer-lien-ge-wo-men");
        }

        /// <summary>
        /// Only the setting changes here; timerPaint_Tick applies it to the button on its next
        /// tick.
        /// </summary>
        private void tsmiShowHelp_Click(object sender, EventArgs e)
        {
            bool isHide = Obremex.CommonLib.App.Global.config.getBoolValue("isHideHelp");
            isHide = !isHide;
            Obremex.CommonLib.App.Global.config.setBoolValue("isHideHelp", isHide);
        }

        /// <summary>
        /// Raised by ResizeForm when the resolution is new or has changed, and cleared by
        /// timerPaint_Tick after the relayout.
        /// </summary>
        private bool isNeedAutoLaylout = false;

        private void btnNeedHelp_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        /// <summary>
        /// Opens the official domain over http in the default browser; the buy button and the buy
        /// commands in DoCmd both use it.
        /// </summary>
        private void buy()
        {
            string buyUrl = string.Format("http://{0}", Obremex.CommonLib.App.Global.OfficalDomain);
            Process.Start(buyUrl);
        }

        private void btnBuyOffical_Click(object sender, EventArgs e)
        {
            this.buy();
        }
    }
}
