// The parts of the screen-capture tool (CaptureImageTool) that no file holds, written from its pieces' calls: the drag
// phases of the selection, the text note item, the Win32 screen calls, the tool bar (shapes, undo, clear, hide the main
// window, cancel, finish), the colour picker and the shapes drawn so far (the canvas). Its pieces come in two versions
// with different names for the same phase or event (LeftTop/TopLeft, Center/Move, CancelClick/ButtonExitClick, ...);
// each pair stands for one thing here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Accounts;
using App.Records;

namespace DragModel
{
    /// <summary>What a drag on the capture does: a handle of the selection, moving it (Center) or nothing (Default).</summary>
    public enum DragPhase
    {
        Default, Top, Bottom, Left, Right, LeftTop, TopRight, BottomLeft, RightBottom, Center,
        None = Default, TopLeft = LeftTop, BottomRight = RightBottom, Move = Center
    }
}

namespace Annotations
{
    /// <summary>A text note on the capture: its text, font and box; locked once the note is finished.</summary>
    public class CaptureItem
    {
        public CaptureItem(string text, Font font, Rectangle rect)
        {
            Text = text;
            Font = font;
            Rect = rect;
        }

        public string Text { get; set; }
        public Font Font { get; set; }
        public Rectangle Rect { get; set; }
        public bool IsLocked { get; set; }
        public bool HasText { get; set; }

        public Rectangle GetBounds() => Rect;
        public object GetData() => Text;
    }
}

namespace Interop
{
    /// <summary>The Win32 calls the capture uses (screen copy, cursor clip). Where the system has none, they do nothing.</summary>
    public static class CursorApi
    {
        public enum RasterOperation { SRCCOPY = 0x00CC0020 }

        [StructLayout(LayoutKind.Sequential)]
        public struct SavedBounds
        {
            public int Left, Top, Right, Bottom;
            public SavedBounds(Rectangle r) { Left = r.Left; Top = r.Top; Right = r.Right; Bottom = r.Bottom; }
        }

        public static IntPtr GetDesktopWindow() { try { return NativeGetDesktopWindow(); } catch (Exception ex) when (Missing(ex)) { return IntPtr.Zero; } }
        public static IntPtr GetWindowDC(IntPtr hwnd) { try { return NativeGetWindowDC(hwnd); } catch (Exception ex) when (Missing(ex)) { return IntPtr.Zero; } }
        public static int ReleaseDC(IntPtr hwnd, IntPtr dc) { try { return NativeReleaseDC(hwnd, dc); } catch (Exception ex) when (Missing(ex)) { return 0; } }
        public static bool ClipCursor(ref SavedBounds bounds) { try { return NativeClipCursor(ref bounds); } catch (Exception ex) when (Missing(ex)) { return false; } }

        public static bool BitBlt(IntPtr target, int x, int y, int width, int height, IntPtr source, int sourceX, int sourceY, RasterOperation operation)
        {
            if (target == IntPtr.Zero || source == IntPtr.Zero) return false;
            try { return NativeBitBlt(target, x, y, width, height, source, sourceX, sourceY, (int)operation); }
            catch (Exception ex) when (Missing(ex)) { return false; }
        }

        private static bool Missing(Exception ex) => ex is DllNotFoundException || ex is EntryPointNotFoundException;

        [DllImport("user32.dll", EntryPoint = "GetDesktopWindow")] private static extern IntPtr NativeGetDesktopWindow();
        [DllImport("user32.dll", EntryPoint = "GetWindowDC")] private static extern IntPtr NativeGetWindowDC(IntPtr hwnd);
        [DllImport("user32.dll", EntryPoint = "ReleaseDC")] private static extern int NativeReleaseDC(IntPtr hwnd, IntPtr dc);
        [DllImport("user32.dll", EntryPoint = "ClipCursor")] private static extern bool NativeClipCursor(ref SavedBounds bounds);
        [DllImport("gdi32.dll", EntryPoint = "BitBlt")] private static extern bool NativeBitBlt(IntPtr target, int x, int y, int width, int height, IntPtr source, int sourceX, int sourceY, int operation);
    }
}

namespace SolteTro.LR.CaptureTool
{
    /// <summary>Where the tool bar sits against the selection.</summary>
    public enum DrawToolsDockStyle { None, Top, Bottom, BottomUp }

    /// <summary>The shape the next drag draws (None: the drag moves or resizes the selection).</summary>
    public enum DrawStyle { None, Rectangle, Ellipse, Arrow, Line, Text }

    /// <summary>The capture's tool bar: the shapes, undo, clear, hiding the main window, save, cancel and finish.</summary>
    public class DrawToolsControl : UserControl
    {
        private readonly CheckBox hide = new CheckBox { Text = "隐藏主窗口", AutoSize = true };
        private readonly List<CheckBox> shapes = new List<CheckBox>();

        public event EventHandler CancelClick, FinishClick, ClearClick, UndoBtnClick, TextBtnClick, DrawingChanged, ButtonSaveClick, ButtonDrawStyleClick;
        public event EventHandler ButtonExitClick { add => CancelClick += value; remove => CancelClick -= value; }
        public event EventHandler ButtonAcceptClick { add => FinishClick += value; remove => FinishClick -= value; }
        public event EventHandler ButtonRedoClick { add => UndoBtnClick += value; remove => UndoBtnClick -= value; }
        public event EventHandler CheckBoxHideClick { add => DrawingChanged += value; remove => DrawingChanged -= value; }

        public DrawToolsControl()
        {
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = System.Windows.Forms.DockStyle.Fill, WrapContents = false, BackColor = SystemColors.Control };
            foreach (var shape in new[] { (DrawStyle.Rectangle, "矩形"), (DrawStyle.Ellipse, "椭圆"), (DrawStyle.Arrow, "箭头"), (DrawStyle.Line, "画笔"), (DrawStyle.Text, "文字") })
            {
                CheckBox box = new CheckBox { Text = shape.Item2, Tag = shape.Item1, Appearance = Appearance.Button, AutoSize = true };
                box.Click += (s, e) => ChooseStyle(box);
                shapes.Add(box);
                bar.Controls.Add(box);
            }
            bar.Controls.Add(MakeButton("撤销", () => UndoBtnClick));
            bar.Controls.Add(MakeButton("清除", () => ClearClick));
            bar.Controls.Add(MakeButton("保存", () => ButtonSaveClick));
            hide.CheckedChanged += (s, e) => DrawingChanged?.Invoke(this, EventArgs.Empty);
            bar.Controls.Add(hide);
            bar.Controls.Add(MakeButton("取消", () => CancelClick));
            bar.Controls.Add(MakeButton("完成", () => FinishClick));
            Controls.Add(bar);
            Size = new Size(560, 30);
        }

        private Button MakeButton(string text, Func<EventHandler> handler)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) => handler()?.Invoke(this, EventArgs.Empty);
            return button;
        }

        private void ChooseStyle(CheckBox box)
        {
            foreach (CheckBox other in shapes) if (other != box) other.Checked = false;
            DrawStyle = box.Checked ? (DrawStyle)box.Tag : DrawStyle.None;
            ButtonDrawStyleClick?.Invoke(this, EventArgs.Empty);
            if (DrawStyle == DrawStyle.Text) TextBtnClick?.Invoke(this, EventArgs.Empty);
        }

        public DrawStyle DrawStyle { get; set; }
        public bool HideMainWindow => hide.Checked;
        public bool HideParent => hide.Checked;
        public DrawToolsDockStyle DockStyle { get; set; }
        public DrawToolsDockStyle DrawToolsDockStyle { get => DockStyle; set => DockStyle = value; }

        /// <summary>No shape chosen.</summary>
        public void ResetDrawStyle()
        {
            foreach (CheckBox box in shapes) box.Checked = false;
            DrawStyle = DrawStyle.None;
        }

        public void Reset() => ResetDrawStyle();
    }

    /// <summary>The pen colour and size (font size for text) of the next shape.</summary>
    public class ColorSelector : UserControl
    {
        private static readonly Color[] colors = { Color.Red, Color.Yellow, Color.Lime, Color.Blue, Color.Black, Color.White };
        private readonly ComboBox sizes = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 50 };
        private bool fontStyle;

        public event EventHandler ColorClick, ColorChanged;

        public ColorSelector()
        {
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, BackColor = SystemColors.Control };
            bar.Controls.Add(sizes);
            foreach (Color color in colors)
            {
                Button swatch = new Button { BackColor = color, Size = new Size(22, 22), FlatStyle = FlatStyle.Flat };
                swatch.Click += (s, e) =>
                {
                    SelectedColor = color;
                    ColorChanged?.Invoke(this, EventArgs.Empty);
                    ColorClick?.Invoke(this, EventArgs.Empty);
                };
                bar.Controls.Add(swatch);
            }
            Controls.Add(bar);
            Size = new Size(230, 30);
            Reset();
        }

        public Color SelectedColor { get; set; }

        /// <summary>The pen width, or the font size once ChangeToFontStyle was called.</summary>
        public int SelectedSize => int.Parse((string)sizes.SelectedItem);

        private void FillSizes(params string[] values)
        {
            sizes.Items.Clear();
            sizes.Items.AddRange(values);
            sizes.SelectedIndex = 0;
        }

        public void ChangeToFontStyle()
        {
            fontStyle = true;
            FillSizes("12", "16", "20", "28");
        }

        public bool IsFontStyle => fontStyle;

        public void Reset()
        {
            fontStyle = false;
            SelectedColor = Color.Red;
            FillSizes("2", "4", "6");
        }
    }

    /// <summary>Gives a drawn shape another colour (and data).</summary>
    internal class ColorPropertySetter
    {
        private readonly CaptureCanvas canvas;
        public ColorPropertySetter(CaptureCanvas canvas) { this.canvas = canvas; }

        /// <summary>The newest shape of that kind takes the colour (and the data, when given).</summary>
        public void SetColor(Account kind, Color color, object data)
        {
            List<ColoredRecord> records = canvas.Records.GetRecords();
            for (int i = records.Count - 1; i >= 0; i--)
            {
                if (records[i].Kind != kind) continue;
                records[i].Color = color;
                if (data != null) records[i].Item = data;
                canvas.Invalidate();
                return;
            }
        }
    }

    /// <summary>The shapes drawn on a capture, oldest first.</summary>
    internal class DrawRecords
    {
        private readonly List<ColoredRecord> records = new List<ColoredRecord>();
        public int Count => records.Count;
        public List<ColoredRecord> GetRecords() => records;
        public void Add(ColoredRecord record) => records.Add(record);
        public void RemoveLast() { if (records.Count > 0) records.RemoveAt(records.Count - 1); }
        public void Clear() => records.Clear();
    }

    /// <summary>The capture's drawing: it keeps the shapes and paints them over the screen picture.</summary>
    internal class CaptureCanvas
    {
        private readonly Control owner;
        public CaptureCanvas(Control owner) { this.owner = owner; }

        public DrawRecords Records { get; } = new DrawRecords();
        public int PenWidth { get; set; } = 2;

        /// <summary>Adds a shape: points for a pen line or an arrow, a Rectangle for a box or an ellipse, a CaptureItem for text.</summary>
        public void SetToolShape(Account kind, Color color, object data)
        {
            // A new shape finishes the text note before it.
            List<ColoredRecord> list = Records.GetRecords();
            if (list.Count > 0 && list[list.Count - 1].Item is Annotations.CaptureItem note) note.IsLocked = true;
            Records.Add(new ColoredRecord(kind, color, data));
            Invalidate();
        }

        public void Invalidate() => owner.Invalidate();

        public void Paint(Graphics g)
        {
            foreach (ColoredRecord record in Records.GetRecords())
            {
                using (Pen pen = new Pen(record.Color, PenWidth))
                {
                    switch (record.Kind)
                    {
                        case Account.Rectangle: g.DrawRectangle(pen, (Rectangle)record.Item); break;
                        case Account.Ellipse: g.DrawEllipse(pen, (Rectangle)record.Item); break;
                        case Account.Line:
                            Point[] points = (Point[])record.Item;
                            if (points.Length >= 2) g.DrawLines(pen, points);
                            break;
                        case Account.Arrow:
                            pen.CustomEndCap = new AdjustableArrowCap(4, 4);
                            Point[] ends = (Point[])record.Item;
                            g.DrawLine(pen, ends[0], ends[1]);
                            break;
                        case Account.Text:
                            Annotations.CaptureItem item = (Annotations.CaptureItem)record.Item;
                            if (item.HasText)
                                using (Brush brush = new SolidBrush(record.Color)) g.DrawString(item.Text, item.Font, brush, item.Rect);
                            break;
                    }
                }
            }
        }
    }
}
