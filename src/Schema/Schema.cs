/*
 * Holds one lucky-draw scheme: its prizes, the layout, fonts and images of every on-screen
 * element, its music choices and the run state of the draw. It can also paint, lay out and persist
 * itself. Each frame, Draw paints the background, custom image, logo and titles, then either the
 * result scene or the prize title, scroll area and button, and finally the clock, through
 * Manager.Instance.Controller into the cache scene. Hit tests convert a screen point into scheme
 * coordinates with SchemaManager.Instance's full-screen flag and bounds, then compare it with an
 * element's RectOccupy. AutoLayout fills each element's RectAuto from the screen size in a fixed
 * order, because later rectangles read earlier ones. BeginLucky checks head counts, resets prize
 * statuses and, given a cache, restores earlier progress; LoadFromXml and SaveToXml move the whole
 * scheme to and from one XML file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Obremex.CommonLib.App;
using Obremex.CommonLib.Image;
using Obremex.CommonLib.IO;
using Obremex.LuckyDraw.BLL;
using Obremex.LuckyDraw.Const;
using Obremex.LuckyDraw.Model;
using Obremex.LuckyDraw.UI;
using Log = Obremex.CommonLib.App.Log;
using File = System.IO.File;

namespace Obremex.LuckyDraw.Schema
{
    /// <summary>
    /// Several members read SchemaManager.Instance.CurrentSchema or Global.CurSchema rather than
    /// this instance: DrawBackground, DrawTitle, DrawLuckyItemTitle, PlayMusic, Save and the layout
    /// helpers. Their results match this object's own data only while it is the current scheme.
    /// </summary>
    public class Schema
    {
        private readonly object _lock;

        /// <summary>
        /// Disposed and set to null by ResetSubTitleBackground, which Reset and clear_resource both
        /// call.
        /// </summary>
        private Image _imgSubTitleBackground;

        /// <summary>
        /// Disposed and set to null by ResetScrollInMain.
        /// </summary>
        private Image _imgScrollInMain;

        /// <summary>
        /// Horizontal offset of the scrolling subtitle. It is passed by ref to Controller.Marquee
        /// on every frame, so the text resumes from where the previous frame left it instead of
        /// restarting.
        /// </summary>
        public float _xSubTitle;

        /// <summary>
        /// Offset of the results marquee in DrawResultIsScrollInMain, carried between frames the
        /// same way as _xSubTitle.
        /// </summary>
        private float _xScroll;

        /// <summary>
        /// Pixels kept free at the bottom of the screen. AutoButtonLayout and AutoTimeArea subtract
        /// it, together with a 10 px margin, when placing the button and the clock.
        /// </summary>
        public int TaskBarHeight = 40;
        
        /// <summary>
        /// Bitmap handed by ref to NewResultScene.Draw, so the scene can keep or replace it across
        /// frames; ResetResult disposes it and clears the field, and the next draw then works from
        /// null.
        /// </summary>
        private Bitmap _bmpResultInOver;

        /// <summary>
        /// Gives a scheme built in code usable defaults: an empty prize list, non-null image
        /// holders, column headers, and the units 个 and 组. LoadFromXml builds on this and then
        /// overwrites most of these from the file.
        /// </summary>
        public Schema()
        {
            _lock = new object();
            LuckyItems = new List<LuckyItem>();
            BackgroundResult = new LuckyImage();
            BackgroundImage = new LuckyImage();
            LuckyItemUnit = "个";
            GroupUnit = "组";
            ColumnHeaders = new ColumnHeader();
        }

        //抽奖项目
        public List<LuckyItem> LuckyItems { 
            get;
            set; 
        }

        //当前正在抽奖组
        public LuckyItem CurrentLuckyItem {
            // Null means no prize is selected. Drawing, music and button images each take a
            // separate branch for that case. BeginLucky's cache restore sets it through
            // restore_from_cache.
            get;
            set;
        }

        /// <summary>
        /// Returns a resize cursor when the point lies on an edge of the title's RectOccupy, and an
        /// arrow otherwise. The title is the only element tested here.
        /// </summary>
        public Cursor CheckCursor(Point ptMouse)
        {
            // Converts the screen point into scheme coordinates. In full screen, the left edge of
            // the monitor holding the point is subtracted from X. In a window, the bounds' left
            // and top are subtracted from X and Y.
            if (SchemaManager.Instance.IsFullScreen)
            {
                var screen = Screen.FromPoint(ptMouse);
                ptMouse.X = ptMouse.X - screen.Bounds.X;
            }
            else
            {
                ptMouse.X = ptMouse.X -((int) SchemaManager.Instance.Bounds.Left);
                ptMouse.Y = ptMouse.Y -((int) SchemaManager.Instance.Bounds.Top);
            }

            //! 判断是否在标题上
            if(GdiTools.IsIn(ptMouse,Title.Layout.RectOccupy))
            {
                return GetCursor(ptMouse, Title.Layout.RectOccupy, 1);
            }
            
            
            return Cursors.Arrow;
        }

        /// <summary>
        /// Builds four thin strips around rect, each starting one pixel outside an edge and 1 +
        /// 2·offset pixels thick. With offset 1 the left strip starts at rect.Left−1 and is 3 px
        /// wide. The first strip that contains the point decides the cursor.
        /// </summary>
        public Cursor GetCursor(Point point,Rectangle rect,int offset)
        {
            //! 控件上下左右四个点击检测的矩形区域
            var rectLeft = new Rectangle(rect.Left -1,rect.Top, 1+offset * 2,rect.Height);
            if(GdiTools.IsIn(point,rectLeft))
            {
                return Cursors.SizeWE;
            }
            // Left and right are checked before top and bottom, so a point near a corner gets the
            // horizontal SizeWE cursor.
            var rectRight = new Rectangle(rect.Right-1,rect.Top, 1+offset * 2,rect.Height);
            if(GdiTools.IsIn(point,rectRight))
            {
                return Cursors.SizeWE;
            }
            var rectTop = new Rectangle(rect.Left,rect.Top-1, rect.Right,1+offset * 2);
            if(GdiTools.IsIn(point,rectTop))
            {
                return Cursors.SizeNS;
            }
            var rectBottom = new Rectangle(rect.Left,rect.Bottom-1, rect.Right,1+offset * 2);
            if(GdiTools.IsIn(point, rectBottom))
            {
                return Cursors.SizeNS;
            }

            return Cursors.Arrow;
        }


        //! 判断是否在边界上
        public bool IsOnBorder(Point ptMouse)
        {
            
            return false;
        }

        //方案编号
        public string Number { 
            get; set;
        }

        //方案名称
        public string Name {
            get;
            set;
        }
        //方案类型
        public string CategoryNumber {
            get;
            set;
        }
        //标题
        public LuckyTitle Title {
            get; set;
        }
            
        //副标题
        public LuckyTitle SubTitle {
            get;
            set;
        }
            
        public LuckyButton Button {
            get;
            set;
        }
            
        //幸运飞碟的字体设置
        public LuckyFont LuckyItemFont {
            get ; set;
        }

        //幸运飞碟的标题设置
        public LuckyItemTitle LuckyItemTitle {
            get ; set;
        }
            
        //滚动区
        public LuckyScrollArea ScrollArea {
            get ; set;
        }
            
        //结果区
        public LuckyResultArea ResultInOverArea {
            get; set;
        }
            
        //时间区
        public LuckyTimeArea TimeArea {
            get; set;
        }

        //项目说明区
        public LuckyItemDescription Description {
            get; set;
        }
        //背景特效
        public LuckyBGEffect BGEffect {
            get; set;
        }
        //背景图片
        public LuckyImage BackgroundImage {
            get; set;
        }
        //结果-背景图片
        public LuckyImage BackgroundResult {
            get; set;
        }
        //LOGO
        public LuckyLogo Logo {
            get; set;
        }
        //页面顶部自定义图片
        public LuckyCustomImage CustomImage {
            get; set;
        } 
            
        //背景音乐
        public LuckyMusic BackgroundMusic {
            get; set;
        }
        //开始抽奖
        public LuckyMusic ScrollStartMusic {
            get; set;
        }
        //抽中时
        public LuckyMusic GoalMusic {
            get; set;
        }

        //奖项展示-标题设置
        public  LuckyFont ResultTitleFont {
            get; set;
        }
        //结果-中奖人设置
        public LuckyFont ResultNameFont {
            get; set;
        }
        //奖项展示-滚动条设置
        public LuckyFont ResultScrollFont {
            get; set;
        }
       
        public ColumnHeader ColumnHeaders { get; set; }

        /// <summary>
        /// Counts the extended columns whose IsShow is set; hidden columns do not count. With three
        /// columns of which two are shown, it returns 2.
        /// </summary>
        public int ColumnHeaderCount {
            get
            {
                var itemCount = 0;
                foreach (var extendColumn in ColumnHeaders.ExtendColumns)
                {
                    if (extendColumn.IsShow)
                    {
                        itemCount++;
                    }
                }

                return itemCount;
            } 
        }

        /// <summary>
        /// Adds up the widths of shown extended columns, skipping null entries. Shown columns of
        /// width 120 and 80 plus a hidden one of 200 give 200.
        /// </summary>
        public int GetTotalExtendColumnsWidth()
        {
            var total = 0;
            foreach (var extendColumn in ColumnHeaders.ExtendColumns)
            {
                if (extendColumn != null && extendColumn.IsShow)
                {
                    total += extendColumn.Width;
                }
            }

            return total;
        }

        /// <summary>
        /// 奖项展示
        /// </summary>
        public LuckyMusic PrizeShowMusic {
            get; set;
        }

        /// <summary>
        /// Noun after the count in the prize title, as in 总共【5】个. DrawLuckyItemTitle falls back to
        /// 个 when this is empty.
        /// </summary>
        public string LuckyItemUnit { get; set; }

        /// <summary>
        /// Follows LuckyItemUnit in the count text and names each batch in the group label, as in
        /// 第2组.
        /// </summary>
        public string GroupUnit { set; get; }

        public LuckyMusic ResultMusic { get; set; }

        public int ResultColumnWidth { get; set; }

        public int ResultRowHeight { get; set; }

        /// <summary>
        /// Both marquees pass this value plus one as their speed, so the default of 0 still moves
        /// them at speed 1. It is stored as the ResultScrollSpeed attribute of the XML root.
        /// </summary>
        public int ResultScrollSpeed { get; set; }


        // 临时增加
        public LuckyMusic BanJiangMusic { get; set; }

        /// <summary>
        /// 播放背景音乐
        /// </summary>
        public void PlayMusic()
        {
            // The result screen takes priority over everything else. The path is built from the
            // startup folder and the configured track name, and Mp3Manager gets a second argument
            // of true.
            if (SchemaManager.Instance.IsShowResult)
            {
                var strFilePath = String.Format("{0}\\config\\music\\result\\{1}", Application.StartupPath, ResultMusic.Name);
                Mp3Manager.Instance.AsynPlay(strFilePath, true);
            }
            else
            {
                // With no prize selected, background music plays. The two ifs below are exclusive,
                // so exactly one of them runs.
                if(CurrentLuckyItem == null)
                {
                    var strFilePath = String.Format("{0}\\config\\music\\background\\{1}", Application.StartupPath, BackgroundMusic.Name);
                    Mp3Manager.Instance.AsynPlay(strFilePath, true);
                }

                if (CurrentLuckyItem != null)
                {
                    var strFilePath = "";
                    // Only Running starts a track: the scroll music named by Global.CurSchema.
                    // Plan plays nothing, and every other status returns at once.
                    switch (CurrentLuckyItem.Status)
                    {
                        case LuckyRunStatus.Plan:
                            break;
                        case LuckyRunStatus.Running:
                            strFilePath = String.Format("{0}\\config\\music\\scroll\\{1}", Application.StartupPath,
                                Global.CurSchema.ScrollStartMusic.Name);
                            Mp3Manager.Instance.AsynPlay(strFilePath, true);
                            break;
                        default:
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// 绘制方案
        /// </summary>
        /// <param name="width">方案宽度</param>
        /// <param name="height">方案宽度</param>
        public void Draw(float width, float height)
        {
            //1.绘制背景图片
            DrawBackground(width, height);

            //2.绘制首页自定义图片
            DrawCustomImage(width, height);

            //3.绘制logo
            DrawLogo(width, height);

            //4.绘制标题
            DrawTitle(width, height);
            
            //绘制中奖结果
            if (SchemaManager.Instance.IsShowResult)
            {
                //绘制结果区
                DrawResultInOver(width, height);
            }
            else
            {
                //5.绘制飞碟标题
                DrawLuckyItemTitle();

                //6.绘制滚动区
                DrawScrollArea();

                //7.绘制抽奖按钮
                DrawButton(width, height);
                // Paints the button image for the current run state from the same hover test and
                // image keys that DrawButton uses.
                DrawIcon(width,height);
            }

            // The clock is drawn in both modes and comes last, so it sits above the layers drawn
            // before it.
            DrawTime();
        }

        /// <summary>
        /// Draws the logo image into its layout rectangle. It returns quietly when the logo, its
        /// layout, its image entry or the image file is missing.
        /// </summary>
        public void DrawLogo(float width, float height)
        {
            if (Logo==null)
            {
                return;
            }
            if (Logo.Layout==null)
            {
                return;
            }
            // The drag frame is drawn before the image checks, so in design mode the logo's box
            // still shows when no image is set or the file is missing.
            Logo.Layout.DrawDragGraphics();
            if (Logo.Image == null)
            {
                return;
            }
            // Logo files are looked up under the root path in logo\image, not in the picture
            // folder that the backgrounds use.
            var strImagePath = String.Format("{0}\\logo\\image\\{1}", Global.Instance.RootPath,
                Logo.Image.Name);
            if(!File.Exists(strImagePath))
            {
                return;
            }
            if (Logo.Layout.IsShow)
            {
                Manager.Instance.Controller.DrawImage(strImagePath, Logo.Layout.RectOccupy, GdiScence.Cache);
            }
        }
        
        /// <summary>
        /// 绘制背图片
        /// </summary>
        public void DrawBackground(float width, float height)
        {
            // Stretches the chosen background over the full width × height rectangle. A missing
            // file means no background is drawn this frame.
            var strFilePath = "";
            // The result screen and the idle state share the result background. When
            // BackgroundResult is null or its name is empty, the normal background is used
            // instead. While a prize is active, the normal background is used.
            if (SchemaManager.Instance.IsShowResult||SchemaManager.Instance.CurrentSchema.CurrentLuckyItem==null)
            {
                strFilePath =String.Format("{0}\\picture\\{1}", Application.StartupPath,BackgroundResult!=null&&!string.IsNullOrEmpty(BackgroundResult.Name)?BackgroundResult.Name:BackgroundImage.Name);
            }
            else
            {
                strFilePath = String.Format("{0}\\picture\\{1}", Application.StartupPath,BackgroundImage.Name);
            }
            if(!File.Exists(strFilePath))
            {
                return;
            }
            
            RectangleF rectDest = new RectangleF(0, 0, width, height);

            Manager.Instance.Controller.DrawImage(strFilePath, rectDest, GdiScence.Cache);
        }

        /// <summary>
        /// Same guard chain as DrawLogo, but reading from the custom_picture folder. The drag frame
        /// is likewise drawn before the image checks.
        /// </summary>
        public void DrawCustomImage(float width, float height)
        {
            if (CustomImage == null)
            {
                return;
            }
            if (CustomImage.Layout == null)
            {
                return;
            }
            CustomImage.Layout.DrawDragGraphics();
            if (CustomImage.Image==null)
            {
                return;
            }
            
            var strImagePath = String.Format("{0}\\custom_picture\\{1}", Global.Instance.RootPath,
                CustomImage.Image.Name);
            if (!File.Exists(strImagePath))
            {
                return;
            }

            if (CustomImage.Layout.IsShow)
            {
                Manager.Instance.Controller.DrawImage(strImagePath, CustomImage.Layout.RectOccupy, GdiScence.Cache);
            }
        }

        /// <summary>
        /// Releases both cached images. ResetResult is not called here, unlike clear_resource, so
        /// the result bitmap and ShowResults stay as they are.
        /// </summary>
        public void Reset()
        {
            ResetSubTitleBackground();
            ResetScrollInMain();
        }

        /// <summary>
        /// Can be called repeatedly: after the first call the field is null, so later calls only
        /// assign null again.
        /// </summary>
        public void ResetSubTitleBackground()
        {
            if (_imgSubTitleBackground != null)
            {
                _imgSubTitleBackground.Dispose();
            }
            _imgSubTitleBackground = null;
        }

        public void ResetScrollInMain()
        {
            if (_imgScrollInMain != null)
            {
                _imgScrollInMain.Dispose();
            }
            _imgScrollInMain = null;
            
        }

        /// <summary>
        /// Full release: both cached images, plus ResetResult with its default argument, which also
        /// refills ShowResults from SchemaManager.Instance.Results.
        /// </summary>
        public void clear_resource()
        {
            ResetSubTitleBackground();
            ResetScrollInMain();
            ResetResult();
        }

        /// <summary>
        /// 绘制标题
        /// </summary>
        public void DrawTitle(float width, float height)
        {
            // The drag frames of both titles are drawn before any visibility checks, so hidden
            // titles still show their frames wherever DrawDragGraphics paints them.
            Title.Layout.DrawDragGraphics();
            SubTitle.Layout.DrawDragGraphics();
            if (Title.Layout.IsShow & !String.IsNullOrEmpty(Title.Caption))
            {
                Manager.Instance.Controller.DrawText(Title.Caption,Title.Font,Title.Layout.RectOwn.Left,Title.Layout.RectOwn.Top, GdiScence.Cache);
            }
            if (SubTitle.Layout.IsShow && !String.IsNullOrEmpty(SubTitle.Caption))
            {
                if (SubTitle.IsScroll)
                {
                    // Scrolling subtitles run as a marquee keyed "subtitle" inside RectOwn.
                    // _xSubTitle is passed by ref so the position carries over between frames.
                    Manager.Instance.Controller.Marquee("subtitle",SubTitle.Layout.RectOwn,SubTitle.Caption,SchemaManager.Instance.CurrentSchema.ResultScrollSpeed+1,ref _xSubTitle,SubTitle.Font);
                }
                else
                {
                    // A fixed subtitle is centred across the full scheme width, whatever its
                    // layout X. For width 1920 and text 800 wide, x = 960 − 400 = 560; only Top
                    // comes from the layout.
                    var size = D2DTools.MeasureString(SubTitle.Font,SubTitle.Caption);
                    var  x = (int) (width / 2-size.Width/2);
                    Manager.Instance.Controller.DrawText(SubTitle.Caption, SubTitle.Font, x, SubTitle.Layout.RectOwn.Top, GdiScence.Cache);
                }
 
            }
        }

        /// <summary>
        /// 绘制抽奖区大标题
        /// </summary>
        private void DrawLuckyItemTitle()
        {
            // Builds and centres the caption over the prize area. In design mode without a current
            // prize the caption is the placeholder 设计系统. Outside design mode, with no prize
            // selected, the caption stays empty.
            var caption = "";
            // The drag frame is drawn only in design mode here, unlike the titles and logo, which
            // draw it unconditionally.
            if (Manager.Instance.IsDesignMode)
            {
                LuckyItemTitle.Layout.DrawDragGraphics();
                caption = "设计系统";
            }
            if(!LuckyItemTitle.Layout.IsShow)
            {
                return;
            }

            // Example: prize 一等奖 with CurLuckyCount 5, units 个 and 组, LuckyCount 3 and
            // CurGroupIndex 2 yields "本次抽取【一等奖】 总共【5】个组 第2组".
            if (CurrentLuckyItem != null)
            {
                caption = String.Format("本次抽取【{0}】", CurrentLuckyItem.Title.Caption);
                var unit = "个";
                if (!String.IsNullOrEmpty(SchemaManager.Instance.CurrentSchema.LuckyItemUnit))
                {
                    unit = SchemaManager.Instance.CurrentSchema.LuckyItemUnit;
                }

                // The show-count and show-group flags are read from Global.CurSchema's
                // LuckyItemTitle, not from this instance's.
                if (Global.CurSchema.LuckyItemTitle.IsShowCurCount)
                {
                    var strShowCurGoalCount =
                        String.Format("总共【{0}】{1}{2}", CurrentLuckyItem.CurLuckyCount, unit, Global.CurSchema.GroupUnit);

                    caption = caption + " " + strShowCurGoalCount;
                }

                if (Global.CurSchema.LuckyItemTitle.IsShowGroupName)
                {
                    var curIndex = Global.CurSchema.CurrentLuckyItem.CurGroupIndex;
                    // In append mode the group label is replaced by the tag 【追加】, which is joined
                    // with no leading space. Otherwise a group label appears only when LuckyCount
                    // is above 1.
                    if(CurrentLuckyItem.IsAppendMode)
                    {
                        caption += "【追加】";
                    }
                    else if (Global.CurSchema.CurrentLuckyItem.LuckyCount > 1)
                    {
                        var strShowGroupName = $"第{curIndex}{Global.CurSchema.GroupUnit}";
                        caption = caption + " " + strShowGroupName;
                    }

                }

            }

            // Centres the caption inside RectOccupy: for Left 96, Width 1728 and text 600 wide, x
            // = 96 + 864 − 300 = 660.
            var size = D2DTools.MeasureString(LuckyItemTitle.Font, caption);
            var x = LuckyItemTitle.Layout.RectOccupy.Left + LuckyItemTitle.Layout.RectOccupy.Width / 2 -
                    size.Width / 2;
            Manager.Instance.Controller.DrawText(caption, Global.CurSchema.LuckyItemTitle.Font, x,
                LuckyItemTitle.Layout.RectOccupy.Y, GdiScence.Cache);
        }

        /// <summary>
        /// 绘制项目说明
        /// </summary>
        private void DrawLuckyItemDescription()
        {
            //绘制项目图片
            if (Description.Image != null)
            {
                // Only DrawScrollArea calls this method, and only in the Plan state, so
                // CurrentLuckyItem is set whenever it runs.
                Description.Image.Layout.DrawDragGraphics();
                if (Description.Image.Layout.IsShow)
                {
                    // The cache key includes the item's image name, so each prize picture gets its
                    // own entry. The file is read from the picture folder under the root path.
                    var imgKey = String.Format("{0}_luckyitem_background", CurrentLuckyItem.Image.Name);
                    var strPath = String.Format("{0}\\picture\\{1}", Global.Instance.RootPath,
                        CurrentLuckyItem.Image.Name);
                    Manager.Instance.Controller.DrawImageByKey(imgKey, Description.Image.Layout.RectOccupy, strPath,
                        GdiScence.Cache);
                }
            }

            //绘制奖项名称
            if (Description.Title != null)
            {
                Description.Title.Layout.DrawDragGraphics();
                // The prize name is centred horizontally in the title rectangle, and its top is
                // the rectangle's Y. An empty prize name draws nothing.
                var strPrizeName = CurrentLuckyItem.PrizeName;
                float y = Description.Title.Layout.RectOccupy.Y;
                if (!String.IsNullOrEmpty(strPrizeName))
                {
                    var size = D2DTools.MeasureString(Global.CurSchema.Description.Title.Font, strPrizeName);
                    var x = Description.Title.Layout.RectOccupy.X +
                            Description.Title.Layout.RectOccupy.Width/ 2 - size.Width/2f;
                    Manager.Instance.Controller.DrawText(strPrizeName, Global.CurSchema.Description.Title.Font, x, y,
                        GdiScence.Cache);
                    y += size.Height;
                }
            }
        }

        /// <summary>
        /// 绘制滚动区
        /// </summary>
        private void DrawScrollArea()
        {
            // In design mode, shows a placeholder word centred in the area. Outside design mode,
            // what is drawn depends on the current prize's status.
            var caption = "";
            if (Manager.Instance.IsDesignMode)
            {
                ScrollArea.Layout.DrawDragGraphics();
                caption = "滚动区域";
                if (CurrentLuckyItem != null && CurrentLuckyItem.GetShowNames().Count>0)
                {
                    caption = "奖品图";
                }
                var luckySize = D2DTools.MeasureString(ScrollArea.Font, caption);
                // The text box starts at the centring point and keeps the full area size. For Left
                // 100, Width 1000 and text 200 wide, X = 100 + 500 − 100 = 500.
                var rect = new Rectangle(ScrollArea.Layout.RectOccupy.Width/2 + ScrollArea.Layout.RectOccupy.Left - luckySize.Width/2,ScrollArea.Layout.RectOccupy.Top+ScrollArea.Layout.RectOccupy.Height/2 - luckySize.Height/2 ,ScrollArea.Layout.RectOccupy.Width,ScrollArea.Layout.RectOccupy.Height);
                if (ScrollArea.Layout.IsShow)
                {
                    Manager.Instance.Controller.DrawText(caption, ScrollArea.Font, rect, GdiScence.Cache);
                }
            }

            if (CurrentLuckyItem != null)
            {
                // While the draw runs, and after it stops, the item paints its own scrolling
                // names. Before it starts (Plan), the prize picture and name are shown instead.
                if (CurrentLuckyItem.Status == LuckyRunStatus.Running || CurrentLuckyItem.Status == LuckyRunStatus.Stop)
                {
                    CurrentLuckyItem.ShowScroll();
                }
                else if (CurrentLuckyItem.Status == LuckyRunStatus.Plan)
                {
                    DrawLuckyItemDescription();
                }
            }
        }

        /// <summary>
        /// 绘制系统时间
        /// </summary>
        private void DrawTime()
        {
            // Like DrawTitle, the drag frame comes before the visibility check.
            TimeArea.Layout.DrawDragGraphics();
            if (TimeArea.Layout.IsShow)
            {
                // The full-width colons are not format specifiers, so they pass through as literal
                // text. AutoTimeArea measures the same pattern, so the layout box matches the
                // drawn width.
                var strNow = DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss");
                Manager.Instance.Controller.DrawText(strNow, TimeArea.Font, TimeArea.Layout.RectOccupy.Left,
                    TimeArea.Layout.RectOccupy.Top, GdiScence.Cache);
            }
        }

        /// <summary>
        /// 鼠标是否在副标识上
        /// </summary>
        /// <param name="pt">鼠标位置</param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public bool IsInSubTitle(Point pt, Rectangle rect)
        {
            // Converts the point as CheckCursor does, then tests it against the subtitle's
            // RectOccupy. The comparisons are strict, so points exactly on an edge count as
            // outside.
            if (SchemaManager.Instance.IsFullScreen)
            {
                var screen = Screen.FromPoint(pt);
                pt.X = pt.X - screen.Bounds.X;
            }
            else
            {
                pt.X = pt.X -((int) SchemaManager.Instance.Bounds.Left);
                pt.Y = pt.Y -((int) SchemaManager.Instance.Bounds.Top);
            }
            if (pt.X < SubTitle.Layout.RectOccupy.Right)
            {
                if (pt.X > SubTitle.Layout.RectOccupy.Left)
                {
                    if (pt.Y > SubTitle.Layout.RectOccupy.Top)
                    {
                        if (pt.Y < SubTitle.Layout.RectOccupy.Bottom)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 鼠标是否在标题上
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public bool IsInTitle(Point pt, Rectangle rect)
        {
            if (SchemaManager.Instance.IsFullScreen)
            {
                var screen = Screen.FromPoint(pt);
                pt.X = pt.X - screen.Bounds.X;
            }
            else
            {
                pt.X = pt.X -((int) SchemaManager.Instance.Bounds.Left);
                pt.Y = pt.Y -((int) SchemaManager.Instance.Bounds.Top);
            }
            // The ±1 terms make the test inclusive of the edge pixels: with Left 100 and Right
            // 300, X values 100 and 300 both hit. The subtitle test rejects those same values.
            if (pt.X < Title.Layout.RectOccupy.Right+1)
            {
                if (pt.X > Title.Layout.RectOccupy.Left-1)
                {
                    if (pt.Y > Title.Layout.RectOccupy.Top-1)
                    {
                        if (pt.Y < Title.Layout.RectOccupy.Bottom + 1)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 鼠标是否在抽奖按钮上
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public bool IsInButton(Point pt, Rectangle rect)
        {
            if (SchemaManager.Instance.IsFullScreen)
            {
                var screen = Screen.FromPoint(pt);
                pt.X = pt.X - screen.Bounds.X;
            }
            else
            {
                pt.X = pt.X -((int) SchemaManager.Instance.Bounds.Left);
                pt.Y = pt.Y -((int) SchemaManager.Instance.Bounds.Top);
            }
            // Tested against RectOccupy, while DrawButton's hover highlight uses RectOwn. The two
            // can disagree wherever those rectangles differ.
            if (pt.X < Button.Layout.RectOccupy.Right)
            {
                if (pt.X > Button.Layout.RectOccupy.Left)
                {
                    if (pt.Y > Button.Layout.RectOccupy.Top)
                    {
                        if (pt.Y < Button.Layout.RectOccupy.Bottom)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// 鼠标是否在飞碟区大标题上
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public bool IsInLuckyItemTitle(Point pt, Rectangle rect)
        {
            if (SchemaManager.Instance.IsFullScreen)
            {
                var screen = Screen.FromPoint(pt);
                pt.X = pt.X - screen.Bounds.X;
            }
            else
            {
                pt.X = pt.X -((int) SchemaManager.Instance.Bounds.Left);
                pt.Y = pt.Y -((int) SchemaManager.Instance.Bounds.Top);
            }
            // Same strict bounds test, applied to the prize-title rectangle.
            if (pt.X < LuckyItemTitle.Layout.RectOccupy.Right)
            {
                if (pt.X > LuckyItemTitle.Layout.RectOccupy.Left)
                {
                    if (pt.Y > LuckyItemTitle.Layout.RectOccupy.Top)
                    {
                        if (pt.Y < LuckyItemTitle.Layout.RectOccupy.Bottom)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 鼠标是否在描述区的文字上
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public bool IsInLuckyItemDescriptionTitle(Point pt, Rectangle rect)
        {
            // The description is drawn only in the Plan state, so the test returns false whenever
            // a current prize exists in any other status. With no current prize, the test still
            // runs.
            if (CurrentLuckyItem != null && CurrentLuckyItem.Status != LuckyRunStatus.Plan)
            {
                return false;
            }
            if (SchemaManager.Instance.IsFullScreen)
            {
                var screen = Screen.FromPoint(pt);
                pt.X = pt.X - screen.Bounds.X;
            }
            else
            {
                pt.X = pt.X -((int) SchemaManager.Instance.Bounds.Left);
                pt.Y = pt.Y -((int) SchemaManager.Instance.Bounds.Top);
            }
            // Reads Description.Title directly. Unlike DrawLuckyItemDescription, it does not check
            // Title for null first.
            if (pt.X < Description.Title.Layout.RectOccupy.Right)
            {
                if (pt.X > Description.Title.Layout.RectOccupy.Left)
                {
                    if (pt.Y > Description.Title.Layout.RectOccupy.Top)
                    {
                        if (pt.Y < Description.Title.Layout.RectOccupy.Bottom)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 鼠标是否在描述区的图片上
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public bool IsInLuckyItemImage(Point pt, Rectangle rect)
        {
            // Same state gate as the description-title test, because the picture is also drawn
            // only in Plan.
            if (CurrentLuckyItem != null && CurrentLuckyItem.Status != LuckyRunStatus.Plan)
            {
                return false;
            }
            if (SchemaManager.Instance.IsFullScreen)
            {
                var screen = Screen.FromPoint(pt);
                pt.X = pt.X - screen.Bounds.X;
            }
            else
            {
                pt.X = pt.X -((int) SchemaManager.Instance.Bounds.Left);
                pt.Y = pt.Y -((int) SchemaManager.Instance.Bounds.Top);
            }
            if (pt.X < Description.Image.Layout.RectOccupy.Right)
            {
                if (pt.X > Description.Image.Layout.RectOccupy.Left)
                {
                    if (pt.Y > Description.Image.Layout.RectOccupy.Top)
                    {
                        if (pt.Y < Description.Image.Layout.RectOccupy.Bottom)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// 鼠标是否在滚动区
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public bool IsInScrollArea(Point pt, Rectangle rect)
        {
            if (SchemaManager.Instance.IsFullScreen)
            {
                var screen = Screen.FromPoint(pt);
                pt.X = pt.X - screen.Bounds.X;
            }
            else
            {
                pt.X = pt.X -((int) SchemaManager.Instance.Bounds.Left);
                pt.Y = pt.Y -((int) SchemaManager.Instance.Bounds.Top);
            }
            // Strict bounds test against the scroll area's RectOccupy.
            if (pt.X < ScrollArea.Layout.RectOccupy.Right)
            {
                if (pt.X > ScrollArea.Layout.RectOccupy.Left)
                {
                    if (pt.Y > ScrollArea.Layout.RectOccupy.Top)
                    {
                        if (pt.Y < ScrollArea.Layout.RectOccupy.Bottom)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 鼠标是否在中奖区
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public bool IsInResultArea(Point pt, Rectangle rect)
        {
            if (SchemaManager.Instance.IsFullScreen)
            {
                var screen = Screen.FromPoint(pt);
                pt.X = pt.X - screen.Bounds.X;
            }
            else
            {
                pt.X = pt.X -((int) SchemaManager.Instance.Bounds.Left);
                pt.Y = pt.Y -((int) SchemaManager.Instance.Bounds.Top);
            }
            return false;
        }

        
        public bool IsInResultInOverArea(Point pt, Rectangle rect)
        {
            if (SchemaManager.Instance.IsFullScreen)
            {
                var screen = Screen.FromPoint(pt);
                pt.X = pt.X - screen.Bounds.X;
            }
            else
            {
                pt.X = pt.X -((int) SchemaManager.Instance.Bounds.Left);
                pt.Y = pt.Y -((int) SchemaManager.Instance.Bounds.Top);
            }
            // Strict test against the result area. Whether the result screen is currently shown
            // does not matter.
            if (pt.X < ResultInOverArea.Layout.RectOccupy.Right)
            {
                if (pt.X > ResultInOverArea.Layout.RectOccupy.Left)
                {
                    if (pt.Y > ResultInOverArea.Layout.RectOccupy.Top)
                    {
                        if (pt.Y < ResultInOverArea.Layout.RectOccupy.Bottom)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 鼠标是否在时间设计区
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public bool IsInTimeArea(Point pt, Rectangle rect)
        {
            if (SchemaManager.Instance.IsFullScreen)
            {
                var screen = Screen.FromPoint(pt);
                pt.X = pt.X - screen.Bounds.X;
            }
            else
            {
                pt.X = pt.X -((int) SchemaManager.Instance.Bounds.Left);
                pt.Y = pt.Y -((int) SchemaManager.Instance.Bounds.Top);
            }
            // Strict test against the clock's RectOccupy.
            if (pt.X < TimeArea.Layout.RectOccupy.Right)
            {
                if (pt.X > TimeArea.Layout.RectOccupy.Left)
                {
                    if (pt.Y > TimeArea.Layout.RectOccupy.Top)
                    {
                        if (pt.Y < TimeArea.Layout.RectOccupy.Bottom)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 鼠标是否在logo上
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public bool IsInLogo(Point pt, Rectangle rect)
        {
            if (SchemaManager.Instance.IsFullScreen)
            {
                var screen = Screen.FromPoint(pt);
                pt.X = pt.X - screen.Bounds.X;
            }
            else
            {
                pt.X = pt.X -((int) SchemaManager.Instance.Bounds.Left);
                pt.Y = pt.Y -((int) SchemaManager.Instance.Bounds.Top);
            }
            // Strict test against the logo rectangle. Logo is dereferenced without the null checks
            // that DrawLogo makes.
            if (pt.X < Logo.Layout.RectOccupy.Right)
            {
                if (pt.X > Logo.Layout.RectOccupy.Left)
                {
                    if (pt.Y > Logo.Layout.RectOccupy.Top)
                    {
                        if (pt.Y < Logo.Layout.RectOccupy.Bottom)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 鼠标是否在自定义图片上
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public bool IsInCustomImage(Point pt, Rectangle rect)
        {
            if (SchemaManager.Instance.IsFullScreen)
            {
                var screen = Screen.FromPoint(pt);
                pt.X = pt.X - screen.Bounds.X;
            }
            else
            {
                pt.X = pt.X -((int) SchemaManager.Instance.Bounds.Left);
                pt.Y = pt.Y -((int) SchemaManager.Instance.Bounds.Top);
            }
            // Strict test against the custom image's RectOccupy.
            if (pt.X < CustomImage.Layout.RectOccupy.Right)
            {
                if (pt.X > CustomImage.Layout.RectOccupy.Left)
                {
                    if (pt.Y > CustomImage.Layout.RectOccupy.Top)
                    {
                        if (pt.Y < CustomImage.Layout.RectOccupy.Bottom)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// 绘制图标
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void DrawIcon(float width, float height)
        {
            // Returns before the drag frame on the result screen, where no button is shown.
            if (SchemaManager.Instance.IsShowResult)
            {
                return;
            }
            // The frame is drawn before the visibility check, so a hidden button still shows its
            // frame.
            Button.Layout.DrawDragGraphics();
            try
            {
                if (!Button.Layout.IsShow)
                {
                    return;
                }
                var isOn = false;
                // The mouse position goes through the same screen-to-scheme conversion as the hit
                // tests, so hover matches where the button is drawn.
                var pt = Manager.Instance.MousePoint;
        
                if (SchemaManager.Instance.IsFullScreen)
                {
                    var screen = Screen.FromPoint(pt);
                    pt.X = pt.X - screen.Bounds.X;
                }
                else
                {
                    pt.X = pt.X -((int) SchemaManager.Instance.Bounds.Left);
                    pt.Y = pt.Y -((int) SchemaManager.Instance.Bounds.Top);
                }
                // Hover is judged against RectOwn, while the image below is drawn into RectOccupy.
                if (pt.X < Button.Layout.RectOwn.Right)
                {
                    if (pt.X > Button.Layout.RectOwn.Left)
                    {
                        if (pt.Y > Button.Layout.RectOwn.Top)
                        {
                            if (pt.Y < Button.Layout.RectOwn.Bottom)
                            {
                                isOn = true;
                            }
                        }
                    }
                }

                var imgKey = "";
                // Button images live in one folder per style, under the root path in
                // Resources\Images\Buttons\<FolderName>. LoadFromXml resets FolderName to default
                // when the folder is missing.
                var strFolderPath = String.Format("{0}\\Resources\\Images\\Buttons\\{1}", Global.Instance.RootPath, Button.FolderName);
                // With no current prize, the start image is shown. The file name is state_ plus
                // over when hovered, so the non-hover image is start_.png and the cache key is
                // button_start_.
                if (CurrentLuckyItem == null)
                {
                    var key = "start_" + ((isOn) ? "over" : "");
                    imgKey = String.Format("button_{0}", key);
                    var strFilePath = String.Format("{0}\\{1}.png", strFolderPath, key);
                    Manager.Instance.Controller.DrawImageByKey(imgKey, Button.Layout.RectOccupy, strFilePath, GdiScence.Cache);
                    return;
                }
                // Running shows stop; Stop shows next while another prize remains and stop
                // otherwise. Any other status draws nothing. Example: Running and hovered gives
                // stop_over.png with cache key button_stop_over.
                switch (CurrentLuckyItem.Status)
                {
                    case LuckyRunStatus.Plan:
                    {
                        //资源缓存key
                        var  key = "start_" + ((isOn) ? "over" : "");
                        imgKey = String.Format("button_{0}", key);
                        var strFilePath = String.Format("{0}\\{1}.png", strFolderPath, key);
                        Manager.Instance.Controller.DrawImageByKey(imgKey, Button.Layout.RectOccupy, strFilePath, GdiScence.Cache);
                        break;
                    }
                    case LuckyRunStatus.Running:
                    {
                        var  key = "stop_" + ((isOn) ? "over" : "");
                        imgKey = String.Format("button_{0}", key);
                        var strFilePath = String.Format("{0}\\{1}.png", strFolderPath, key);
                        Manager.Instance.Controller.DrawImageByKey(imgKey, Button.Layout.RectOccupy, strFilePath, GdiScence.Cache);
                        break;
                    }
                    case LuckyRunStatus.Stop:
                        if (SchemaManager.Instance.HasNextLuckyItem())
                        {
                            var key = "next_" + ((isOn) ? "over" : "");
                            imgKey = String.Format("button_{0}", key);
                            var strFilePath = String.Format("{0}\\{1}.png", strFolderPath, key);
                            Manager.Instance.Controller.DrawImageByKey(imgKey, Button.Layout.RectOccupy, strFilePath,
                                GdiScence.Cache);
                        }
                        else
                        {
                            var key ="stop_" + ((isOn) ? "over" : "");
                            imgKey = String.Format("button_{0}", key);
                            var strFilePath = String.Format("{0}\\{1}.png", strFolderPath, key);
                            Manager.Instance.Controller.DrawImageByKey(imgKey, Button.Layout.RectOccupy, strFilePath,
                                GdiScence.Cache);
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // A failure while picking or drawing the image is logged and swallowed, so the
                // rest of the frame still draws.
                Log.OutputException(e);
            }
        }

        /// <summary>
        /// 绘制按钮
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void DrawButton(float width, float height)
        {
            // Same state-to-image mapping as DrawIcon, called first in Draw's non-result branch.
            if (SchemaManager.Instance.IsShowResult)
            {
                return;
            }
            Button.Layout.DrawDragGraphics();
            try
            {
                if (!Button.Layout.IsShow)
                {
                    return;
                }
                var isOn = false;
                var pt = Manager.Instance.MousePoint;

                if (SchemaManager.Instance.IsFullScreen)
                {
                    var screen = Screen.FromPoint(pt);
                    pt.X = pt.X - screen.Bounds.X;
                }
                else
                {
                    pt.X = pt.X -((int) SchemaManager.Instance.Bounds.Left);
                    pt.Y = pt.Y -((int) SchemaManager.Instance.Bounds.Top);
                }
                // The hovered variant is picked only while the pointer is strictly inside RectOwn.
                if (pt.X < Button.Layout.RectOwn.Right)
                {
                    if (pt.X > Button.Layout.RectOwn.Left)
                    {
                        if (pt.Y > Button.Layout.RectOwn.Top)
                        {
                            if (pt.Y < Button.Layout.RectOwn.Bottom)
                            {
                                isOn = true;
                            }
                        }
                    }
                }

                // The image key and the file name are both built from the same state string. The
                // controller's cache and the disk file therefore stay paired per state and hover
                // variant.
                var imgKey = "";
                var strFolderPath = String.Format("{0}\\Resources\\Images\\Buttons\\{1}", Global.Instance.RootPath, Button.FolderName);
                if (CurrentLuckyItem == null)
                {
                    var key = "start_" + ((isOn) ? "over" : "");
                    imgKey = String.Format("button_{0}", key);
                    var strFilePath = String.Format("{0}\\{1}.png", strFolderPath, key);
                    Manager.Instance.Controller.DrawImageByKey(imgKey, Button.Layout.RectOccupy, strFilePath, GdiScence.Cache);
                    return;
                }
                switch (CurrentLuckyItem.Status)
                {
                    case LuckyRunStatus.Plan:
                    {
                        //资源缓存key
                        var  key = "start_" + ((isOn) ? "over" : "");
                        imgKey = String.Format("button_{0}", key);
                        var strFilePath = String.Format("{0}\\{1}.png", strFolderPath, key);
                        Manager.Instance.Controller.DrawImageByKey(imgKey, Button.Layout.RectOccupy, strFilePath, GdiScence.Cache);
                        break;
                    }
                    case LuckyRunStatus.Running:
                    {
                        var  key = "stop_" + ((isOn) ? "over" : "");
                        imgKey = String.Format("button_{0}", key);
                        var strFilePath = String.Format("{0}\\{1}.png", strFolderPath, key);
                        Manager.Instance.Controller.DrawImageByKey(imgKey, Button.Layout.RectOccupy, strFilePath, GdiScence.Cache);
                        break;
                    }
                    case LuckyRunStatus.Stop:
                        // HasNextLuckyItem decides whether a stopped prize offers next or shows
                        // stop again.
                        if (SchemaManager.Instance.HasNextLuckyItem())
                        {
                            var key = "next_" + ((isOn) ? "over" : "");
                            imgKey = String.Format("button_{0}", key);
                            var strFilePath = String.Format("{0}\\{1}.png", strFolderPath, key);
                            Manager.Instance.Controller.DrawImageByKey(imgKey, Button.Layout.RectOccupy, strFilePath,
                                GdiScence.Cache);
                        }
                        else
                        {
                            var key ="stop_" + ((isOn) ? "over" : "");
                            imgKey = String.Format("button_{0}", key);
                            var strFilePath = String.Format("{0}\\{1}.png", strFolderPath, key);
                            Manager.Instance.Controller.DrawImageByKey(imgKey, Button.Layout.RectOccupy, strFilePath,
                                GdiScence.Cache);
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged rather than rethrown, as in DrawIcon.
                Log.OutputException(e);
            }
        }

        //! 重置所有中奖结果。
        //! 1.每个飞碟区， 2. sm.Results 集合。
        public void ResetResult(bool isAutoLoadResult=true)
        {
            
            // By default the shown list is rebuilt from SchemaManager.Instance.Results. Clearing
            // first means repeated calls do not duplicate entries. Pass false to keep the current
            // list and only drop the bitmap.
            if (isAutoLoadResult)
            {
                SchemaManager.Instance.NewResultScene.ShowResults.Clear();
                SchemaManager.Instance.NewResultScene.ShowResults.AddRange(SchemaManager.Instance.Results);
            }
            
            // Disposing and nulling the cached bitmap makes the next DrawResultInOver hand null to
            // the scene, so it is built again from the current list.
            if (_bmpResultInOver != null)
            {
                _bmpResultInOver.Dispose();
                _bmpResultInOver = null;
            }
        }

        /// <summary>
        /// 绘制中奖结果（覆盖）
        /// </summary>
        /// <param name="srcWidth"></param>
        /// <param name="srcHeight"></param>
        public void DrawResultInOver(float srcWidth, float srcHeight)
        {
            // Nothing is drawn until a result scene exists.
            if (SchemaManager.Instance.NewResultScene==null)
            {
                return;
            }
            // In design mode the area is shown with a placeholder word, and a hidden area stops
            // here. Outside design mode the visibility flag is not consulted.
            if (Manager.Instance.IsDesignMode)
            {
                ResultInOverArea.Layout.DrawDragGraphics();
                if (!ResultInOverArea.Layout.IsShow)
                {
                    return;
                }
                var caption = "滚动区域";
                if (SchemaManager.Instance.NewResultScene.ShowResults.Count>0)
                {
                    caption = "奖品图";
                }
                var luckySize = D2DTools.MeasureString(ResultInOverArea.NameFont, caption);
                // The text is centred using RectOccupy for X and RectOwn for Y, and the box keeps
                // the full RectOccupy size.
                var rect = new Rectangle(ResultInOverArea.Layout.RectOccupy.Left + ResultInOverArea.Layout.RectOccupy.Width/2 - luckySize.Width/2,ResultInOverArea.Layout.RectOwn.Top+ResultInOverArea.Layout.RectOwn.Height/2 - luckySize.Height/2 ,ResultInOverArea.Layout.RectOccupy.Width,ResultInOverArea.Layout.RectOccupy.Height);
                Manager.Instance.Controller.DrawText(caption, ResultInOverArea.NameFont, rect, GdiScence.Cache);
            }
            // With no results, nothing is handed to the scene. In design mode the placeholder is
            // all that shows.
            if (SchemaManager.Instance.NewResultScene.ShowResults.Count == 0)
            {
                return;
            }

            // Index 0 and the area settings go to the scene, along with the bitmap field by ref,
            // so the scene can reuse or replace the cached image.
            SchemaManager.Instance.NewResultScene.Draw(ref _bmpResultInOver, 0, ResultInOverArea);

        }
        
        /// <summary>
        /// 绘制中奖结果（滚动）
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private void DrawResultIsScrollInMain(float width, float height)
        {
            // Joins every result into one line, such as "【一等奖】:001，002，", skipping results with no
            // winners. The line is then run as a marquee across 90% of the width at the bottom
            // edge.
            if(SchemaManager.Instance.Results.Count > 0)
            {
                var strResult = "";
                foreach (var luckyResult in SchemaManager.Instance.Results)
                {
                    if (luckyResult.LuckyMans.Count==0)
                    {
                        continue;
                    }
                    strResult += $"【{luckyResult.LuckyItem.Title.Caption}】:";
                    foreach (Model.Goal goal in luckyResult.LuckyMans)
                    {
                        strResult = strResult + goal.ShowNumber +  "，";
                    }
                }

                // The font exists only to measure the line's height and is disposed right after;
                // the marquee takes ResultScrollFont itself.
                var font = new Font(ResultScrollFont.Family, ResultScrollFont.Size, ResultScrollFont.Style);
                var size = D2DTools.MeasureString(font, strResult);
                font.Dispose();
                // For width 1920 and height 1080 with a 40 px line, the strip is 1728 wide, starts
                // at x = 960 − 864 = 96, and sits at y = 1040.
                var subWidth = (int)(width*0.9);
                var y = height - size.Height;

                var x = (float)0;

                x = width / 2 - subWidth / 2;
                
                var rect = new RectangleF
                {
                    X=x,
                    Y= (int)y,
                    Width = subWidth,
                    Height = size.Height
                };
                // The strip is keyed "_scroll_in_main", separately from the subtitle marquee, and
                // keeps its own offset in _xScroll.
                Manager.Instance.Controller.Marquee("_scroll_in_main", D2DTools.ToInt(rect), strResult, SchemaManager.Instance.CurrentSchema.ResultScrollSpeed+1, ref _xScroll, ResultScrollFont);
            }
        }

        /// <summary>
        /// 准备中奖结果
        /// </summary>
        /// <returns></returns>
        private object CallbackFunction_TestInnerFix(WaitForm form)
        {
            // Runs up to 50 passes over a copy of the prize list, driving the wait form's progress
            // bar. A pass succeeds when every unfinished prize whose done and prepared counts do
            // not add up to LuckyCount gets its names generated. The boxed result is true only if
            // some pass succeeded.
            var countMax = 50;
            form.progress.Max = countMax;
            var tempItems = new List<LuckyItem>();
            tempItems.AddRange(Global.CurSchema.LuckyItems);
            var bIsSuccess = false;
            // Each pass starts over, so a failure on one prize restarts the whole walk on the next
            // pass, up to countMax times.
            for (var i=1;i<=countMax;i++)
            {
                form.progress.Message = String.Format("正在快速结盘，请多稍等一会。。。。");
                var bIsSuccessInner = true;
                foreach (var tempItem in tempItems) 
                {
                    if (tempItem.IsOver)
                    {
                        continue;
                    }

                    // Prizes whose done plus prepared count already equals LuckyCount are skipped.
                    // A retry pass therefore revisits only the prizes still short.
                    if (tempItem.DidCount + tempItem.PrepareCount != tempItem.LuckyCount)
                    {
                        // A failed generation clears that prize's prepared names by caption and
                        // abandons the rest of this pass.
                        if (!tempItem.pre_generate_goal_names(true))
                        {
                            BLL.Goal.clear_prepare(tempItem.Title.Caption);
                            bIsSuccessInner = false;
                            break;
                        }
                    }
                }

                // On success the bar jumps straight to the maximum and the loop stops. After 50
                // failed passes the result stays false.
                if (bIsSuccessInner)
                {
                    bIsSuccess = true;
                    form.progress.Cur = countMax;
                    break;
                }

                // After a failed pass, the bar shows the pass number, such as 7 of 50.
                form.progress.Cur = i;
            }
            
            // Marks the progress as over once the loop ends, whether it succeeded or failed.
            form.progress.IsOver = true;
            return bIsSuccess;
        }


        public bool prepare_goals()
        {
            // Opens a modal wait dialog that runs the preparation callback. ShowDialog blocks
            // until the dialog closes.
            var form = new WaitForm();
            form.Begin(CallbackFunction_TestInnerFix);
            form.ShowDialog();
            form.Dispose();
            // The stored output is cast to bool and compared with false, so only a false value
            // makes the method fail.
            if ((bool) form.OutputParam == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 开始方案抽奖
        /// </summary>
        /// <returns></returns>
        public bool BeginLucky(Cache cache=null)
        {
            //根据当前抽奖内容设置当前抽奖奖项
            if (LuckyName.get_all_count() == 0)
            {
                MessageBox.Show("请把抽奖人员导入抽奖程序！");
                return false;
            }

            // The result screen is switched off and every prize reset to Plan before any cache is
            // applied, so cached statuses overwrite these defaults.
            SchemaManager.Instance.IsShowResult = false;
            //初始化抽奖状态
            foreach (var luckyItem in LuckyItems)
            {
                luckyItem.Status = LuckyRunStatus.Plan;
            }

            // Only prizes that forbid repeat winners need distinct people. With prizes of 10 and 5
            // without repeats, one of 20 with repeats, and 12 people, the total is 15 > 12 and the
            // draw is refused.
            var totalCount = 0;

            foreach (var luckyItem in LuckyItems)
            {
                if (!luckyItem.IsAllowRepeatGoal)
                {
                    totalCount += luckyItem.LuckyCount;
                }
            }

            if (totalCount > LuckyName.get_all_count())
            {
                MessageBox.Show("方案要抽取的奖项总数大于人员总数！请删除部分项目，无法开始抽奖！");
                return false;
            }

            //如果是从上次未抽完的进度直接进来的话，会做前置初始化
            if (cache!=null)
            {
                //已有已经抽取的结果
                if (cache.LuckyItems.Count > 0)
                { 
                    // Each cached prize is matched to scheme prizes by Number. Its status is
                    // copied, and its earlier winners are appended to Luckys.
                    foreach (var luck in cache.LuckyItems)
                    {
                        // A prize not yet begun (None, as after 重置) stays in Plan.
                        if (luck.Status == LuckyRunStatus.None)
                        {
                            luck.Status = LuckyRunStatus.Plan;
                        }
                        // A prize inserted during the event is not in the scheme file: it comes back at its place.
                        if (luck.IsTemp && !LuckyItems.Exists(li => li.Number == luck.Number))
                        {
                            // The insert index is clamped to the list length: a cache index of 4
                            // with 3 scheme prizes appends at index 3, the end.
                            LuckyItems.Insert(Math.Min(cache.LuckyItems.IndexOf(luck), LuckyItems.Count), luck);
                            continue;
                        }
                        // Every scheme prize with the same Number receives the cached status and
                        // winners. A cached prize with no match is ignored unless it is a
                        // temporary one.
                        foreach (var schemaLuckyItem in LuckyItems)
                        {
                            if (luck.Number == schemaLuckyItem.Number)
                            {
                                //还原状态
                                schemaLuckyItem.Status = luck.Status;
                                //还原已经抽取成员
                                schemaLuckyItem.Luckys.AddRange(luck.Luckys);
                            }
                        }
                    }
                    //还原总共抽取的结果
                    foreach (var result in cache.Results)
                    {
                        // 还原小循环中奖结果。
                        SchemaManager.Instance.Results.Add(result);
                    }
                    // 恢复抽奖的状态
                    restore_from_cache();


                    // Runs after restore_from_cache so the shown list is rebuilt from the restored
                    // Results. restore_from_cache may have already appended those results, and
                    // ResetResult clears the list first, so they are not doubled.
                    ResetResult();
                }
            }
            
            // Called on every successful start, with or without a cache.
            TaskManager.Instance.call_update_cache();
            return true;
        }

        void restore_from_cache()
        {
            //初始化大奖区
            var tempItems = new List<LuckyItem>();
            // Walks a copy of the prize list in order. The first prize still short of winners, or
            // exactly full but stopped, becomes the current one, and the walk stops there.
            tempItems.AddRange(LuckyItems);
            
            // These flags are updated only for prizes visited before the break. A prize that ends
            // the walk early keeps later prizes out of both checks.
            var isAllOver = true;
            var isAllPlan = true;

            foreach (var item in tempItems)
            {
                if (item.Status != LuckyRunStatus.Plan)
                {
                    // 恢复的方案中，存在非计划状态的项目
                    isAllPlan = false;
                }

                if (item.Status != LuckyRunStatus.Over)
                {
                    // 恢复的方案中，项目不是已经完成状态
                    isAllOver = false;
                }

                if (item.Status == LuckyRunStatus.Stop)
                {
                    Log.OutputInfo(item.Title.Caption);
                }
                
                // The count actually used is the number of goals in the winning status stored for
                // this prize's caption, not the length of the in-memory Luckys list.
                var hisCount = item.Luckys.Count;

                hisCount = BLL.Goal.get_goal_count(item.Title.Caption, Model.Goal.get_list_status((int)GoalStatus.Winning));
                
                //已抽取数量少于计划数量
                if (hisCount < item.LuckyCount)
                {
                    // Example: prize A is Over with 3 of 3 winners, and prize B is Running with 2
                    // of 5. A is passed over, B becomes current, its show names are regenerated,
                    // and the walk stops.
                    CurrentLuckyItem = item;
                    //状态已经是=抽奖中的情况下
                    if (item.Status == LuckyRunStatus.Running)
                    {
                        // Only a prize that was mid-scroll needs its display names prepared again.
                        item.pre_generate_show_names();
                    }

                    break;
                }
                
                //数量已经够了，且状态是已停止
                if (hisCount == item.LuckyCount && item.Status == LuckyRunStatus.Stop)
                {
                    // A stopped prize with its full count becomes current, so the button offers
                    // next or stop for it.
                    CurrentLuckyItem = item;
                    break;
                }
            }

            // If every visited prize is Over, the result screen is shown and fed all restored
            // results.
            if (isAllOver)
            {
                SchemaManager.Instance.IsShowResult = true;
                SchemaManager.Instance.NewResultScene.ShowResults.AddRange(SchemaManager.Instance.Results);
            }
            else if (isAllPlan)
            {
                // If every visited prize is still in Plan, nothing is selected yet, and the idle
                // screen appears.
                CurrentLuckyItem = null;
            }
        }
        
        /// <summary>
        /// The file name comes from the "LastSchemaFile" config key, the scheme that was loaded. The scheme saved is
        /// SchemaManager's current one, which is not necessarily this instance.
        /// </summary>
        public bool Save()
        {
            //保存启动方案文件
            var schemaFileName = Obremex.CommonLib.App.Global.config.getValue("LastSchemaFile");
            // Schema files are stored in the config\schema folder under the startup path. The
            // return value is SaveToXml's: false after a logged exception.
            var filePath = String.Format(@"{0}\config\schema\{1}", Application.StartupPath, schemaFileName);
            return SchemaManager.Instance.CurrentSchema.SaveToXml(filePath);
        }

        /// <summary>
        /// 根据飞碟的编号，获取奖品名称
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public string GetLuckyItemPrizeName(string number)
        {
            // Linear search by Number; the first match wins, and an empty string means no prize
            // has that number.
            foreach (var luckyItem in LuckyItems)
            {
                if(luckyItem.Number == number)
                {
                    return luckyItem.PrizeName;
                }
            }
            return "";
        }
        
        /// <summary>
        /// 根据飞碟的编号，获取LuckyItem
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public LuckyItem GetLuckyItem(string number)
        {
            // Same search as GetLuckyItemPrizeName, but returns the item itself, or null when the
            // number is not found.
            foreach (var luckyItem in LuckyItems)
            {
                if (luckyItem.Number == number)
                {
                    return luckyItem;
                }
            }
            return null;
        }

        public static Schema LoadFromXml(string filepath)
        {
            // Starts from the constructor's defaults, so any setting not filled below keeps those
            // values.
            var schema = new Schema();
            var xmlDoc = new XmlDocument();
            // XmlDocument.Load throws on a missing or malformed file. This method does not catch,
            // so callers see the exception.
            xmlDoc.Load(filepath);
            var schemaNode = xmlDoc.SelectSingleNode("Schema");
            schema.Title = LuckyTitle.LoadFromXml(schemaNode, "Title");
            schema.SubTitle = LuckyTitle.LoadFromXml(schemaNode, "SubTitle");
            schema.BackgroundImage = LuckyImage.LoadFromXml(schemaNode, "BackgroundImage");
            schema.BackgroundResult = LuckyImage.LoadFromXml(schemaNode, "BackgroundResult");
            // Older files without a result background get one that copies the normal background's
            // name. DrawBackground then shows the same picture on both screens.
            if (schema.BackgroundResult == null)
            {
                schema.BackgroundResult = new LuckyImage();
                schema.BackgroundResult.Name = schema.BackgroundImage.Name;
            }

            schema.Logo = LuckyLogo.LoadFromXml(schemaNode, "Logo");
            schema.CustomImage = LuckyCustomImage.LoadFromXml(schemaNode, "CustomImage");

            schema.Button = LuckyButton.LoadFromXml(schemaNode, "Button");
            var existFolder =
                String.Format(@"{0}\Resources\Images\Buttons\{1}", Global.Instance.RootPath, schema.Button.FolderName);
            // A button style whose image folder is missing falls back to the default folder, so
            // the button image paths still point to an existing folder.
            if(!Directory.Exists(existFolder))
            {
                schema.Button.FolderName = "default";
            }
            schema.BackgroundMusic = LuckyMusic.LoadFromXml(schemaNode, "BackgroundMusic");
            schema.ScrollStartMusic = LuckyMusic.LoadFromXml(schemaNode, "ScrollStartMusic");
            schema.GoalMusic = LuckyMusic.LoadFromXml(schemaNode, "GoalMusic");
            schema.LuckyItemFont = LuckyFont.LoadFromXml(schemaNode, "LuckyItemFont");
            schema.LuckyItemTitle = LuckyItemTitle.LoadFromXml(schemaNode, "LuckyItemTitle");
            schema.ScrollArea = LuckyScrollArea.LoadFromXml(schemaNode, "ScrollArea");
            schema.ResultInOverArea = LuckyResultArea.LoadFromXml(schemaNode, "ResultInOverArea");
            schema.TimeArea = LuckyTimeArea.LoadFromXml(schemaNode, "TimeArea");
            schema.Description = LuckyItemDescription.LoadFromXml(schemaNode, "Description");
            schema.BGEffect = LuckyBGEffect.LoadFromXml(schemaNode, "BGEffect");

            schema.PrizeShowMusic = LuckyMusic.LoadFromXml(schemaNode, "PrizeShowMusic");

            // Prizes are loaded in document order, and that order decides which prize
            // restore_from_cache picks first.
            var itemNodes = schemaNode.SelectNodes("LuckyItems/LuckyItem");
            foreach (XmlNode itemNode in itemNodes)
            {
                schema.LuckyItems.Add(LuckyItem.LoadFromXml(itemNode));
            }
            // Missing or empty unit attributes fall back to 个 and 组, the same defaults the
            // constructor sets.
            schema.LuckyItemUnit = Xml.ReadStringAttributeValue(schemaNode, "LuckyItemUnit", "");
            if (String.IsNullOrEmpty(schema.LuckyItemUnit))
            {
                schema.LuckyItemUnit = "个";
            }
            schema.GroupUnit = Xml.ReadStringAttributeValue(schemaNode, "GroupUnit", "");
            if (string.IsNullOrEmpty(schema.GroupUnit))
            {
                schema.GroupUnit = "组";
            }
            schema.ResultMusic = LuckyMusic.LoadFromXml(schemaNode, "ResultMusic");
            schema.ResultTitleFont = LuckyFont.LoadFromXml(schemaNode, "ResultTitleFont");
            schema.ResultNameFont = LuckyFont.LoadFromXml(schemaNode, "ResultNameFont");
            schema.ResultScrollFont = LuckyFont.LoadFromXml(schemaNode, "ResultScrollFont");

            schema.BanJiangMusic = LuckyMusic.LoadFromXml(schemaNode, "BanJiangMusic");


            schema.ColumnHeaders = ColumnHeader.LoadFromXml(schemaNode, "ColumnHeaders");
            
            // The three numeric attributes are optional: a missing one leaves 0. A present but
            // non-numeric value makes int.Parse throw a FormatException.
            var resultColumnWidthAttr = schemaNode.Attributes["ResultColumnWidth"];
            if (resultColumnWidthAttr != null)
            {
                schema.ResultColumnWidth = int.Parse(resultColumnWidthAttr.Value);
            }

            var resultRowHeightAttr = schemaNode.Attributes["ResultRowHeight"];
            if (resultRowHeightAttr != null)
            {
                schema.ResultRowHeight = int.Parse(resultRowHeightAttr.Value);
            }

            var resultScrollSpeedAttr = schemaNode.Attributes["ResultScrollSpeed"];
            if (resultScrollSpeedAttr != null)
            {
                schema.ResultScrollSpeed = int.Parse(resultScrollSpeedAttr.Value);
            }
            
            // Layout rectangles are not computed here; AutoLayout fills RectAuto once the screen
            // size is known.
            return schema;
        }
        
        /// <summary>
        /// 保存方案到XML文件
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public bool SaveToXml(string filepath)
        {
            try
            {
                // Rebuilds the whole document from the current object and overwrites the file,
                // rather than updating an existing document.
                var xmlDoc = new XmlDocument();
                var schemaNode = xmlDoc.CreateElement("Schema");
                xmlDoc.AppendChild(schemaNode);

                // These elements are written without null checks, so each must be set before
                // saving. LoadFromXml assigns them all.
                var titleNode = Title.SaveToXml(xmlDoc, "Title");
                schemaNode.AppendChild(titleNode);

                var subTitleNode = SubTitle.SaveToXml(xmlDoc, "SubTitle");
                schemaNode.AppendChild(subTitleNode);

                var backgroundImageNode = BackgroundImage.SaveToXml(xmlDoc, "BackgroundImage");
                schemaNode.AppendChild(backgroundImageNode);
                
                var backgroundResultNode = BackgroundResult.SaveToXml(xmlDoc, "BackgroundResult");
                schemaNode.AppendChild(backgroundResultNode);

                var customImageNode = CustomImage.SaveToXml(xmlDoc, "CustomImage");
                schemaNode.AppendChild(customImageNode);
                
                var logoNode = Logo.SaveToXml(xmlDoc, "Logo");
                schemaNode.AppendChild(logoNode);

                var luckyButtonNode = Button.SaveToXml(xmlDoc, "Button");
                schemaNode.AppendChild(luckyButtonNode);

                var backgroundMusicNode = BackgroundMusic.SaveToXml(xmlDoc, "BackgroundMusic");
                schemaNode.AppendChild(backgroundMusicNode);

                var scrollStartMusicNode = ScrollStartMusic.SaveToXml(xmlDoc, "ScrollStartMusic");
                schemaNode.AppendChild(scrollStartMusicNode);

                var goalMusicNode = GoalMusic.SaveToXml(xmlDoc, "GoalMusic");
                schemaNode.AppendChild(goalMusicNode);
                //保存幸运飞碟字体设置
                if (LuckyItemFont != null)
                {
                    // Optional sections are written only when set, so a scheme without them saves
                    // without those nodes.
                    var luckyFontNode = LuckyItemFont.SaveToXml(xmlDoc, "LuckyItemFont");
                    schemaNode.AppendChild(luckyFontNode);
                }
                //保存幸运飞碟标题设置
                if (LuckyItemTitle != null)
                {
                    var luckyItemTitleNode = LuckyItemTitle.SaveToXml(xmlDoc, "LuckyItemTitle");
                    schemaNode.AppendChild(luckyItemTitleNode);
                }

                //保存幸运飞碟滚动条设置
                if (ScrollArea != null)
                {
                    var scrollNode = ScrollArea.SaveToXml(xmlDoc, "ScrollArea");
                    schemaNode.AppendChild(scrollNode);
                }
                if (ResultInOverArea != null)
                {
                    var resultNode = ResultInOverArea.SaveToXml(xmlDoc, "ResultInOverArea");
                    schemaNode.AppendChild(resultNode);
                }

                if (Description != null)
                {
                    var descriptionNode = Description.SaveToXml(xmlDoc, "Description");
                    schemaNode.AppendChild(descriptionNode);
                }

                if (BGEffect != null)
                {
                    var effectNode = BGEffect.SaveToXml(xmlDoc, "BGEffect");
                    schemaNode.AppendChild(effectNode);
                }

                if (TimeArea != null)
                {
                    var timeAreaNode = TimeArea.SaveToXml(xmlDoc, "TimeArea");
                    schemaNode.AppendChild(timeAreaNode);
                }

                var prizeShowMusicNode = PrizeShowMusic.SaveToXml(xmlDoc, "PrizeShowMusic");
                schemaNode.AppendChild(prizeShowMusicNode);

                var itemsNode = xmlDoc.CreateElement("LuckyItems");
                schemaNode.AppendChild(itemsNode);
                // Prizes are written in list order, including any temporary prizes BeginLucky
                // inserted from a cache.
                foreach (var item in LuckyItems)
                {
                    var itemNode = item.SaveToXml(xmlDoc, "LuckyItem");
                    itemsNode.AppendChild(itemNode);
                }

                // The units are stored as root attributes, matching where LoadFromXml reads them.
                Xml.WriteStringAttributeValue(xmlDoc, schemaNode, "LuckyItemUnit", LuckyItemUnit);
                Xml.WriteStringAttributeValue(xmlDoc, schemaNode, "GroupUnit", GroupUnit);
                
                var resultMusicNode = ResultMusic.SaveToXml(xmlDoc, "ResultMusic");
                schemaNode.AppendChild(resultMusicNode);
                
                
                if (ResultTitleFont != null)
                {
                    var resultTitleFontNode = ResultTitleFont.SaveToXml(xmlDoc, "ResultTitleFont");
                    schemaNode.AppendChild(resultTitleFontNode);
                }
                
                if (ResultNameFont != null)
                {
                    var resultNameFontNode = ResultNameFont.SaveToXml(xmlDoc, "ResultNameFont");
                    schemaNode.AppendChild(resultNameFontNode);
                }

                if (ResultScrollFont != null)
                {
                    var resultScrollFontNode = ResultScrollFont.SaveToXml(xmlDoc, "ResultScrollFont");
                    schemaNode.AppendChild(resultScrollFontNode);
                }

                var banJiangMusicNode = BanJiangMusic.SaveToXml(xmlDoc, "BanJiangMusic");
                schemaNode.AppendChild(banJiangMusicNode);

                var columnHeadersNode = ColumnHeaders.SaveToXml(xmlDoc, "ColumnHeaders");
                schemaNode.AppendChild(columnHeadersNode);

                // Numbers are written with ToString and read back with int.Parse, so the three
                // values round-trip through the file.
                var resultColumnWidthAttr = xmlDoc.CreateAttribute("ResultColumnWidth");
                resultColumnWidthAttr.Value = ResultColumnWidth.ToString();
                schemaNode.Attributes.Append(resultColumnWidthAttr);

                var resultRowHeightAttr = xmlDoc.CreateAttribute("ResultRowHeight");
                resultRowHeightAttr.Value = ResultRowHeight.ToString();
                schemaNode.Attributes.Append(resultRowHeightAttr);

                var resultScrollSpeedAttr = xmlDoc.CreateAttribute("ResultScrollSpeed");
                resultScrollSpeedAttr.Value = ResultScrollSpeed.ToString();
                schemaNode.Attributes.Append(resultScrollSpeedAttr);

                // Writes UTF-8 with indentation. Any failure from building to writing is logged
                // and reported as false instead of thrown.
                var writer = new XmlTextWriter(filepath, System.Text.Encoding.UTF8)
                {
                    Formatting = Formatting.Indented
                };
                
                xmlDoc.WriteTo(writer);
                writer.Close();
                return true;
            }
            catch (Exception e)
            {
                Log.OutputException(e);
                return false;
            }
        }

        //! 重新布局控件
        public void AutoLayout(int scrWidth, int scrHeight)
        {
            // Order matters because later rectangles read earlier ones. The subtitle sits below
            // the title, and the prize title below the subtitle. The scroll area fills the space
            // between the prize title and the button. The result area reads the title, subtitle
            // and scroll area.
            AutoTitleLayout(scrWidth, scrHeight);
            AutoSubTitleLayout(scrWidth, scrHeight);
            AutoLogoLayout(scrWidth, scrHeight);
            AutoCustomImageLayout(scrWidth, scrHeight);
            AutoLuckyItemTitleLayout(scrWidth, scrHeight);
            AutoButtonLayout(scrWidth, scrHeight);
            // The description boxes are computed from ScrollArea.Layout.RectAuto as it stands
            // before AutoLuckyScrollArea runs two calls later. Reordering these calls changes
            // which scroll-area rectangle they see.
            AutoLuckyItemDescriptionTitle(scrWidth, scrHeight);
            AutoLuckyItemDescriptionImage(scrWidth, scrHeight);
            AutoLuckyScrollArea(scrWidth, scrHeight);
            // Runs a second time after the scroll area exists, so the button is centred under the
            // rectangle AutoLuckyScrollArea just computed.
            AutoButtonLayout(scrWidth, scrHeight);
            AutoLuckyResultInOverArea(scrWidth, scrHeight);
            AutoTimeArea(scrWidth, scrHeight);
            
        }

        public void AutoTitleLayout(int scrWidth, int scrHeight)
        {
            // Centres the measured caption 10 px from the top: a 600 × 80 caption on a 1920-wide
            // screen gets x = 960 − 300 = 660.
            var size = D2DTools.MeasureString(Title.Font, Title.Caption);
            var x = scrWidth / 2 - size.Width / 2;
            var y = 10;

            Title.Layout.RectAuto = new Rectangle(x, y, size.Width, size.Height);

            Title.Layout.Clear();
        }

        public void AutoSubTitleLayout(int scrWidth, int scrHeight)
        {
            SwitchSubTitleRect(scrWidth, scrHeight);

            SubTitle.Layout.Clear();
        }

        public void SwitchSubTitleRect(int scrWidth, int scrHeight)
        {
            // Places the subtitle 10 px under the title's automatic rectangle, with the measured
            // text height.
            var size = D2DTools.MeasureString(SubTitle.Font, SubTitle.Caption);
            var width = (int) (scrWidth*0.9);
            var firstX = scrWidth/2 - width/2;
            var y = Title.Layout.RectAuto.Bottom + 10;
            // A scrolling subtitle takes 90% of the width, centred: 1920 gives width 1728 at x =
            // 96.
            if(SubTitle.IsScroll)
            {
                firstX = scrWidth/2 - width/2;
            }
            else
            {
                // Once width equals the text width, the comparison is false, so x = scrWidth/2 −
                // width/2. Text 600 wide on 1920 gives x = 660.
                width = size.Width;
                firstX = scrWidth/2 + (size.Width<width?width/2-size.Width:-width/2);
            }
            SubTitle.Layout.RectAuto = new Rectangle(firstX, y, width, size.Height);
        }

        public void AutoLuckyItemTitleLayout(int scrWidth, int scrHeight)
        {
            // The factor 1 makes the usable width the whole screen. The prize title then takes 90%
            // of it, centred, and sits 30 px under the subtitle.
            double realWidthPercentage = 1;

            var realWidth = (int) (scrWidth*realWidthPercentage);

            var width = (int) (realWidth*0.9);

            var caption = "";

            var size = D2DTools.MeasureString(LuckyItemTitle.Font, caption);

            //! 距离页宽居中
            var x = scrWidth/2 - width/2;

            //! 距离副标题  30
            var y = SubTitle.Layout.RectAuto.Bottom + 30;

            // The height is the measurement of an empty caption, because the real caption depends
            // on the current prize and changes each frame.
            LuckyItemTitle.Layout.RectAuto = new Rectangle(x, y, width, size.Height);

            LuckyItemTitle.Layout.Clear();
        }

        public void AutoLogoLayout(int scrWidth, int scrHeight)
        {
            Logo.Layout.Clear();

            // A fixed 120 × 120 box 20 px from the left, level with the top of the title's
            // RectOwn.
            Logo.Layout.RectAuto = new Rectangle(20, Title.Layout.RectOwn.Top, 120, 120);
        }

        public void AutoCustomImageLayout(int scrWidth, int scrHeight)
        {
            // Without an image entry or an existing file, the previous automatic rectangle is left
            // as it is.
            if (CustomImage.Image == null)
            {
                return;
            }
            var strImagePath = String.Format("{0}\\custom_picture\\{1}", Global.Instance.RootPath,
                CustomImage.Image.Name);
            if(!File.Exists(strImagePath))
            {
                return;
            }
            // The custom image keeps its natural pixel size and sits at the top-left corner.
            var size = ImageHelper.getImageSize(strImagePath);

            CustomImage.Layout.Clear();
            CustomImage.Layout.RectAuto = new Rectangle(0, 0,size.Width, size.Height);
        }

        public void AutoButtonLayout(int scrWidth, int scrHeight)
        {
            // The width comes from the current scheme's start_.png, requested at the default
            // button height. If that image cannot be loaded, an error box appears and the old
            // rectangle stays.
            var size = new Size(0, Default.Layout.ButtonHeight);
            var strFolderPath = String.Format("{0}\\Resources\\Images\\Buttons\\{1}\\start_.png", Global.Instance.RootPath,
                SchemaManager.Instance.CurrentSchema.Button.FolderName);
            var bmp = Manager.Instance.Controller.GetResourceValue<Bitmap>(strFolderPath, size);
            if (bmp == null)
            {
                MessageBox.Show("系统出错，请检测图片资源是否正确！");
                return;
            }

            // Centred under the scroll area: left 96 and width 1728 with a 300-wide image give x =
            // 96 + 864 − 150 = 810.
            var x = ScrollArea.Layout.RectAuto.Left + ScrollArea.Layout.RectAuto.Width/2 - bmp.Width/2;
            // Bottom gap is 10 px plus TaskBarHeight: on a 1080-high screen, y = 1080 −
            // ButtonHeight − 50.
            var y = scrHeight - Default.Layout.ButtonHeight - 10 - TaskBarHeight;
            
            Button.Layout.RectAuto = new Rectangle(x, y, bmp.Width, Default.Layout.ButtonHeight);

            Button.Layout.Clear();
        }

        public void AutoLuckyScrollArea(int scrWidth, int scrHeight)
        {
            float realWidthPercentage = 1;

            var realWidth = (int) (scrWidth*realWidthPercentage);
            
            // Fills the gap between the prize title and the button with 10 px on each side. Title
            // bottom 300 and button top 950 give y = 310 and height 630, ending at 940.
            var firstY = LuckyItemTitle.Layout.RectOccupy.Bottom + 10;

            // Both anchors use RectOccupy, which is why AutoLayout places the prize title and the
            // button before this call.
            var height = Button.Layout.RectOccupy.Top - LuckyItemTitle.Layout.RectOccupy.Bottom - 20;

            var width = LuckyItemTitle.Layout.RectOccupy.Width;
            
            var firstX = realWidth/2 - width/2;

            ScrollArea.Layout.RectAuto = new Rectangle(firstX, firstY, width, height);

            ScrollArea.Layout.Clear();
        }

        public void AutoLuckyResultInOverArea(int scrWidth, int scrHeight)
        {
            var newOwnRect = Global.CurSchema.ScrollArea.Layout.RectOwn;
            var orignalWidth = newOwnRect.Width;

            var orignalFirstY = SchemaManager.Instance.CurrentSchema.SubTitle.Layout.RectOccupy.Bottom;
            
            // Starts 20 px under whichever of the title and subtitle ends lower: bottoms 200 and
            // 150 give firstY = 220.
            var firstY = Math.Max(orignalFirstY, SchemaManager.Instance.CurrentSchema.Title.Layout.RectOccupy.Bottom);
            firstY = firstY + 20;

            var width = ScrollArea.Layout.RectOwn.Width;
            var firstX = (scrWidth - width)/2;
            // Takes 90% of the space below, minus 20: on 1080 with firstY 220, (860 × 0.9) − 20 =
            // 754. Width matches the scroll area and is centred.
            var height = (int) ((scrHeight - firstY)*0.9) - 20;

            ResultInOverArea.Layout.RectAuto = new Rectangle(firstX, firstY, width, height);

            ResultInOverArea.Layout.Clear();
        }


        public void AutoTimeArea(int scrWidth, int scrHeight)
        {
            // Measures a live timestamp in the same pattern DrawTime uses, so the box fits the
            // width of the drawn clock.
            var caption = DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss");

            var size = D2DTools.MeasureString(TimeArea.Font, caption);

            // Anchored to the bottom-right corner: 1920 × 1080 with a 300 × 30 text and a 40 px
            // taskbar gives x = 1610 and y = 1000.
            var x = scrWidth - size.Width - 10;
            var y = scrHeight - size.Height - 10 - TaskBarHeight;

            TimeArea.Layout.RectAuto = D2DTools.ToInt(new RectangleF(x, y, size.Width, size.Height));
            TimeArea.Layout.Clear();
        }

        public void AutoLuckyItemDescriptionTitle(int scrWidth, int scrHeight)
        {
            // A fixed 400 × 100 box, 20 px below the top of the scroll area and centred on it
            // horizontally.
            var y = ScrollArea.Layout.RectAuto.Top + 20;

            var width = 400;
            var firstX = ScrollArea.Layout.RectAuto.Left + ScrollArea.Layout.RectAuto.Width/2 - width/2;

            var height = 100;

            Description.Title.Layout.RectAuto = new Rectangle(firstX, y, width, height);

            Description.Title.Layout.Clear();
        }

        public void AutoLuckyItemDescriptionImage(int scrWidth, int scrHeight)
        {
            var width = 300;

            var height = 300;

            var firstX = ScrollArea.Layout.RectAuto.Left + ScrollArea.Layout.RectAuto.Width/2 - height/2;
            // Centres the 300 px square in the scroll area's height below the title box. Scroll
            // top 310 and height 630 put the title at 330–430, so y = 430 + (630 − 100)/2 − 150 =
            // 545.
            var y = Description.Title.Layout.RectAuto.Bottom + (ScrollArea.Layout.RectAuto.Height - Description.Title.Layout.RectAuto.Height)/2 - width / 2;
            Description.Image.Layout.RectAuto = new Rectangle(firstX, y, height, width);

            Description.Image.Layout.Clear();
        }

        private void CountTitleLayout(int scrWidth, int scrHeight)
        {

        }

        private void CountLuckyItemTitleLayout(int scrWidth, int scrHeight)
        {

        }

        private void CountButtonLayout(int scrWidth, int scrHeight)
        {

        }


        //! 计算控件的布局信息
        public void CountLayout(int scrWidth, int scrHeight)
        {
            // Passes the screen size on to the current prize's own CountLayout when a prize is
            // selected; with none selected, only CountButtonLayout runs.
            CountButtonLayout(scrWidth, scrHeight);

            if (CurrentLuckyItem != null)
            {
                CurrentLuckyItem.CountLayout(scrWidth, scrHeight);
            }
        }

        /// <summary>
        /// 恢复默认控件布局
        /// </summary>
        public void DefaultTitleLayout()
        {
            // Replaces the title's layout with the stored default; other elements keep their
            // layouts.
            Title.Layout.CopyFrom(Default.Layout.Title);
        }
    }
}
