/*
 * Covers the licence-related buttons and helpers. The configuration button writes a resource file
 * into a desktop folder once and refuses a second time, and a workbook reopened afterwards still
 * shows the trial message with txtRows disabled. SKCrypto must round-trip text only under the same
 * key, and the two link buttons must hand both their addresses to the browser log.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using ExcelStandIn;
using Xunit;

namespace ExcelWorkbookForCellMove.Tests
{
    public class LicenceTests : WorkbookTest
    {
        [Fact]
        public void ConfigurationFileIsWrittenOnceAndLeavesTrialMode()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "座位安排配置文件");
            // The folder is removed first so that this click is the one that writes the file.
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            ribbon.btnGetCopyEdit.PerformClick();
            byte[] written = File.ReadAllBytes(Path.Combine(folder, "ou.resource"));
            using (ResourceReader reader = new ResourceReader(new MemoryStream(written)))
            {
                // Exactly two entries must have non-empty string values; what those values contain
                // is not checked.
                Assert.Equal(2, reader.Cast<DictionaryEntry>().Count(entry => ((string)entry.Value).Length > 0));
            }
            Answer(Press(DialogResult.OK));
            ribbon.btnGetCopyEdit.PerformClick();
            Assert.Equal("已经生成了配置信息，操作被取消！", messages[1]);
            // The refused second click must leave the file unchanged byte for byte.
            Assert.Equal(written, File.ReadAllBytes(Path.Combine(folder, "ou.resource")));
            Answer(Press(DialogResult.OK));
            // Opening a second host on the same assembly is expected to add the trial message as
            // messages[2] and to leave its ribbon's txtRows disabled. It is closed at the end.
            ExcelHost reopened = ExcelHost.Open(typeof(RibbonForCellMove).Assembly);
            Assert.StartsWith("你使用的是试用版", messages[2]);
            Assert.False(((RibbonForCellMove)reopened.Ribbons.Single()).txtRows.Enabled);
            reopened.Close();
        }

        [Fact]
        public void SKCryptoGivesTheTextBackOnlyWithTheSameKey()
        {
            string text = "会场座次 Seat 12";
            string encrypted = new MireTia.SKCrypto("first-key").Encrypting(text);
            Assert.Equal(text, new MireTia.SKCrypto("first-key").Decrypting(encrypted));
            string other;
            // Decrypting under another key may throw CryptographicException or return different
            // text. Both cases are treated as failing to recover the text.
            try
            {
                other = new MireTia.SKCrypto("second-key").Decrypting(encrypted);
            }
            catch (CryptographicException)
            {
                other = null;
            }
            Assert.NotEqual(text, other);
        }

        [Fact]
        public void LinkButtonsOpenTheirPagesInTheBrowser()
        {
            string log = Path.GetTempFileName();
            // The test expects the opened addresses to appear as lines in the file named by
            // IEXPLORE_LOG. Because they may arrive after the clicks return, the loop polls for up
            // to 100 × 50 ms = 5 s until two lines are present.
            Environment.SetEnvironmentVariable("IEXPLORE_LOG", log);
            ribbon.btnCompanySite.PerformClick();
            ribbon.btnFeatureIntroduction.PerformClick();
            for (int i = 0; i < 100 && File.ReadAllLines(log).Length < 2; i++)
            {
                Thread.Sleep(50);
            }
            // Sorting the lines makes the comparison independent of the order in which the two
            // pages were opened.
            Assert.Equal(new[] { "http://blog.example/seat-arrangement.html", "http://www.company.example/" }, File.ReadAllLines(log).OrderBy(line => line));
        }
    }
}
