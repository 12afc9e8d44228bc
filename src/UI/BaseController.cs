/*
 * Defines the base for drawing back-ends and a typed resource cache in front of them. Every draw
 * method here does nothing, and the Create* factories return null, so a back-end must override
 * them to draw anything. GetResourceValue picks a branch from the name of T, looks the resource up
 * in ResourceCache.Manager under a key from UIControllerTools, and on a miss builds it through the
 * overridable Create* method and stores it. Because of this, subclass draw methods get shared
 * brushes, pens, fonts and bitmaps that stay owned by the cache.
 */
using System;
using System.Drawing;
using Obremex.LuckyDraw;
using System.Windows.Forms;
using Obremex.CommonLib.Image;

namespace Obremex.LuckyDraw.UI
{
    public abstract class BaseController
    {
        /// <summary>
        /// White at alpha 128 out of 255, about half opacity.
        /// </summary>
        public static Color HalfTransparent = Color.FromArgb(128,Color.White);
        /// <summary>
        /// The base version sets nothing up and reports false; a back-end overrides Init and Reset
        /// to prepare its drawing surfaces.
        /// </summary>
        public virtual bool Init()
        {
            return false;

        }
        public virtual bool Reset(Control control)
        {
            return false;
        }
        public virtual void BeginDraw()
        {

        }
        public virtual void EndDraw()
        {
        }

        public virtual void DrawLine(Color color, Point pt1, Point pt2, bool isDrag, GdiScence scence = GdiScence.Cache)
        {
        }
        public virtual void DrawLines(Color color, Point[] pts, bool isDrag, GdiScence scence = GdiScence.Cache)
        {            
        }

        public virtual void DrawRectangle(Color color, RectangleF rect, bool isDrag, GdiScence scence = GdiScence.Cache)
        {            
        }
        public virtual void DrawText(string text, LuckyFont lf, float x, float y, GdiScence scence = GdiScence.Cache)
        {

        }
        public virtual void DrawText(string text, LuckyFont lf, RectangleF rect, GdiScence scence = GdiScence.Cache)
        {
        }  
        public virtual void DrawImage(string filepath, RectangleF rect, GdiScence scence = GdiScence.Cache)
        {

        }    
        public virtual void DrawImageByKey(string key, RectangleF rect, string filepath, GdiScence scence = GdiScence.Cache)
        {

        }      
        public virtual void DrawLuckyItemImage(LuckyItem li, RectangleF rect, GdiScence scence = GdiScence.Cache)
        {

        }

        public virtual void DrawImage(Image bmp, RectangleF rectSource, RectangleF rectDestination, GdiScence scence = GdiScence.Cache)
        {
        }

        public virtual void FillRectangle(Color color, RectangleF rect, GdiScence scence = GdiScence.Cache)
        {
        }
        public virtual void DrawLuckyItemTitle()
        { 
        
        }
        /// <summary>
        /// Factory hooks called by GetResourceValue on a cache miss; with these base versions every
        /// resource lookup ends with a null value.
        /// </summary>
        public virtual IDisposable CreateBitmap(string filename)
        {
            return null;
        }
        public virtual IDisposable CreateBrush(Color color)
        {
            return null;
        }
        public virtual IDisposable CreatePen(Color color)
        {
            return null;
        }
        public virtual IDisposable CreateFont(LuckyFont lf)
        {
            return null;
        }
        /// <summary>
        /// Only the exact type names Bitmap, Brush, Pen and Font have a branch; any other T,
        /// including a subclass such as SolidBrush, skips the switch and returns the null value
        /// cast to T. Returned objects are held by the cache and shared across calls, so callers
        /// must not dispose them.
        /// </summary>
        public virtual T GetResourceValue<T>(object param1, object param2 = null)
        {
            string key = typeof(T).Name;
            string cachekey = "";
            IDisposable value = null;

            switch (key)
            {
                case "Bitmap":
                    {
                        // param1 is the file path; a null param2 means the unscaled bitmap,
                        // otherwise param2 must be a boxed Size or the cast throws
                        // InvalidCastException.
                        string filepath = param1.ToString();
                        bool isScaled = false;
                        if (param2 == null)
                        {
                            cachekey = UIControllerTools.get_bitmap_key(filepath);
                        }
                        else
                        {
                            isScaled = true;
                            Size size = (System.Drawing.Size)param2;
                            cachekey = UIControllerTools.get_bitmap_key(filepath,size);
                        }

                        //查找缓资源存，若命中则立即返回结果
                        Bitmap bmp = ResourceCache.Manager.GetValue<Bitmap>(cachekey);
                        // A null load returns before anything is stored, so a file that could not
                        // be loaded is tried again on the next call.
                        if (bmp == null)
                        {
                            Bitmap bmpload = (Bitmap)this.CreateBitmap(filepath);
                            if (bmpload == null)
                            {
                                return default(T);
                            }
                            //调用底层运行时环境创建该资源：
                            //1）从资源文件夹内加载图片，并且根据缩放参数param2，生成最终创建的资源
                            if (isScaled)
                            {
                                Size size = (System.Drawing.Size)param2;
                                // A zero in one dimension is passed to ImageHelper.Zoom as 0 with
                                // the other size. For Size(0,0), or any negative size, no branch
                                // runs, so bmp stays null and that null is what gets stored and
                                // returned.
                                if (size.Width == 0 && size.Height > 0)
                                {
                                    // The zoomed image is copied into a new Bitmap because the
                                    // using block disposes it.
                                    using (Image zoom = ImageHelper.Zoom(bmpload, 0,size.Height)) bmp = new Bitmap(zoom);
                                
                                }
                                else if (size.Width > 0 && size.Height == 0)
                                {
                                    using (Image zoom = ImageHelper.Zoom(bmpload, size.Width,0)) bmp = new Bitmap(zoom);                                
                                }
                                else if ((size.Width > 0 && size.Height > 0))
                                {
                                    using (Image zoom = ImageHelper.Zoom(bmpload, size.Width, size.Height)) bmp = new Bitmap(zoom);
                                }
                            }
                            else
                            {
                                // A clone is cached so the loaded bitmap can be disposed below
                                // without affecting the cached copy.
                                bmp = (Bitmap)bmpload.Clone();
                            }
                            // The loaded bitmap is disposed on every path that reaches here, since
                            // only the scaled or cloned copy is kept.
                            bmpload.Dispose();
                            //缓存该资源
                            ResourceCache.Manager.SetValue(cachekey, bmp);
                        }
                        value = bmp;

                    }
                    break;
                case "Brush":
                    {
                        // param1 must be a boxed Color; one brush per colour key is shared by
                        // every caller.
                        Color color = (Color)param1;
                        cachekey = UIControllerTools.get_brush_key(color);

                        ////查找缓资源存，若命中则立即返回结果
                        Brush brush = ResourceCache.Manager.GetValue<Brush>(cachekey);
                        if (brush == null)
                        {
                            value = this.CreateBrush(color);
                            ResourceCache.Manager.SetValue(cachekey, value);
                        }
                        else
                        {
                            value = brush;
                        }
                    }
                    break;
                case "Pen":
                    {
                        Color color = (Color)param1;
                        // param2 must be a boxed bool; a null param2 makes the unboxing throw
                        // NullReferenceException. isDrag is part of the key but not passed to
                        // CreatePen, so each colour gets two separate pen objects, and a caller
                        // can change the drag pen's dash style without touching the solid one.
                        bool isDrag = (bool)param2;
                        cachekey = UIControllerTools.get_pen_key(color,isDrag);

                        ////查找缓资源存，若命中则立即返回结果
                        Pen pen = ResourceCache.Manager.GetValue<Pen>(cachekey);
                        if (pen == null)
                        {
                            value = this.CreatePen(color);
                            ResourceCache.Manager.SetValue(cachekey, value);
                        }
                        else
                        {
                            value = pen;
                        }
                    }
                    break;
                case "Font":
                    {
                        // param1 must be a LuckyFont; its key comes from
                        // UIControllerTools.get_key.
                        LuckyFont lf = (LuckyFont)param1;
                        cachekey = UIControllerTools.get_key(lf);
                        ////查找缓资源存，若命中则立即返回结果
                        Font font = ResourceCache.Manager.GetValue<Font>(cachekey);
                        if (font == null)
                        {
                            value = this.CreateFont(lf);
                            ResourceCache.Manager.SetValue(cachekey, value);
                        }
                        else
                        {
                            value = font;
                        }
                    }
                    break;
            }
            return (T)value;
        }
        /// <summary>
        /// All bytes are read into memory first so the file is not kept open. The image is copied
        /// into a new Bitmap because an image from Image.FromStream depends on its stream, and the
        /// copy is free of it. A missing file makes File.ReadAllBytes throw.
        /// </summary>
        public virtual Bitmap LoadImageFromFile(string filepath)
        { 
            Image org = Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(filepath)));
            Bitmap bmpDest = new Bitmap(org);
            org.Dispose();
            return bmpDest;
        }

        /// <summary>
        /// The base measures everything as Size(0,0).
        /// </summary>
        public virtual Size MeasureString(LuckyFont lf, string text)
        {
            return new Size();
        }

        public virtual void Marquee(string usage, Rectangle rectArea, string text, int step, ref float offset, LuckyFont lf)
        { 
        }
        /// <summary>
        /// Removes the cached marquee strip for this usage, text and font, so the next Marquee call
        /// rebuilds it, and the GDI version restarts the offset at 0 when it does.
        /// </summary>
        public virtual void ResetMarquee(string usage, string text, LuckyFont lf)
        {
            string key = UIControllerTools.get_marquee_key(usage, text, lf);
            ResourceCache.Manager.RemoveOne(key);
        }
    }
}
