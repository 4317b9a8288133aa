// 替身（stand-in）：Excel 的 InputBox（Type 8）对话框，让用户输入单元格引用，
// 如 A1、B2:D2、A1:A3,C1、Sheet2!B2；不带工作表名时为活动工作表。
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace ExcelStandIn
{
    public class InputBoxForm : Form
    {
        private readonly Microsoft.Office.Interop.Excel.Application application;
        private readonly TextBox txtReference = new TextBox();

        public InputBoxForm(Microsoft.Office.Interop.Excel.Application application, string prompt, string title)
        {
            this.application = application;
            Text = title;
            ClientSize = new System.Drawing.Size(360, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Label lblPrompt = new Label { Text = prompt, Left = 10, Top = 10, Width = 340, Height = 45 };
            txtReference.SetBounds(10, 60, 340, 20);
            txtReference.Text = ((Range)application.Selection).Address;
            Button btnOK = new Button { Text = "确定", Left = 190, Top = 95, Width = 75 };
            Button btnCancel = new Button { Text = "取消", Left = 275, Top = 95, Width = 75, DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { lblPrompt, txtReference, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// 确定时读出的区域
        /// </summary>
        public Range Result { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Result = Parse(txtReference.Text);
            if (Result == null)
            {
                MessageBox.Show("输入的引用无效。", Text);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private Range Parse(string text)
        {
            Worksheet sheet = null;
            List<Area> areas = new List<Area>();
            foreach (string part in text.Replace("$", "").Split(','))
            {
                // Only A1-style cells or rectangles on a single sheet are accepted; Excel's Type 8
                // box also takes whole rows or columns such as A:A, names and R1C1 references, and
                // lets the user pick the range with the mouse, which this modal text box does not
                // allow.
                Match m = Regex.Match(part.Trim(), @"^(?:'?([^!']+)'?!)?([A-Za-z]{1,3})(\d+)(?::([A-Za-z]{1,3})(\d+))?$");
                if (!m.Success)
                {
                    return null;
                }
                Worksheet partSheet = m.Groups[1].Success
                    ? application.ActiveWorkbook.Worksheets.Find(s => string.Equals(s.Name, m.Groups[1].Value, StringComparison.OrdinalIgnoreCase))
                    : application.ActiveSheet;
                if (partSheet == null || (sheet != null && sheet != partSheet))
                {
                    return null;
                }
                sheet = partSheet;
                int r1 = int.Parse(m.Groups[3].Value), c1 = ColumnNumber(m.Groups[2].Value);
                int r2 = m.Groups[4].Success ? int.Parse(m.Groups[5].Value) : r1;
                int c2 = m.Groups[4].Success ? ColumnNumber(m.Groups[4].Value) : c1;
                Area area = new Area(Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2));
                if (area.R1 < 1 || area.R2 > Worksheet.MaxRows || area.C2 > Worksheet.MaxColumns)
                {
                    return null;
                }
                areas.Add(area);
            }
            return new Range(sheet, areas);
        }

        private static int ColumnNumber(string letters)
        {
            int column = 0;
            foreach (char ch in letters.ToUpperInvariant())
            {
                column = column * 26 + ch - 'A' + 1;
            }
            return column;
        }
    }
}
