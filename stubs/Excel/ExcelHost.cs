// 替身（stand-in）：Excel 打开工作簿时宿主所做的部分：新建含 Sheet1、Sheet2、Sheet3 的工作簿，
// 载入自定义程序集，按 StartupObject 顺序创建宿主项，创建其中每个功能区，
// 引发 Startup，再引发功能区的 Load。不需要窗口（测试直接使用）。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using XlInterop = Microsoft.Office.Interop.Excel;

namespace ExcelStandIn
{
    public sealed class ExcelHost
    {
        private ExcelHost(Assembly customization)
        {
            Application = new XlInterop.Application();
            Workbook = new XlInterop.Workbook(Application, "Sheet1", "Sheet2", "Sheet3");
            HostItems = customization.GetTypes()
                .Where(t => t.GetCustomAttribute<StartupObjectAttribute>() != null)
                .OrderBy(t => t.GetCustomAttribute<StartupObjectAttribute>().Index)
                .Select(t => (HostItem)Activator.CreateInstance(t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { Workbook }, null))
                .ToList();
            Ribbons = customization.GetTypes()
                .Where(t => typeof(OfficeRibbon).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => (OfficeRibbon)Activator.CreateInstance(t, true))
                .ToList();
            foreach (Microsoft.Office.Tools.Excel.Workbook item in HostItems.OfType<Microsoft.Office.Tools.Excel.Workbook>())
            {
                item.RibbonObjects.AddRange(Ribbons);
            }
        }

        public XlInterop.Application Application { get; private set; }

        public XlInterop.Workbook Workbook { get; private set; }

        public List<HostItem> HostItems { get; private set; }

        public List<OfficeRibbon> Ribbons { get; private set; }

        /// <summary>
        /// 像 Excel 打开工作簿那样载入自定义程序集
        /// </summary>
        public static ExcelHost Open(Assembly customization)
        {
            ExcelHost host = new ExcelHost(customization);
            foreach (HostItem item in host.HostItems)
            {
                item.Initialize();
                item.OnStartup();
            }
            foreach (OfficeRibbon ribbon in host.Ribbons)
            {
                ribbon.OnLoad();
            }
            return host;
        }

        /// <summary>
        /// 关闭工作簿：引发 Shutdown，释放功能区
        /// </summary>
        public void Close()
        {
            foreach (HostItem item in HostItems)
            {
                item.OnShutdown();
            }
            foreach (OfficeRibbon ribbon in Ribbons)
            {
                ribbon.Dispose();
            }
        }
    }
}
