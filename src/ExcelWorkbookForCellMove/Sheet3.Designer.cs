using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelWorkbookForCellMove
{
    [Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObject(3)]
    public sealed partial class Sheet3 : Microsoft.Office.Tools.Excel.Worksheet
    {
        /// <summary>
        /// 宿主交给本宿主项的工作簿，本宿主项是其中的 Sheet3
        /// </summary>
        public Sheet3(Excel.Workbook workbook)
            : base(workbook, "Sheet3")
        {
            Globals.Sheet3 = this;
        }

        protected override void Initialize()
        {
            this.InternalStartup();
        }
    }
}
