/*
 * Keeps the on-screen box for one design element and lets the user move or resize it with the
 * mouse. RectAuto is the base rectangle, XOffset/YOffset shift it to give RectOwn, and the four
 * Space margins widen that into RectOccupy, which all hit tests and drawing use. LoadFromXml and
 * SaveToXml read and write the same attribute names. A drag runs PreDrag, which records the start
 * mouse point and picks the handle with GetDragType, then DrawDragGraphics previews the result
 * each repaint, then EndDrag applies the mouse delta to the margins or offsets and saves the
 * current schema. IsIn also sets IsActive, which DrawRectangle uses to choose the outline colour.
 */
using Obremex.CommonLib.IO;
using System.Drawing;
using System.Xml;
using Obremex.LuckyDraw.Const;

namespace Obremex.LuckyDraw
{
    public class LuckyLayout : DragObject
    {
        public int XOffset;    //内容相对边框左上角的偏移量
        public int YOffset;

        /// <summary>
        /// Margins added around RectOwn to form RectOccupy; EndDrag changes them when an edge or
        /// corner is dragged, and a negative value shrinks the box instead of growing it.
        /// </summary>
        public int SpaceTop;
        public int SpaceBottom;
        public int SpaceLeft;
        public int SpaceRight;

        /// <summary>
        /// Starts true here and when LoadFromXml finds no layout node, but LoadFromXml gives false
        /// when the node exists without an IsShow attribute.
        /// </summary>
        public bool IsShow;
        public Rectangle RectAuto; //原始大小矩形
        public int OrigWidth;
        public int OrigHeight;
        public LuckyLayout()
        {
            RectAuto = new Rectangle();
            IsShow = true;
        }
        /// <summary>
        /// Builds a default instance and runs CopyFrom, so the clone takes only the offsets and
        /// margins; its RectAuto stays empty and IsShow stays true.
        /// </summary>
        public LuckyLayout Clone()
        {
            LuckyLayout o = new LuckyLayout();

            o.CopyFrom(this);

            return o;
        }
        /// <summary>
        /// Copies the two offsets and four margins only; RectAuto, IsShow, OrigWidth, OrigHeight
        /// and the drag state of this instance are left as they are.
        /// </summary>
        public void CopyFrom(LuckyLayout ll)
        {
            this.XOffset = ll.XOffset;
            this.YOffset = ll.YOffset;
            this.SpaceTop = ll.SpaceTop;
            this.SpaceBottom = ll.SpaceBottom;
            this.SpaceLeft = ll.SpaceLeft;
            this.SpaceRight = ll.SpaceRight;
        }

        /// <summary>
        /// Zeroes offsets and margins so RectOccupy collapses to RectAuto; RectAuto and IsShow are
        /// not touched.
        /// </summary>
        public void Clear()
        {
            YOffset = XOffset = SpaceLeft = SpaceTop = SpaceRight = SpaceBottom = 0;
        }
        public Rectangle RectOwn  //边框大小
        {
            get
            {
                
                // Only the position moves, the size is kept: RectAuto (100,50,200,80) with XOffset
                // 10 and YOffset -5 gives (110,45,200,80).
                return new Rectangle(RectAuto.Left+XOffset,RectAuto.Top+YOffset ,RectAuto.Width ,RectAuto.Height);
            }
        }
        public Rectangle RectOccupy //边框+描边大小
        {
            get
            {
                // Grows RectOwn by each margin on its own side: RectOwn (110,45,200,80) with left
                // 4, right 6, top 2, bottom 3 gives (106,43,210,85).
                return new Rectangle(RectOwn.Left - SpaceLeft, RectOwn.Top - SpaceTop, RectOwn.Width + SpaceLeft + SpaceRight, RectOwn.Height + SpaceTop + SpaceBottom);
            }
        }
        /// <summary>
        /// Looks for a child element of parentNode with the given name, "Layout" by default; a
        /// missing child yields an all-zero, visible layout with an empty RectAuto.
        /// </summary>
        public static LuckyLayout LoadFromXml(XmlNode parentNode, string name = "Layout")
        {
            LuckyLayout ll = new LuckyLayout();
            XmlNode layoutNode = parentNode.SelectSingleNode(name);
            if (layoutNode == null)
            {
                ll.XOffset = 0;
                ll.YOffset = 0;
                ll.SpaceTop = 0;
                ll.SpaceBottom = 0;
                ll.SpaceLeft = 0;
                ll.SpaceRight = 0;
                ll.IsShow = true;
            }
            else
            {
                // Each integer attribute falls back to 0 when absent.
                ll.RectAuto = Obremex.CommonLib.IO.Xml.ReadRectangleNode(layoutNode, "RectAuto");
                ll.XOffset = Obremex.CommonLib.IO.Xml.ReadIntAttributeValue(layoutNode, "XOffset", 0);
                ll.YOffset = Obremex.CommonLib.IO.Xml.ReadIntAttributeValue(layoutNode, "YOffset", 0);
                ll.SpaceTop = Obremex.CommonLib.IO.Xml.ReadIntAttributeValue(layoutNode, "SpaceTop", 0);
                ll.SpaceBottom = Obremex.CommonLib.IO.Xml.ReadIntAttributeValue(layoutNode, "SpaceBottom", 0);
                ll.SpaceLeft = Obremex.CommonLib.IO.Xml.ReadIntAttributeValue(layoutNode, "SpaceLeft", 0);
                ll.SpaceRight = Obremex.CommonLib.IO.Xml.ReadIntAttributeValue(layoutNode, "SpaceRight", 0);
                ll.IsShow = Obremex.CommonLib.IO.Xml.ReadBoolAttributeValue(layoutNode, "IsShow", false);
            }
            return ll;
        }
        /// <summary>
        /// Creates the element from the document but does not attach it; the caller must append the
        /// returned node where it belongs. The names written match those LoadFromXml reads.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name = "Layout")
        {
            XmlNode parentNode = document.CreateElement(name);
            Obremex.CommonLib.IO.Xml.WriteRectangleNode(document, parentNode, "RectAuto", RectAuto);
            Obremex.CommonLib.IO.Xml.WriteIntAttributeValue(document, parentNode, "XOffset", XOffset);
            Obremex.CommonLib.IO.Xml.WriteIntAttributeValue(document, parentNode, "YOffset", YOffset);
            Obremex.CommonLib.IO.Xml.WriteIntAttributeValue(document, parentNode, "SpaceTop", SpaceTop);
            Obremex.CommonLib.IO.Xml.WriteIntAttributeValue(document, parentNode, "SpaceBottom", SpaceBottom);
            Obremex.CommonLib.IO.Xml.WriteIntAttributeValue(document, parentNode, "SpaceLeft", SpaceLeft);
            Obremex.CommonLib.IO.Xml.WriteIntAttributeValue(document, parentNode, "SpaceRight", SpaceRight);
            Obremex.CommonLib.IO.Xml.WriteBoolAttributeValue(document, parentNode, "IsShow", IsShow);

            return parentNode;
        }
        /// <summary>
        /// Hit-tests against RectOccupy with a tolerance of offset pixels, and stores the answer in
        /// IsActive as a side effect, so this call also switches the red highlight in DrawRectangle
        /// on or off.
        /// </summary>
        public bool IsIn(Point pt,int offset = 1)
        {
            return IsActive = D2DTools.IsInclude(RectOccupy, pt,offset);
        }
        /// <summary>
        /// Must run before DrawDragLines and EndDrag, since both measure the drag from
        /// BeginDragMousePoint and act on the DragType chosen here; the handle is fixed at press
        /// time, not re-picked as the mouse moves.
        /// </summary>
        public void PreDrag(Point ptMousePoint, int offset =1)
        {
            IsPreDrag = true;
            BeginDragPoint = new Point(XOffset, YOffset);
            BeginDragMousePoint = ptMousePoint;
            DragType = GetDragType(ptMousePoint, offset);
        }
        /// <summary>
        /// Tests regions in a fixed order and returns the first hit: four corner squares, then four
        /// edge bands, then the interior, else Out. Corners come first because a point near a
        /// corner also lies inside two edge bands.
        /// </summary>
        public DragType GetDragType(Point ptMousePoint, int offset = 1)
        {
            DragType rtn = DragType.Out;
            // Each handle is 1 + 2*offset pixels thick, centred on the edge or corner: offset 1
            // gives a 3-pixel square starting one pixel before the corner.
            int w = 1 + offset * 2;
            int h = 1 + offset * 2;
            Rectangle rect0 = RectOccupy;
            Rectangle rect_left_top = new Rectangle(rect0.Left - offset, rect0.Top - offset, w, h);  //左上
            if (GdiTools.IsIn(ptMousePoint, rect_left_top))
            {
                return rtn = DragType.LeftTop;
            }
            Rectangle rect_left_bottom = new Rectangle(rect0.Left - offset, rect0.Bottom - offset, w, h); //左下
            if (GdiTools.IsIn(ptMousePoint, rect_left_bottom))
            {
                return rtn = DragType.LeftBottom;
            }
            Rectangle rect_right_bottom = new Rectangle(rect0.Right - offset, rect0.Bottom - offset, w, h);  //右下
            if (GdiTools.IsIn(ptMousePoint, rect_right_bottom))
            {
                return rtn = DragType.RightBottom;
            }
            Rectangle rect_right_top = new Rectangle(rect0.Right - offset, rect0.Top - offset, w, h);  //右上
            if (GdiTools.IsIn(ptMousePoint, rect_right_top))
            {
                return rtn = DragType.RightTop;
            }
            // The left band starts offset pixels above the top and runs the full box height.
            Rectangle rect_left = new Rectangle(rect0.Left - offset, rect0.Top - offset, w, rect0.Height);  //左
            if (GdiTools.IsIn(ptMousePoint, rect_left))
            {
                return rtn = DragType.Left;
            }
            Rectangle rect_bottom = new Rectangle(rect0.Left + offset, rect0.Bottom - offset, rect0.Width - offset, h);  //下
            if (GdiTools.IsIn(ptMousePoint, rect_bottom))
            {
                return rtn = DragType.Bottom;
            }
            // The right band starts at the top itself, unlike the left band.
            Rectangle rect_right = new Rectangle(rect0.Right - offset, rect0.Top, w, rect0.Height);  //右
            if (GdiTools.IsIn(ptMousePoint, rect_right))
            {
                return rtn = DragType.Right;
            }
            Rectangle rect_top = new Rectangle(rect0.Left, rect0.Top - offset, rect0.Width, h);  //上
            if (GdiTools.IsIn(ptMousePoint, rect_top))
            {
                return rtn = DragType.Top;
            }
            // Reached only when no handle matched, so a press in the inside away from the edges
            // means a move rather than a resize.
            if (GdiTools.IsIn(ptMousePoint, rect0))
            {
                return rtn = DragType.In;
            }

            return rtn;
        }

        /// <summary>
        /// Draws nothing outside design mode; the outline is drawn first and the drag preview over
        /// it.
        /// </summary>
        public void DrawDragGraphics()
        {
            if (!UI.Manager.Instance.IsDesignMode)     //设计模式才绘制
            {
                return ;
            }
            
            DrawRectangle();
            DrawDragLines();
        }
        protected void DrawRectangle()
        {
            // IsActive holds the answer of the last IsIn call.
            Color color = IsActive ? Color.Red : ColorDefine.Rectangle;
            UI.Manager.Instance.Controller.DrawRectangle(color, RectOccupy, false, UI.GdiScence.Cache);
        }

        /// <summary>
        /// Previews where the box would end up by shifting the dragged edge or corner by the mouse
        /// delta since PreDrag, drawing lines with the true flag and the outline with the false
        /// flag. Edge drags draw three lines and corner drags four, joining the moved parts to the
        /// unmoved corners; In redraws the whole rectangle shifted.
        /// </summary>
        public void DrawDragLines()
        {
            if (!IsDraging)
            {
                return;
            }
            Rectangle rect0 = RectOccupy;
            Point ptMousePoint = UI.Manager.Instance.MousePoint;
            // Delta of the current mouse point from the press point; EndDrag computes the same
            // delta to commit the change.
            int offsetx = ptMousePoint.X - BeginDragMousePoint.X;
            int offsety = ptMousePoint.Y - BeginDragMousePoint.Y;

            if (!IsDraging)
            {
                IsDraging = true;
                DragType = GetDragType(ptMousePoint, 5);
            }
            Point pt1;
            Point pt2;
            Rectangle rect1;
            switch (DragType)
            {
                // For a left drag with offsetx -20, the new left edge runs at Left-20 from top to
                // bottom and is joined to the original left corners along the top and bottom.
                case DragType.Left:
                    pt1 = new Point(rect0.Left, rect0.Top);
                    pt2 = new Point(rect0.Left + offsetx, rect0.Top);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt1 = new Point(rect0.Left + offsetx, rect0.Bottom);                   
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt2 = new Point(rect0.Left, rect0.Bottom);                    
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    break;

                // Draws an L-shaped path: from the original bottom-left corner to the moved left
                // edge, up to the moved top-left corner, across the moved top edge, and back down
                // to the original top-right corner.
                case DragType.LeftTop:
                    pt1 = new Point(rect0.Left, rect0.Bottom);
                    pt2 = new Point(rect0.Left + offsetx, rect0.Bottom);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt1 = new Point(rect0.Left + offsetx, rect0.Top + offsety);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt2 = new Point(rect0.Right, rect0.Top + offsety);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt1 = new Point(rect0.Right, rect0.Top);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    break;

                case DragType.LeftBottom:
                    pt1 = new Point(rect0.Left, rect0.Top);
                    pt2 = new Point(rect0.Left + offsetx, rect0.Top);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt1 = new Point(rect0.Left + offsetx, rect0.Bottom + offsety);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt2 = new Point(rect0.Right, rect0.Bottom + offsety);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt1 = new Point(rect0.Right, rect0.Bottom);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    break;

                case DragType.Right:
                    pt1 = new Point(rect0.Right, rect0.Top);
                    pt2 = new Point(rect0.Right + offsetx, rect0.Top);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt1 = new Point(rect0.Right + offsetx, rect0.Bottom);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt2 = new Point(rect0.Right, rect0.Bottom);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    break;

                // Draws the mirror of the LeftTop preview: original left-top corner down to the
                // moved top edge, across to the moved corner, down the moved right edge, and back
                // to the original bottom-right corner.
                case DragType.RightTop:
                    pt1 = new Point(rect0.Left, rect0.Top);
                    pt2 = new Point(rect0.Left, rect0.Top + offsety);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt1 = new Point(rect0.Right + offsetx, rect0.Top + offsety);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt2 = new Point(rect0.Right + offsetx, rect0.Bottom);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt1 = new Point(rect0.Right, rect0.Bottom);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    break;

                case DragType.RightBottom:
                    pt1 = new Point(rect0.Left, rect0.Bottom);
                    pt2 = new Point(rect0.Left, rect0.Bottom + offsety);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt1 = new Point(rect0.Right + offsetx, rect0.Bottom + offsety);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt2 = new Point(rect0.Right + offsetx, rect0.Top );
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt1 = new Point(rect0.Right, rect0.Top);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    break;

                case DragType.Top:
                    pt1 = new Point(rect0.Left, rect0.Top);
                    pt2 = new Point(rect0.Left, rect0.Top + offsety);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt1 = new Point(rect0.Right, rect0.Top + offsety);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt2 = new Point(rect0.Right, rect0.Top);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    break;

                case DragType.Bottom:
                    pt1 = new Point(rect0.Left, rect0.Bottom);
                    pt2 = new Point(rect0.Left, rect0.Bottom + offsety);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt1 = new Point(rect0.Right, rect0.Bottom + offsety);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    pt2 = new Point(rect0.Right, rect0.Bottom);
                    UI.Manager.Instance.Controller.DrawLine(ColorDefine.Rectangle, pt1, pt2, true, UI.GdiScence.Cache);
                    break;
                // A move keeps the size, so the occupied rectangle is redrawn offset by both
                // deltas.
                case DragType.In:
                    rect1 = D2DTools.AddXY(rect0, offsetx, offsety);
                    UI.Manager.Instance.Controller.DrawRectangle(ColorDefine.Rectangle, rect1,true, UI.GdiScence.Cache);
                    break;

            }
        }

        /// <summary>
        /// Ends the drag and commits it. Left and top handles subtract the delta and right and
        /// bottom handles add it, so dragging outward always grows the margin: a left drag from x
        /// 100 to x 80 gives offsetx -20, which raises SpaceLeft by 20 and moves the left edge 20
        /// pixels left.
        /// </summary>
        public void EndDrag()
        {
            IsPreDrag = false;
            IsDraging = false;
            Point ptMousePoint = UI.Manager.Instance.MousePoint;
            // Margins are saved before the switch so an over-small result can be undone below.
            int left = this.SpaceLeft;
            int top = this.SpaceTop;
            int right = this.SpaceRight;
            int bottom = this.SpaceBottom;

            int offsetx = ptMousePoint.X - BeginDragMousePoint.X;
            int offsety = ptMousePoint.Y - BeginDragMousePoint.Y;

            switch (DragType)
            {
                case DragType.Left:
                    this.SpaceLeft -= offsetx;
                    break;

                case DragType.LeftTop:
                    this.SpaceLeft -= offsetx;
                    this.SpaceTop -= offsety;
                    break;

                case DragType.LeftBottom:
                    this.SpaceLeft -= offsetx;
                    this.SpaceBottom += offsety;
                    break;

                case DragType.Right:
                    this.SpaceRight += offsetx;

                    break;

                case DragType.RightTop:
                    this.SpaceRight += offsetx;
                    this.SpaceTop -= offsety;

                    break;

                case DragType.RightBottom:
                    this.SpaceRight += offsetx;
                    this.SpaceBottom += offsety;
                    break;

                case DragType.Top:
                    this.SpaceTop -= offsety;
                    break;

                case DragType.Bottom:
                    this.SpaceBottom += offsety;
                    break;
                // A move changes the offsets, not the margins, so RectOwn and RectOccupy shift
                // together and keep their size.
                case DragType.In:
                    this.XOffset += offsetx;
                    this.YOffset += offsety;
                    break;
            }
            // If either side of RectOccupy would be under 10 pixels, only the margins are restored
            // and nothing is saved; offsets from an In move are not rolled back, though such a
            // move leaves the size unchanged.
            if ( RectOccupy.Width < 10 || RectOccupy.Height < 10)
            {
                this.SpaceLeft = left;
                this.SpaceRight = right;
                this.SpaceTop = top;
                this.SpaceBottom = bottom;
                return;
            }
            // Any other outcome is saved to the current schema, including an Out drag type that
            // changed nothing.
            SchemaManager.Instance.CurrentSchema.Save(); 
        }
       
    }
}
