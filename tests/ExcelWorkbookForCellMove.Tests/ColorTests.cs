/*
 * Checks the colouring buttons. The colour check box gives each seating block its own fill index
 * and removes it again, and the group-colour button fills cells alike when the digits in their
 * text match. Both tests press ribbon buttons and then read fill indices through Fill.
 */
using System.Linq;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelWorkbookForCellMove.Tests
{
    public class ColorTests : WorkbookTest
    {
        /// <summary>
        /// A cell that GetCell does not return counts as 0. This makes a never-written cell and an
        /// unfilled one compare the same.
        /// </summary>
        private int Fill(int row, int column)
        {
            Excel.Cell cell = Sheet1.GetCell(row, column, false);
            return cell == null ? 0 : cell.ColorIndex;
        }

        [Fact]
        public void EachBlockGetsItsOwnFillAndLosesItAgain()
        {
            ribbon.chkColor.PerformClick();
            // The test expects (1,1), (1,10) and (1,22) to fall in three different blocks. Each
            // should get a distinct index in 33..46, shared with (12,9), (12,21) and (12,30)
            // respectively, while row 13 stays unfilled.
            int[] fills = { Fill(1, 1), Fill(1, 10), Fill(1, 22) };
            Assert.Equal(3, fills.Distinct().Count());
            Assert.All(fills, f => Assert.InRange(f, 33, 46));
            Assert.Equal(fills[0], Fill(12, 9));
            Assert.Equal(fills[1], Fill(12, 21));
            Assert.Equal(fills[2], Fill(12, 30));
            Assert.Equal(0, Fill(13, 1));
            // The second click unchecks the box. Every fill in row 1 must return to 0, while the
            // block borders asserted below are left in place.
            ribbon.chkColor.PerformClick();
            Assert.All(Enumerable.Range(1, 30), c => Assert.Equal(0, Fill(1, c)));
            Assert.Equal(Excel.XlLineStyle.xlDouble, Sheet1.GetCell(12, 30, false).Edges[2]);
            Assert.Equal(Excel.XlLineStyle.xlLineStyleNone, Sheet1.GetCell(5, 5, false).Edges[0]);
        }

        [Fact]
        public void GroupColourFollowsTheDigitsInEachCell()
        {
            // 张三1 in A1 and 王五1 in J1 share the digit 1, so they must match each other and differ
            // from 李四2 in B1. The fill 40 put on C5 beforehand is expected to be cleared.
            Put(1, 1, "张三1", "李四2");
            Put(1, 10, "王五1");
            Cells(5, 3, 5, 3).Interior.ColorIndex = 40;
            ribbon.btnGetGroupColor.PerformClick();
            Assert.Equal(Fill(1, 1), Fill(1, 10));
            Assert.NotEqual(Fill(1, 1), Fill(1, 2));
            Assert.InRange(Fill(1, 1), 33, 46);
            Assert.InRange(Fill(1, 2), 33, 46);
            Assert.Equal(0, Fill(5, 3));
            Assert.Equal(0, Fill(1, 3));
        }
    }
}
