// STAND-IN for the outside grid library C1.Win.C1FlexGrid (not served by any registry): a small working grid on
// Windows Forms, written from its callers, with only the members they use. It holds what the callers set (rows,
// columns, cell data, styles, outline-tree nodes kept as node rows with a level) and draws it as a plain table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public enum NodeTypeEnum { Root, Parent, FirstChild, LastChild, FirstSibling, LastSibling, NextSibling, PreviousSibling }
    public enum NodeMoveEnum { Out, In, Up, Down, First, Last, ChildOf }
    public enum SelectionModeEnum { Default, Cell, CellRange, Row, RowRange, Column, ColumnRange, ListBox }
    public enum AllowMergingEnum { None, Free, RestrictRows, RestrictCols, RestrictAll, Spill, Nodes, FixedOnly }
    public enum HitTestTypeEnum { None, Cell, ColumnHeader, RowHeader, EditButton, ColumnResize, RowResize, OutlineBar, OutlineTree, Checkbox }
    public enum CellStyleEnum
    {
        Normal, Alternate, Fixed, Highlight, Focus, Editor, Search, Frozen, NewRow, EmptyArea, SelectedColumnHeader,
        SelectedRowHeader, GrandTotal, Subtotal0, Subtotal1, Subtotal2, Subtotal3, Subtotal4, Subtotal5
    }

    public struct CellRange
    {
        public int r1, c1, r2, c2;
        public CellRange(int row, int col) { r1 = r2 = row; c1 = c2 = col; }
    }

    public class RangeEventArgs : EventArgs
    {
        public RangeEventArgs(CellRange oldRange, CellRange newRange) { OldRange = oldRange; NewRange = newRange; }
        public CellRange OldRange { get; }
        public CellRange NewRange { get; }
        public bool Cancel { get; set; }
    }
    public delegate void RangeEventHandler(object sender, RangeEventArgs e);

    public class GridErrorEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
        public bool Handled { get; set; }
        public int Row { get; set; }
        public int Col { get; set; }
    }
    public delegate void GridErrorEventHandler(object sender, GridErrorEventArgs e);

    public class HitTestInfo
    {
        public HitTestInfo(int row, int column, HitTestTypeEnum type) { Row = row; Column = column; Type = type; }
        public int Row { get; }
        public int Column { get; }
        public HitTestTypeEnum Type { get; }
    }

    public class CellStyle
    {
        internal CellStyle(string name) { Name = name; }
        public string Name { get; }
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public Font Font { get; set; }
    }

    public class CellStyleCollection
    {
        readonly Dictionary<string, CellStyle> styles = new Dictionary<string, CellStyle>();
        public CellStyleCollection() { }
        public CellStyleCollection(string styles) { } // the style text is a designer resource: the grid starts with none
        public CellStyle this[string name] => styles.TryGetValue(name, out var s) ? s : null;
        public CellStyle this[CellStyleEnum style] => this[style.ToString()] ?? Add(style.ToString());
        public CellStyle Add(string name)
        {
            if (!styles.TryGetValue(name, out var s)) styles[name] = s = new CellStyle(name);
            return s;
        }
        public bool Contains(string name) => styles.ContainsKey(name);
        public int Count => styles.Count;
    }

    public abstract class RowCol
    {
        internal C1FlexGridBase Grid;
        public CellStyle Style { get; set; }
        public object UserData { get; set; }
        public bool Visible { get; set; } = true;
        public abstract int Index { get; }
    }

    public class Row : RowCol
    {
        internal readonly Dictionary<int, object> Cells = new Dictionary<int, object>();
        internal int Level = -1;
        public override int Index => Grid == null ? -1 : Grid.Rows.IndexOf(this);
        public int Height { get; set; } = -1;
        public string Caption { get => this[0] as string; set => this[0] = value; }
        public bool IsNode { get => Level >= 0; set => Level = value ? Math.Max(Level, 0) : -1; }
        Node node; // one node a row, so its key, image and expanded state stay with the row
        public Node Node => IsNode ? node ?? (node = new Node(this)) : null;
        public object this[int col]
        {
            get => Cells.TryGetValue(col, out var v) ? v : null;
            set { Cells[col] = value; Grid?.Invalidate(); }
        }
        public object this[string colName]
        {
            get => this[Grid.Cols.IndexOf(colName)];
            set => this[Grid.Cols.IndexOf(colName)] = value;
        }
    }

    public class Column : RowCol
    {
        public override int Index => Grid == null ? -1 : Grid.Cols.IndexOf(this);
        public string Name { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = -1;
    }

    public abstract class RowColCollection<T> : IEnumerable where T : RowCol, new()
    {
        internal readonly List<T> Items = new List<T>();
        internal C1FlexGridBase Grid;
        public int Fixed { get; set; }
        public int DefaultSize { get; set; } = 20;
        public int Count
        {
            get => Items.Count;
            set
            {
                while (Items.Count > value) Items.RemoveAt(Items.Count - 1);
                while (Items.Count < value) Items.Add(new T { Grid = Grid });
                Grid?.Invalidate();
            }
        }
        public T this[int index] => Items[index];
        public int IndexOf(T item) => Items.IndexOf(item);
        public T Add() { var item = new T { Grid = Grid }; Items.Add(item); Grid?.Invalidate(); return item; }
        public T Insert(int index) { var item = new T { Grid = Grid }; Items.Insert(index, item); Grid?.Invalidate(); return item; }
        public T InsertAt(int index) => Insert(index);
        public void Remove(int index) => RemoveAt(index);
        public void Remove(T item) { Items.Remove(item); Grid?.Invalidate(); }
        public void RemoveAt(int index) { Items.RemoveAt(index); Grid?.Invalidate(); }
        public void Clear() { Items.RemoveRange(Fixed, Math.Max(0, Items.Count - Fixed)); Grid?.Invalidate(); }
        public bool Contains(T item) => Items.Contains(item);
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    public class RowCollection : RowColCollection<Row>
    {
        /// <summary>Adds a node row at the given outline level at the end of the grid.</summary>
        public Node AddNode(int level) { var row = Add(); row.Level = level; return row.Node; }
        public Node InsertNode(int index, int level) { var row = Insert(index); row.Level = level; return row.Node; }
    }

    public class ColumnCollection : RowColCollection<Column>
    {
        public Column this[string name] => Items.FirstOrDefault(c => c.Name == name);
        public int IndexOf(string name) => Items.FindIndex(c => c.Name == name);
        public bool Contains(string name) => IndexOf(name) >= 0;
    }

    /// <summary>A node of the outline tree: a node row, its level, and its place among the rows.</summary>
    public class Node
    {
        internal Node(Row row) { Row = row; }
        public Row Row { get; }
        RowCollection Rows => Row.Grid.Rows;
        public int Level { get => Row.Level; set => Row.Level = value; }
        public object Data { get => Row[Row.Grid.Tree.Column]; set => Row[Row.Grid.Tree.Column] = value; }
        public object Key { get; set; }
        public Image Image { get; set; }
        public bool Expanded { get; set; } = true;
        public bool Collapsed { get => !Expanded; set => Expanded = !value; }
        public int Children => ChildRows().Count;

        /// <summary>Index just past this node's last descendant.</summary>
        int SubtreeEnd()
        {
            int i = Row.Index + 1;
            while (i < Rows.Count && Rows[i].Level > Level) i++;
            return i;
        }
        List<Row> ChildRows()
        {
            var list = new List<Row>();
            for (int i = Row.Index + 1; i < SubtreeEnd(); i++) if (Rows[i].Level == Level + 1) list.Add(Rows[i]);
            return list;
        }
        Node ParentNode()
        {
            for (int i = Row.Index - 1; i >= 0; i--) if (Rows[i].IsNode && Rows[i].Level < Level) return Rows[i].Node;
            return null;
        }
        List<Row> Siblings()
        {
            var parent = ParentNode();
            if (parent != null) return parent.ChildRows();
            return Rows.Items.Where(r => r.Level == Level).ToList();
        }

        public Node GetNode(NodeTypeEnum type)
        {
            var siblings = Siblings();
            int at = siblings.IndexOf(Row);
            switch (type)
            {
                case NodeTypeEnum.Root: { var n = this; for (var p = n.ParentNode(); p != null; p = p.ParentNode()) n = p; return n; }
                case NodeTypeEnum.Parent: return ParentNode();
                case NodeTypeEnum.FirstChild: return ChildRows().FirstOrDefault()?.Node;
                case NodeTypeEnum.LastChild: return ChildRows().LastOrDefault()?.Node;
                case NodeTypeEnum.FirstSibling: return siblings.FirstOrDefault()?.Node;
                case NodeTypeEnum.LastSibling: return siblings.LastOrDefault()?.Node;
                case NodeTypeEnum.NextSibling: return at + 1 < siblings.Count ? siblings[at + 1].Node : null;
                case NodeTypeEnum.PreviousSibling: return at > 0 ? siblings[at - 1].Node : null;
            }
            return null;
        }

        /// <summary>Adds a node in the given relation to this one, with data in the tree column.</summary>
        public Node AddNode(NodeTypeEnum type, object data)
        {
            int index, level;
            switch (type)
            {
                case NodeTypeEnum.FirstChild: index = Row.Index + 1; level = Level + 1; break;
                case NodeTypeEnum.LastChild: index = SubtreeEnd(); level = Level + 1; break;
                case NodeTypeEnum.PreviousSibling: case NodeTypeEnum.FirstSibling:
                    index = type == NodeTypeEnum.FirstSibling ? Siblings()[0].Index : Row.Index; level = Level; break;
                default:
                    index = type == NodeTypeEnum.LastSibling ? Siblings().Last().Node.SubtreeEnd() : SubtreeEnd(); level = Level; break;
            }
            var node = Rows.InsertNode(index, level);
            node.Data = data;
            return node;
        }

        public void RemoveNode()
        {
            int end = SubtreeEnd();
            for (int i = end - 1; i >= Row.Index; i--) Rows.RemoveAt(i);
        }

        public bool Move(NodeMoveEnum move) => Move(move, null);
        public bool Move(NodeMoveEnum move, Node target)
        {
            var siblings = Siblings();
            int at = siblings.IndexOf(Row);
            Node anchor;
            bool after;
            switch (move)
            {
                case NodeMoveEnum.Up: if (at <= 0) return false; anchor = siblings[at - 1].Node; after = false; break;
                case NodeMoveEnum.Down: if (at + 1 >= siblings.Count) return false; anchor = siblings[at + 1].Node; after = true; break;
                case NodeMoveEnum.First: anchor = siblings[0].Node; after = false; break;
                case NodeMoveEnum.Last: anchor = siblings.Last().Node; after = true; break;
                case NodeMoveEnum.ChildOf: if (target == null) return false; anchor = target; after = true; break;
                default: return false;
            }
            if (anchor.Row == Row) return true;
            var block = Rows.Items.GetRange(Row.Index, SubtreeEnd() - Row.Index);
            if (block.Contains(anchor.Row)) return false;
            int shift = (move == NodeMoveEnum.ChildOf ? anchor.Level + 1 : anchor.Level) - Level;
            Rows.Items.RemoveRange(Row.Index, block.Count);
            int index = after ? anchor.SubtreeEnd() : anchor.Row.Index;
            if (move == NodeMoveEnum.ChildOf) index = anchor.SubtreeEnd();
            foreach (var r in block) r.Level += shift;
            Rows.Items.InsertRange(index, block);
            Row.Grid.Invalidate();
            return true;
        }

        public void Select() => Row.Grid.Select(Row.Index, Row.Grid.Col);
        public void EnsureVisible() { for (var p = ParentNode(); p != null; p = p.ParentNode()) p.Expanded = true; }
    }

    public class GridTree
    {
        internal C1FlexGridBase Grid;
        public int Column { get; set; }
        public Image NodeImageCollapsed { get; set; }
        public Image NodeImageExpanded { get; set; }
        public void ExpandAll() { foreach (Row r in Grid.Rows) if (r.IsNode) r.Node.Expanded = true; }
    }

    /// <summary>The grid control: rows and columns of cells, drawn as a plain table.</summary>
    public class C1FlexGridBase : Control, ISupportInitialize
    {
        int row = -1, col = -1;

        public C1FlexGridBase()
        {
            Rows = new RowCollection { Grid = this, Fixed = 1 };
            Cols = new ColumnCollection { Grid = this, Fixed = 1 };
            Tree = new GridTree { Grid = this };
            Rows.Count = 1;
            Cols.Count = 1;
            DoubleBuffered = true;
            BackColor = SystemColors.Window;
        }

        public RowCollection Rows { get; }
        public ColumnCollection Cols { get; }
        public CellStyleCollection Styles { get; set; } = new CellStyleCollection();
        public GridTree Tree { get; }
        public int Row { get => row; set => Select(value, col); }
        public int Col { get => col; set => Select(row, value); }
        public int RowSel => row; // selections are single cells here
        public int MouseRow { get; private set; } = -1;
        public int MouseCol { get; private set; } = -1;
        public bool AllowEditing { get; set; } = true;
        public bool ExtendLastCol { get; set; }
        public bool Redraw { get; set; } = true;
        public SelectionModeEnum SelectionMode { get; set; }
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Both;
        public BorderStyle BorderStyle { get; set; }

        public event RangeEventHandler BeforeRowColChange;
        public event RangeEventHandler AfterRowColChange;
        public event EventHandler RowColChange;
        public event GridErrorEventHandler GridError;

        public object this[int row, int col] { get => GetData(row, col); set => SetData(row, col, value); }
        public object this[int row, string colName] { get => GetData(row, Cols.IndexOf(colName)); set => SetData(row, Cols.IndexOf(colName), value); }
        public object GetData(int row, int col) => Rows[row][col];
        public bool SetData(int row, int col, object value) { Rows[row][col] = value; return true; }
        public string GetDataDisplay(int row, int col) => Convert.ToString(GetData(row, col));

        public void Select(int row, int col) => Select(row, col, true);
        public void Select(int row, int col, bool show)
        {
            var oldRange = new CellRange(this.row, this.col);
            var newRange = new CellRange(row, col);
            var e = new RangeEventArgs(oldRange, newRange);
            BeforeRowColChange?.Invoke(this, e);
            if (e.Cancel) return;
            this.row = row;
            this.col = col;
            AfterRowColChange?.Invoke(this, new RangeEventArgs(oldRange, newRange));
            RowColChange?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        public void SetCellStyle(int row, int col, CellStyle style) => Rows[row].Cells[-1 - col] = style;
        public CellStyle GetCellStyle(int row, int col) => Rows[row].Cells.TryGetValue(-1 - col, out var s) ? s as CellStyle : null;

        public int FindRow(object value, int start, int col, bool wrap)
        {
            for (int n = 0, i = Math.Max(start, 0); n < Rows.Count; n++, i++)
            {
                if (i >= Rows.Count) { if (!wrap) break; i = 0; }
                if (Equals(Rows[i][col], value)) return i;
            }
            return -1;
        }
        public int FindRow(string text, int start, int col, bool caseSensitive, bool fullMatch, bool wrap)
        {
            var cmp = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            for (int n = 0, i = Math.Max(start, 0); n < Rows.Count; n++, i++)
            {
                if (i >= Rows.Count) { if (!wrap) break; i = 0; }
                string cell = Convert.ToString(Rows[i][col]);
                if (fullMatch ? string.Equals(cell, text, cmp) : cell.IndexOf(text ?? "", cmp) >= 0) return i;
            }
            return -1;
        }

        int RowHeight(int r) => Rows[r].Height > 0 ? Rows[r].Height : Rows.DefaultSize;
        int ColWidth(int c) => Cols[c].Width > 0 ? Cols[c].Width : 80;

        public HitTestInfo HitTest(int x, int y)
        {
            int r = -1, c = -1;
            for (int i = 0, top = 0; i < Rows.Count; i++) { if (!Rows[i].Visible) continue; if (y < top + RowHeight(i)) { r = i; break; } top += RowHeight(i); }
            for (int i = 0, left = 0; i < Cols.Count; i++) { if (!Cols[i].Visible) continue; if (x < left + ColWidth(i)) { c = i; break; } left += ColWidth(i); }
            var type = r < 0 || c < 0 ? HitTestTypeEnum.None : r < Rows.Fixed ? HitTestTypeEnum.ColumnHeader : c < Cols.Fixed ? HitTestTypeEnum.RowHeader : HitTestTypeEnum.Cell;
            return new HitTestInfo(r, c, type);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            var hit = HitTest(e.X, e.Y);
            MouseRow = hit.Row;
            MouseCol = hit.Column;
            base.OnMouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var hit = HitTest(e.X, e.Y);
            if (hit.Type == HitTestTypeEnum.Cell) Select(hit.Row, hit.Column);
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Redraw) return;
            try
            {
                int top = 0;
                for (int r = 0; r < Rows.Count && top < Height; r++)
                {
                    if (!Rows[r].Visible) continue;
                    int left = 0, h = RowHeight(r);
                    for (int c = 0; c < Cols.Count && left < Width; c++)
                    {
                        if (!Cols[c].Visible) continue;
                        int w = ColWidth(c);
                        var rect = new Rectangle(left, top, w, h);
                        var style = GetCellStyle(r, c) ?? Rows[r].Style ?? Cols[c].Style;
                        bool fixedCell = r < Rows.Fixed || c < Cols.Fixed;
                        Color back = r == row && SelectionMode == SelectionModeEnum.Row ? SystemColors.Highlight
                            : style != null && !style.BackColor.IsEmpty ? style.BackColor : fixedCell ? SystemColors.Control : BackColor;
                        using (var b = new SolidBrush(back)) e.Graphics.FillRectangle(b, rect);
                        e.Graphics.DrawRectangle(SystemPens.ControlDark, rect);
                        object value = r < Rows.Fixed && Rows[r][c] == null ? Cols[c].Caption : Rows[r][c];
                        string text = (c == Tree.Column && Rows[r].IsNode ? new string(' ', 2 * Rows[r].Level) : "") + Convert.ToString(value);
                        TextRenderer.DrawText(e.Graphics, text, style?.Font ?? Font, rect,
                            style != null && !style.ForeColor.IsEmpty ? style.ForeColor : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                        left += w;
                    }
                    top += h;
                }
            }
            catch (Exception ex)
            {
                var args = new GridErrorEventArgs { Exception = ex };
                GridError?.Invoke(this, args);
                if (!args.Handled) throw;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class C1FlexGrid : C1FlexGridBase
    {
        public AllowMergingEnum AllowMerging { get; set; }
    }
}
