/*
 * Base class for the tests. It opens the workbook in a host, keeps its single ribbon, and answers
 * each modal dialog from a queue that Answer fills. A WinForms timer ticks inside the dialog's own
 * message loop, finds the newest visible modal form, records a message box's text and runs the
 * next queued step on it. A dialog that arrives with no step waiting is cancelled and noted.
 * Dispose closes the host and fails the test if any dialog went unanswered or any step went
 * unused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExcelStandIn;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExcelWorkbookForCellMove.Tests
{
    /// <summary>
    /// 通过替身宿主打开工作簿（试用模式），并用 WinForms 计时器依次回答模态对话框
    /// </summary>
    public abstract class WorkbookTest : IDisposable
    {
        protected readonly ExcelHost host;
        protected readonly RibbonForCellMove ribbon;
        /// <summary>显示过的消息框文字</summary>
        protected readonly List<string> messages = new List<string>();
        /// <summary>
        /// Steps for the coming dialogs, taken one per dialog in the order the dialogs appear.
        /// </summary>
        private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        /// <summary>
        /// The title and last message of each dialog that arrived with no step queued.
        /// </summary>
        private readonly List<string> unanswered = new List<string>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread, and ShowDialog keeps pumping messages, so ticks
        /// still arrive while a dialog blocks the button click.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 50 };
        /// <summary>
        /// The dialog already handled, so a form that stays open over several ticks gets only one
        /// step.
        /// </summary>
        private Form lastForm;

        protected WorkbookTest()
        {
            timer.Tick += Timer_Tick;
            // The timer starts before Open so that dialogs shown while opening are answered too;
            // the queued OK is for the first of them.
            timer.Start();
            Answer(Press(DialogResult.OK));
            host = ExcelHost.Open(typeof(RibbonForCellMove).Assembly);
            // Single throws unless the host loaded exactly one ribbon.
            ribbon = (RibbonForCellMove)host.Ribbons.Single();
        }

        protected Excel.Worksheet Sheet1 { get { return Globals.Sheet1.InnerObject; } }

        /// <summary>排队回答接下来出现的模态对话框，每个对话框一步</summary>
        protected void Answer(params Action<Form>[] steps)
        {
            foreach (Action<Form> step in steps)
            {
                answers.Enqueue(step);
            }
        }

        protected static Action<Form> Press(DialogResult result)
        {
            return form => form.DialogResult = result;
        }

        /// <summary>在对话框的输入框（InputBox 的引用、文件对话框的文件名）中输入后按确认按钮</summary>
        protected static Action<Form> Enter(string text)
        {
            return form =>
            {
                // Exact type checks skip subclasses of TextBox, and a ComboBox counts only when
                // editable. The first match in depth-first order gets the text.
                Control box = Descendants(form).First(c => c.GetType() == typeof(TextBox) || (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown));
                box.Text = text;
                ((Button)form.AcceptButton).PerformClick();
            };
        }

        protected static Action<Form> Click(string buttonText)
        {
            return form => ((Button)Descendants(form).First(c => c is Button && c.Text == buttonText)).PerformClick();
        }

        /// <summary>
        /// Walks the control tree depth first, yielding each control before its children.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Descendants(c))
                {
                    yield return d;
                }
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Forgets the handled form once it is hidden, so the next dialog is handled even if it
            // is the same form shown again.
            if (lastForm != null && !lastForm.Visible)
            {
                lastForm = null;
            }
            // OpenForms keeps opening order, so the last visible modal form is the dialog on top.
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
            if (form == null || form == lastForm)
            {
                return;
            }
            lastForm = form;
            // Message boxes are recognised by a private msgbox_text field; other dialogs add
            // nothing to messages.
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (text != null)
            {
                messages.Add((string)text.GetValue(form));
            }
            if (answers.Count == 0)
            {
                // Cancelling keeps the test from blocking on the dialog. If this form is not a
                // message box, the recorded text is an earlier box's.
                unanswered.Add(form.Text + ": " + messages.LastOrDefault());
                form.DialogResult = DialogResult.Cancel;
                return;
            }
            Action<Form> step = answers.Dequeue();
            // BeginInvoke defers the step until this handler returns, so the step's clicks run in
            // the dialog's message loop rather than inside the tick.
            form.BeginInvoke((Action)(() => step(form)));
        }

        /// <summary>在第 row 行从第 column 列起依次写入</summary>
        protected Excel.Range Put(int row, int column, params string[] names)
        {
            for (int i = 0; i < names.Length; i++)
            {
                Globals.Sheet1.Cells[row, column + i] = names[i];
            }
            // Returns the range of the written cells so it can be passed straight to Select.
            return Cells(row, column, row, column + names.Length - 1);
        }

        protected Excel.Range Cells(int row1, int column1, int row2, int column2)
        {
            return Globals.Sheet1.Range[Globals.Sheet1.Cells[row1, column1], Globals.Sheet1.Cells[row2, column2]];
        }

        protected void Select(Excel.Range range)
        {
            host.Application.Selection = range;
        }

        /// <summary>第 row 行从第 column 列起的值</summary>
        protected string[] Values(int row, int column, int count)
        {
            // An empty cell's Value2 casts to null; a non-string value would make the cast throw.
            return Enumerable.Range(column, count).Select(c => (string)((Excel.Range)Globals.Sheet1.Cells[row, c]).Value2).ToArray();
        }

        public void Dispose()
        {
            // The host closes before the timer is disposed, so a dialog shown while closing is
            // still cancelled and recorded.
            host.Close();
            timer.Dispose();
            Assert.Empty(unanswered);
            Assert.Empty(answers);
        }
    }
}
