/*
 * Attaches Sheet3's Startup and Shutdown events to the handlers here; Initialize in the designer
 * half of this partial class calls InternalStartup, which is where the events get wired.
 */
using System;
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelWorkbookForCellMove
{
    public partial class Sheet3
    {
        private void Sheet3_Startup(object sender, System.EventArgs e)
        {
        }

        private void Sheet3_Shutdown(object sender, System.EventArgs e)
        {
        }

        private void InternalStartup()
        {
            this.Shutdown += new System.EventHandler(Sheet3_Shutdown);
            this.Startup += new System.EventHandler(Sheet3_Startup);
        }
    }
}
