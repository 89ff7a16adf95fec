/*
 * Turns a snapshot of the desktop into the background of a borderless, screen-sized form, and lets
 * the user select and annotate a region of it with a drawing toolbar, a color picker and a note
 * box. InitializeControls hides those controls, takes the first snapshot and connects their events
 * to the handlers here. OnDrawingChanged takes a new snapshot while the form and, optionally, the
 * owning MainFrm are hidden. Note-box edits are written into the newest text draw record.
 * BuildResizeHandles places eight grab squares around the image rectangle, and
 * UpdateCursorForPoint hit-tests the mouse against them to set the drag phase and the cursor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Records;
using SolteTro.LR.CaptureTool;
using DragPhase = DragModel.DragPhase;

namespace SolteTro.LR.CaptureTool
{
    /// <summary>
    /// 截图工具
    /// </summary>
    public partial class CaptureImageTool : Form
    {
        /// <summary>
        /// 重新截取屏幕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDrawingChanged(object sender, EventArgs e)
        {
            // The Owner is cast to MainFrm below, so without an owner the handler returns and
            // keeps the current snapshot.
            if (this.Owner == null)
            {
                return;
            }

            EndCapture();
            // The form is made invisible and its old background is dropped so the frozen image is
            // not copied into the new snapshot.
            this.Opacity = 0d;
            this.BackgroundImage = null;

            MainFrm mainForm = (MainFrm)this.Owner;
            // HideMainWindow decides whether the main window is made fully transparent (0) or left
            // fully visible (100) while the screen is grabbed.
            mainForm.OpacityPercent = drawTools.HideMainWindow ? 0 : 100;
            // Pending messages are processed here so the opacity changes reach the screen before
            // BitBlt reads it.
            Application.DoEvents();

            // The bounds must match the screen before capturing, because CaptureScreenImage copies
            // this.Width by this.Height pixels.
            this.Bounds = Screen.GetBounds(this);
            this.BackgroundImage = CaptureScreenImage();
            this.Invalidate();
            this.Cursor = SelectCursor;
            // Form.Opacity runs from 0 to 1, so any value above 1, such as 100d, makes the form
            // fully opaque.
            this.Opacity = 100d;
            this.statusLabel.Text = statusMessage;
            this.TopMost = true;
        }

        /// <summary>
        /// 取消截图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCancelClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoadCompleted(object sender, EventArgs e)
        {
            // EndCapture runs here only while a capture is in progress.
            if (!IsCapturing())
            {
                return;
            }

            EndCapture();
        }

        /// <summary> 
        /// 文本框发生了变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSettingsTextChanged(object sender, EventArgs e)
        {
            if (!noteBox.Visible)
            {
                return;
            }

            // Text, font and color are copied out before ClearNote runs, so the values the user
            // entered are still available after the box is cleared.
            string text = noteBox.Text;
            Font font = noteBox.Font;
            Color color = noteBox.ForeColor;

            ClearNote();

            if (GetDrawRecords().Count > 0)
            {
                ColoredRecord record = GetDrawRecords().GetRecords()[GetDrawRecords().Count - 1];

                // Only the newest record is changed, and only if it is an unlocked text item;
                // every other case just repaints.
                if (record.Kind == Accounts.Account.Text)
                {
                    Annotations.CaptureItem item = record.Item as Annotations.CaptureItem;

                    if (!item.IsLocked)
                    {
                        if (!string.IsNullOrEmpty(text))
                        {
                            record.Color = color;
                            item.Font = font;
                            item.Text = text;
                            item.HasText = true;
                        }
                        else
                        {
                            // An emptied note removes the unfinished text record instead of
                            // keeping a blank one.
                            GetDrawRecords().RemoveLast();
                        }
                    }
                }
            }

            this.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeControls()
        {
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer makes the form paint
            // itself through a back buffer, which limits flicker while the overlay is redrawn.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);

            this.drawTools.Visible = false;
            this.colorPicker.Visible = false;
            this.noteBox.Visible = false;

            this.DoubleBuffered = true;
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.None;
            // The bounds are set before the capture for the same reason as in OnDrawingChanged:
            // the copy size comes from the form's width and height.
            this.Bounds = Screen.GetBounds(this);
            this.BackgroundImage = CaptureScreenImage();
            this.Cursor = SelectCursor;

            this.noteBox.TextChanged += new EventHandler(this.OnSettingsTextChanged);

            this.colorPicker.ColorClick += new EventHandler(this.ColorSelector_ColorClick);

            this.drawTools.CancelClick += new EventHandler(this.OnCancelClicked);
            this.drawTools.FinishClick += new EventHandler(this.DrawTools_FinishClick);
            this.drawTools.ClearClick += new EventHandler(this.DrawTools_ClearClick);
            this.drawTools.UndoBtnClick += new EventHandler(this.DrawTools_UndoBtnClick);
            this.drawTools.TextBtnClick += new EventHandler(this.DrawTools_TextBtnClick);
            this.drawTools.DrawingChanged += new EventHandler(this.OnDrawingChanged);
        }

        /// <summary>
        /// 获取截图
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Image CaptureScreenImage()
        {
            Rectangle rectangle = Screen.GetBounds(this);

            Bitmap image = new Bitmap(rectangle.Width, rectangle.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics graphics = Graphics.FromImage(image);

            // The bitmap's HDC is the destination and the desktop window's DC is the source;
            // SRCCOPY copies pixels unchanged from origin (0,0). Both handles are released before
            // the bitmap is returned.
            IntPtr dc1 = graphics.GetHdc();
            IntPtr desktop = Interop.CursorApi.GetDesktopWindow();
            IntPtr dc2 = Interop.CursorApi.GetWindowDC(desktop);

            Interop.CursorApi.BitBlt(dc1, 0, 0, this.Width, this.Height, dc2, 0, 0, Interop.CursorApi.RasterOperation.SRCCOPY);
            Interop.CursorApi.ReleaseDC(desktop, dc2);
            graphics.ReleaseHdc(dc1);

            return image;
        }

        /// <summary>
        /// 获取绘图区域
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Rectangle GetSelectionRectangle(Point p)
        {
            // The field keeps the raw rectangle from dragStart to p, while only the returned copy
            // passes through ClipToBounds. Dragging up and left gives negative sizes: a start of
            // (100,100) and p of (40,60) give a width of -60 and a height of -40.
            selectionBounds = Rectangle.FromLTRB(dragStart.X, dragStart.Y, p.X, p.Y);
            return ClipToBounds(selectionBounds);
        }

        /// <summary>
        /// 刷新大小判断数组
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildResizeHandles()
        {
            // Each handle is a 5x5 square offset by -2, so it is centred on a corner or an edge
            // midpoint. For a rect of (10,20,100,50), LeftTop is (8,18,5,5) and Top is
            // (58,18,5,5), with middleX equal to 60.
            Rectangle rect = GetImageRectangle();
            int left = rect.X;
            int top = rect.Y;
            int middleX = left + rect.Width / 2;
            int middleY = top + rect.Height / 2;

            Dictionary<DragPhase, Rectangle> handles = GetResizeHandles();
            // The dictionary is cleared first because Dictionary.Add throws on a key that already
            // exists.
            handles.Clear();
            handles.Add(DragPhase.LeftTop, new Rectangle(left - 2, top - 2, 5, 5));
            handles.Add(DragPhase.TopRight, new Rectangle(rect.Right - 2, top - 2, 5, 5));
            handles.Add(DragPhase.BottomLeft, new Rectangle(left - 2, rect.Bottom - 2, 5, 5));
            handles.Add(DragPhase.RightBottom, new Rectangle(rect.Right - 2, rect.Bottom - 2, 5, 5));
            handles.Add(DragPhase.Top, new Rectangle(middleX - 2, top - 2, 5, 5));
            handles.Add(DragPhase.Bottom, new Rectangle(middleX - 2, rect.Bottom - 2, 5, 5));
            handles.Add(DragPhase.Left, new Rectangle(left - 2, middleY - 2, 5, 5));
            handles.Add(DragPhase.Right, new Rectangle(rect.Right - 2, middleY - 2, 5, 5));
        }

        /// <summary>
        /// 碰撞检测
        /// </summary>
        /// <param name="p"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCursorForPoint(Point p)
        {
            // The phase is reset to Default, and the first handle that contains p sets it.
            SetDragPhase(DragPhase.Default);

            foreach (DragPhase current in GetResizeHandles().Keys)
            {
                if (GetResizeHandles()[current].Contains(p))
                {
                    SetDragPhase(current);
                    break;
                }
            }

            // Center is chosen only when no handle was hit. Because handles reach 2 pixels past
            // the edges, grabbing near a border resizes rather than moves.
            if (GetDragPhase() == DragPhase.Default && GetImageRectangle().Contains(p))
            {
                SetDragPhase(DragPhase.Center);
            }

            switch (GetDragPhase())
            {
                case DragPhase.Center:
                    //中
                    Cursor = Cursors.SizeAll; break;

                case DragPhase.Top:
                case DragPhase.Bottom:
                    //上 下
                    Cursor = Cursors.SizeNS; break;

                case DragPhase.TopRight:
                case DragPhase.BottomLeft:
                    //左下 右上
                    Cursor = Cursors.SizeNESW; break;

                case DragPhase.LeftTop:
                case DragPhase.RightBottom:
                    //左上 右下
                    Cursor = Cursors.SizeNWSE; break;

                case DragPhase.Left:
                case DragPhase.Right:
                    //左 右
                    Cursor = Cursors.SizeWE; break;

                // Points outside both the handles and the image rectangle fall back to the
                // selection cursor.
                default:
                    Cursor = SelectCursor; break;
            }
        }
    }
}
