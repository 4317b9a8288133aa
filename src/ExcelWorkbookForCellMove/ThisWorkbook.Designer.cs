using System.Collections.Generic;
using Microsoft.Office.Tools.Ribbon;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelWorkbookForCellMove
{
    [Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObject(0)]
    public sealed partial class ThisWorkbook : Microsoft.Office.Tools.Excel.Workbook
    {
        /// <summary>
        /// 宿主交给本宿主项的工作簿
        /// </summary>
        public ThisWorkbook(Excel.Workbook workbook)
            : base(workbook)
        {
            Globals.ThisWorkbook = this;
            Globals.Ribbons = new ThisRibbonCollection(this.RibbonObjects);
        }

        protected override void Initialize()
        {
            this.InternalStartup();
        }
    }

    /// <summary>
    /// 宿主项和功能区的全局访问点
    /// </summary>
    internal sealed partial class Globals
    {
        private Globals()
        {
        }

        internal static ThisWorkbook ThisWorkbook;

        internal static Sheet1 Sheet1;

        internal static Sheet3 Sheet3;

        internal static ThisRibbonCollection Ribbons;
    }

    internal sealed partial class ThisRibbonCollection : RibbonReadOnlyCollection
    {
        internal ThisRibbonCollection(IEnumerable<OfficeRibbon> ribbons)
            : base(ribbons)
        {
        }
    }
}
