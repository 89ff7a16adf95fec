/*
 * Runs the selection and annotation stage of a screen-capture form. Dragging resizes or moves a
 * selection rectangle, the drawing toolbar and color picker are placed around it, and pointer
 * gestures become shapes on a canvas. DragSelection keeps the raw selectionBounds, which may have
 * negative size, and passes a normalized copy through ClipToBounds to SetSelectionRectangle.
 * Layout and drawing read that normalized copy. The dragStart field is shared: DragSelection moves
 * it forward on every step, while DrawShape and DrawNoteBox treat it as the point where the
 * gesture began. EndCapture resets the selection, drag phase, toolbars and note box together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Accounts;
using Annotations;
using DragModel;
using Interop;

namespace SolteTro.LR.CaptureTool
{
    public partial class CaptureImageTool : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only the edges named by the current drag phase change; the others keep their old values.
        /// Example: for bounds (10,10,100,50) in phase Left with point.X=150, left becomes 150 and
        /// right stays 110, so Width is -40; ClipToBounds later turns that into X=110, Width=40.
        /// </summary>
        private void DragSelection(Point point)
        {
            Rectangle bounds = selectionBounds;
            int left = bounds.Left;
            int top = bounds.Top;
            int right = bounds.Right;
            int bottom = bounds.Bottom;
            bool moved = false;

            switch (GetDragPhase())
            {
                case DragPhase.Top:
                    top = point.Y;
                    break;
                case DragPhase.Bottom:
                    bottom = point.Y;
                    break;
                case DragPhase.Left:
                    left = point.X;
                    break;
                case DragPhase.Right:
                    right = point.X;
                    break;
                case DragPhase.TopLeft:
                    left = point.X;
                    top = point.Y;
                    break;
                case DragPhase.TopRight:
                    right = point.X;
                    top = point.Y;
                    break;
                case DragPhase.BottomLeft:
                    left = point.X;
                    bottom = point.Y;
                    break;
                case DragPhase.BottomRight:
                    right = point.X;
                    bottom = point.Y;
                    break;
                case DragPhase.Move:
                    // The offset is the distance from the previous call's point, not from where
                    // the drag began, so dragStart has to be updated on every call.
                    bounds.Offset(point.X - dragStart.X, point.Y - dragStart.Y);
                    moved = true;
                    break;
            }

            // Edge phases rebuild the rectangle from its four edges, so Width or Height goes
            // negative once an edge is dragged past the opposite one.
            if (!moved)
            {
                bounds.X = left;
                bounds.Y = top;
                bounds.Width = right - left;
                bounds.Height = bottom - top;
            }

            // The raw, possibly inverted bounds are stored so the next step continues from them;
            // only the displayed rectangle is normalized.
            dragStart = point;
            selectionBounds = bounds;
            SetSelectionRectangle(ClipToBounds(bounds));
        }

        /// <summary>
        /// Normalizes rather than clips: the smaller of X and Right becomes the left edge, likewise
        /// for top, and the size becomes the absolute value with a minimum of 1. Example: X=150,
        /// Width=-40 gives X=110, Width=40; a width of 0 becomes 1.
        /// </summary>
        private Rectangle ClipToBounds(Rectangle rect)
        {
            Rectangle result = rect;
            int left = Math.Min(result.X, result.Right);
            int top = Math.Min(result.Y, result.Bottom);

            result.X = left;
            result.Y = top;
            result.Width = Math.Max(1, Math.Abs(result.Width));
            result.Height = Math.Max(1, Math.Abs(result.Height));
            return result;
        }

        private void EndCapture()
        {
            selectionBounds = Rectangle.Empty;
            SetSelectionRectangle(Rectangle.Empty);
            SetDragPhase(DragPhase.None);
            UpdateToolbarVisibility();

            // The note box is cleared only if it is showing, which discards any text typed into
            // it.
            if (this.noteBox.Visible)
            {
                ClearNote();
            }

            // Both the canvas and the form are repainted so the old selection and any shapes drawn
            // over it disappear.
            GetCanvas().Invalidate();
            this.Invalidate();
        }

        /// <summary>
        /// The toolbar's right edge lines up with the selection's right edge, 2 pixels in. It goes
        /// below the selection if it fits, otherwise above it, and if neither fits, inside the
        /// bottom of the selection (BottomUp). Example: with form bottom 600, selection bottom 580
        /// and toolbar height 30, 612 &gt; 600 rules out below; if selection Y is 20, 20-32 &lt; 0
        /// rules out above, so y = 548.
        /// </summary>
        private void LayoutToolbar()
        {
            Rectangle selection = GetSelectionRectangle();
            Rectangle formBounds = this.Bounds;

            int xPosition = selection.Right - this.drawTools.Width - 2;
            int yPosition = 0;
            DrawToolsDockStyle dockStyle = DrawToolsDockStyle.None;

            bool outside = selection.Bottom + this.drawTools.Height + 2 > formBounds.Bottom;
            if (!outside)
            {
                yPosition = selection.Bottom + 2;
                dockStyle = DrawToolsDockStyle.Bottom;
            }
            else
            {
                outside = selection.Y - this.drawTools.Height - 2 < formBounds.Top;
                if (outside)
                {
                    yPosition = selection.Bottom - this.drawTools.Height - 2;
                    dockStyle = DrawToolsDockStyle.BottomUp;
                }
                else
                {
                    yPosition = selection.Y - this.drawTools.Height - 2;
                    dockStyle = DrawToolsDockStyle.Top;
                }
            }

            this.drawTools.DockStyle = dockStyle;
            this.drawTools.Location = new Point(xPosition, yPosition);
            this.drawTools.Visible = true;
        }

        /// <summary>
        /// Hides and resets the draw tools, then the color picker through HideToolbar.
        /// </summary>
        private void UpdateToolbarVisibility()
        {
            this.drawTools.Visible = false;
            this.drawTools.Reset();
            HideToolbar();
        }

        /// <summary>
        /// The picker sits 2 pixels above the toolbar for Top and BottomUp and 2 pixels below it
        /// for Bottom; with any other dock style it stays at (0,0).
        /// </summary>
        private void LayoutColorPicker()
        {
            int xPosition = 0;
            int yPosition = 0;
            Rectangle toolBounds = this.drawTools.Bounds;

            switch (this.drawTools.DockStyle)
            {
                case DrawToolsDockStyle.Top:
                case DrawToolsDockStyle.BottomUp:
                    xPosition = toolBounds.X;
                    yPosition = toolBounds.Y - this.colorPicker.Height - 2;
                    break;
                case DrawToolsDockStyle.Bottom:
                    xPosition = toolBounds.X;
                    yPosition = toolBounds.Bottom + 2;
                    break;
            }

            this.colorPicker.Location = new Point(xPosition, yPosition);
            this.colorPicker.Visible = true;
        }

        private void HideToolbar()
        {
            // The picker is reset only when it was visible.
            if (this.colorPicker.Visible)
            {
                this.colorPicker.Visible = false;
                this.colorPicker.Reset();
            }
        }

        /// <summary>
        /// Does nothing unless the gesture began inside the selection. The box covers dragStart to
        /// dragEnd, normalized and shrunk by one pixel on each side, and starts empty with the
        /// current pen color and FontSize.
        /// </summary>
        private void DrawNoteBox()
        {
            Rectangle selection = GetSelectionRectangle();
            if (!selection.Contains(dragStart))
                return;

            Rectangle bounds = ClipToBounds(Rectangle.FromLTRB(dragStart.X, dragStart.Y,
                dragEnd.X, dragEnd.Y));
            bounds.Inflate(-1, -1);

            this.noteBox.Bounds = bounds;
            this.noteBox.Text = "";
            this.noteBox.ForeColor = GetPenColor();
            this.noteBox.Font = new Font(this.noteBox
                    .Font
                    .FontFamily, (float)FontSize);
            this.noteBox.Visible = true;
            this.noteBox.Focus();
        }

        private void ClearNote()
        {
            this.noteBox.Visible = false;
            this.noteBox.Text = string.Empty;
        }

        /// <summary>
        /// Line draws from the pen points gathered so far; the other styles use dragStart and the
        /// given end. For Text, the note box is sized from dragEnd but the CaptureItem is sized
        /// from end.
        /// </summary>
        private void DrawShape(Point end)
        {
            Rectangle selection = GetSelectionRectangle();
            if (!selection.Contains(dragStart))
                return;

            Color pen = GetPenColor();
            Point[] curve;

            DrawStyle style = GetDrawStyle();
            switch (style)
            {
                case DrawStyle.Line:
                    // With fewer than two points, nothing is drawn and the points are kept.
                    if (GetPenPoints().Count >= 2)
                    {
                        GetCanvas().SetToolShape(Account.Line, pen, GetPenPoints().ToArray());
                        GetPenPoints().Clear();
                    }
                    break;
                case DrawStyle.Arrow:
                    curve = new Point[2];
                    curve[0] = dragStart;
                    curve[1] = end;
                    GetCanvas().SetToolShape(Account.Arrow, pen, curve);
                    break;
                case DrawStyle.Rectangle:
                    GetCanvas().SetToolShape(Account.Rectangle, pen,
                        (object)ClipToBounds(Rectangle.FromLTRB(dragStart.X, dragStart.Y, end.X, end.Y)));
                    break;
                case DrawStyle.Text:
                    DrawNoteBox();
                    Rectangle rect = ClipToBounds(Rectangle.FromLTRB(dragStart.X, dragStart.Y, end.X, end.Y));
                    CaptureItem item = new CaptureItem(string.Empty, this.Font, rect);
                    GetCanvas().SetToolShape(Account.Text, pen, item);
                    break;
                case DrawStyle.Ellipse:
                    GetCanvas().SetToolShape(Account.Ellipse, pen,
                        (object)ClipToBounds(Rectangle.FromLTRB(dragStart.X, dragStart.Y, end.X, end.Y)));
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Confines the mouse cursor to the form's bounds or to the current selection through
        /// CursorApi.
        /// </summary>
        private void ApplyCursorClip(bool wholeForm)
        {
            Rectangle area = wholeForm ? this.Bounds : GetSelectionRectangle();
            CursorApi.SavedBounds saved = new CursorApi.SavedBounds(area);
            CursorApi.ClipCursor(ref saved);
        }

        /// <summary>
        /// Copies the current statusMessage into the status label each time the event fires.
        /// </summary>
        private void HandleStatusTick(object sender, EventArgs e)
        {
            this.statusLabel.Text = statusMessage;
        }

        /// <summary>
        /// The handler is empty, so closing goes ahead with no extra steps.
        /// </summary>
        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
