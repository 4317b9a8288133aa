/*
 * Controls whether the workbook may be saved: InternalStartup, reached through Initialize in the
 * designer half, attaches a BeforeSave handler, so every save request, with or without the Save As
 * dialog, is cancelled exactly when canCancel is true.
 */
using System;
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelWorkbookForCellMove
{
    public partial class ThisWorkbook
    {
        /// <summary>
        /// 试用版时为 true：取消保存，试用版不能保存工作簿
        /// </summary>
        internal bool canCancel = false;

        private void ThisWorkbook_Startup(object sender, System.EventArgs e)
        {
        }

        private void ThisWorkbook_Shutdown(object sender, System.EventArgs e)
        {
        }

        //保存工作簿之前
        private void ThisWorkbook_BeforeSave(bool SaveAsUI, ref bool Cancel)
        {
            // Cancel is assigned rather than combined, so the outcome depends only on canCancel.
            Cancel = canCancel;
        }

        private void InternalStartup()
        {
            this.BeforeSave += new Excel.WorkbookEvents_BeforeSaveEventHandler(ThisWorkbook_BeforeSave);
            this.Shutdown += new System.EventHandler(ThisWorkbook_Shutdown);
            this.Startup += new System.EventHandler(ThisWorkbook_Startup);
        }
    }
}
