// Stand-in for the TXTextControl engine: tables. Unlike a real engine, a table is a block of lines in the
// text, one line per row with a tab between cells, on paragraphs of its own. The rows and cells are read
// from that block; a merged cell is one cell that keeps a span count of the columns it covers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TXTextControl
{
    /// <summary>
    /// This stub's TableCellFormat holds only VerticalAlignment. The TX Text Control class also has
    /// border, border colour and background colour properties, and nothing here stores them.
    /// </summary>
    public class TableCellFormat
    {
        public VerticalAlignment VerticalAlignment { get; set; }
    }

    internal class CellInfo
    {
        public int Span = 1;
        public TableCellFormat Format = new TableCellFormat();

        // The object at each marker character of the cell, in order (null for a plain one), as Grid last read it.
        public List<FrameBase> Marks = new List<FrameBase>();
    }

    public class Table : TextAnchor
    {
        internal List<List<CellInfo>> Info = new List<List<CellInfo>>();

        internal override bool Inclusive => true;

        internal override TextAnchor Clone()
        {
            Table copy = (Table)base.Clone();
            copy.Info = Info.Select(r => r.Select(c => new CellInfo { Span = c.Span, Format = c.Format }).ToList()).ToList();
            return copy;
        }

        public TableCellCollection Cells => new TableCellCollection(this);

        public TableRowCollection Rows => new TableRowCollection(this);

        public TableColumnCollection Columns => new TableColumnCollection(this);

        public bool CanSplit => Owner != null;

        public bool CanMergeCells
        {
            get
            {
                Range(out int r1, out int c1, out int r2, out int c2);
                return Owner != null && r1 == r2 && c2 > c1;
            }
        }

        public bool CanSplitCells
        {
            get
            {
                TableCell cell = Cells.GetItem();
                return cell != null && Info[cell.Row][cell.Index].Span > 1;
            }
        }

        public void Select() => Owner?.Select(Pos, Len);

        // Splits before or after the caret's row; the parts are kept apart by an empty paragraph. Before the
        // first row or after the last one, that paragraph is added outside the table (whose range took it in).
        public void Split(TableAddPosition position)
        {
            if (Owner == null)
                return;
            List<List<string>> g = Grid();
            Locate(Owner.SelectionStart, out int row, out int cell);
            int at = position == TableAddPosition.Before ? row : row + 1;
            TextControl tc = Owner;
            if (at <= 0 || at >= g.Count)
            {
                int pos = at <= 0 ? Pos : Pos + Len;
                tc.ReplaceRange(pos, 0, "\n");
                Len--;
                if (at <= 0)
                    Pos++;
                tc.Select(at <= 0 ? pos : pos + 1, 0);
                return;
            }
            string top = Join(g.Take(at)), bottom = Join(g.Skip(at));
            Write(top + "\n\n" + bottom);
            List<List<CellInfo>> bottomInfo = Info.Skip(at).ToList();
            Info = Info.Take(at).ToList();
            Len = top.Length;
            Table second = new Table { Pos = Pos + top.Length + 2, Len = bottom.Length, Info = bottomInfo };
            tc.AddAnchor(second);
            tc.Select(Pos + top.Length + 1, 0);
        }

        public void MergeCells()
        {
            if (!CanMergeCells)
                return;
            Range(out int r, out int c1, out int r2, out int c2);
            List<List<string>> g = Grid();
            string text = string.Join(" ", g[r].Skip(c1).Take(c2 - c1 + 1).Where(s => s.Length > 0));
            Info[r][c1].Span = Info[r].Skip(c1).Take(c2 - c1 + 1).Sum(i => i.Span);
            Info[r][c1].Marks = Info[r].Skip(c1).Take(c2 - c1 + 1).SelectMany(i => i.Marks).ToList();
            g[r][c1] = text;
            g[r].RemoveRange(c1 + 1, c2 - c1);
            Info[r].RemoveRange(c1 + 1, c2 - c1);
            Rewrite(g, r, c1);
        }

        public void SplitCells()
        {
            TableCell cell = Cells.GetItem();
            if (cell == null || Info[cell.Row][cell.Index].Span < 2)
                return;
            List<List<string>> g = Grid();
            Info[cell.Row][cell.Index].Span--;
            g[cell.Row].Insert(cell.Index + 1, "");
            Info[cell.Row].Insert(cell.Index + 1, new CellInfo());
            Rewrite(g, cell.Row, cell.Index);
        }

        internal int ColumnCount => Grid().Select((r, i) => Info[i].Sum(c => c.Span)).DefaultIfEmpty(0).Max();

        // The rows and cells of the block; the cell information (with the objects in each cell) is kept in step
        // with them.
        internal List<List<string>> Grid()
        {
            List<List<string>> g = Owner.DocText.Substring(Pos, Len).Split('\n').Select(r => r.Split('\t').ToList()).ToList();
            List<FrameBase> frames = Owner.Of<FrameBase>();
            while (Info.Count < g.Count)
                Info.Add(new List<CellInfo>());
            if (Info.Count > g.Count)
                Info.RemoveRange(g.Count, Info.Count - g.Count);
            for (int r = 0, at = Pos; r < g.Count; r++)
            {
                while (Info[r].Count < g[r].Count)
                    Info[r].Add(new CellInfo());
                if (Info[r].Count > g[r].Count)
                    Info[r].RemoveRange(g[r].Count, Info[r].Count - g[r].Count);
                for (int c = 0; c < g[r].Count; at += g[r][c++].Length + 1)
                    Info[r][c].Marks = Enumerable.Range(at, g[r][c].Length).Where(i => Owner.DocText[i] == TextControl.Marker)
                        .Select(i => frames.FirstOrDefault(f => f.Pos == i)).ToList();
            }
            return g;
        }

        internal static string Join(IEnumerable<List<string>> rows) => string.Join("\n", rows.Select(r => string.Join("\t", r)));

        internal void Locate(int pos, out int row, out int cell)
        {
            string block = Owner.DocText.Substring(Pos, Len);
            int off = Math.Max(0, Math.Min(pos - Pos, Len));
            int lineStart = block.LastIndexOf('\n', Math.Max(0, off - 1)) + 1;
            if (off == 0)
                lineStart = 0;
            row = block.Take(off).Count(ch => ch == '\n');
            cell = block.Substring(lineStart, off - lineStart).Count(ch => ch == '\t');
        }

        internal int CellOffset(List<List<string>> g, int row, int cell)
        {
            int off = 0;
            for (int r = 0; r < row; r++)
                off += string.Join("\t", g[r]).Length + 1;
            for (int c = 0; c < cell; c++)
                off += g[row][c].Length + 1;
            return off;
        }

        // The cell index of a row that covers a column (the last cell when the row is shorter).
        internal int CellAtColumn(int row, int column)
        {
            int col = 0;
            for (int c = 0; c < Info[row].Count; c++)
            {
                col += Info[row][c].Span;
                if (column < col)
                    return c;
            }
            return Info[row].Count - 1;
        }

        internal int ColumnOf(int row, int cell) => Info[row].Take(cell).Sum(c => c.Span);

        internal void Range(out int r1, out int c1, out int r2, out int c2)
        {
            r1 = c1 = r2 = c2 = 0;
            if (Owner == null)
                return;
            Grid();
            int s = Owner.SelectionStart, e = s + Owner.SelectionLength;
            Locate(s, out r1, out c1);
            Locate(e > s ? e - 1 : e, out r2, out c2);
        }

        // Writes the rows back into the block and puts the caret at the start of a cell.
        internal void Rewrite(List<List<string>> g, int row, int cell)
        {
            TextControl tc = Owner;
            if (g.Count == 0)
            {
                tc.RemoveAnchor(this);
                int len = Len + (Pos + Len < tc.TextLength && tc.DocText[Pos + Len] == '\n' ? 1 : 0);
                tc.ReplaceRange(Pos, len, "");
                return;
            }
            Write(Join(g));
            row = Math.Max(0, Math.Min(row, g.Count - 1));
            cell = Math.Max(0, Math.Min(cell, g[row].Count - 1));
            tc.Select(Pos + CellOffset(g, row, cell), 0);
        }

        // Replaces the block with the text of its cells. The objects of the cells (Marks, in the order of their
        // markers in the text) are taken out meanwhile and put back at their markers, as tall as before; those of
        // the cells that are gone go with their text.
        private void Write(string text)
        {
            List<FrameBase> kept = Info.SelectMany(r => r.SelectMany(c => c.Marks)).ToList();
            kept.ForEach(Owner.RemoveAnchor);
            Owner.ReplaceRange(Pos, Len, text, this);
            for (int i = 0, n = 0; i < text.Length; i++)
                if (text[i] == TextControl.Marker && kept[n++] is FrameBase f)
                {
                    f.Pos = Pos + i;
                    Owner.AddAnchor(f);
                }
        }

        // Removes rows (all rows: the table) and writes the block back.
        internal void RemoveRows(List<List<string>> g, int from, int count)
        {
            g.RemoveRange(from, count);
            Info.RemoveRange(from, count);
            Rewrite(g, from, 0);
        }
    }

    /// <summary>
    /// TX Text Control's TableCell has public Row, Column and Text properties, which this stub does
    /// not offer. Here the cell is known only by its internal Row and Index in the stub's grid.
    /// </summary>
    public class TableCell
    {
        private readonly Table _table;
        internal readonly int Row, Index;

        internal TableCell(Table table, int row, int index)
        {
            _table = table;
            Row = row;
            Index = index;
        }

        public int Start => _table.Pos + _table.CellOffset(_table.Grid(), Row, Index) + 1;

        public int Length => _table.Grid()[Row][Index].Length;

        public TableCellFormat CellFormat => _table.Info[Row][Index].Format;

        public void Select() => _table.Owner.Select(Start - 1, Length);
    }

    public class TableRow
    {
        private readonly Table _table;
        private readonly int _row;

        internal TableRow(Table table, int row)
        {
            _table = table;
            _row = row;
        }

        public void Select()
        {
            List<List<string>> g = _table.Grid();
            _table.Owner.Select(_table.Pos + _table.CellOffset(g, _row, 0), string.Join("\t", g[_row]).Length);
        }
    }

    // Selecting a column selects from its cell in the first row to its cell in the last row.
    public class TableColumn
    {
        private readonly Table _table;
        private readonly int _column;

        internal TableColumn(Table table, int column)
        {
            _table = table;
            _column = column;
        }

        public void Select()
        {
            List<List<string>> g = _table.Grid();
            int last = g.Count - 1;
            int c0 = _table.CellAtColumn(0, _column), c1 = _table.CellAtColumn(last, _column);
            int start = _table.CellOffset(g, 0, c0), end = _table.CellOffset(g, last, c1) + g[last][c1].Length;
            _table.Owner.Select(_table.Pos + start, end - start);
        }
    }

    public class TableCellCollection : ObjectCollection<TableCell>
    {
        private readonly Table _table;

        internal TableCellCollection(Table table) => _table = table;

        internal override List<TableCell> Items
        {
            get
            {
                List<List<string>> g = _table.Grid();
                return g.SelectMany((r, i) => r.Select((c, j) => new TableCell(_table, i, j))).ToList();
            }
        }

        public bool CanRemove => GetItem() != null;

        public TableCell GetItem()
        {
            if (_table.Owner == null)
                return null;
            _table.Grid();
            _table.Locate(_table.Owner.SelectionStart, out int row, out int cell);
            return new TableCell(_table, row, cell);
        }

        // Removes the caret's cell; the cells right of it move left.
        public void Remove()
        {
            TableCell cell = GetItem();
            if (cell == null)
                return;
            List<List<string>> g = _table.Grid();
            if (g[cell.Row].Count == 1)
            {
                _table.RemoveRows(g, cell.Row, 1);
                return;
            }
            g[cell.Row].RemoveAt(cell.Index);
            _table.Info[cell.Row].RemoveAt(cell.Index);
            _table.Rewrite(g, cell.Row, cell.Index);
        }
    }

    public class TableRowCollection : ObjectCollection<TableRow>
    {
        private readonly Table _table;

        internal TableRowCollection(Table table) => _table = table;

        internal override List<TableRow> Items => Enumerable.Range(0, _table.Grid().Count).Select(i => new TableRow(_table, i)).ToList();

        public bool CanAdd => _table.Owner != null;

        public bool CanRemove => _table.Owner != null;

        public TableRow GetItem()
        {
            _table.Grid();
            _table.Locate(_table.Owner.SelectionStart, out int row, out int cell);
            return new TableRow(_table, row);
        }

        public void Add(TableAddPosition position, int count)
        {
            List<List<string>> g = _table.Grid();
            _table.Locate(_table.Owner.SelectionStart, out int row, out int cell);
            int columns = _table.ColumnCount, at = position == TableAddPosition.Before ? row : row + 1;
            for (int i = 0; i < count; i++)
            {
                g.Insert(at, Enumerable.Repeat("", columns).ToList());
                _table.Info.Insert(at, Enumerable.Range(0, columns).Select(c => new CellInfo()).ToList());
            }
            _table.Rewrite(g, position == TableAddPosition.Before ? row + count : row, cell);
        }

        // Removes the rows that the selection touches.
        public void Remove()
        {
            _table.Range(out int r1, out int c1, out int r2, out int c2);
            _table.RemoveRows(_table.Grid(), r1, r2 - r1 + 1);
        }
    }

    public class TableColumnCollection : ObjectCollection<TableColumn>
    {
        private readonly Table _table;

        internal TableColumnCollection(Table table) => _table = table;

        internal override List<TableColumn> Items => Enumerable.Range(0, _table.ColumnCount).Select(i => new TableColumn(_table, i)).ToList();

        public bool CanAdd => _table.Owner != null;

        public bool CanRemove => _table.Owner != null;

        public TableColumn GetItem()
        {
            _table.Grid();
            _table.Locate(_table.Owner.SelectionStart, out int row, out int cell);
            return new TableColumn(_table, _table.ColumnOf(row, cell));
        }

        public void Add(TableAddPosition position)
        {
            List<List<string>> g = _table.Grid();
            _table.Locate(_table.Owner.SelectionStart, out int row, out int cell);
            int column = _table.ColumnOf(row, cell);
            for (int r = 0; r < g.Count; r++)
            {
                int c = _table.CellAtColumn(r, column) + (position == TableAddPosition.After ? 1 : 0);
                g[r].Insert(c, "");
                _table.Info[r].Insert(c, new CellInfo());
            }
            _table.Rewrite(g, row, position == TableAddPosition.Before ? cell + 1 : cell);
        }

        // Removes the caret's column: a merged cell over it loses one column of span; a row too short to
        // reach it keeps its cells.
        public void Remove()
        {
            List<List<string>> g = _table.Grid();
            _table.Locate(_table.Owner.SelectionStart, out int row, out int cell);
            int column = _table.ColumnOf(row, cell);
            for (int r = g.Count - 1; r >= 0; r--)
            {
                int c = _table.CellAtColumn(r, column);
                if (_table.ColumnOf(r, c + 1) <= column)
                    continue;
                if (_table.Info[r][c].Span > 1)
                {
                    _table.Info[r][c].Span--;
                    continue;
                }
                g[r].RemoveAt(c);
                _table.Info[r].RemoveAt(c);
                if (g[r].Count == 0)
                {
                    g.RemoveAt(r);
                    _table.Info.RemoveAt(r);
                }
            }
            _table.Rewrite(g, row, Math.Max(0, cell - 1));
        }
    }

    public class TableCollection : AnchorCollection<Table>
    {
        private bool _gridLines = true;

        internal TableCollection(TextControl tc) : base(tc) { }

        public bool GridLines { get => _gridLines; set => Tc.SetShown(ref _gridLines, value); }

        public Table GetItem() => AtCaret();

        // Inserts an empty table at the caret, on paragraphs of its own.
        public bool Add(int rows, int columns)
        {
            if (rows < 1 || columns < 1)
                return false;
            int pos = Tc.SelectionStart;
            string before = pos > 0 && Tc.DocText[pos - 1] != '\n' ? "\n" : "";
            string block = string.Join("\n", Enumerable.Repeat(new string('\t', columns - 1), rows));
            Table table = new Table();
            Tc.ReplaceRange(pos, Tc.SelectionLength, before + block + "\n");
            table.Pos = pos + before.Length;
            table.Len = block.Length;
            Tc.AddAnchor(table);
            table.Grid();
            Tc.Select(table.Pos, 0);
            return true;
        }

        public void Remove()
        {
            Table table = GetItem();
            if (table != null)
                table.Rewrite(new List<List<string>>(), 0, 0);
        }
    }
}
