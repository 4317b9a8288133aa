// 替身（stand-in）：Excel 对象模型 Microsoft.Office.Interop.Excel 中本项目调用的部分。
// 真正的 Excel 在此不可得；这里在内存中的工作簿上做同样的工作。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlLineStyle
    {
        xlContinuous = 1,
        xlDouble = -4119,
        xlLineStyleNone = -4142
    }

    public enum XlBorderWeight
    {
        xlThin = 2
    }

    public enum XlColorIndex
    {
        xlColorIndexAutomatic = -4105
    }

    public delegate void WorkbookEvents_BeforeSaveEventHandler(bool SaveAsUI, ref bool Cancel);

    /// <summary>
    /// 一个单元格：值、填充色、四条边（左、上、右、下）
    /// </summary>
    public sealed class Cell
    {
        public object Value;
        public int ColorIndex;
        public XlLineStyle[] Edges = { XlLineStyle.xlLineStyleNone, XlLineStyle.xlLineStyleNone, XlLineStyle.xlLineStyleNone, XlLineStyle.xlLineStyleNone };

        internal Cell Clone()
        {
            return new Cell { Value = Value, ColorIndex = ColorIndex, Edges = (XlLineStyle[])Edges.Clone() };
        }
    }

    /// <summary>
    /// 一个矩形区域，行列从 1 起
    /// </summary>
    public struct Area
    {
        public int R1, C1, R2, C2;

        public Area(int r1, int c1, int r2, int c2)
        {
            R1 = r1; C1 = c1; R2 = r2; C2 = c2;
        }

        public long Size { get { return (long)(R2 - R1 + 1) * (C2 - C1 + 1); } }
    }

    public class Application
    {
        private object selection;

        /// <summary>
        /// 当前选择；设置时其工作表成为活动工作表
        /// </summary>
        public object Selection
        {
            get { return selection; }
            set
            {
                selection = value;
                // This property is settable here, and setting it switches ActiveSheet; in Excel,
                // Application.Selection is read-only and changes through methods such as
                // Range.Select.
                ActiveSheet = ((Range)value).Worksheet;
            }
        }

        /// <summary>
        /// This property is stored but changes nothing, unlike Excel, which stops redrawing while
        /// it is false.
        /// </summary>
        public bool ScreenUpdating { get; set; } = true;

        public Worksheet ActiveSheet { get; private set; }

        public Workbook ActiveWorkbook { get; internal set; }

        /// <summary>
        /// Type 为 8 时让用户输入单元格引用：确定返回 Range，取消返回 false
        /// </summary>
        public object InputBox(object Prompt, object Title, object Default, object Left, object Top, object HelpFile, object HelpContextID, object Type)
        {
            // Default, Left, Top, HelpFile, HelpContextID and Type are ignored: the box always
            // asks for a reference and starts from the current selection's address, whereas Excel
            // starts from Default and returns other kinds of value for other Type numbers.
            using (ExcelStandIn.InputBoxForm form = new ExcelStandIn.InputBoxForm(this, Prompt.ToString(), Title as string ?? "Microsoft Excel"))
            {
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return form.Result;
                }
                return false;
            }
        }

        /// <summary>
        /// Arg3 to Arg30 are ignored here and in Union, so only two ranges take part, unlike Excel,
        /// which uses up to thirty.
        /// </summary>
        public Range Intersect(Range Arg1, Range Arg2, object Arg3, object Arg4, object Arg5, object Arg6, object Arg7, object Arg8, object Arg9, object Arg10, object Arg11, object Arg12, object Arg13, object Arg14, object Arg15, object Arg16, object Arg17, object Arg18, object Arg19, object Arg20, object Arg21, object Arg22, object Arg23, object Arg24, object Arg25, object Arg26, object Arg27, object Arg28, object Arg29, object Arg30)
        {
            if (Arg1.Worksheet != Arg2.Worksheet)
            {
                return null;
            }
            List<Area> result = new List<Area>();
            foreach (Area a in Arg1.Areas)
            {
                foreach (Area b in Arg2.Areas)
                {
                    Area c = new Area(Math.Max(a.R1, b.R1), Math.Max(a.C1, b.C1), Math.Min(a.R2, b.R2), Math.Min(a.C2, b.C2));
                    if (c.R1 <= c.R2 && c.C1 <= c.C2)
                    {
                        Range.Append(result, c);
                    }
                }
            }
            return result.Count == 0 ? null : new Range(Arg1.Worksheet, result);
        }

        public Range Union(Range Arg1, Range Arg2, object Arg3, object Arg4, object Arg5, object Arg6, object Arg7, object Arg8, object Arg9, object Arg10, object Arg11, object Arg12, object Arg13, object Arg14, object Arg15, object Arg16, object Arg17, object Arg18, object Arg19, object Arg20, object Arg21, object Arg22, object Arg23, object Arg24, object Arg25, object Arg26, object Arg27, object Arg28, object Arg29, object Arg30)
        {
            if (Arg1.Worksheet != Arg2.Worksheet)
            {
                throw new ArgumentException("Union 的区域须在同一工作表中");
            }
            List<Area> result = new List<Area>(Arg1.Areas);
            foreach (Area b in Arg2.Areas)
            {
                Range.Append(result, b);
            }
            return new Range(Arg1.Worksheet, result);
        }
    }

    public class Workbook
    {
        public Workbook(Application application, params string[] sheetNames)
        {
            Application = application;
            Worksheets = sheetNames.Select(n => new Worksheet(this, n)).ToList();
            application.ActiveWorkbook = this;
            application.Selection = Worksheets[0].Cells[1, 1];
        }

        public Application Application { get; private set; }

        /// <summary>
        /// This is a zero-based List, whereas Excel's Worksheets collection starts at index 1.
        /// </summary>
        public List<Worksheet> Worksheets { get; private set; }

        /// <summary>
        /// Edits made through Range never clear this flag, unlike Excel, where any change marks the
        /// workbook unsaved; Excel also lets code set Saved.
        /// </summary>
        public bool Saved { get; internal set; }
    }

    public class Worksheet
    {
        public const int MaxRows = 1048576, MaxColumns = 16384;

        /// <summary>
        /// 只保存有内容或格式的单元格
        /// </summary>
        internal readonly Dictionary<long, Cell> cells = new Dictionary<long, Cell>();

        internal Worksheet(Workbook parent, string name)
        {
            Parent = parent;
            Name = name;
        }

        public Workbook Parent { get; private set; }

        public string Name { get; private set; }

        public Range Cells
        {
            get { return new Range(this, new List<Area> { new Area(1, 1, MaxRows, MaxColumns) }); }
        }

        public Cell GetCell(int row, int column, bool create)
        {
            Cell cell;
            if (!cells.TryGetValue(Key(row, column), out cell) && create)
            {
                cell = new Cell();
                cells[Key(row, column)] = cell;
            }
            return cell;
        }

        internal static long Key(int row, int column)
        {
            return (long)row * (MaxColumns + 1) + column;
        }

        internal IEnumerable<KeyValuePair<long, Cell>> Existing()
        {
            return cells.ToList();
        }
    }

    public class Range : IEnumerable
    {
        private enum CountBy { Cells, Rows, Columns }

        private readonly CountBy countBy;

        internal Range(Worksheet sheet, List<Area> areas)
            : this(sheet, areas, CountBy.Cells)
        {
        }

        private Range(Worksheet sheet, List<Area> areas, CountBy countBy)
        {
            Worksheet = sheet;
            Areas = areas;
            this.countBy = countBy;
        }

        public Worksheet Worksheet { get; private set; }

        public List<Area> Areas { get; private set; }

        public int Row { get { return Areas[0].R1; } }

        public int Column { get { return Areas[0].C1; } }

        public int Count
        {
            get
            {
                Area a = Areas[0];
                switch (countBy)
                {
                    case CountBy.Rows: return a.R2 - a.R1 + 1;
                    case CountBy.Columns: return a.C2 - a.C1 + 1;
                    default: return checked((int)Areas.Sum(x => x.Size));
                }
            }
        }

        public Range Cells { get { return new Range(Worksheet, Areas, CountBy.Cells); } }

        public Range Rows { get { return new Range(Worksheet, Areas, CountBy.Rows); } }

        public Range Columns { get { return new Range(Worksheet, Areas, CountBy.Columns); } }

        public Range Next { get { return CellAt(Row, Column + 1); } }

        public Range Previous { get { return CellAt(Row, Column - 1); } }

        public Borders Borders { get { return new Borders(this); } }

        public Interior Interior { get { return new Interior(this); } }

        /// <summary>
        /// 读取首个单元格的值；写入时每个单元格都设为该值
        /// </summary>
        public object Value2
        {
            // Only the top-left cell's value is returned even for a multi-cell range, where Excel
            // returns a two-dimensional array.
            get
            {
                Cell cell = Worksheet.GetCell(Row, Column, false);
                return cell == null ? null : cell.Value;
            }
            set
            {
                foreach (Cell cell in Touch())
                {
                    cell.Value = value;
                }
            }
        }

        /// <summary>
        /// 相对于区域首个单元格的 [行, 列]；读取得到单元格，写入设置其值
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get { return CellAt(Row + Convert.ToInt32(RowIndex) - 1, Column + Convert.ToInt32(ColumnIndex) - 1); }
            set { ((Range)this[RowIndex, ColumnIndex]).Value2 = value; }
        }

        public Range get_Offset(object RowOffset, object ColumnOffset)
        {
            int dr = Convert.ToInt32(RowOffset), dc = Convert.ToInt32(ColumnOffset);
            return new Range(Worksheet, Areas.Select(a => new Area(a.R1 + dr, a.C1 + dc, a.R2 + dr, a.C2 + dc)).ToList());
        }

        public Range get_Resize(object RowSize, object ColumnSize)
        {
            return new Range(Worksheet, new List<Area> { new Area(Row, Column, Row + Convert.ToInt32(RowSize) - 1, Column + Convert.ToInt32(ColumnSize) - 1) });
        }

        public object BorderAround(object LineStyle, XlBorderWeight Weight, XlColorIndex ColorIndex, object Color)
        {
            // Weight, ColorIndex and Color are ignored; only the line style is stored.
            XlLineStyle style = (XlLineStyle)LineStyle;
            foreach (Area a in Areas)
            {
                for (int r = a.R1; r <= a.R2; r++)
                {
                    Worksheet.GetCell(r, a.C1, true).Edges[0] = style;
                    Worksheet.GetCell(r, a.C2, true).Edges[2] = style;
                }
                for (int c = a.C1; c <= a.C2; c++)
                {
                    Worksheet.GetCell(a.R1, c, true).Edges[1] = style;
                    Worksheet.GetCell(a.R2, c, true).Edges[3] = style;
                }
            }
            return true;
        }

        public object ClearContents()
        {
            foreach (Cell cell in Touch(false))
            {
                cell.Value = null;
            }
            return true;
        }

        public object Select()
        {
            Worksheet.Parent.Application.Selection = this;
            return true;
        }

        /// <summary>
        /// 复制值、填充和边框，各区域按其相对位置贴到目标的左上角
        /// </summary>
        public object Copy(object Destination)
        {
            // Areas are copied even when they share no rows or columns, where Excel refuses to
            // copy such a multiple selection.
            Range target = (Range)Destination;
            int top = Areas.Min(a => a.R1), left = Areas.Min(a => a.C1);
            var copies = new List<Tuple<int, int, Cell>>();
            foreach (Area a in Areas)
            {
                for (int r = a.R1; r <= a.R2; r++)
                {
                    for (int c = a.C1; c <= a.C2; c++)
                    {
                        Cell cell = Worksheet.GetCell(r, c, false);
                        copies.Add(Tuple.Create(r - top, c - left, cell == null ? new Cell() : cell.Clone()));
                    }
                }
            }
            foreach (var copy in copies)
            {
                target.Worksheet.cells[Worksheet.Key(target.Row + copy.Item1, target.Column + copy.Item2)] = copy.Item3;
            }
            return true;
        }

        public IEnumerator GetEnumerator()
        {
            foreach (Area a in Areas)
            {
                for (int r = a.R1; r <= a.R2; r++)
                {
                    for (int c = a.C1; c <= a.C2; c++)
                    {
                        yield return CellAt(r, c);
                    }
                }
            }
        }

        /// <summary>
        /// 如 A1:B2,C3 的地址
        /// </summary>
        public string Address
        {
            get
            {
                // Addresses come out relative, as A1:B2, while Excel's Address defaults to
                // absolute form, as $A$1:$B$2.
                return string.Join(",", Areas.Select(a => a.Size == 1 ? CellName(a.R1, a.C1) : CellName(a.R1, a.C1) + ":" + CellName(a.R2, a.C2)));
            }
        }

        public static string CellName(int row, int column)
        {
            StringBuilder sb = new StringBuilder();
            for (int c = column; c > 0; c = (c - 1) / 26)
            {
                sb.Insert(0, (char)('A' + (c - 1) % 26));
            }
            return sb.ToString() + row;
        }

        private Range CellAt(int row, int column)
        {
            return new Range(Worksheet, new List<Area> { new Area(row, column, row, column) });
        }

        /// <summary>
        /// 要设置格式的单元格；特别大的区域（如整张表）只涉及已有内容的单元格
        /// </summary>
        internal IEnumerable<Cell> Touch(bool create = true)
        {
            foreach (Area a in Areas)
            {
                // Unlike Excel, values or formats set on an area over 1,048,576 cells, such as a
                // whole sheet, never reach its empty cells.
                if (a.Size > 1 << 20 || !create)
                {
                    foreach (var pair in Worksheet.Existing())
                    {
                        int r = (int)(pair.Key / (Worksheet.MaxColumns + 1)), c = (int)(pair.Key % (Worksheet.MaxColumns + 1));
                        if (r >= a.R1 && r <= a.R2 && c >= a.C1 && c <= a.C2)
                        {
                            yield return pair.Value;
                        }
                    }
                    continue;
                }
                for (int r = a.R1; r <= a.R2; r++)
                {
                    for (int c = a.C1; c <= a.C2; c++)
                    {
                        yield return Worksheet.GetCell(r, c, true);
                    }
                }
            }
        }

        /// <summary>
        /// 追加区域；与前一区域合起来是矩形时并入前一区域
        /// </summary>
        internal static void Append(List<Area> areas, Area b)
        {
            if (areas.Count > 0)
            {
                Area a = areas[areas.Count - 1];
                if (a.R1 == b.R1 && a.R2 == b.R2 && (b.C1 == a.C2 + 1 || a.C1 == b.C2 + 1))
                {
                    areas[areas.Count - 1] = new Area(a.R1, Math.Min(a.C1, b.C1), a.R2, Math.Max(a.C2, b.C2));
                    return;
                }
                if (a.C1 == b.C1 && a.C2 == b.C2 && (b.R1 == a.R2 + 1 || a.R1 == b.R2 + 1))
                {
                    areas[areas.Count - 1] = new Area(Math.Min(a.R1, b.R1), a.C1, Math.Max(a.R2, b.R2), a.C2);
                    return;
                }
            }
            areas.Add(b);
        }
    }

    public class Borders
    {
        private readonly Range range;

        internal Borders(Range range)
        {
            this.range = range;
        }

        /// <summary>
        /// 设置区域内每个单元格的四条边
        /// </summary>
        public object LineStyle
        {
            set
            {
                foreach (Cell cell in range.Touch())
                {
                    for (int i = 0; i < 4; i++)
                    {
                        cell.Edges[i] = (XlLineStyle)value;
                    }
                }
            }
        }
    }

    public class Interior
    {
        private readonly Range range;

        internal Interior(Range range)
        {
            this.range = range;
        }

        /// <summary>
        /// 填充色的颜色索引，0 为无填充
        /// </summary>
        public object ColorIndex
        {
            // This property is write-only here, while Excel's Interior.ColorIndex can also be
            // read.
            set
            {
                foreach (Cell cell in range.Touch())
                {
                    cell.ColorIndex = Convert.ToInt32(value);
                }
            }
        }
    }
}
