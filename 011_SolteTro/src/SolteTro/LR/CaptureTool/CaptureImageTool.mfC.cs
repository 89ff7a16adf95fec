// The rest of the screen-capture tool MainFrm opens (MainFrm.5 CaptureScreen, MainFrm.14), which its pieces do not hold:
// its controls and state, the mouse and keys that drive the pieces' selection, drag and shape code, the painting and
// the finished picture (Image). A drag chooses the part of the screen; its handles resize and its inside moves it; with a
// shape chosen on the tool bar a drag draws it; a double click, Enter or the tool bar's finish ends with OK, the right
// button or Esc drops the selection, then cancels.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DragModel;

namespace SolteTro.LR.CaptureTool
{
    public partial class CaptureImageTool
    {
        private readonly DrawToolsControl drawTools = new DrawToolsControl();
        private readonly ColorSelector colorPicker = new ColorSelector();
        private readonly TextBox noteBox = new TextBox { Multiline = true, BorderStyle = BorderStyle.FixedSingle };
        private readonly Label statusLabel = new Label { AutoSize = true, Location = new Point(4, 4), BackColor = Color.Black, ForeColor = Color.White };
        private const string statusMessage = "拖动鼠标选择截图区域；双击或回车完成，右键或Esc取消";
        private static Cursor SelectCursor => Cursors.Cross;
        private readonly Dictionary<DragPhase, Rectangle> resizeHandles = new Dictionary<DragPhase, Rectangle>();
        private readonly List<Point> penPoints = new List<Point>();
        private readonly CaptureCanvas canvas;
        private Rectangle selectionBounds, selection;
        private Point dragStart, dragEnd;
        private DragPhase dragPhase;
        private bool selecting, drawing;

        /// <summary>The chosen part of the screen with the shapes drawn on it; null until the capture is finished.</summary>
        public Image Image { get; private set; }

        public CaptureImageTool()
        {
            canvas = new CaptureCanvas(this);
            Text = "截图";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            TopMost = true;
            Controls.AddRange(new Control[] { drawTools, colorPicker, noteBox, statusLabel });
            InitializeControls();
            statusLabel.Text = statusMessage;
            drawTools.ButtonDrawStyleClick += (s, e) => { if (GetDrawStyle() == DrawStyle.None) HideToolbar(); else LayoutColorPicker(); };
            drawTools.ButtonSaveClick += (s, e) => SaveCapture();
            Load += OnLoadCompleted;
        }

        private bool IsCapturing() => !selection.IsEmpty;
        private Rectangle GetSelectionRectangle() => selection;
        private Rectangle GetImageRectangle() => selection;
        private void SetSelectionRectangle(Rectangle rect)
        {
            selection = rect;
            BuildResizeHandles();
        }
        private Dictionary<DragPhase, Rectangle> GetResizeHandles() => resizeHandles;
        private DragPhase GetDragPhase() => dragPhase;
        private void SetDragPhase(DragPhase phase) => dragPhase = phase;
        private CaptureCanvas GetCanvas() => canvas;
        private DrawRecords GetDrawRecords() => canvas.Records;
        private Color GetPenColor() => colorPicker.SelectedColor;
        private DrawStyle GetDrawStyle() => drawTools.DrawStyle;
        private List<Point> GetPenPoints() => penPoints;
        private int FontSize => colorPicker.IsFontStyle ? colorPicker.SelectedSize : 12;

        private void ColorSelector_ColorClick(object sender, EventArgs e)
        {
            if (noteBox.Visible) noteBox.ForeColor = GetPenColor();
            if (!colorPicker.IsFontStyle) canvas.PenWidth = colorPicker.SelectedSize;
        }

        private void DrawTools_FinishClick(object sender, EventArgs e) => Finish();

        private void DrawTools_ClearClick(object sender, EventArgs e)
        {
            GetDrawRecords().Clear();
            ClearNote();
            Invalidate();
        }

        private void DrawTools_UndoBtnClick(object sender, EventArgs e)
        {
            GetDrawRecords().RemoveLast();
            Invalidate();
        }

        private void DrawTools_TextBtnClick(object sender, EventArgs e)
        {
            colorPicker.ChangeToFontStyle();
            LayoutColorPicker();
        }

        /// <summary>The selection as a picture: the screen under it with the shapes drawn on it.</summary>
        private Bitmap RenderSelection()
        {
            Bitmap picture = new Bitmap(selection.Width, selection.Height);
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.TranslateTransform(-selection.X, -selection.Y);
                if (BackgroundImage != null) g.DrawImage(BackgroundImage, 0, 0);
                canvas.Paint(g);
            }
            return picture;
        }

        private void Finish()
        {
            if (!IsCapturing()) return;
            Image = RenderSelection();
            DialogResult = DialogResult.OK;
        }

        private void SaveCapture()
        {
            if (!IsCapturing()) return;
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "JPEG|*.jpg|PNG|*.png|BMP|*.bmp|GIF|*.gif" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                string ext = Path.GetExtension(dialog.FileName).ToLowerInvariant();
                ImageFormat format = ext == ".png" ? ImageFormat.Png : ext == ".bmp" ? ImageFormat.Bmp : ext == ".gif" ? ImageFormat.Gif : ImageFormat.Jpeg;
                using (Bitmap picture = RenderSelection()) picture.Save(dialog.FileName, format);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right)
            {
                if (IsCapturing()) EndCapture(); else DialogResult = DialogResult.Cancel;
                return;
            }
            if (e.Button != MouseButtons.Left) return;
            dragStart = dragEnd = e.Location;
            if (!IsCapturing())
            {
                selecting = true;
                return;
            }
            if (GetDrawStyle() != DrawStyle.None && selection.Contains(e.Location))
            {
                drawing = true;
                penPoints.Clear();
                penPoints.Add(e.Location);
                return;
            }
            UpdateCursorForPoint(e.Location);
            if (GetDragPhase() != DragPhase.Default)
            {
                selectionBounds = selection;
                drawTools.Visible = false;
                HideToolbar();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (selecting)
            {
                SetSelectionRectangle(GetSelectionRectangle(e.Location));
                Invalidate();
            }
            else if (drawing)
            {
                dragEnd = e.Location;
                if (GetDrawStyle() == DrawStyle.Line) penPoints.Add(e.Location);
                Invalidate();
            }
            else if (e.Button == MouseButtons.Left && GetDragPhase() != DragPhase.Default)
            {
                DragSelection(e.Location);
                Invalidate();
            }
            else if (e.Button == MouseButtons.None && IsCapturing() && GetDrawStyle() == DrawStyle.None)
            {
                UpdateCursorForPoint(e.Location);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left) return;
            dragEnd = e.Location;
            if (selecting)
            {
                selecting = false;
                if (selection.Width < 2 || selection.Height < 2) EndCapture(); else LayoutToolbar();
            }
            else if (drawing)
            {
                drawing = false;
                DrawShape(e.Location);
            }
            else if (GetDragPhase() != DragPhase.Default)
            {
                SetDragPhase(DragPhase.Default);
                LayoutToolbar();
            }
            Invalidate();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (IsCapturing() && selection.Contains(PointToClient(Cursor.Position))) Finish();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (noteBox.Focused) return;
            if (e.KeyCode == Keys.Enter) Finish();
            else if (e.KeyCode == Keys.Escape)
            {
                if (IsCapturing()) EndCapture(); else DialogResult = DialogResult.Cancel;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (Region shade = new Region(ClientRectangle))
            using (Brush dim = new SolidBrush(Color.FromArgb(110, Color.Black)))
            {
                if (IsCapturing()) shade.Exclude(selection);
                g.FillRegion(dim, shade);
            }
            if (!IsCapturing()) return;
            canvas.Paint(g);
            using (Pen pen = new Pen(GetPenColor(), canvas.PenWidth))
            {
                Rectangle box = Rectangle.FromLTRB(Math.Min(dragStart.X, dragEnd.X), Math.Min(dragStart.Y, dragEnd.Y), Math.Max(dragStart.X, dragEnd.X), Math.Max(dragStart.Y, dragEnd.Y));
                if (drawing && GetDrawStyle() == DrawStyle.Line && penPoints.Count >= 2) g.DrawLines(pen, penPoints.ToArray());
                else if (drawing && GetDrawStyle() == DrawStyle.Ellipse) g.DrawEllipse(pen, box);
                else if (drawing && GetDrawStyle() == DrawStyle.Arrow) g.DrawLine(pen, dragStart, dragEnd);
                else if (drawing) g.DrawRectangle(pen, box);
            }
            g.DrawRectangle(Pens.DeepSkyBlue, selection);
            foreach (Rectangle handle in resizeHandles.Values) g.FillRectangle(Brushes.DeepSkyBlue, handle);
        }
    }
}
