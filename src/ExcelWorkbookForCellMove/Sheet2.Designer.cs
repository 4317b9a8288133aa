using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelWorkbookForCellMove
{
    [Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObject(2)]
    public sealed partial class Sheet2 : Microsoft.Office.Tools.Excel.Worksheet
    {
        /// <summary>
        /// 宿主交给本宿主项的工作簿，本宿主项是其中的 Sheet2
        /// </summary>
        public Sheet2(Excel.Workbook workbook)
            : base(workbook, "Sheet2")
        {
        }

        protected override void Initialize()
        {
            this.InternalStartup();
        }
    }
}
