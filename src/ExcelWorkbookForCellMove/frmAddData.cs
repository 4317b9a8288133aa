/*
 * Collects group rosters from text files: each file picked with the add button is one group,
 * numbered by its place in the list. OK reads every listed file in that order, appends each
 * trimmed non-blank line with its group number to NamesList, and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ExcelWorkbookForCellMove
{
    /// <summary>
    /// 选择小组名单文本文件，每个文件为一个小组
    /// </summary>
    public partial class frmAddData : Form
    {
        /// <summary>
        /// 导入的名单，每个姓名后附所在小组的序号（从1开始）；取消时为空
        /// </summary>
        public List<string> NamesList = new List<string>();

        public frmAddData()
        {
            InitializeComponent();
        }

        //添加名单文件
        private void btnAddFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                lstFiles.Items.AddRange(openFileDialog.FileNames);
            }
        }

        //读取名单（与导出名单相同的GB2312编码），每行一个姓名，忽略空行
        private void btnOK_Click(object sender, EventArgs e)
        {
            int groupNum = 0;
            foreach (string file in lstFiles.Items)
            {
                groupNum++;
                foreach (string line in File.ReadAllLines(file, Encoding.GetEncoding("GB2312")))
                {
                    if (line.Trim() != string.Empty)
                    {
                        // The number is appended with no separator, so a line " X " in the second
                        // file is stored as "X2".
                        NamesList.Add(line.Trim() + groupNum.ToString());
                    }
                }
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
