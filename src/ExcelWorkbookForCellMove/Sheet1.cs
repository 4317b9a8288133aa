/*
 * Attaches Sheet1's Startup and Shutdown events to the handlers here; Initialize in the designer
 * half of this partial class calls InternalStartup, which is where the events get wired.
 */
using System;
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelWorkbookForCellMove
{
    public partial class Sheet1
    {
        private void Sheet1_Startup(object sender, System.EventArgs e)
        {
        }

        private void Sheet1_Shutdown(object sender, System.EventArgs e)
        {
        }

        private void InternalStartup()
        {
            this.Shutdown += new System.EventHandler(Sheet1_Shutdown);
            this.Startup += new System.EventHandler(Sheet1_Startup);
        }
    }
}
