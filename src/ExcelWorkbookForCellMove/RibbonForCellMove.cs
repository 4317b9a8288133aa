/*
 * Runs a seating-plan ribbon over Excel, where Sheet1 is split into column bands (partitions)
 * built from a hall row count and a comma-separated list of column widths. Names are imported,
 * reordered, shifted, moved, colored and exported inside those bands. GetRangeList turns the two
 * settings into raList, and every positioning helper (GetSelectPart, GetPartNextCell,
 * GetPartPreviousCell, GetPartRemainCells) works through raList, so raList is built at load and
 * rebuilt whenever the settings change. Within a partition, cells are read left to right and wrap
 * to the next row at the partition's right edge. A license check at load chooses between full mode
 * and a restricted trial mode.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.IO;
using System.Security.Cryptography;
using System.Management;
using System.Resources;

namespace ExcelWorkbookForCellMove
{
    public partial class RibbonForCellMove
    {
        #region 重新初始化部分
        /// <summary>
        /// Last accepted partition spec. txtPartCase_TextChanged reverts invalid input to it, and
        /// Load may replace it with the value saved in Sheet3's second row, first cell.
        /// </summary>
        private string defaultPartCase = "9,12,9";
        /// <summary>
        /// Last accepted hall row count, used the same way for txtRows. The trial branch of Load
        /// forces it to "12".
        /// </summary>
        private string defaultRows = "28";
        /// <summary>
        /// Prefix for the hall-layout group label; GetRangeList appends the total seats per row.
        /// </summary>
        private string perRowSeats = "每行（或排）座位数：";
        /// <summary>
        /// One Range per partition on Sheet1, in left-to-right order, rebuilt by GetRangeList.
        /// GetSelectPart hands back these exact objects, so callers can compare partitions by
        /// reference.
        /// </summary>
        private List<Excel.Range> raList = new List<Excel.Range>();
        #endregion

        #region 其他辅助函数
        /// <summary>
        /// Runs once when the ribbon loads. If DecryptRead fails, the ribbon enters trial mode: the
        /// config-generation button appears, the clipboard-clearing timer starts, the hall is fixed
        /// at 12 rows and both layout boxes are locked. Otherwise saved defaults are read from
        /// Sheet3. In both cases the partitions are built last.
        /// </summary>
        private void RibbonForCellMove_Load(object sender, RibbonUIEventArgs e)
        {
            if (!DecryptRead())
            {
                Globals.ThisWorkbook.canCancel = true;
                Globals.Ribbons.RibbonForCellMove.btnGetCopyEdit.Visible = true;
                // The timer's Tick handler clears the clipboard. Interval is not set in the
                // designer, so the Windows Forms default of 100 ms applies for as long as trial
                // mode runs.
                OEtimer.Enabled = true;
                defaultRows = "12";
                txtRows.Text = defaultRows;
                txtPartCase.Enabled = false;
                txtRows.Enabled = false;
                MessageBox.Show("你使用的是试用版，想获取正式版本，请联系作者（QQ：123456789）。");
            }
            else
            {
                // Value2 is null for an empty cell, so an empty A1 keeps the built-in row count.
                if (((Excel.Range)Globals.Sheet3.Cells[1, 1]).Value2 != null)
                {
                    // A numeric cell holding 28 converts to "28" and is accepted. The pattern
                    // allows 1 to 99 with no leading zero, so "0", "100" or "28.5" leave the
                    // default in place.
                    string rowSet = ((Excel.Range)Globals.Sheet3.Cells[1, 1]).Value2.ToString();
                    if (Regex.IsMatch(rowSet, @"^[1-9]\d?\z"))
                    {
                        defaultRows = rowSet;
                        txtRows.Text = rowSet;
                    }
                }
                if (((Excel.Range)Globals.Sheet3.Cells[2, 1]).Value2 != null)
                {
                    // The partition spec must be one or more integers from 1 to 99 separated by
                    // bare commas, such as "9,12,9". A space or a trailing comma makes the saved
                    // value be ignored.
                    string columnSet = ((Excel.Range)Globals.Sheet3.Cells[2, 1]).Value2.ToString();
                    if (Regex.IsMatch(columnSet, @"^[1-9]\d?(,[1-9]\d?)*\z"))
                    {
                        defaultPartCase = columnSet;
                        txtPartCase.Text = columnSet;
                    }
                }
            }
            // Builds raList from defaultPartCase and txtRows.Text. By now these hold the defaults,
            // the trial values or validated Sheet3 values.
            GetRangeList(defaultPartCase);
        }

        /// <summary>
        /// Both txtRows and txtPartCase are wired to this handler, so editing either box
        /// revalidates both. Invalid text is replaced by the last accepted value, and the pair
        /// becomes the new accepted values. The user may then persist them to Sheet3, where Load
        /// reads them back, and the partitions are rebuilt.
        /// </summary>
        private void txtPartCase_TextChanged(object sender, RibbonControlEventArgs e)
        {
            if (!Regex.IsMatch(txtPartCase.Text, @"^[1-9]\d?(,[1-9]\d?)*\z"))
            {
                txtPartCase.Text = defaultPartCase;
            }
            if (!Regex.IsMatch(txtRows.Text, @"^[1-9]\d?\z"))
            {
                txtRows.Text = defaultRows;
            }
            // Committed only after both boxes hold valid text, so GetRangeList below can parse
            // both without failing.
            defaultPartCase = txtPartCase.Text;
            defaultRows = txtRows.Text;
            if (MessageBox.Show("是否保存该修改？", "保存修改", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)==DialogResult.Yes)
            {
                // Writes A1 and A2 of Sheet3, the same cells Load reads as defaults.
                Globals.Sheet3.Cells[1, 1] = defaultRows;
                Globals.Sheet3.Cells[2, 1] = defaultPartCase;
            }
            GetRangeList(txtPartCase.Text);
        }

        //根据会场座位分区信息获取分区单元格区域列表
        private void GetRangeList(string text)
        {
            // Old partitions are discarded; the list is rebuilt in column order below.
            raList.Clear();
            // Wiping every border on Sheet1 first removes outlines left from an earlier layout.
            Globals.Sheet1.Cells.Borders.LineStyle = Excel.XlLineStyle.xlLineStyleNone;
            string[] partCaseArray = text.Split(',');
            // remember accumulates the widths, so each band starts right after the previous one.
            // Example: "9,12,9" with 28 rows gives A1:I28, J1:U28 and V1:AD28.
            int start = 0, end = 0, remember = 0;
            foreach (string str in partCaseArray)
            {
                start = remember + 1;
                remember += int.Parse(str);
                end = remember;
                Excel.Range rangeBegin = (Excel.Range)Globals.Sheet1.Cells[1, start];
                // The bottom row of every partition comes from txtRows.Text, and every partition
                // begins at row 1. The positioning helpers rely on that start row.
                Excel.Range rangeEnd = (Excel.Range)Globals.Sheet1.Cells[int.Parse(txtRows.Text), end];
                //为分区添加样式
                Globals.Sheet1.Range[rangeBegin, rangeEnd].BorderAround(Excel.XlLineStyle.xlDouble, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                raList.Add(Globals.Sheet1.Range[rangeBegin, rangeEnd]);
            }
            // remember now holds the sum of all widths, which is the number of seats per row, such
            // as 30 for "9,12,9".
            grpHallLayout.Label = perRowSeats + remember.ToString();
        }

        //分区显示不同的颜色
        private void chkColor_Click(object sender, RibbonControlEventArgs e)
        {
            // Clearing all borders first means both branches start from a blank grid.
            Globals.Sheet1.Cells.Borders.LineStyle = Excel.XlLineStyle.xlLineStyleNone;
            if (chkColor.Checked)
            {
                // Color indices 33 to 46 (14 values) are drawn without replacement, so each
                // partition gets a different random fill while the pool lasts. The checked state
                // also draws thin borders on every cell of each partition.
                List<int> colorIndex = new List<int>();
                for (int i = 33; i < 47; i++)
                {
                    colorIndex.Add(i);
                }
                int randomIndex = new Random().Next(0, colorIndex.Count);
                foreach (Excel.Range ra in raList)
                {
                    ra.Interior.ColorIndex = colorIndex[randomIndex];
                    colorIndex.Remove(colorIndex[randomIndex]);
                    randomIndex = new Random().Next(0, colorIndex.Count);
                    ra.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                }
            }
            else
            {
                // Unchecking removes the fill from every cell of Sheet1, not only the partitions,
                // and restores the double outline that GetRangeList draws.
                Globals.Sheet1.Cells.Interior.ColorIndex = 0;
                foreach (Excel.Range ra in raList)
                {
                    ra.BorderAround(Excel.XlLineStyle.xlDouble, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                }
            }
        }

        //导出名单到文本文件
        private void btnExportNames_Click(object sender, RibbonControlEventArgs e)
        {
            // Setting the split button's label makes its main click rerun this export next time
            // (see exportNames_Click).
            exportNames.Label = btnExportNames.Label;
            Excel.Range ra;
            int temp;
            do
            {
                ra = null;
                temp = 1;
                try
                {
                    // With type 8, Application.InputBox returns a Range. On Cancel it returns
                    // False, so the cast throws, and the catch treats that as cancellation and
                    // leaves the handler.
                    ra = (Excel.Range)Globals.ThisWorkbook.Application.InputBox("请选择非空单元格区域，可按Ctrl选择不连续区域", "导出单元格区域选择", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 8);
                }
                catch
                {
                    MessageBox.Show("用户取消操作！");
                    return;
                }
                if (ra == null)
                {
                    MessageBox.Show("未能获取要导出名单的单元格区域！");
                    temp = 0;
                }
                else
                {
                    // Each blank cell in the selection shows a message and forces a new prompt.
                    // The loop ends only for a non-null selection with no blanks, so every
                    // r.Value2 below is non-null.
                    foreach (Excel.Range r in ra)
                    {
                        if (r.Value2 == null)
                        {
                            MessageBox.Show("选择区域中不能有空单元格！");
                            temp = 0;
                        }
                    }
                }
            } while (temp == 0);
            // Cancelling the save dialog ends the command without writing anything.
            if (thisSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Overwrites the chosen file (append is false) using GB2312 encoding.
                StreamWriter sw = new StreamWriter(thisSaveFileDialog.FileName, false, Encoding.GetEncoding("GB2312"));
                foreach (Excel.Range r in ra)
                {
                    // Digits are removed before writing because digits in a cell mark its group
                    // (see GetCellGroupNum): "ab12" is written as "ab". Lines follow the Range's
                    // enumeration order, which goes area by area for a Ctrl-selection.
                    sw.WriteLine(Regex.Replace(r.Value2.ToString(), @"\d", ""));
                }
                sw.Close();
            }
        }

        //将选择区域的最后一个单元格内容放到首个单元格，选择区域第一个单元格至最后倒数第二个单元格的内容依次下移
        private void btnPutFirst_Click(object sender, RibbonControlEventArgs e)
        {
            // Rotates the selected contents one step: with A, B, C in enumeration order, the
            // result is C, A, B. The first pass gathers the values and refuses any blank cell, so
            // nothing is written unless every cell is filled.
            btnCellsMove.Label = btnPutFirst.Label;
            Excel.Range rangeSelected = (Excel.Range)Globals.ThisWorkbook.Application.Selection;
            bool haveEmptyCell = false;
            List<string> nameList = new List<string>();
            foreach (Excel.Range ra in rangeSelected)
            {
                if (ra.Value2 == null)
                {
                    haveEmptyCell = true;
                }
                else
                    nameList.Add(ra.Value2.ToString());
            }
            if (haveEmptyCell)
            {
                MessageBox.Show("执行该操作时，所选区域内不能含有空白单元格！");
                return;
            }
            // position starts at -1, so the first cell receives the last name and cell k (counting
            // from 0) receives name k-1.
            int position = -1;
            foreach (Excel.Range ra in rangeSelected)
            {
                if (position == -1)
                {
                    ra.Value2 = nameList[nameList.Count - 1];
                }
                else
                {
                    ra.Value2 = nameList[position];
                }
                position++;
            }
        }

        //据左边区域的名单顺序重新排序名单位置，使左右两边名单位置对称
        private void btnLeaderSeat_Click(object sender, RibbonControlEventArgs e)
        {
            // Reorders one filled row so the first name sits in the middle and later names
            // alternate outward, left first. Names at odd positions go into even and those at even
            // positions into odd. Example: for A B C D E, even is A,C,E and odd is B,D; reversed
            // odd plus even gives D B A C E. For A B C D the result is C A B D.
            sbtnChangeNameSort.Label = btnLeaderSeat.Label;
            Excel.Range rangeSelected = (Excel.Range)Globals.ThisWorkbook.Application.Selection;
            if (rangeSelected == null)
            {
                MessageBox.Show("选择的单元格不能为空！");
                return;
            }
            foreach (Excel.Range ra in rangeSelected)
            {
                if (ra.Value2 == null)
                {
                    MessageBox.Show("选择区域中不能有空白单元格！");
                    return;
                }

            }
            // The rearrangement works along a single row, so selections spanning several rows are
            // rejected before any write.
            if (rangeSelected.Rows.Count > 1)
            {
                MessageBox.Show("该操作不允许用户的选择超过1行！");
                return;
            }
            int position = 1;
            List<string> odd = new List<string>();
            List<string> even = new List<string>();
            foreach (Excel.Range ra in rangeSelected)
            {
                if (position % 2 == 0)
                {
                    odd.Add(ra.Value2.ToString());
                }
                else
                {
                    even.Add(ra.Value2.ToString());
                }
                position++;
            }
            // After the decrement, position is the number of names, and its parity decides which
            // half is reversed to the left side.
            position--;
            if (position % 2 == 0)
            {
                even.Reverse();
                foreach (string str in odd)
                {
                    even.Add(str);
                }
                position = 0;
                foreach (Excel.Range ra in rangeSelected)
                {
                    ra.Value2 = even[position];
                    position++;
                }
            }
            else
            {
                odd.Reverse();
                foreach (string str in even)
                {
                    odd.Add(str);
                }
                position = 0;
                foreach (Excel.Range ra in rangeSelected)
                {
                    ra.Value2 = odd[position];
                    position++;
                }
            }
        }

        //根据右边区域的名单顺序重新排序名单位置，使左右两边名单位置对称
        private void btnRostrumArrange_Click(object sender, RibbonControlEventArgs e)
        {
            // Mirrors btnLeaderSeat_Click with the parity test inverted, so later names alternate
            // outward starting on the right. Example: A B C D E becomes E C A B D, and A B C D
            // becomes D B A C.
            sbtnChangeNameSort.Label = btnRostrumArrange.Label;
            Excel.Range rangeSelected = (Excel.Range)Globals.ThisWorkbook.Application.Selection;
            if (rangeSelected == null)
            {
                MessageBox.Show("选择的单元格不能为空！");
                return;
            }
            foreach (Excel.Range ra in rangeSelected)
            {
                if (ra.Value2 == null)
                {
                    MessageBox.Show("选择区域中不能有空白单元格！");
                    return;
                }

            }
            if (rangeSelected.Rows.Count > 1)
            {
                MessageBox.Show("该操作不允许用户的选择超过1行！");
                return;
            }
            int position = 1;
            List<string> odd = new List<string>();
            List<string> even = new List<string>();
            foreach (Excel.Range ra in rangeSelected)
            {
                if (position % 2 == 0)
                {
                    odd.Add(ra.Value2.ToString());
                }
                else
                {
                    even.Add(ra.Value2.ToString());
                }
                position++;
            }
            // Here an odd count reverses even, the opposite of btnLeaderSeat_Click, which flips
            // the side each alternate name lands on.
            position--;
            if (position % 2 != 0)
            {
                even.Reverse();
                foreach (string str in odd)
                {
                    even.Add(str);
                }
                position = 0;
                foreach (Excel.Range ra in rangeSelected)
                {
                    ra.Value2 = even[position];
                    position++;
                }
            }
            else
            {
                odd.Reverse();
                foreach (string str in even)
                {
                    odd.Add(str);
                }
                position = 0;
                foreach (Excel.Range ra in rangeSelected)
                {
                    ra.Value2 = odd[position];
                    position++;
                }
            }
        }

        //整体往左移动一个单元格
        private void btnForwardMove_Click(object sender, RibbonControlEventArgs e)
        {
            // Moves a run of names toward the partition's start, into a blank cell the user picks,
            // keeping their order. The first prompt repeats until it gets one filled cell inside a
            // partition. The second repeats until it gets one blank cell in the same partition,
            // earlier in reading order.
            btnCellsMove.Label = btnForwardMove.Label;
            Excel.Range ra, rangeMoveFirst;
            int num;
            do
            {
                ra = null;
                rangeMoveFirst = null;
                num = 0;
                try
                {
                    ra = (Excel.Range)Globals.ThisWorkbook.Application.InputBox("请选择非空单元格区域的首个单元格", "移动目标首个单元格选择", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 8);
                }
                catch
                {
                    MessageBox.Show("用户取消操作！");
                    return;
                }
                if (ra == null)
                {
                    MessageBox.Show("未能获取要移动区域的首个单元格！");
                    num = 0;
                }
                else
                {
                    // A multi-cell pick leaves num above 1, so the loop prompts again after the
                    // message.
                    num = ra.Cells.Count;
                    if (num == 1)
                    {
                        if (ra.Value2 != null)
                        {
                            // rangeMoveFirst remembers the source's partition for the
                            // same-partition test on the destination.
                            rangeMoveFirst = GetSelectPart(ra);
                            if (rangeMoveFirst == null)
                            {
                                MessageBox.Show("选择的单元格超出所有分区");
                                num = 0;
                            }
                        }
                        else
                        {
                            MessageBox.Show("不能选择空白单元格！");
                            num = 0;
                        }

                    }
                    else
                    {
                        MessageBox.Show("只能选择一个单元格！");
                    }
                }
            } while (num != 1);
            List<string> nameList = new List<string>();
            Excel.Range temp = ra;
            Excel.Range sourceCells = temp;
            // Collects names until the first empty cell or the end of the block. sourceCells also
            // picks up the empty cell that ends the run, and clearing it is harmless.
            while (temp.Value2 != null)
            {
                nameList.Add(temp.Value2.ToString());
                // GetPartNextCell returns null past the partition's last cell, which also ends the
                // run.
                temp = GetPartNextCell(temp);
                if (temp == null)
                {
                    break;
                }
                sourceCells = UnionRange(sourceCells, temp);
            }
            Excel.Range moveTarget, rangeMoveTarget;
            do
            {
                moveTarget = null;
                rangeMoveTarget = null;
                num = 0;
                try
                {
                    moveTarget = (Excel.Range)Globals.ThisWorkbook.Application.InputBox("请在移动目标之前选择与移动目标在相同分区的一个空白单元格，该单元格与移动目标之间应全部为空白单元格，否则操作会被取消。", "为移动目标选择一个空白单元格", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 8);
                }
                catch
                {
                    MessageBox.Show("用户取消了操作！");
                    return;
                }
                if (moveTarget == null)
                {
                    MessageBox.Show("未能获取移动目的地单元格！");
                    num = 0;
                }
                else
                {
                    num = moveTarget.Cells.Count;
                    if (num == 1)
                    {
                        if (moveTarget.Value2 == null)
                        {
                            // The reference comparison with rangeMoveFirst works because
                            // GetSelectPart returns the objects stored in raList.
                            rangeMoveTarget = GetSelectPart(moveTarget);
                            if (rangeMoveTarget == null)
                            {
                                MessageBox.Show("所选单元格超出所有分区！");
                                num = 0;
                            }
                            else if (rangeMoveTarget != rangeMoveFirst)
                            {
                                MessageBox.Show("所选单元格应与移动目标在同一个分区！");
                                num = 0;
                            }
                            else if (moveTarget.Row > ra.Row)
                            {
                                MessageBox.Show("所选单元格应在移动目标之前！");
                                num = 0;
                            }
                            else if (moveTarget.Row == ra.Row)
                            {
                                // On the same row the destination must be strictly left of the
                                // source. On an earlier row any column is allowed, which matches
                                // reading order within the partition.
                                if (moveTarget.Column >= ra.Column)
                                {
                                    MessageBox.Show("所选单元格应在移动目标之前！");
                                    num = 0;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("不能选择非空单元格！");
                            num = 0;
                        }
                    }
                    else
                    {
                        MessageBox.Show("只能选择一个单元格！");
                    }
                }
            } while (num != 1);
            // Walks from the destination toward the source, over at most nameList.Count cells, and
            // requires every one to be blank. Example: with three names and the destination two
            // cells before the source, both gap cells are checked and the walk reaches the source.
            // The names then land in the destination, the next cell and the source's old first
            // cell.
            Excel.Range targetCell = moveTarget;
            num = 0;
            while (targetCell.Row != ra.Row || targetCell.Column != ra.Column)
            {
                if (targetCell.Value2 != null)
                {
                    MessageBox.Show("移动目标与移动目的地之间存在非空单元格，操作被取消！");
                    return;
                }
                num++;
                if (num == nameList.Count)
                    break;
                targetCell = GetPartNextCell(targetCell);
            }
            targetCell = moveTarget;
            // The source is cleared before rewriting, so when the new position overlaps the old
            // run each name still ends up exactly once.
            Globals.ThisWorkbook.Application.ScreenUpdating = false;
            sourceCells.ClearContents();
            foreach (string str in nameList)
            {
                targetCell.Value2 = str;
                // Writes follow partition order and wrap to the next row at the partition's right
                // edge.
                targetCell = GetPartNextCell(targetCell);
            }
            Globals.ThisWorkbook.Application.ScreenUpdating = true;
        }

        //整体往右移动一个单元格
        private void btnBackwardMove_Click(object sender, RibbonControlEventArgs e)
        {
            // Mirrors btnForwardMove_Click in the other direction. The user picks the last cell of
            // a run, names are gathered backward from it, and they are written backward from a
            // blank cell chosen later in reading order.
            btnCellsMove.Label = btnBackwardMove.Label;
            Excel.Range ra, rangeMoveLast;
            int num;
            do
            {
                ra = null;
                rangeMoveLast = null;
                num = 0;
                try
                {
                    ra = (Excel.Range)Globals.ThisWorkbook.Application.InputBox("请选择非空单元格区域的最后一个单元格", "移动目标最后单元格选择", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 8);
                }
                catch
                {
                    MessageBox.Show("用户取消操作！");
                    return;
                }
                if (ra == null)
                {
                    MessageBox.Show("未能获取要移动区域的最后一个单元格！");
                    num = 0;
                }
                else
                {
                    num = ra.Cells.Count;
                    if (num == 1)
                    {
                        if (ra.Value2 != null)
                        {
                            rangeMoveLast = GetSelectPart(ra);
                            if (rangeMoveLast == null)
                            {
                                MessageBox.Show("选择的单元格超出所有分区");
                                num = 0;
                            }
                        }
                        else
                        {
                            MessageBox.Show("不能选择空白单元格！");
                            num = 0;
                        }

                    }
                    else
                    {
                        MessageBox.Show("只能选择一个单元格！");
                    }
                }
            } while (num != 1);
            List<string> nameList = new List<string>();
            Excel.Range temp = ra;
            Excel.Range sourceCells = temp;
            // nameList fills last-to-first. sourceCells also takes in the blank cell that ends the
            // run, and clearing that cell changes nothing.
            while (temp.Value2 != null)
            {
                nameList.Add(temp.Value2.ToString());
                temp = GetPartPreviousCell(temp);
                if (temp == null)
                {
                    break;
                }
                sourceCells = UnionRange(sourceCells, temp);
            }
            Excel.Range moveTarget, rangeMoveTarget;
            do
            {
                moveTarget = null;
                rangeMoveTarget = null;
                num = 0;
                try
                {
                    moveTarget = (Excel.Range)Globals.ThisWorkbook.Application.InputBox("请在移动目标之后选择与移动目标在相同分区的一个空白单元格，该单元格与移动目标之间应全部为空白单元格，否则操作可能被取消。", "为移动目标选择一个空白单元格", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 8);
                }
                catch
                {
                    MessageBox.Show("用户取消了操作！");
                    return;
                }
                if (moveTarget == null)
                {
                    MessageBox.Show("未能获取移动目的地单元格！");
                    num = 0;
                }
                else
                {
                    num = moveTarget.Cells.Count;
                    if (num == 1)
                    {
                        if (moveTarget.Value2 == null)
                        {
                            rangeMoveTarget = GetSelectPart(moveTarget);
                            if (rangeMoveTarget == null)
                            {
                                MessageBox.Show("所选单元格超出所有分区！");
                                num = 0;
                            }
                            else if (rangeMoveTarget != rangeMoveLast)
                            {
                                MessageBox.Show("所选单元格应与移动目标在同一个分区！");
                                num = 0;
                            }
                            else if (moveTarget.Row < ra.Row)
                            {
                                MessageBox.Show("所选单元格应在移动目标之后！");
                                num = 0;
                            }
                            else if (moveTarget.Row == ra.Row)
                            {
                                // On the same row the destination must be strictly right of the
                                // source; any later row is accepted.
                                if (moveTarget.Column <= ra.Column)
                                {
                                    MessageBox.Show("所选单元格应在移动目标之后！");
                                    num = 0;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("不能选择非空单元格！");
                            num = 0;
                        }
                    }
                    else
                    {
                        MessageBox.Show("只能选择一个单元格！");
                    }
                }
            } while (num != 1);
            // Same bounded emptiness walk as in btnForwardMove_Click, stepping backward from the
            // destination toward the source.
            int counter = 0;
            Excel.Range targetCell = moveTarget;
            while (targetCell.Row != ra.Row || targetCell.Column != ra.Column)
            {
                if (targetCell.Value2 != null)
                {
                    MessageBox.Show("移动目标与移动目的地之间存在非空单元格，操作被取消！");
                    return;
                }
                counter++;
                if (counter == nameList.Count)
                    break;
                targetCell = GetPartPreviousCell(targetCell);
            }
            // Writing the reversed list backward from the destination restores the original order.
            // A source of X Y Z leaves Z at the destination, Y before it and X before that.
            Excel.Range nameListHead = moveTarget;
            Globals.ThisWorkbook.Application.ScreenUpdating = false;
            sourceCells.ClearContents();
            foreach (string str in nameList)
            {
                nameListHead.Value2 = str;
                nameListHead = GetPartPreviousCell(nameListHead);
            }
            Globals.ThisWorkbook.Application.ScreenUpdating = true;
        }

        #region 分区内前后单元格定位函数
        //获取所在分区内的前一个单元格
        private Excel.Range GetPartPreviousCell(Excel.Range ra)
        {
            // Returns the cell before ra in its partition's reading order. It returns null when ra
            // is null, lies outside every partition or is the partition's top-left cell. Example
            // for J1:U28: before K5 comes J5, before J5 comes U4, and before J1 comes null.
            if (ra == null)
            {
                return null;
            }
            // Each step looks the partition up again in raList, so the walk stays inside ra's own
            // band.
            Excel.Range partRange = GetSelectPart(ra);
            if (partRange == null)
            {
                return null;
            }
            int partBeginColumn = partRange.Column;
            // The last column is the first column plus the width minus one: 10 + 12 - 1 = 21
            // (column U) for J1:U28.
            int partEndColumn = partRange.Column + partRange.Columns.Count - 1;
            if (ra.Column == partBeginColumn)
            {
                if (ra.Row == partRange.Row)
                {
                    return null;
                }
                // From the partition's first column, the walk wraps to the last column of the row
                // above; otherwise Range.Previous gives the cell to the left.
                return (Excel.Range)Globals.Sheet1.Cells[ra.Row - 1, partEndColumn];
            }
            return ra.Previous;
        }

        //获取所在分区内的后一个单元格
        private Excel.Range GetPartNextCell(Excel.Range ra)
        {
            // Forward counterpart of GetPartPreviousCell. Example for J1:U28: after J5 comes K5,
            // after U4 comes J5, and after U28 comes null.
            if (ra == null)
            {
                return null;
            }
            Excel.Range partRange = GetSelectPart(ra);
            if (partRange == null)
            {
                return null;
            }
            int partBeginColumn = partRange.Column;
            int partEndColumn = partRange.Column + partRange.Columns.Count - 1;
            if (ra.Column == partEndColumn)
            {
                // Comparing with Rows.Count finds the bottom row only because every partition from
                // GetRangeList starts at row 1, so its row count equals its last row number.
                if (ra.Row == partRange.Rows.Count)
                {
                    return null;
                }
                return (Excel.Range)Globals.Sheet1.Cells[ra.Row + 1, partBeginColumn];
            }
            return ra.Next;
        }

        /// <summary>
        /// Returns every cell from ra to the end of its partition, or null if ra is null or outside
        /// all partitions. Example: K5 in J1:U28 gives K5:U5 plus J6:U28, which is 11 + 23 × 12 =
        /// 287 cells. On the bottom row only the tail of that row is returned.
        /// </summary>
        private Excel.Range GetPartRemainCells(Excel.Range ra)
        {
            if (ra != null)
            {
                Excel.Range rangeTemp = GetSelectPart(ra);
                if (rangeTemp != null)
                {
                    Excel.Range raReturn = Globals.Sheet1.Range[ra[1, 1], Globals.Sheet1.Cells[ra.Row, rangeTemp.Column + rangeTemp.Columns.Count - 1]];
                    if (ra.Row + 1 <= rangeTemp.Rows.Count)
                    {
                        // Shifting the partition down by ra.Row rows and intersecting it back with
                        // itself keeps rows ra.Row+1 onward. This relies on the partition
                        // beginning at row 1.
                        Excel.Range raTemp = rangeTemp.get_Offset(ra.Row, 0);
                        raTemp = IntersectRange(rangeTemp, raTemp);
                        raReturn = UnionRange(raReturn, raTemp);
                    }
                    return raReturn;
                }
                return null;
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Finds the partition that wholly contains ra: the intersection must exist and have as
        /// many cells as ra. It returns the raList element itself, or null when ra is outside all
        /// partitions or straddles two. Partitions are disjoint column bands, so at most one can
        /// match.
        /// </summary>
        private Excel.Range GetSelectPart(Excel.Range ra)
        {
            Excel.Range returnRange = null;
            foreach (Excel.Range rat in raList)
            {
                Excel.Range rar = IntersectRange(rat, ra);
                if (rar != null)
                {
                    if (rar.Cells.Count == ra.Cells.Count)
                    {
                        returnRange = rat;
                        break;
                    }
                }
            }
            return returnRange;
        }

        //在不同分区间移动一定区域的单元格
        private void btnBetweenPartMove_Click(object sender, RibbonControlEventArgs e)
        {
            // Moves any filled selection, including a Ctrl-selection, into a blank target of at
            // least as many cells that lies inside partitions, possibly a different partition.
            // Values are read in the source's enumeration order and written in the target's, then
            // the source is cleared.
            btnCellsMove.Label = btnBetweenPartMove.Label;
            Excel.Range ra;
            bool canOperate;
            do
            {
                ra = null;
                canOperate = true;
                try
                {
                    ra = (Excel.Range)Globals.ThisWorkbook.Application.InputBox("请选择要移动的单元格或区域", "源单元格选择", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 8);
                }
                catch
                {
                    MessageBox.Show("操作取消！");
                    return;
                }
                if (ra != null)
                {
                    foreach (Excel.Range rr in ra)
                    {
                        if (rr.Value2 == null)
                        {
                            canOperate = false;
                            MessageBox.Show("被选单元格区域不能含空白单元格！");
                            break;
                        }
                    }
                }
            } while (canOperate == false);
            List<string> stList = new List<string>();
            foreach (Excel.Range rr in ra)
            {
                stList.Add(rr.Value2.ToString());
            }
            int num;
            Excel.Range raTarget;
            bool done;
            do
            {
                raTarget = null;
                num = 0;
                done = false;
                try
                {
                    raTarget = (Excel.Range)Globals.ThisWorkbook.Application.InputBox("请选择目标单元格或区域", "目标单元格选择", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 8);
                }
                catch
                {
                    MessageBox.Show("操作取消！");
                    return;
                }
                if (raTarget != null)
                {
                    num = raTarget.Cells.Count;
                }
                else
                {
                    num = 0;
                }
                // A null target counts as zero cells and is reported as too small, so the prompt
                // repeats.
                if (num < stList.Count)
                {
                    MessageBox.Show("指定的目标单元格区域太小！");
                }
                else
                {
                    // Every target cell, including any beyond the number of names, must be blank
                    // and inside some partition. A failure sets done, and the prompt repeats.
                    foreach (Excel.Range rr in raTarget)
                    {
                        if (rr.Value2 != null)
                        {
                            MessageBox.Show("要移动到的目标单元格区域已有内容，请重新选择！");
                            done = true;
                            break;
                        }
                        //跨分区移动
                        if (GetSelectPart(rr) == null)
                        {
                            MessageBox.Show("要移动到的目标单元格区域已经超出分区边界！");
                            done = true;
                            break;
                        }
                    }
                }
            } while (done || (num < stList.Count));
            // Target cells are all blank and source cells all filled, so the two ranges share no
            // cell, and clearing the source afterwards cannot erase moved names.
            num = 0;
            foreach (Excel.Range rr in raTarget)
            {
                rr.Value2 = stList[num];
                num++;
                if (num == stList.Count)
                {
                    break;
                }
            }
            ra.ClearContents();
        }

        #region 以只设定起始单元格的方式填充名单


        //导入名单（在文本文件中保存名单时，每个姓名需占用一行，单名的两个汉字中间要空一格）
        private void btnAddData_Click(object sender, RibbonControlEventArgs e)
        {
            // frmAddData is shown modally, and its NamesList is read after it closes. An empty
            // list ends the command.
            frmAddData fra = new frmAddData();
            fra.ShowDialog();
            List<string> namelist = fra.NamesList;
            if (namelist.Count < 1)
            {
                MessageBox.Show("被导入名单不能为空！");
                return;
            }
            // Yes chooses pointer mode: one start cell, with the rest of its partition cleared. No
            // chooses range mode: a user range large enough for the list.
            if (MessageBox.Show("如果选择“是”，则用户只需（且只能）在表中指定一个单元格，但该填充方式会清除分区内被选单元格之后（包括被选单元格）所有单元格的内容；如果选择“否”，则用户需要指定一个足够容纳名单的单元格区域。"
, "是否以只指定起始单元格的方式来填充名单", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                //以指针方式
                Excel.Range ra = null;
                int num = 0;
                do
                {
                    try
                    {
                        ra = (Excel.Range)Globals.ThisWorkbook.Application.InputBox("请选择用来填充名单的单元格或区域", "单元格选择", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 8);

                    }
                    catch
                    {
                        MessageBox.Show("操作取消！");
                        return;
                    }
                    if (ra == null)
                    {
                        num = 0;
                    }
                    else
                    {
                        num = ra.Cells.Count;
                    }
                    if (num != 1)
                    {
                        MessageBox.Show("只能选择一个单元格！");
                    }
                    else
                    {
                        // In pointer mode the start cell must lie in a partition; resetting num
                        // keeps the loop going.
                        if (GetSelectPart(ra) == null)
                        {
                            MessageBox.Show("你选择的单元格已经超出所有分区！");
                            num = 0;
                        }
                    }
                } while (num != 1);
                // raTemp covers everything from the start cell to the partition's end. It sets how
                // many names fit and is the area that gets cleared.
                Excel.Range raTemp = GetPartRemainCells(ra);
                if (raTemp == null)
                {
                    MessageBox.Show("未能获取分区内剩余单元格区域，操作停止！");
                    return;
                }
                num = raTemp.Cells.Count;
                if (num < namelist.Count)
                {
                    MessageBox.Show("该分区剩余单元格数（" + num.ToString() + "）不足以容纳要填充的名单数（" + namelist.Count.ToString() + "），本次操作将终止，请用户减少要填充的名单数后再进行操作！");
                    return;
                }
                Excel.Range firstEmptyCell = ra;
                // The default button is No, so pressing Enter cancels without clearing anything.
                if (MessageBox.Show("如果选择“是”，将会清除分区内被选单元格后的所有内容。如果选择“否”，则将退出此次操作！", "是否清除分区内被选单元格之后的所有内容", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    Globals.ThisWorkbook.Application.ScreenUpdating = false;
                    raTemp.ClearContents();
                    foreach (string str in namelist)
                    {
                        firstEmptyCell.Value2 = str;
                        // The capacity check above means the partition has room for the whole list
                        // before this walk runs.
                        firstEmptyCell = GetPartNextCell(firstEmptyCell);
                        if (firstEmptyCell == null)
                        {
                            break;
                        }
                    }
                    Globals.ThisWorkbook.Application.ScreenUpdating = true;
                }
            }
            else
            {
                //以区域方式
                Excel.Range ra = null;
                int num = 0;
                do
                {
                    try
                    {
                        ra = (Excel.Range)Globals.ThisWorkbook.Application.InputBox("请选择用来填充名单的单元格或区域", "单元格选择", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 8);

                    }
                    catch
                    {
                        MessageBox.Show("操作取消！");
                        return;
                    }
                    if (ra == null)
                    {
                        num = 0;
                    }
                    else
                    {
                        num = ra.Cells.Count;
                    }
                    // Range mode accepts any range with enough cells, whether or not it lies
                    // inside partitions.
                    if (num < namelist.Count)
                    {
                        MessageBox.Show("当前选择的单元格数量（" + num.ToString() + "）不足以容纳被填充的名单数量（" + namelist.Count.ToString() + "）！");
                    }
                } while (num < namelist.Count);
                // Existing contents only trigger a warning. Choosing Yes overwrites cells in
                // enumeration order, and cells beyond the list length keep their values.
                bool exist = false;
                foreach (Excel.Range r in ra)
                {
                    if (r.Value2 != null)
                    {
                        exist = true;
                        break;
                    }
                }
                if (exist)
                {
                    if (MessageBox.Show("你选择的区域中已有内容，如果选择“是”，则已有内容可能被覆盖，选择“否”，则会取消导入操作。", "覆盖确认", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return;
                }
                num = 0;
                foreach (Excel.Range r in ra)
                {
                    r.Value2 = namelist[num];
                    num++;
                    if (num == namelist.Count)
                    {
                        break;
                    }
                }
            }
        }
        #endregion

        //导出结果表到工作簿中的Sheet2中
        private void btnExportResult_Click(object sender, RibbonControlEventArgs e)
        {
            // Copies all partitions, with freshly drawn borders, to one chosen start cell, then
            // strips digits from the copied values.
            exportNames.Label = btnExportResult.Label;
            int temp;
            Excel.Range ra = null;
            do
            {
                ra = null;
                temp = 0;
                try
                {
                    ra = (Excel.Range)Globals.ThisWorkbook.Application.InputBox("请在Sheet2中指定填充名单的起始单元格", "Sheet2单元格选择", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 8);
                }
                catch
                {
                    MessageBox.Show("操作取消！");
                    return;
                }
                if (ra == null)
                {
                    temp = 0;
                }
                else
                {
                    // Matched by sheet name, so the start cell must be on a worksheet named
                    // exactly Sheet2. continue jumps to the loop test with temp at 0, so the user
                    // is asked again.
                    if (ra.Worksheet.Name != "Sheet2")
                    {
                        MessageBox.Show("你选择的单元格不在Sheet2中。");
                        temp = 0;
                        continue;
                    }
                    temp = ra.Cells.Count;
                    if (temp != 1)
                        MessageBox.Show("只能选择一个单元格");
                }
            } while (temp != 1);
            Excel.Range moveRange = null;
            foreach (Excel.Range rat in raList)
            {
                // Each partition gets thin inner grid lines plus a double outline, and moveRange
                // grows into the union of all partitions.
                rat.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                rat.BorderAround(Excel.XlLineStyle.xlDouble, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                if (moveRange == null)
                    moveRange = rat;
                else
                    moveRange = UnionRange(moveRange, rat);
            }
            // Range.Copy with a destination pastes values and formats starting at the chosen cell.
            moveRange.Copy(ra);
            // ra is resized from the start cell by moveRange's row and column counts. Digits,
            // which mark groups (see GetCellGroupNum), are then removed from each filled cell of
            // that block.
            ra = ra.get_Resize(moveRange.Rows.Count, moveRange.Columns.Count);
            foreach (Excel.Range r in ra)
            {
                if (r.Value2 != null)
                    r.Value2 = Regex.Replace(r.Value2.ToString(), @"\d", "");
            }
        }

        /// <summary>
        /// Wraps Application.Intersect, filling its many optional arguments with Type.Missing. It
        /// yields null when the ranges share no cell, which GetSelectPart relies on.
        /// </summary>
        private static Excel.Range IntersectRange(Excel.Range ras, Excel.Range ra)
        {
            return Globals.ThisWorkbook.Application.Intersect(ras, ra, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
        }

        /// <summary>
        /// Wraps Application.Union. The result can be a multi-area range, whose enumeration visits
        /// the areas one after another.
        /// </summary>
        private static Excel.Range UnionRange(Excel.Range ras, Excel.Range ra)
        {
            return Globals.ThisWorkbook.Application.Union(ras, ra, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
        }

        //用户选择区域中的所有非空单元格区域整体前移一个单元格
        private void sbtnForwardMove_Click(object sender, RibbonControlEventArgs e)
        {
            // Shifts the run that begins at the selected cell one step back in partition order,
            // into the blank cell before it. The run ends at the first blank cell or the
            // partition's last cell. Example: blank, A, B, C, blank becomes A, B, C, blank, blank.
            Excel.Range ra = (Excel.Range)Globals.ThisWorkbook.Application.Selection, rangePre;
            if (ra.Count > 1)
            {
                MessageBox.Show("只能选择一个单元格！");
                return;
            }
            if (ra.Value2 == null)
            {
                MessageBox.Show("不能选择空白单元格！");
                return;
            }
            if (GetSelectPart(ra) == null)
            {
                MessageBox.Show("选择的单元格超出所有分区！");
                return;
            }
            rangePre = GetPartPreviousCell(ra);
            if (rangePre == null)
            {
                MessageBox.Show("已经到达分区内首个单元格！");
                return;
            }
            if (rangePre.Value2 != null)
            {
                MessageBox.Show("要移动到的单元格已有内容，操作终止！");
                return;
            }
            // The selection moves to the new position of the run's first name.
            rangePre.Select();
            Excel.Range temp = ra;
            do
            {
                // Each value is copied into its predecessor as the walk advances, so no value is
                // overwritten before it is read.
                rangePre.Value2 = temp.Value2;
                rangePre = temp;
                temp = GetPartNextCell(temp);
                if (temp == null)
                {
                    break;
                }
            } while (temp.Value2 != null);
            // rangePre is now the run's old last cell, whose value has already been copied one
            // step back.
            rangePre.ClearContents();
        }

        //用户选择区域中的所有非空单元格区域（包括所选单元格本身）整体后移一个单元格
        private void sbtnBackwardMove_Click(object sender, RibbonControlEventArgs e)
        {
            // Shifts the selected cell and the filled cells after it one step forward, leaving a
            // blank at the selected cell, which can split a list. Example: A, B, C, blank becomes
            // blank, A, B, C.
            Excel.Range ra = (Excel.Range)Globals.ThisWorkbook.Application.Selection, rangeNext;
            if (ra.Count > 1)
            {
                MessageBox.Show("只能选择一个单元格！");
                return;
            }
            if (ra.Value2 == null)
            {
                MessageBox.Show("不能选择空白单元格！");
                return;
            }
            if (GetSelectPart(ra) == null)
            {
                MessageBox.Show("选择的单元格超出所有分区！");
                return;
            }
            rangeNext = GetPartNextCell(ra);
            if (rangeNext == null)
            {
                MessageBox.Show("所选单元格是分区内最后一个单元格，操作终止！");
                return;
            }
            List<string> stList = new List<string>();
            stList.Add(ra.Value2.ToString());
            // rangeRemember starts one cell past the selection and grows with each step. It ends
            // up covering the blank that closes the run, so it holds exactly as many cells as
            // stList.
            Excel.Range rangeRemember = rangeNext;
            while (rangeNext.Value2 != null)
            {
                stList.Add(rangeNext.Value2.ToString());
                rangeNext = GetPartNextCell(rangeNext);
                if (rangeNext == null)
                {
                    // If the run reaches the partition's last cell there is nowhere to shift into,
                    // so the command stops before any write.
                    MessageBox.Show("分区内最后一个单元格已有内容，操作终止！");
                    return;
                }
                rangeRemember = UnionRange(rangeRemember, rangeNext);
            }
            int num = 0;
            foreach (Excel.Range r in rangeRemember)
            {
                r.Value2 = stList[num];
                num++;
            }
            ra.ClearContents();
            // The selection follows the moved name; GetPartNextCell(ra) is non-null because that
            // was checked above.
            GetPartNextCell(ra).Select();
        }
        #endregion

        #region 分组信息处理函数
        //取出单元格中的数字作为分组信息
        private String GetCellGroupNum(Excel.Range ra)
        {
            // Returns all digits in the cell joined as a string: "ab12" gives "12", and so does
            // "a1b2". Null, multi-cell or digit-free cells give "0", so all such cells share one
            // group.
            if (ra == null)
            {
                return "0";
            }
            if (ra.Count > 1)
            {
                return "0";
            }
            if (ra.Value2 == null)
            {
                return "0";
            }
            string groupNum = Regex.Replace(ra.Value2.ToString(), @"\D", "");
            if (groupNum == string.Empty)
                return "0";
            return groupNum;
        }

        //根据单元格中的数字显示不同的分组
        private void btnGetGroupColor_Click(object sender, RibbonControlEventArgs e)
        {
            // Colors each filled partition cell by group. All fill on Sheet1 is cleared, then each
            // new group string gets a random index from 33 to 46, drawn without replacement. A
            // cell of an already-seen group reuses the color stored at the same position in
            // groupColor.
            Globals.Sheet1.Cells.Interior.ColorIndex = 0;
            List<string> cellGroupNum = new List<string>();
            List<int> groupColor = new List<int>();
            List<int> colorIndex = new List<int>();
            for (int i = 33; i < 47; i++)
            {
                colorIndex.Add(i);
            }
            foreach (Excel.Range ra in raList)
            {
                foreach (Excel.Range rr in ra)
                {
                    if (rr.Value2 != null)
                    {
                        string groupNum = GetCellGroupNum(rr);
                        if (cellGroupNum.Contains(groupNum))
                        {
                            rr.Interior.ColorIndex = groupColor[cellGroupNum.IndexOf(groupNum)];
                            continue;
                        }
                        else
                        {
                            cellGroupNum.Add(groupNum);
                            // randomIndex is drawn before the empty-pool check. After 14 groups
                            // the pool is refilled and the index drawn again, so later groups can
                            // repeat earlier colors.
                            int randomIndex = new Random().Next(0, colorIndex.Count);
                            if (colorIndex.Count < 1)
                            {
                                for (int i = 33; i < 47; i++)
                                {
                                    colorIndex.Add(i);
                                }
                                randomIndex = new Random().Next(0, colorIndex.Count);
                            }
                            groupColor.Add(colorIndex[randomIndex]);
                            rr.Interior.ColorIndex = groupColor[cellGroupNum.Count - 1];
                            colorIndex.Remove(colorIndex[randomIndex]);
                        }
                    }
                }
            }
        }
        #endregion

        #region 产品激活和授权处理过程
        /// <summary>
        /// Returns true only when both license tests pass. A product-id text file in a desktop
        /// folder must equal one decrypted value from ou.resource in that folder. The other
        /// decrypted value must equal the PNPDeviceID of the first IDE disk reported by WMI. A
        /// missing or empty text file, or a missing resource file, yields false.
        /// </summary>
        private bool DecryptRead()
        {
            bool hasRight = false;
            string st1 = "", st2 = "", st3 = "";
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (File.Exists(path + @"\座位安排配置文件\产品标识.txt"))
            {
                using (StreamReader sr = new StreamReader(path + @"\座位安排配置文件\产品标识.txt"))
                {
                    st1 = sr.ReadToEnd();
                }
            }
            if (st1 != string.Empty)
            {
                if (File.Exists(path + @"\座位安排配置文件\ou.resource"))
                {
                    FileStream fs = new FileStream(path + @"\座位安排配置文件\ou.resource", FileMode.Open, FileAccess.Read);
                    ResourceSet rs = new ResourceSet(fs);
                    st2 = (new MireTia.SKCrypto()).Decrypting(rs.GetString("ZNbQnq2QvScSN3cn0XrTMQimN"));
                    st3 = (new MireTia.SKCrypto("YOUR_CRYPTO_KEY")).Decrypting(rs.GetString("O6SScwYCZxOzSKI8IZeZ"));
                    rs.Close();
                    fs.Close();
                    // Strips leading and trailing characters drawn from the same padding strings
                    // that btnGetCopyEdit_Click places around the GUID, leaving the value compared
                    // with the text file.
                    st3 = st3.TrimStart("\x01€\x01UWxQL".ToCharArray()).TrimEnd("im//DmcoIz".ToCharArray());
                }
                if (st1 == st3)
                {
                    // Takes the first IDE disk with a non-empty PNPDeviceID, in the order WMI
                    // returns them.
                    ManagementObjectSearcher Win32_objs = new ManagementObjectSearcher("SELECT PNPDeviceID FROM Win32_DiskDrive WHERE InterfaceType='IDE'");
                    string IDENumber = string.Empty;
                    foreach (ManagementObject dm in Win32_objs.Get())
                    {
                        IDENumber = dm.GetPropertyValue("PNPDeviceID").ToString();
                        if (IDENumber != string.Empty)
                            break;
                    }
                    if (IDENumber == st2)
                        hasRight = true;
                }
            }
            return hasRight;
        }

        /// <summary>
        /// Writes ou.resource to the desktop config folder and refuses if the file already exists.
        /// One entry holds the encrypted PNPDeviceID of the first IDE disk; the other holds an
        /// encrypted new GUID wrapped in padding. The product-id text file is not written here, and
        /// DecryptRead succeeds only once that file holds the same GUID.
        /// </summary>
        private void btnGetCopyEdit_Click(object sender, RibbonControlEventArgs e)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (File.Exists(path + @"\座位安排配置文件\ou.resource"))
            {
                MessageBox.Show("已经生成了配置信息，操作被取消！");
                return;
            }
            string stPnpID = string.Empty;
            ManagementObjectSearcher Win32_objs = new ManagementObjectSearcher("SELECT PNPDeviceID FROM Win32_DiskDrive WHERE InterfaceType='IDE'");
            foreach (ManagementObject dm in Win32_objs.Get())
            {
                stPnpID = dm.GetPropertyValue("PNPDeviceID").ToString();
                if (stPnpID != string.Empty)
                    break;
            }
            Directory.CreateDirectory(path + @"\座位安排配置文件");
            FileStream fs = new FileStream(path + @"\座位安排配置文件\ou.resource", FileMode.Create, FileAccess.Write);
            ResourceWriter rw = new ResourceWriter(fs);
            rw.AddResource("ZNbQnq2QvScSN3cn0XrTMQimN", (new MireTia.SKCrypto()).Encrypting(stPnpID));
            rw.AddResource("O6SScwYCZxOzSKI8IZeZ", (new MireTia.SKCrypto("YOUR_CRYPTO_KEY")).Encrypting("\x01€\x01UWxQL" + Guid.NewGuid().ToString() + "im//DmcoIz"));
            rw.Generate();
            rw.Close();
            fs.Close();
        }

        /// <summary>
        /// Ticks only after trial-mode Load enables the timer. Each tick clears the clipboard, and
        /// stopping and restarting the timer around the clear restarts the interval after it.
        /// </summary>
        private void OEtimer_Tick(object sender, EventArgs e)
        {
            OEtimer.Stop();
            Clipboard.Clear();
            OEtimer.Start();
        }
        #endregion

        #region 使功能按钮随对应选项一起变化的事件
        /// <summary>
        /// The main click reruns whichever sub-command last set this label. Before either has run
        /// the label matches neither, so the click does nothing, and because the labels differ at
        /// most one runs.
        /// </summary>
        private void exportNames_Click(object sender, RibbonControlEventArgs e)
        {
            if (exportNames.Label == btnExportNames.Label)
                btnExportNames_Click(sender, e);
            if (exportNames.Label == btnExportResult.Label)
                btnExportResult_Click(sender, e);
        }

        /// <summary>
        /// Same relabel-and-dispatch scheme for the two reordering commands.
        /// </summary>
        private void sbtnChangeNameSort_Click(object sender, RibbonControlEventArgs e)
        {
            if (sbtnChangeNameSort.Label == btnLeaderSeat.Label)
                btnLeaderSeat_Click(sender, e);
            if (sbtnChangeNameSort.Label == btnRostrumArrange.Label)
                btnRostrumArrange_Click(sender, e);
        }

        /// <summary>
        /// Same scheme for the four move commands. The initial label matches none of them, so the
        /// first click of the main button does nothing.
        /// </summary>
        private void btnCellsMove_Click(object sender, RibbonControlEventArgs e)
        {
            if (btnCellsMove.Label == btnForwardMove.Label)
                btnForwardMove_Click(sender, e);
            if (btnCellsMove.Label == btnBackwardMove.Label)
                btnBackwardMove_Click(sender, e);
            if (btnCellsMove.Label == btnBetweenPartMove.Label)
                btnBetweenPartMove_Click(sender, e);
            if (btnCellsMove.Label == btnPutFirst.Label)
                btnPutFirst_Click(sender, e);
        }

        #endregion

        /// <summary>
        /// Opens a fixed web address in Internet Explorer through Process.Start.
        /// </summary>
        private void btnCompanySite_Click(object sender, RibbonControlEventArgs e)
        {
            System.Diagnostics.Process.Start("IEXPLORE.exe", "http://www.company.example/");
        }

        /// <summary>
        /// Opens the feature-description page the same way.
        /// </summary>
        private void btnFeatureIntroduction_Click(object sender, RibbonControlEventArgs e)
        {
            System.Diagnostics.Process.Start("IEXPLORE.exe", "http://blog.example/seat-arrangement.html");
        }
    }
}
