// 替身（stand-in）：Excel 的窗口。画出自定义项的功能区、Sheet1–Sheet3 的单元格网格和“保存”按钮；
// 每次事件之后按功能区对象与工作簿的现状刷新。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Interop = Microsoft.Office.Interop.Excel;

namespace ExcelStandIn
{
    public class ExcelWindow : Form
    {
        /// <summary>
        /// Only the first 40 rows and columns (A to AN) are shown and editable, while an Excel
        /// sheet has 1,048,576 rows and 16,384 columns; values the customization writes beyond them
        /// are still stored but never appear.
        /// </summary>
        private const int GridSize = 40;

        /// <summary>
        /// Excel 默认调色板中颜色索引 33–46 的颜色
        /// </summary>
        private static readonly int[] Palette33 = { 0x00CCFF, 0xCCFFFF, 0xCCFFCC, 0xFFFF99, 0x99CCFF, 0xFF99CC, 0xCC99FF, 0xFFCC99, 0x3366FF, 0x33CCCC, 0x99CC00, 0xFFCC00, 0xFF9900, 0xFF6600 };

        private readonly ExcelHost host;
        private readonly Microsoft.Office.Tools.Excel.Workbook workbookItem;
        private readonly List<Action> refreshers = new List<Action>();
        private readonly TabControl sheetTabs = new TabControl { Dock = DockStyle.Fill };
        private readonly List<DataGridView> grids = new List<DataGridView>();
        private bool syncing;

        public ExcelWindow(ExcelHost host)
        {
            this.host = host;
            workbookItem = host.HostItems.OfType<Microsoft.Office.Tools.Excel.Workbook>().First();
            ClientSize = new Size(1200, 800);
            FlowLayoutPanel ribbonPanel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 150 };
            Button btnSave = new Button { Text = "保存", AutoSize = true };
            btnSave.Click += (s, e) => Run(workbookItem.Save);
            ribbonPanel.Controls.Add(btnSave);
            foreach (RibbonTab tab in host.Ribbons.SelectMany(r => r.Tabs))
            {
                Label lblTab = new Label { AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
                refreshers.Add(() => lblTab.Text = tab.Label);
                ribbonPanel.Controls.Add(lblTab);
                foreach (RibbonGroup group in tab.Groups)
                {
                    ribbonPanel.Controls.Add(GroupBoxFor(group));
                }
            }
            foreach (Interop.Worksheet sheet in host.Workbook.Worksheets)
            {
                TabPage page = new TabPage(sheet.Name);
                DataGridView grid = GridFor(sheet);
                page.Controls.Add(grid);
                sheetTabs.TabPages.Add(page);
                grids.Add(grid);
            }
            Controls.Add(sheetTabs);
            Controls.Add(ribbonPanel);
            FormClosed += (s, e) => host.Close();
            RefreshAll();
        }

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("用法：mono ExcelStandIn.exe 自定义项.dll");
                return 1;
            }
            ExcelHost host = ExcelHost.Open(Assembly.LoadFrom(args[0]));
            Application.Run(new ExcelWindow(host));
            return 0;
        }

        #region 功能区
        /// <summary>
        /// 组中的控件自上而下排列，每列至多三个
        /// </summary>
        private GroupBox GroupBoxFor(RibbonGroup group)
        {
            GroupBox box = new GroupBox { Height = 140 };
            List<Control> items = group.Items.Select(ControlFor).ToList();
            box.Controls.AddRange(items.ToArray());
            refreshers.Add(() =>
            {
                box.Text = group.Label;
                int x = 6, row = 0, columnWidth = 0;
                foreach (Control item in items.Where((c, i) => group.Items[i].Visible))
                {
                    if (row == 3)
                    {
                        x += columnWidth + 6;
                        row = 0;
                        columnWidth = 0;
                    }
                    item.Location = new Point(x, 20 + row++ * 38);
                    columnWidth = Math.Max(columnWidth, item.PreferredSize.Width);
                }
                box.Width = Math.Max(x + columnWidth, TextRenderer.MeasureText(box.Text, box.Font).Width) + 12;
            });
            return box;
        }

        private Control ControlFor(RibbonControl item)
        {
            Control control;
            if (item is RibbonEditBox)
            {
                RibbonEditBox editBox = (RibbonEditBox)item;
                FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
                Label label = new Label { AutoSize = true, Text = editBox.Label };
                TextBox text = new TextBox { Width = 60 };
                text.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Enter)
                    {
                        e.SuppressKeyPress = true;
                        Run(() => editBox.EnterText(text.Text));
                    }
                };
                panel.Controls.Add(label);
                panel.Controls.Add(text);
                refreshers.Add(() => { label.Text = editBox.Label; text.Text = editBox.Text; text.Enabled = editBox.Enabled; });
                control = panel;
            }
            else if (item is RibbonSeparator)
            {
                control = new Label { Width = 2, Height = 24, BorderStyle = BorderStyle.Fixed3D };
            }
            else if (item is RibbonSplitButton)
            {
                RibbonSplitButton split = (RibbonSplitButton)item;
                FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Margin = new Padding(0) };
                Button body = ButtonFor(split);
                Button arrow = new Button { Text = "▼", Width = 24 };
                ContextMenuStrip menu = new ContextMenuStrip();
                foreach (RibbonControl menuItem in split.Items)
                {
                    RibbonControl target = menuItem;
                    ToolStripMenuItem entry = new ToolStripMenuItem();
                    entry.Click += (s, e) => Run(target.PerformClick);
                    refreshers.Add(() => { entry.Text = target.Label; entry.Visible = target.Visible; entry.Enabled = target.Enabled; });
                    menu.Items.Add(entry);
                }
                arrow.Click += (s, e) => menu.Show(arrow, new Point(0, arrow.Height));
                panel.Controls.Add(body);
                panel.Controls.Add(arrow);
                control = panel;
            }
            else if (item is RibbonToggleButton)
            {
                RibbonToggleButton toggle = (RibbonToggleButton)item;
                CheckBox check = new CheckBox { Appearance = Appearance.Button, AutoCheck = false, AutoSize = true };
                check.Click += (s, e) => Run(toggle.PerformClick);
                refreshers.Add(() => { check.Text = toggle.Label; check.Checked = toggle.Checked; check.Enabled = toggle.Enabled; });
                control = check;
            }
            else
            {
                control = ButtonFor(item);
            }
            refreshers.Add(() => control.Visible = item.Visible);
            return control;
        }

        private Button ButtonFor(RibbonControl item)
        {
            Button button = new Button { AutoSize = true };
            button.Click += (s, e) => Run(item.PerformClick);
            refreshers.Add(() => { button.Text = item.Label; button.Enabled = item.Enabled; });
            return button;
        }

        /// <summary>
        /// 运行一个命令，然后刷新功能区和各工作表
        /// </summary>
        private void Run(Action command)
        {
            try
            {
                command();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "自定义项引发了异常");
            }
            RefreshAll();
        }

        private void RefreshAll()
        {
            foreach (Action refresh in refreshers)
            {
                refresh();
            }
            Text = "Microsoft Excel（替身）" + (host.Workbook.Saved ? " - 已保存" : "");
            syncing = true;
            Interop.Range selection = (Interop.Range)host.Application.Selection;
            for (int i = 0; i < grids.Count; i++)
            {
                Interop.Worksheet sheet = host.Workbook.Worksheets[i];
                foreach (DataGridViewRow row in grids[i].Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        Interop.Cell data = sheet.GetCell(cell.RowIndex + 1, cell.ColumnIndex + 1, false);
                        cell.Value = data == null ? null : data.Value;
                        cell.Selected = selection.Worksheet == sheet && selection.Areas.Any(a => a.R1 <= cell.RowIndex + 1 && cell.RowIndex + 1 <= a.R2 && a.C1 <= cell.ColumnIndex + 1 && cell.ColumnIndex + 1 <= a.C2);
                    }
                }
                grids[i].Invalidate();
            }
            sheetTabs.SelectedIndex = host.Workbook.Worksheets.IndexOf(selection.Worksheet);
            syncing = false;
        }
        #endregion

        #region 工作表
        private DataGridView GridFor(Interop.Worksheet sheet)
        {
            DataGridView grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToResizeRows = false,
                RowHeadersWidth = 50
            };
            for (int c = 1; c <= GridSize; c++)
            {
                grid.Columns.Add("C" + c, Interop.Range.CellName(1, c).TrimEnd('1'));
                grid.Columns[c - 1].Width = 64;
                grid.Columns[c - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            grid.Rows.Add(GridSize);
            for (int r = 0; r < GridSize; r++)
            {
                grid.Rows[r].HeaderCell.Value = (r + 1).ToString();
            }
            grid.CellEndEdit += (s, e) =>
            {
                string text = Convert.ToString(grid[e.ColumnIndex, e.RowIndex].Value);
                ((Interop.Range)sheet.Cells[e.RowIndex + 1, e.ColumnIndex + 1]).Value2 = text == string.Empty ? null : text;
            };
            grid.SelectionChanged += (s, e) =>
            {
                if (!syncing && grid.SelectedCells.Count > 0)
                {
                    host.Application.Selection = new Interop.Range(sheet, SelectedAreas(grid));
                }
            };
            grid.CellPainting += (s, e) => PaintCell(sheet, e);
            return grid;
        }

        /// <summary>
        /// 矩形选择为一个区域，否则每行中每段相连的单元格为一个区域
        /// </summary>
        private static List<Interop.Area> SelectedAreas(DataGridView grid)
        {
            List<DataGridViewCell> cells = grid.SelectedCells.Cast<DataGridViewCell>().OrderBy(c => c.RowIndex).ThenBy(c => c.ColumnIndex).ToList();
            int r1 = cells.Min(c => c.RowIndex) + 1, r2 = cells.Max(c => c.RowIndex) + 1, c1 = cells.Min(c => c.ColumnIndex) + 1, c2 = cells.Max(c => c.ColumnIndex) + 1;
            if ((r2 - r1 + 1) * (c2 - c1 + 1) == cells.Count)
            {
                return new List<Interop.Area> { new Interop.Area(r1, c1, r2, c2) };
            }
            List<Interop.Area> areas = new List<Interop.Area>();
            foreach (DataGridViewCell cell in cells)
            {
                Interop.Area last = areas.LastOrDefault();
                if (areas.Count > 0 && last.R1 == cell.RowIndex + 1 && last.C2 == cell.ColumnIndex)
                {
                    areas[areas.Count - 1] = new Interop.Area(last.R1, last.C1, last.R2, last.C2 + 1);
                }
                else
                {
                    areas.Add(new Interop.Area(cell.RowIndex + 1, cell.ColumnIndex + 1, cell.RowIndex + 1, cell.ColumnIndex + 1));
                }
            }
            return areas;
        }

        /// <summary>
        /// 画出单元格的填充色和边框：实线为细线，双线为粗线
        /// </summary>
        private static void PaintCell(Interop.Worksheet sheet, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            Interop.Cell data = sheet.GetCell(e.RowIndex + 1, e.ColumnIndex + 1, false);
            if (data == null)
            {
                return;
            }
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            // Only colour indexes 33 to 46 get a fill here, and a selected cell is drawn with no
            // fill at all, unlike Excel, which fills every palette index and keeps the fill
            // visible under its selection highlight.
            if (data.ColorIndex >= 33 && data.ColorIndex <= 46 && !selected)
            {
                e.CellStyle.BackColor = Color.FromArgb(unchecked((int)0xFF000000) | Palette33[data.ColorIndex - 33]);
            }
            e.Paint(e.CellBounds, DataGridViewPaintParts.All);
            Rectangle b = e.CellBounds;
            Point[][] edges =
            {
                new[] { new Point(b.Left, b.Top), new Point(b.Left, b.Bottom - 1) },
                new[] { new Point(b.Left, b.Top), new Point(b.Right - 1, b.Top) },
                new[] { new Point(b.Right - 1, b.Top), new Point(b.Right - 1, b.Bottom - 1) },
                new[] { new Point(b.Left, b.Bottom - 1), new Point(b.Right - 1, b.Bottom - 1) }
            };
            for (int i = 0; i < 4; i++)
            {
                if (data.Edges[i] != Interop.XlLineStyle.xlLineStyleNone)
                {
                    using (Pen pen = new Pen(Color.Black, data.Edges[i] == Interop.XlLineStyle.xlDouble ? 3 : 1) { Alignment = System.Drawing.Drawing2D.PenAlignment.Inset })
                    {
                        e.Graphics.DrawLine(pen, edges[i][0], edges[i][1]);
                    }
                }
            }
            e.Handled = true;
        }
        #endregion
    }
}
