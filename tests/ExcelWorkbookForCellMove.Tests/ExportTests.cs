/*
 * Drives the two export buttons with answers queued before each click. Name export writes the
 * selected texts, with their trailing group digits removed, as GB2312 lines to a chosen file.
 * Result export copies every block with its borders into Sheet2 after first refusing a target
 * outside that sheet.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelWorkbookForCellMove.Tests
{
    public class ExportTests : WorkbookTest
    {
        [Fact]
        public void ExportNamesWritesGb2312LinesWithoutGroupDigitsAndTheSplitButtonRepeatsIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Put(1, 1, "张 三1", "李四2", "王五1");
            // A1:D1 takes in the empty D1. The first range is expected to be refused with the
            // empty-cell message, which OK dismisses, before A1:C1 and the file path are given.
            Answer(Enter("A1:D1"), Press(DialogResult.OK), Enter("A1:C1"), Enter(Path.Combine(folder, "names.txt")));
            ribbon.btnExportNames.PerformClick();
            Assert.Equal("选择区域中不能有空单元格！", messages[1]);
            // The inner space of 张 三 survives, and only the digit at the end is dropped.
            Assert.Equal(new[] { "张 三", "李四", "王五" }, File.ReadAllLines(Path.Combine(folder, "names.txt"), Encoding.GetEncoding("GB2312")));
            Answer(Enter("C1"), Enter(Path.Combine(folder, "again.txt")));
            // exportNames, the split button's item, repeats the export with fresh answers. Given
            // just C1, it must write the single name 王五.
            ribbon.exportNames.PerformClick();
            Assert.Equal(new[] { "王五" }, File.ReadAllLines(Path.Combine(folder, "again.txt"), Encoding.GetEncoding("GB2312")));
        }

        [Fact]
        public void ExportResultCopiesEveryBlockWithBordersToSheet2WithoutDigits()
        {
            Put(1, 1, "张三1");
            Put(1, 10, "李四2");
            Put(12, 30, "王五3");
            // A target on Sheet1 is expected to be refused with a message, after which Sheet2!A1
            // is accepted.
            Answer(Enter("Sheet1!A20"), Press(DialogResult.OK), Enter("Sheet2!A1"));
            ribbon.btnExportResult.PerformClick();
            Assert.Equal("你选择的单元格不在Sheet2中。", messages[1]);
            Excel.Worksheet sheet2 = host.Workbook.Worksheets[1];
            Assert.Equal("张三", sheet2.GetCell(1, 1, false).Value);
            Assert.Equal("李四", sheet2.GetCell(1, 10, false).Value);
            Assert.Equal("王五", sheet2.GetCell(12, 30, false).Value);
            Assert.Equal(Excel.XlLineStyle.xlDouble, sheet2.GetCell(12, 30, false).Edges[2]);
            Assert.Equal(Excel.XlLineStyle.xlContinuous, sheet2.GetCell(5, 5, false).Edges[0]);
            // No cell is expected at all in row 13 of Sheet2, which lies outside every block.
            Assert.Null(sheet2.GetCell(13, 1, false));
        }
    }
}
