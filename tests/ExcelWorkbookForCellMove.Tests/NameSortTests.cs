/*
 * Checks the two buttons that reorder a one-row run of names around its middle, for both odd and
 * even counts. It also checks that a selection spanning two rows is refused and leaves the names
 * unchanged.
 */
using Xunit;

namespace ExcelWorkbookForCellMove.Tests
{
    public class NameSortTests : WorkbookTest
    {
        [Fact]
        public void LeaderSeatPutsTheFirstNameInTheMiddleThenLeftAndRight()
        {
            Select(Put(1, 2, "甲", "乙", "丙", "丁", "戊"));
            ribbon.btnLeaderSeat.PerformClick();
            // With five names, 甲 goes to the third cell, 乙 to its left, 丙 to its right, 丁 further
            // left and 戊 further right.
            Assert.Equal(new[] { "丁", "乙", "甲", "丙", "戊" }, Values(1, 2, 5));
            Select(Put(2, 2, "甲", "乙", "丙", "丁"));
            ribbon.btnLeaderSeat.PerformClick();
            // With four names, 甲 takes the second cell, 乙 the third, 丙 the first and 丁 the fourth.
            Assert.Equal(new[] { "丙", "甲", "乙", "丁" }, Values(2, 2, 4));
        }

        [Fact]
        public void RostrumArrangeGoesRightThenLeftAndTheSplitButtonRepeatsIt()
        {
            Select(Put(1, 2, "甲", "乙", "丙", "丁", "戊"));
            ribbon.btnRostrumArrange.PerformClick();
            Assert.Equal(new[] { "戊", "丙", "甲", "乙", "丁" }, Values(1, 2, 5));
            Select(Put(2, 2, "甲", "乙", "丙", "丁"));
            ribbon.sbtnChangeNameSort.PerformClick();
            // The split button repeats the rostrum order. With four names, 甲 takes the third cell,
            // 乙 the second, 丙 the fourth and 丁 the first.
            Assert.Equal(new[] { "丁", "乙", "甲", "丙" }, Values(2, 2, 4));
            Put(3, 2, "子", "丑");
            // B2:C3 spans two rows, so the sort is refused and row 2 keeps 丁,乙.
            Select(Cells(2, 2, 3, 3));
            Answer(Press(System.Windows.Forms.DialogResult.OK));
            ribbon.sbtnChangeNameSort.PerformClick();
            Assert.Equal("该操作不允许用户的选择超过1行！", messages[messages.Count - 1]);
            Assert.Equal(new[] { "丁", "乙" }, Values(2, 2, 2));
        }
    }
}
