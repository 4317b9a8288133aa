/*
 * Creates the worksheet's Startup and Shutdown handlers. Both handlers are empty, so
 * InternalStartup does nothing more than attach them to their events.
 */
using System;
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelWorkbookForCellMove
{
    public partial class Sheet2
    {
        private void Sheet2_Startup(object sender, System.EventArgs e)
        {
        }

        private void Sheet2_Shutdown(object sender, System.EventArgs e)
        {
        }

        private void InternalStartup()
        {
            this.Shutdown += new System.EventHandler(Sheet2_Shutdown);
            this.Startup += new System.EventHandler(Sheet2_Startup);
        }
    }
}
