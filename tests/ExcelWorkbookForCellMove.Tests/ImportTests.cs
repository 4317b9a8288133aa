/*
 * Imports name lists from GB2312 text files through the add-data dialog. The tests cover the
 * start-cell mode, the range mode with its overwrite question, and the case where no file is
 * chosen. xUnit builds a new instance for each test, so each one gets its own temporary folder
 * holding g1 and g2.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ExcelWorkbookForCellMove.Tests
{
    public class ImportTests : WorkbookTest
    {
        private readonly string g1, g2;

        public ImportTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            g1 = Path.Combine(folder, "g1.txt");
            g2 = Path.Combine(folder, "g2.txt");
            // g1 has an inner space, padded spaces and blank lines. The expected cells show
            // padding trimmed, the inner space kept, blank lines skipped and each name suffixed
            // with its file's place in the list, so 张 三1 and 李四1 come from g1 and 王五2 from g2.
            File.WriteAllText(g1, "张 三\r\n 李四 \r\n\r\n", Encoding.GetEncoding("GB2312"));
            File.WriteAllText(g2, "王五\n", Encoding.GetEncoding("GB2312"));
        }

        /// <summary>在 frmAddData 中依次添加名单文件，然后确定</summary>
        private void AddFiles(params string[] files)
        {
            foreach (string file in files)
            {
                // Each file uses two answers: the click on the add-file button and the path typed
                // at the prompt that follows.
                Answer(Click("添加名单文件"), Enter(file));
            }
            Answer(Click("确定"));
        }

        [Fact]
        public void StartCellModeFillsFromTheCellAndClearsTheRestOfTheBlock()
        {
            Put(1, 1, "甲");
            Put(1, 5, "旧");
            Put(2, 1, "旧");
            AddFiles(g1, g2);
            // Yes selects start-cell mode with B1 as the start. After the second Yes, A1 keeps 甲,
            // B1..D1 hold the three names, and the old values at E1 and A2 are expected to be
            // gone.
            Answer(Press(DialogResult.Yes), Enter("B1"), Press(DialogResult.Yes));
            ribbon.btnAddData.PerformClick();
            Assert.Equal(new[] { "甲", "张 三1", "李四1", "王五2", null }, Values(1, 1, 5));
            Assert.Null(Values(2, 1, 1)[0]);
        }

        [Fact]
        public void RangeModeFillsTheRangeAndAsksBeforeOverwriting()
        {
            AddFiles(g1, g2);
            // No selects range mode, and J1:L1 holds exactly the three imported names.
            Answer(Press(DialogResult.No), Enter("J1:L1"));
            ribbon.btnAddData.PerformClick();
            Assert.Equal(new[] { "张 三1", "李四1", "王五2" }, Values(1, 10, 3));
            Put(1, 14, "旧");
            AddFiles(g1);
            // M1:O1 already holds 旧 at N1. Answering No to the overwrite question must leave all
            // three cells as they were.
            Answer(Press(DialogResult.No), Enter("M1:O1"), Press(DialogResult.No));
            ribbon.btnAddData.PerformClick();
            Assert.Equal(new[] { null, "旧", null }, Values(1, 13, 3));
        }

        [Fact]
        public void NoFileChosenChangesNothing()
        {
            // Confirming with no file added is expected to show the empty-list message and write
            // nothing in row 1.
            Answer(Click("确定"), Press(DialogResult.OK));
            ribbon.btnAddData.PerformClick();
            Assert.Equal("被导入名单不能为空！", messages[1]);
            Assert.All(Values(1, 1, 30), Assert.Null);
        }
    }
}
