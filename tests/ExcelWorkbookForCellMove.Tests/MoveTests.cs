/*
 * Drives the cell-move ribbon buttons on rows 1 and 2 of the first sheet. Each test writes names
 * with Put, then selects cells or queues dialog answers with Answer, clicks a button, and checks
 * the cell values, the new selection and the text of any refusal. Queued answers are used in the
 * order the dialogs appear. messages[0] belongs to the dialog answered while the workbook opened,
 * so a test's first box is at index 1.
 */
using System.Windows.Forms;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelWorkbookForCellMove.Tests
{
    public class MoveTests : WorkbookTest
    {
        private string Selected
        {
            get { return ((Excel.Range)host.Application.Selection).Address; }
        }

        [Fact]
        public void PutFirstMovesTheLastNameFirstAndTheSplitButtonRepeatsIt()
        {
            Select(Put(1, 1, "a", "b", "c", "d"));
            // Before any item has been chosen, the split button's main click leaves A1:D1 as it
            // was.
            ribbon.btnCellsMove.PerformClick();
            Assert.Equal(new[] { "a", "b", "c", "d" }, Values(1, 1, 4));
            ribbon.btnPutFirst.PerformClick();
            Assert.Equal(new[] { "d", "a", "b", "c" }, Values(1, 1, 4));
            // After PutFirst, the main click repeats it, so d,a,b,c becomes c,d,a,b.
            ribbon.btnCellsMove.PerformClick();
            Assert.Equal(new[] { "c", "d", "a", "b" }, Values(1, 1, 4));
            // E1 is empty, so this five-cell selection is refused. The queued OK closes the
            // warning and the row keeps its values.
            Select(Cells(1, 1, 1, 5));
            Answer(Press(DialogResult.OK));
            ribbon.btnPutFirst.PerformClick();
            Assert.Equal("执行该操作时，所选区域内不能含有空白单元格！", messages[1]);
            Assert.Equal(new[] { "c", "d", "a", "b" }, Values(1, 1, 4));
        }

        [Fact]
        public void ForwardMoveShiftsTheRunOneCellBackAndWrapsRowsInsideTheBlock()
        {
            Put(1, 2, "x", "y");
            // Only B1 is selected, yet the whole run B1:C1 moves one cell back: x goes to A1, y to
            // B1, and C1 is left empty.
            Select(Cells(1, 2, 1, 2));
            ribbon.sbtnForwardMove.PerformClick();
            Assert.Equal(new[] { "x", "y", null }, Values(1, 1, 3));
            Assert.Equal("A1", Selected);
            Put(2, 1, "z");
            Select(Cells(2, 1, 2, 1));
            ribbon.sbtnForwardMove.PerformClick();
            // From the first cell of row 2, the move wraps to I1 (column 9) of row 1, so the block
            // here spans columns A to I.
            Assert.Equal(new[] { "z", null }, new[] { Values(1, 9, 1)[0], Values(2, 1, 1)[0] });
            Select(Cells(1, 3, 1, 3));
            Answer(Press(DialogResult.OK));
            ribbon.sbtnForwardMove.PerformClick();
            Assert.Equal("不能选择空白单元格！", messages[1]);
        }

        [Fact]
        public void BackwardMoveSplitsTheRunOneCellOn()
        {
            Put(1, 2, "x", "y");
            Select(Cells(1, 2, 1, 2));
            ribbon.sbtnBackwardMove.PerformClick();
            // Selecting B1 moves the run x,y one cell on to C1:D1 and empties B1, and the
            // selection follows to C1.
            Assert.Equal(new[] { null, "x", "y" }, Values(1, 2, 3));
            Assert.Equal("C1", Selected);
        }

        [Fact]
        public void MoveToAnEmptyCellBeforeTheRunStaysInsideTheBlockAndChecksEveryCellItWrites()
        {
            Put(1, 4, "p", "q");
            Put(1, 2, "z");
            // The dialogs come in this order: the run (D1), J1 outside the block, OK, a new
            // destination A1, then OK for the warning that B1, which q would take, holds z.
            Answer(Enter("D1"), Enter("J1"), Press(DialogResult.OK), Enter("A1"), Press(DialogResult.OK));
            ribbon.btnForwardMove.PerformClick();
            Assert.Equal("所选单元格应与移动目标在同一个分区！", messages[1]);
            Assert.Equal("移动目标与移动目的地之间存在非空单元格，操作被取消！", messages[2]);
            Assert.Equal(new[] { null, "z", null, "p", "q" }, Values(1, 1, 5));
            // The cast passes a one-element array holding null, which clears B1, rather than a
            // null params array.
            Put(1, 2, (string)null);
            Answer(Enter("D1"), Enter("A1"));
            ribbon.btnForwardMove.PerformClick();
            Assert.Equal(new[] { "p", "q", null, null, null }, Values(1, 1, 5));
        }

        [Fact]
        public void MoveToAnEmptyCellAfterTheRunChecksEveryCellItWrites()
        {
            Put(1, 4, "p", "q");
            Put(1, 7, "z");
            // Choosing E1 takes the run D1:E1. With H1 as the destination, p would land on G1,
            // which holds z, so the move is cancelled.
            Answer(Enter("E1"), Enter("H1"), Press(DialogResult.OK));
            ribbon.btnBackwardMove.PerformClick();
            Assert.Equal("移动目标与移动目的地之间存在非空单元格，操作被取消！", messages[1]);
            Assert.Equal(new[] { "p", "q", null, "z", null }, Values(1, 4, 5));
            Put(1, 7, (string)null);
            Answer(Enter("E1"), Enter("H1"));
            ribbon.btnBackwardMove.PerformClick();
            // p and q land on G1:H1, so here the destination names where the run's last cell goes.
            Assert.Equal(new[] { null, null, null, "p", "q" }, Values(1, 4, 5));
        }

        [Fact]
        public void BetweenPartMoveTakesCellsToAnotherBlockButNotOutsideThem()
        {
            Put(1, 1, "x", "y");
            // The answers are the source A1:B1, then AE1:AF1, which lies in no block, then OK for
            // the warning, then J1:K1, which is accepted.
            Answer(Enter("A1:B1"), Enter("AE1:AF1"), Press(DialogResult.OK), Enter("J1:K1"));
            ribbon.btnBetweenPartMove.PerformClick();
            Assert.Equal("要移动到的目标单元格区域已经超出分区边界！", messages[1]);
            Assert.Equal(new string[] { null, null }, Values(1, 1, 2));
            Assert.Equal(new[] { "x", "y" }, Values(1, 10, 2));
        }
    }
}
