/*
 * Draws a scrolling list of prize winners into a result area. Draw builds a tall bitmap only when
 * the one passed by ref is null. To build it, mergeResult reduces ShowResults to one entry per
 * prize number and queries its winners anew, the heights of every caption, header row and winner
 * row are summed, and each prize is painted top to bottom between two blank bands. Every call then
 * copies an area-sized window starting at show_y into the area and, unless StopScroll is set,
 * moves show_y down, wrapping it back near the top once the content has passed. SwitchStop flips
 * StopScroll when the mouse is inside the result area.
 */
using System.Runtime.CompilerServices;
using Obremex.CommonLib.App;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Obremex.LuckyDraw.UI;
using Obremex.LuckyDraw.BLL;
using Obremex.LuckyDraw.Model;
namespace Obremex.LuckyDraw
{
    public class NewResultScene : Scene
    {
        /// <summary>
        /// Top of the window copied from the bitmap; it is -1 after a rebuild and raised to half
        /// the area height before use.
        /// </summary>
        int show_y = -1;

        /// <summary>
        /// Content height of the last rebuild, without the 10 px margin and the two blank bands;
        /// the wrap check in Draw measures against it.
        /// </summary>
        int result_real_height = 0;
        /// <summary>
        /// Extra blank height after the last prize, so a gap scrolls past before the list wraps.
        /// </summary>
        int gap_height = 50;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NewResultScene()
        {
            this.show_y = -1;
            this.Number = SchemaEnum.L("010001#1999#12-29");
            this.Name = SchemaEnum.L("010002#1999#12-29");
            ShowResults = new List<LuckyResult>();
        }

        /// <summary>
        /// The constructor sets this to an empty list; Draw reads it only through mergeResult
        /// during a rebuild.
        /// </summary>
        private List<LuckyResult> _ShowResults = null;

        public List<LuckyResult> ShowResults
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ShowResults;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ShowResults = value;
            }
        }

        /// <summary>
        /// When true, Draw still paints the current window but stops advancing show_y.
        /// </summary>
        private bool _StopScroll = false;

        public bool StopScroll
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _StopScroll;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _StopScroll = value;
            }
        }

        /// <summary>
        /// Keys on LuckyItem.Number, keeping the first entry per number and the order of first
        /// appearance. Winners are not copied from the entries but fetched by BLL.Goal.query with
        /// the winning status. Example: items numbered A, B, A give two results, A then B, each
        /// with the winners the query returns for its number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<LuckyResult> mergeResult()
        {
            List<LuckyResult> list = new List<LuckyResult>();
            Hashtable table = new Hashtable();
            foreach (LuckyResult lr in ShowResults)
            {
                string number = lr.LuckyItem.Number;
                if (!table.Contains(number))
                {
                    LuckyResult newRs = new LuckyResult();
                    newRs.LuckyItem = lr.LuckyItem;
                    newRs.LuckyMans = BLL.Goal.query(number, Model.Goal.get_list_status((int)GoalStatus.Winning), -1);
                    list.Add(newRs);
                    table.Add(number, newRs);
                }
            }
            return list;
        }

        /// <summary>
        /// Treats 0 as a request to use the prize's ColumnCount. Draw only calls it after forcing
        /// colCount to at least 1, so there it returns colCount unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getColCount(int colCount, LuckyItem li)
        {
            if (colCount == 0)
            {
                return li.ColumnCount;
            }
            return colCount;
        }

        /// <summary>
        /// 切换滚动
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SwitchStop()
        {
            // Turns MousePoint into coordinates relative to the top-left of the screen under it,
            // the space RectOwn is tested in.
            Point p = Manager.Instance.MousePoint;
            Screen s = Screen.FromPoint(Manager.Instance.MousePoint);
            p.X -= s.Bounds.X;
            p.Y -= s.Bounds.Y;
            // Toggles only while results are shown and the pointer is inside the result area's own
            // rectangle.
            if (SchemaManager.Instance.IsShowResult && GdiTools.IsIn(p, SchemaManager.Instance.CurrentSchema.ResultInOverArea.Layout.RectOwn))
            {
                StopScroll = !StopScroll;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Draw(ref Bitmap bmp, int fixedColCount, LuckyResultArea resultArea)
        {
            // An empty area returns before any work and leaves bmp untouched.
            Rectangle r_result = resultArea.Layout.RectOccupy;
            if (r_result.Width <= 0)
            {
                return;
            }
            if (r_result.Height <= 0)
            {
                return;
            }

            // The bitmap is built only when bmp is null. A kept bitmap is reused as is, so changed
            // results show only after the caller passes null again.
            if (bmp == null)
            {
                #region 缓存
                LuckyFont scrollFont = SchemaManager.Instance.CurrentSchema.ScrollArea.Font;
                LuckyFont titleFont = SchemaManager.Instance.CurrentSchema.LuckyItemTitle.Font;
                LuckyFont colHeadFont = SchemaManager.Instance.CurrentSchema.ColumnHeaders.Font;

                // One fixed sample string sets the cell and header heights, so every row has the
                // same height whatever its text.
                SizeF szColHead = D2DTools.MeasureString(colHeadFont, SchemaEnum.L("010022#1901#19-12"));
                SizeF szScrollCell = D2DTools.MeasureString(scrollFont, SchemaEnum.L("010022#1901#19-12"));

                float scrollCellHeight = szScrollCell.Height + resultArea.SpaceName;
                float colHeadHeight = szColHead.Height + resultArea.SpaceName;

                // A rebuild restarts the scroll.
                show_y = -1;
                #endregion

                #region 计算高度

                List<LuckyResult> results = mergeResult();

                // With no results bmp stays null, so the next call tries the rebuild again.
                if (results.Count == 0)
                {
                    return;
                }

                int rect_height = 0;
                for (int b = 0; b < results.Count; b++)
                {
                    LuckyResult lr1 = results[b];
                    // The spacing above and below the caption is drawn even when the caption is not.
                    rect_height += 2 * resultArea.SpaceCaptionName;
                    if (resultArea.IsShowCaption)
                    {
                        SizeF szCaptionText = D2DTools.MeasureString(titleFont, lr1.LuckyItem.Title.Caption);
                        rect_height += (int)szCaptionText.Height;
                    }

                    int pageRows = 0;

                    LuckyItem li = lr1.LuckyItem;

                    // The column count the drawing below uses: with no fixed count, the smaller of
                    // PerGroupCount and ColumnCount, and 1 in place of 0.
                    int colCount = fixedColCount == 0 ? Math.Max(1, Math.Min(li.PerGroupCount, li.ColumnCount)) : fixedColCount;
                    if (colCount > 0)
                    {
                        // Ceiling of winners over columns: 7 winners in 3 columns give 2 + 1 = 3
                        // rows. 0 winners give 0, which is raised to 1 so an empty prize still
                        // reserves a row.
                        pageRows = lr1.LuckyMans.Count / colCount + (lr1.LuckyMans.Count % colCount == 0 ? 0 : 1);
                    }
                    if (pageRows == 0)
                    {
                        pageRows = 1;
                    }
                    // Each row and the column header row above them, with the row gaps drawn below;
                    // gap_height adds 50 after the last prize.
                    for (int a = 0; a < pageRows; a++)
                    {
                        rect_height += (int)Math.Ceiling(scrollCellHeight) + 2 * Global.CurSchema.ColumnHeaders.RowSpace;
                    }
                    rect_height += (int)Math.Ceiling(colHeadHeight) + 2 * Global.CurSchema.ColumnHeaders.RowSpace;
                }
                rect_height += gap_height;
                // This is kept before the 10 px margin is added; the wrap check adds the 10 back.
                result_real_height = rect_height;
                rect_height += 10;
                // The content, with the 10 px the wrap check below allows, sits between two blank
                // bands, each one area tall. The top band lets the list scroll in from empty and the
                // bottom band lets it scroll out to empty.
                bmp = new Bitmap(r_result.Width, rect_height + 2 * r_result.Height);  
                #endregion

                #region 绘制
                using (Graphics gs = Graphics.FromImage(bmp))
                {
                    Font f = Manager.Instance.Controller.GetResourceValue<System.Drawing.Font>(scrollFont, null);
                    if (f == null)
                    {
                        return;
                    }

                    Brush brush = Manager.Instance.Controller.GetResourceValue<System.Drawing.Brush>(scrollFont.Color, null);
                    if (brush == null)
                    {
                        return;
                    }

                    Font fontCaption = Manager.Instance.Controller.GetResourceValue<System.Drawing.Font>(titleFont, null);
                    if (fontCaption == null)
                    {
                        return;
                    }

                    Brush brushCaption = Manager.Instance.Controller.GetResourceValue<System.Drawing.Brush>(titleFont.Color, null);
                    if (brushCaption == null)
                    {
                        return;
                    }

                    Font fontColHead = Manager.Instance.Controller.GetResourceValue<System.Drawing.Font>(colHeadFont, null);
                    if (fontColHead == null)
                    {
                        return;
                    }

                    Brush brushColHead = Manager.Instance.Controller.GetResourceValue<System.Drawing.Brush>(colHeadFont.Color, null);
                    if (brushColHead == null)
                    {
                        return;
                    }

                    Brush brushBG = Manager.Instance.Controller.GetResourceValue<System.Drawing.Brush>(Global.CurSchema.BGEffect.BGColor, null);
                    if (brushBG == null)
                    {
                        return;
                    }

                    gs.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                    // Painting starts one area height down, below the top blank band.
                    float showTop = r_result.Height;
                    for (int i = 0; i < results.Count; i++)
                    {
                        int colCount = fixedColCount;
                        LuckyResult lr = results[i];

                        showTop += resultArea.SpaceCaptionName;
                        if (resultArea.IsShowCaption)
                        {
                            string captionText = string.Format("{0}", lr.LuckyItem.Title.Caption);
                            SizeF szCaptionText = D2DTools.MeasureString(titleFont, captionText);
                            // Centres the caption: in a 400 px area, a 100 px wide caption starts
                            // at 150.
                            float captionCellLeft = (int)(r_result.Width / 2 - szCaptionText.Width / 2f);
                            gs.DrawString(captionText, fontCaption, brushCaption, captionCellLeft, showTop);
                            showTop += (int)szCaptionText.Height;
                        }
                        showTop += resultArea.SpaceCaptionName;
                        LuckyItem li = lr.LuckyItem;
                        // This is the same choice as the height pass, the smaller of PerGroupCount
                        // and ColumnCount, so both passes agree on the row count.
                        if (colCount == 0)
                        {
                            if (li.PerGroupCount > li.ColumnCount)
                            {
                                colCount = li.ColumnCount;
                            }
                            else
                            {
                                colCount = li.PerGroupCount;
                            }
                        }

                        // Guards the divisions below.
                        if (colCount == 0)
                        {
                            colCount = 1;
                        }

                        // colCount is at least 1 here, so getColCount returns it and this is the
                        // same ceiling as in the height pass.
                        int pageRows = lr.LuckyMans.Count / getColCount(colCount, li) + (lr.LuckyMans.Count % getColCount(colCount, li) == 0 ? 0 : 1);
                        if (pageRows == 0)
                        {
                            pageRows = 1;
                        }

                        int gap_colheader_scrollarea = Global.CurSchema.ColumnHeaders.RowSpace;
                        // Width of one column group less one RowSpace: a 600 px area with 3 groups
                        // and RowSpace 5 gives 195.
                        int perWidth = r_result.Width / colCount - gap_colheader_scrollarea;
                        float z = 0.0f;

                        // Sum of the extend column widths, the denominator that turns each shown
                        // column's Width into its share of a group.
                        int extWidth = Global.CurSchema.GetTotalExtendColumnsWidth();

                        for (int j = 0; j < colCount; j++)
                        {
                            float nextLeft = j * perWidth + gap_colheader_scrollarea;
                            // Walks exactly ten extend columns by index, so ExtendColumns needs at
                            // least ten entries; hidden ones take no space.
                            for (int cn = 0; cn < 10; cn++)
                            {
                                // Reset for every extend column, so each sub-column of group j
                                // lists the same winners, j*pageRows up to j*pageRows+pageRows-1.
                                // With 7 winners, 3 groups and 3 rows, the groups hold 0–2, 3–5
                                // and 6.
                                int col_index = j * pageRows;
                                ExtendColumn ec = Global.CurSchema.ColumnHeaders.ExtendColumns[cn];
                                if (ec.IsShow)
                                {
                                    z = showTop;
                                    SizeF szColHeadCell = D2DTools.MeasureString(colHeadFont, ec.Name);

                                    // Share of the group for this column, less two gaps: Width 50
                                    // of a 100 total, in a 195 px group with RowSpace 5, gives
                                    // 97.5 − 10 = 87.5.
                                    float colWidth = ec.Width * 1.0f / extWidth * perWidth - 2 * gap_colheader_scrollarea;

                                    float colLeft = 0;
                                    // Only this alignment value is centred; for any other value
                                    // colLeft stays 0 and text starts at the cell's left edge.
                                    if (ec.Alignment == SchemaEnum.L("010033#1901#19-12"))
                                    {
                                        colLeft = colWidth / 2 - szColHeadCell.Width / 2;
                                    }

                                    // Centres the header text vertically in the header row,
                                    // truncated to whole pixels.
                                    float colTop = (int)(z + colHeadHeight / 2 - (int)(szColHeadCell.Height / 2));
                                    RectangleF headCellRectF = new RectangleF(nextLeft, z, colWidth, colHeadHeight);

                                    // Cell backgrounds are filled only when the schema's
                                    // IsShowBGAlpha is set, here and for each winner cell.
                                    if (SchemaManager.Instance.CurrentSchema.BGEffect.IsShowBGAlpha)
                                    {
                                        gs.FillRectangle(brushBG, headCellRectF);
                                    }

                                    gs.DrawString(ec.Name, fontColHead, brushColHead, nextLeft + colLeft, colTop);

                                    for (int rr = 0; rr < pageRows; rr++)
                                    {
                                        // Stops at the last winner, so the final group can be
                                        // shorter than pageRows.
                                        if (col_index <= lr.LuckyMans.Count - 1)
                                        {
                                            Model.Goal goal = lr.LuckyMans[col_index];

                                            string cellText = ec.getGoalText(goal);

                                            SizeF szScrollCell1 = D2DTools.MeasureString(scrollFont, cellText);
                                            // Row top comes from the header bottom and rr alone:
                                            // header bottom + 2 gaps + rr × (cell height + 2
                                            // gaps). The z step after drawing therefore does not
                                            // move the next row.
                                            z = headCellRectF.Bottom + 2 * gap_colheader_scrollarea + rr * (scrollCellHeight + 2 * gap_colheader_scrollarea);

                                            if (ec.Alignment == SchemaEnum.L("010033#1901#19-12"))
                                            {
                                                colLeft = colWidth / 2 - szScrollCell1.Width / 2;
                                            }
                                            RectangleF rr1 = new RectangleF(nextLeft, z, colWidth, scrollCellHeight);

                                            if (SchemaManager.Instance.CurrentSchema.BGEffect.IsShowBGAlpha)
                                            {
                                                gs.FillRectangle(brushBG, rr1);
                                            }

                                            // Centres the text vertically inside its cell of
                                            // scrollCellHeight.
                                            gs.DrawString(cellText, f, brush, nextLeft + colLeft, z + scrollCellHeight / 2 - szScrollCell1.Height / 2);

                                            col_index++;

                                            z += szScrollCell1.Height + 2 * gap_colheader_scrollarea;
                                        }
                                    }
                                    // The next shown extend column starts one gap right of this
                                    // header cell.
                                    nextLeft = headCellRectF.Right + gap_colheader_scrollarea;
                                }
                            }
                        }
                        // The next prize starts below the header row and all pageRows rows, where
                        // a full column ends, even when the last column is short.
                        showTop += colHeadHeight + 2 * gap_colheader_scrollarea + pageRows * (scrollCellHeight + 2 * gap_colheader_scrollarea);
                    }
                }
                #endregion
            }

            // show_y never starts above half the area height, so the window begins halfway into
            // the top band and the first prize enters at mid-area. With a 400 px area, bitmap row
            // 400 appears at area row 200.
            if (show_y < r_result.Height/2)
            {
                show_y = r_result.Height/2;
            }

            // Wraps once the window top is past the content end plus the 10 px margin, so all
            // content has left. With a 400 px area and 1000 px of content, show_y goes back to 200
            // once it passes 1410.
            if (show_y > result_real_height + 10 + r_result.Height)
            {
                show_y = r_result.Height / 2;
            }


            // Only rf_window, the window read from the bitmap, carries show_y; rf_area, where it is drawn,
            // stays fixed at the area's position.
            RectangleF rf_area = new RectangleF(r_result.Left, r_result.Top, r_result.Width, r_result.Height);
            RectangleF rf_window = new RectangleF(0, show_y, r_result.Width, r_result.Height);
            Manager.Instance.Controller.DrawImage(bmp, rf_window, rf_area, GdiScence.Cache);
            if (!StopScroll)
            {
                // Each call moves the window 1 + 2 × ResultScrollSpeed pixels: speed 0 gives 1,
                // speed 3 gives 7.
                show_y += 1 + SchemaManager.Instance.CurrentSchema.ResultScrollSpeed * 2;
            }
        }
    }
}
