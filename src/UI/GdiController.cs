/*
 * Draws the lucky-draw screen with System.Drawing. Reset sizes an off-screen bitmap to the control
 * and opens a Graphics on it plus one on the control. BeginDraw clears that bitmap, draw calls
 * paint onto it or onto the surface picked by GdiScence, and EndDraw copies the whole bitmap to
 * the control through a BufferedGraphics. Brushes, pens, fonts and bitmaps come from the shared
 * cache in BaseController.GetResourceValue. Reset must run before EndDraw or any draw call, and
 * SetResultGraphics must run before any draw aimed at the Result scene.
 */
using System;
using System.Drawing;
using Obremex.LuckyDraw;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.IO;

namespace Obremex.LuckyDraw.UI
{
    public class GdiController :BaseController
    {

        #region GDI互操作
        public const int SRCCOPY = 0xCC0020;

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        public static extern int BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        public static extern int DeleteObject(IntPtr obj);

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        /// <summary>
        /// Nothing to prepare here; the drawing surfaces are built in Reset.
        /// </summary>
        public override bool Init()
        {
            return true;
        }

        /// <summary>
        /// The bitmap is fixed at the control's size at the time of this call, so Reset must be
        /// called again after the control is resized. A control with zero width or height makes the
        /// Bitmap constructor throw ArgumentException.
        /// </summary>
        public override bool Reset(Control control)
        {
            if (_bmpBackground != null)
            {
                _bmpBackground.Dispose();
                _bmpBackground = null;
            }
            _bmpBackground = new Bitmap(control.Width, control.Height);


            if (gCache != null)
            {
                gCache.Dispose();
                gCache = null;
            }
            gCache = Graphics.FromImage(_bmpBackground);
            // Anti-aliased text applies only to the off-screen surface; the screen Graphics keeps
            // its default rendering hint.
            gCache.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            if (gScreen != null)
            {
                gScreen.Dispose();
                gScreen = null;
            }
            // This Graphics belongs to the control and is replaced, after disposing the old one,
            // on every Reset.
            gScreen = control.CreateGraphics();
            return true;
        }

        //v1.0.18 场景式接口，目的在于阐明线条，图形的作用场景式绘图
        private Graphics gScreen;
        private Graphics gCache;
        /// <summary>
        /// Stays null until SetResultGraphics is called, so any draw with GdiScence.Result before
        /// then throws NullReferenceException.
        /// </summary>
        private Graphics gResult
        {
            get { return _gResult; }
        }
        private Graphics _gResult;
        private Bitmap _bmpBackground;
        #endregion

        //v1.6.49注释：在"结果"缓冲中绘制"结果"图形，需要先外部设置结果缓冲
        public void SetResultGraphics(Graphics result)
        {
            _gResult = result;
        }
        /// <summary>
        /// Before the first Reset there is no surface and the call returns quietly; after it, each
        /// frame starts from a black background.
        /// </summary>
        public override void BeginDraw()
        {
            if (gCache == null)
            {
                return ;
            }
            gCache.Clear(Color.Black);
        }
        public override void EndDraw()
        {
            // Uses the screen Graphics directly, so calling this before Reset throws
            // NullReferenceException. A buffer is allocated and disposed on each call, and the
            // bitmap is drawn at 0,0, so anything outside the visible clip is cut off.
            Rectangle rectDest = new Rectangle(0, 0, (Int32)gScreen.VisibleClipBounds.Width, (Int32)gScreen.VisibleClipBounds.Height);
            BufferedGraphicsContext bc = BufferedGraphicsManager.Current;
            BufferedGraphics bgrfx = bc.Allocate(gScreen, rectDest);
            Graphics g_main = bgrfx.Graphics;
            g_main.DrawImage(_bmpBackground, 0, 0);
            bgrfx.Render(gScreen);
            bgrfx.Dispose();
        }
        /// <summary>
        /// A missing file gives null, which GetResourceValue treats as a failed load. The bytes are
        /// read into memory and copied into a new Bitmap, as in LoadImageFromFile, so neither the
        /// file nor a stream stays tied to the result.
        /// </summary>
        public override IDisposable CreateBitmap(string filepath)
        {
            if (!File.Exists(filepath))
            {
                return null;
            }
            //添加释放托管资源代码
            Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(filepath)));
            Bitmap bmp = new Bitmap(image);
            image.Dispose();

            return bmp;
        }
        public override IDisposable CreateBrush(Color color)
        { 
            return new SolidBrush(color);
        }
        public override IDisposable CreatePen(Color color)
        { 
            return new Pen(color);
        }
        public override IDisposable CreateFont(LuckyFont lf)
        {
            if(lf == null)
            {
                return null;
            }
            // Style and weight flags are merged, so an italic style with a bold weight yields
            // Italic | Bold.
            FontStyle style = lf.Style | lf.Weight;
            return new Font(lf.Family, lf.Size, style);
        }
        public override void DrawLine(Color color, Point pt1, Point pt2, bool isDrag, GdiScence scence = GdiScence.Cache)
        {
            // Draws onto the off-screen surface for every scence value. The drag pen is a separate
            // cached object, so setting DashDot here leaves the solid pen of the same colour
            // unchanged; the drag pen keeps whichever dash style the last drag call set.
            Pen pen = GetResourceValue<Pen>(color, isDrag);
            if (pen == null)
            {
                return;
            }
            if (isDrag)
            {
                pen.DashStyle = DashStyle.DashDot;
            }
            gCache.DrawLine(pen, pt1, pt2);
        }
        public override void DrawLines(Color color, Point[] pts, bool isDrag, GdiScence scence = GdiScence.Cache)
        {
            Pen pen = GetResourceValue<Pen>(color, isDrag);
            if (pen == null)
            {
                return;
            }
            if (isDrag)
            {
                // Uses Dash where DrawLine and DrawRectangle use DashDot, on the same cached drag
                // pen, so the style is set again on every call.
                pen.DashStyle = DashStyle.Dash;
            }
            gCache.DrawLines(pen, pts);
        }
        public override void DrawRectangle(Color color, RectangleF rect, bool isDrag, GdiScence scence = GdiScence.Cache)
        {
            Pen pen = GetResourceValue<Pen>(color, isDrag);
            if (pen == null)
            {
                return;
            }
            if (isDrag)
            {
                pen.DashStyle = DashStyle.DashDot;
            }
            // Like DrawLine, this always targets the off-screen surface whatever scence is passed.
            gCache.DrawRectangle(pen, D2DTools.ToInt(rect));
        }
        public override void DrawText(string text, LuckyFont lf, float x, float y, GdiScence scence = GdiScence.Cache)
        {
            // The font is cached by LuckyFont key and the brush by the font's colour, so texts
            // sharing a colour share one brush.
            Font font = GetResourceValue<Font>(lf);
            if (font == null)
            {
                return;
            }
            Brush brush = GetResourceValue<Brush>(lf.Color);
            if (brush == null)
            {
                return;
            }
            switch (scence)
            {
                case GdiScence.Cache:

                    gCache.DrawString(text, font, brush, x, y);
                    break;
                case GdiScence.Result:
                    gResult.DrawString(text, font, brush, x, y);
                    break;
                case GdiScence.Screen:
                    gScreen.DrawString(text, font, brush, x, y);
                    break;
            }

        }
        public override void DrawText(string text, LuckyFont lf, RectangleF rect, GdiScence scence = GdiScence.Cache)
        {
            Font font = GetResourceValue<Font>(lf);
            if (font == null)
            {
                return;
            }
            Brush brush = GetResourceValue<Brush>(lf.Color);
            if (brush == null)
            {
                return;
            }
            switch (scence)
            {
                case GdiScence.Cache:
                    
                    gCache.DrawString(text, font, brush, rect);
                    break;
                case GdiScence.Result:
                    gResult.DrawString(text, font, brush, rect);
                    break;
                case GdiScence.Screen:
                    gScreen.DrawString(text, font, brush, rect);
                    break;
            }
        }
        /// <summary>
        /// The bitmap is scaled and cached per integer size, since the casts truncate: a 120.7 by
        /// 80.2 rect asks for Size(120, 80), a separate entry from the same file at other sizes.
        /// The whole bitmap is then stretched into the float rect.
        /// </summary>
        public override void DrawImage(string filepath,RectangleF rect, GdiScence scence = GdiScence.Cache)
        {
            if (!File.Exists(filepath))
            {
                return;
            }
            Bitmap bmp = GetResourceValue<Bitmap>(filepath, new Size((int)rect.Width,(int)rect.Height));
            if (bmp == null)
            {
                return;
            }
            Rectangle rectSource = new Rectangle();
            rectSource.X = 0;
            rectSource.Y = 0;
            rectSource.Width = bmp.Width;
            rectSource.Height = bmp.Height;            

            switch (scence)
            {
                case GdiScence.Cache:
                    gCache.DrawImage(bmp, rect, rectSource, GraphicsUnit.Pixel);
                    break;
                case GdiScence.Result:
                    gResult.DrawImage(bmp, rect, rectSource, GraphicsUnit.Pixel);
                    break;
                case GdiScence.Screen:
                    gScreen.DrawImage(bmp, rect, rectSource, GraphicsUnit.Pixel);
                    break;
            }

        }
        /// <summary>
        /// The image belongs to the caller and is drawn as given; nothing is cached or disposed
        /// here.
        /// </summary>
        public override void DrawImage(Image bmp, RectangleF rectSource, RectangleF rectDestination, GdiScence scence = GdiScence.Cache)
        {
            
            
            if (bmp == null)
            {
                return;
            }

            switch (scence)
            {
                case GdiScence.Cache:
                    gCache.DrawImage(bmp, rectDestination, rectSource, GraphicsUnit.Pixel);
                    break;
                case GdiScence.Result:
                    gResult.DrawImage(bmp, rectDestination, rectSource, GraphicsUnit.Pixel);
                    break;
                case GdiScence.Screen:
                    gScreen.DrawImage(bmp, rectDestination, rectSource, GraphicsUnit.Pixel);
                    break;
            }
        }
        /// <summary>
        /// The caller picks the cache key, and the bitmap is stored unscaled at full size, so every
        /// rect sharing the key reuses one bitmap. On a miss it is loaded through the current
        /// Manager's controller rather than this instance.
        /// </summary>
        public override void DrawImageByKey(string key, RectangleF rect, string filepath, GdiScence scence = GdiScence.Cache)
        {
            Bitmap bmp = ResourceCache.Manager.GetValue<Bitmap>(key);
            if(bmp == null)
            {
                if (!File.Exists(filepath))
                {
                    return;
                }
                bmp = (Bitmap)Manager.Instance.Controller.CreateBitmap(filepath);
                ResourceCache.Manager.SetValue(key, bmp);
            }

            Rectangle rectSource = new Rectangle();
            rectSource.X = 0;
            rectSource.Y = 0;
            rectSource.Width = bmp.Width;
            rectSource.Height = bmp.Height;            

            switch (scence)
            {
                case GdiScence.Cache:
                    gCache.DrawImage(bmp, rect, rectSource, GraphicsUnit.Pixel);
                    break;
                case GdiScence.Result:
                    gResult.DrawImage(bmp, rect, rectSource, GraphicsUnit.Pixel);
                    break;
                case GdiScence.Screen:
                    gScreen.DrawImage(bmp, rect, rectSource, GraphicsUnit.Pixel);
                    break;
            }

        }
        /// <summary>
        /// The cache key uses only the image name, so each item's picture is loaded once and then
        /// shared across all rect sizes.
        /// </summary>
        public override void DrawLuckyItemImage(LuckyItem li, RectangleF rect, GdiScence scence = GdiScence.Cache)
        {
            string resfilepath = string.Format(@"{0}\Obremex\IMAGE\LuckItem\{1}", Global.Instance.RootPath,li.Image.Name);
            if(!File.Exists( resfilepath))
            {
                return;//存放在资源文件夹内的图片应该存在，否则返回错误
            }
            string cachekey = string.Format(@"LuckItem\{0}", li.Image.Name);

            DrawImageByKey(cachekey, rect, resfilepath, scence);
        }

        public override void FillRectangle(Color color, RectangleF rect, GdiScence scence = GdiScence.Cache)
        {
            Brush brush = GetResourceValue<Brush>(color);
            if (brush == null)
            {
                return;
            }

            switch (scence)
            {
                case GdiScence.Cache:
                    gCache.FillRectangle(brush, rect);
                    break;
                case GdiScence.Result:
                    gResult.FillRectangle(brush, rect);
                    break;
                case GdiScence.Screen:
                    gScreen.FillRectangle(brush, rect);
                    break;
            }
        }
        /// <summary>
        /// Text scrolls through rect using a pre-rendered strip cached per usage, text and font.
        /// The text is drawn at x = rect.Width in a strip as wide as the text plus twice the rect
        /// width, leaving a blank lead-in and tail. With text 200 wide and rect 100 wide the strip
        /// is 400 wide; offset runs up to 300, and a step past that wraps it to 0, where the view
        /// is blank again.
        /// </summary>
        public override void Marquee(string usage, Rectangle rect, string text, int step, ref float offset, LuckyFont lf)
        {
            Size size = MeasureString(lf, text);

            string key = UIControllerTools.get_marquee_key(usage, text, lf);
                        
            Bitmap bmp = ResourceCache.Manager.GetValue<Bitmap>(key);
            if(bmp == null)
            {
                //制作一个两倍于矩形区域的位图，将文字绘图到该位图偏移   矩形区域个像素的位置
                bmp = new Bitmap(size.Width+2*rect.Width,rect.Height+8);
                Graphics g = Graphics.FromImage(bmp);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                // Only lf.Style is used, not the weight, which matches how MeasureString sizes the
                // strip; this font and brush are made per build and disposed, not taken from the
                // cache.
                Font font = new Font( lf.Family,lf.Size,lf.Style);
                Brush brush = new SolidBrush(lf.Color);
                g.DrawString(text, font, brush,rect.Width,0);
                font.Dispose();
                brush.Dispose();
                g.Dispose();

                ResourceCache.Manager.SetValue(key, bmp); 
                // A new strip restarts scrolling; the caller keeps offset between frames through
                // the ref parameter.
                offset = 0;
           }

            offset += step;
            if (offset > (size.Width+rect.Width))
            {
                offset = 0;
            }
            Rectangle rectSource = D2DTools.ToInt(new RectangleF(offset,0,rect.Width,rect.Height));
            // The marquee always draws onto the off-screen surface.
            gCache.DrawImage(bmp, rect, rectSource, GraphicsUnit.Pixel);

        }
        public override Size MeasureString(LuckyFont lf, string text)
        {
            // A null font measures as Size(0,0).
            if(lf == null)
            {
                return new Size();
            }
            // Built from Style only, the same font Marquee draws with, so the measured width fits
            // the strip.
            using (Font font = new Font(lf.Family, lf.Size, lf.Style))
            {
                return TextRenderer.MeasureText(text, font);
            }
        }
    }
}
