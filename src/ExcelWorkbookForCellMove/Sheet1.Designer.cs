using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelWorkbookForCellMove
{
    [Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObject(1)]
    public sealed partial class Sheet1 : Microsoft.Office.Tools.Excel.Worksheet
    {
        /// <summary>
        /// 宿主交给本宿主项的工作簿，本宿主项是其中的 Sheet1
        /// </summary>
        public Sheet1(Excel.Workbook workbook)
            : base(workbook, "Sheet1")
        {
            Globals.Sheet1 = this;
        }

        protected override void Initialize()
        {
            this.InternalStartup();
        }
    }
}
