// 替身（stand-in）：Office (VSTO) 运行时的宿主项基类（Microsoft.Office.Tools.Excel）
// 和 StartupObjectAttribute，只含本项目调用的成员。
using System;
using System.Collections.Generic;
using Microsoft.Office.Tools.Ribbon;
using XlInterop = Microsoft.Office.Interop.Excel;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    /// <summary>
    /// 标出宿主项及宿主创建它们的顺序
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index)
        {
            Index = index;
        }

        public int Index { get; private set; }
    }
}

namespace Microsoft.Office.Tools
{
    /// <summary>
    /// 宿主项：宿主调用 Initialize 后引发 Startup，关闭时引发 Shutdown
    /// </summary>
    public abstract class HostItem
    {
        public event EventHandler Startup;

        public event EventHandler Shutdown;

        protected internal virtual void Initialize()
        {
        }

        internal void OnStartup()
        {
            Startup?.Invoke(this, EventArgs.Empty);
        }

        internal void OnShutdown()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Microsoft.Office.Tools.Excel
{
    public abstract class Workbook : HostItem
    {
        protected Workbook(XlInterop.Workbook workbook)
        {
            InnerObject = workbook;
        }

        public XlInterop.Workbook InnerObject { get; private set; }

        public XlInterop.Application Application { get { return InnerObject.Application; } }

        /// <summary>
        /// 宿主为本工作簿创建的功能区
        /// </summary>
        protected internal List<OfficeRibbon> RibbonObjects { get; } = new List<OfficeRibbon>();

        public event XlInterop.WorkbookEvents_BeforeSaveEventHandler BeforeSave;

        /// <summary>
        /// 先引发 BeforeSave；未被取消时标记为已保存（替身不写文件）
        /// </summary>
        public void Save()
        {
            bool cancel = false;
            BeforeSave?.Invoke(false, ref cancel);
            if (!cancel)
            {
                InnerObject.Saved = true;
            }
        }
    }

    public abstract class Worksheet : HostItem
    {
        protected Worksheet(XlInterop.Workbook workbook, string name)
        {
            InnerObject = workbook.Worksheets.Find(s => s.Name == name);
            Range = new RangeIndexer(InnerObject);
        }

        public XlInterop.Worksheet InnerObject { get; private set; }

        public XlInterop.Range Cells { get { return InnerObject.Cells; } }

        /// <summary>
        /// Range[cell1, cell2]：两个单元格围成的矩形
        /// </summary>
        public RangeIndexer Range { get; private set; }
    }

    public sealed class RangeIndexer
    {
        private readonly XlInterop.Worksheet sheet;

        internal RangeIndexer(XlInterop.Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public XlInterop.Range this[object Cell1, object Cell2]
        {
            get
            {
                // Both corners must be Range objects here. A string address such as "A1", which
                // Excel accepts, throws InvalidCastException in this stub.
                XlInterop.Range a = (XlInterop.Range)Cell1, b = (XlInterop.Range)Cell2;
                // The corners are sorted with Min and Max, so, as in Excel, they may be given in
                // either order. For example, (12,30) and (1,1) give rows 1..12 and columns 1..30.
                return new XlInterop.Range(sheet, new List<XlInterop.Area> { new XlInterop.Area(Math.Min(a.Row, b.Row), Math.Min(a.Column, b.Column), Math.Max(a.Row, b.Row), Math.Max(a.Column, b.Column)) });
            }
        }
    }
}
