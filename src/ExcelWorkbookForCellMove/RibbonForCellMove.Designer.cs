namespace ExcelWorkbookForCellMove
{
    public partial class RibbonForCellMove : Microsoft.Office.Tools.Ribbon.OfficeRibbon
    {
        private System.ComponentModel.IContainer components = null;

        public RibbonForCellMove()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonForCellMove));
            this.MeetSeatArrange = new Microsoft.Office.Tools.Ribbon.RibbonTab();
            this.grpHallLayout = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.txtRows = new Microsoft.Office.Tools.Ribbon.RibbonEditBox();
            this.txtPartCase = new Microsoft.Office.Tools.Ribbon.RibbonEditBox();
            this.chkColor = new Microsoft.Office.Tools.Ribbon.RibbonToggleButton();
            this.grpNameList = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.btnAddData = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.separator2 = new Microsoft.Office.Tools.Ribbon.RibbonSeparator();
            this.sbtnChangeNameSort = new Microsoft.Office.Tools.Ribbon.RibbonSplitButton();
            this.btnLeaderSeat = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.btnRostrumArrange = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.exportNames = new Microsoft.Office.Tools.Ribbon.RibbonSplitButton();
            this.btnExportNames = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.btnExportResult = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.btnGetCopyEdit = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.grpNameMove = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.sbtnForwardMove = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.sbtnBackwardMove = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.btnCellsMove = new Microsoft.Office.Tools.Ribbon.RibbonSplitButton();
            this.btnForwardMove = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.btnBackwardMove = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.btnBetweenPartMove = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.btnPutFirst = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.grpGroupInfo = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.btnGetGroupColor = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.btnCompanySite = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.btnFeatureIntroduction = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.thisSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.OEtimer = new System.Windows.Forms.Timer(this.components);
            this.MeetSeatArrange.SuspendLayout();
            this.grpHallLayout.SuspendLayout();
            this.grpNameList.SuspendLayout();
            this.grpNameMove.SuspendLayout();
            this.grpGroupInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // MeetSeatArrange
            // 
            this.MeetSeatArrange.Groups.Add(this.grpHallLayout);
            this.MeetSeatArrange.Groups.Add(this.grpNameList);
            this.MeetSeatArrange.Groups.Add(this.grpNameMove);
            this.MeetSeatArrange.Groups.Add(this.grpGroupInfo);
            this.MeetSeatArrange.Label = "会场座次安排";
            this.MeetSeatArrange.Name = "MeetSeatArrange";
            // 
            // grpHallLayout
            // 
            this.grpHallLayout.Items.Add(this.txtRows);
            this.grpHallLayout.Items.Add(this.txtPartCase);
            this.grpHallLayout.Items.Add(this.chkColor);
            this.grpHallLayout.Label = "会场、分区信息";
            this.grpHallLayout.Name = "grpHallLayout";
            // 
            // txtRows
            // 
            this.txtRows.Label = "会场总行数：";
            this.txtRows.Name = "txtRows";
            this.txtRows.OfficeImageId = "SpeakByColumns";
            this.txtRows.ScreenTip = "设置会场总行（或排）数";
            this.txtRows.ShowImage = true;
            this.txtRows.SuperTip = "在Sheet3的第一个单元格设置默认值。";
            this.txtRows.Text = "28";
            this.txtRows.TextChanged += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.txtPartCase_TextChanged);
            // 
            // txtPartCase
            // 
            this.txtPartCase.Label = "各分区列数";
            this.txtPartCase.Name = "txtPartCase";
            this.txtPartCase.OfficeImageId = "SpeakByRows";
            this.txtPartCase.ScreenTip = "设置各分区列（或座位）数";
            this.txtPartCase.ShowImage = true;
            this.txtPartCase.SuperTip = "分区设置一般以会场中的过道为准，分别设置左、中、右三个区域（你也可以设置超过3个分区）中每排座位数。设置时，以半角逗号分隔各设置值。       在Sheet3第二行第一个单元格设置默认值。";
            this.txtPartCase.Text = "9,12,9";
            this.txtPartCase.TextChanged += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.txtPartCase_TextChanged);
            // 
            // chkColor
            // 
            this.chkColor.Label = "分区显示不同颜色";
            this.chkColor.Name = "chkColor";
            this.chkColor.OfficeImageId = "AppointmentColorDialog";
            this.chkColor.ShowImage = true;
            this.chkColor.SuperTip = "按照用户设置用不同颜色显示不同分区";
            this.chkColor.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.chkColor_Click);
            // 
            // grpNameList
            // 
            this.grpNameList.Items.Add(this.btnAddData);
            this.grpNameList.Items.Add(this.separator2);
            this.grpNameList.Items.Add(this.sbtnChangeNameSort);
            this.grpNameList.Items.Add(this.exportNames);
            this.grpNameList.Items.Add(this.btnGetCopyEdit);
            this.grpNameList.Label = "名单导入导出、顺序调整";
            this.grpNameList.Name = "grpNameList";
            // 
            // btnAddData
            // 
            this.btnAddData.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnAddData.Label = "导入小组名单";
            this.btnAddData.Name = "btnAddData";
            this.btnAddData.OfficeImageId = "ImportTextFile";
            this.btnAddData.ScreenTip = "从已有文本文件导入小组名单";
            this.btnAddData.ShowImage = true;
            this.btnAddData.SuperTip = "将参会人员名单分组保存到不同的文本文件中，以利以后重用名单，和充分发挥程序的功能。在文本文件中保存名单时应注意，每个姓名需占用一行，单名的两个汉字中间要空一格。";
            this.btnAddData.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btnAddData_Click);
            // 
            // separator2
            // 
            this.separator2.Name = "separator2";
            // 
            // sbtnChangeNameSort
            // 
            this.sbtnChangeNameSort.Items.Add(this.btnLeaderSeat);
            this.sbtnChangeNameSort.Items.Add(this.btnRostrumArrange);
            this.sbtnChangeNameSort.Label = "变更名单顺序";
            this.sbtnChangeNameSort.Name = "sbtnChangeNameSort";
            this.sbtnChangeNameSort.OfficeImageId = "MeetingsWorkspace";
            this.sbtnChangeNameSort.SuperTip = "“变更名单排序”：可以让用户在录入名单时，不用考虑参会人员的座位顺序，只要按照排名的先后顺序录入名单，然后选择这些名单所在的单元格区域，选择相应的排序方法，就可以重新变更名单的排列顺序。";
            this.sbtnChangeNameSort.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.sbtnChangeNameSort_Click);
            // 
            // btnLeaderSeat
            // 
            this.btnLeaderSeat.Label = "先排中间再按左右顺序排列";
            this.btnLeaderSeat.Name = "btnLeaderSeat";
            this.btnLeaderSeat.OfficeImageId = "ScreenNavigatorForward";
            this.btnLeaderSeat.ShowImage = true;
            this.btnLeaderSeat.SuperTip = "先排中间位置，再以中间为准，按照一左一右的顺序，从中间往两边排列位置";
            this.btnLeaderSeat.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btnLeaderSeat_Click);
            // 
            // btnRostrumArrange
            // 
            this.btnRostrumArrange.Label = "先排中间再按右左顺序排列";
            this.btnRostrumArrange.Name = "btnRostrumArrange";
            this.btnRostrumArrange.OfficeImageId = "ScreenNavigatorBack";
            this.btnRostrumArrange.ShowImage = true;
            this.btnRostrumArrange.SuperTip = "先排中间，再以中间为准，按照一右一左的顺序，从中间往两边排列位置";
            this.btnRostrumArrange.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btnRostrumArrange_Click);
            // 
            // exportNames
            // 
            this.exportNames.Items.Add(this.btnExportNames);
            this.exportNames.Items.Add(this.btnExportResult);
            this.exportNames.ItemSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.exportNames.Label = "导出名单";
            this.exportNames.Name = "exportNames";
            this.exportNames.OfficeImageId = "TableConvertToRange";
            this.exportNames.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.exportNames_Click);
            // 
            // btnExportNames
            // 
            this.btnExportNames.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnExportNames.Label = "导出名单到文本文件";
            this.btnExportNames.Name = "btnExportNames";
            this.btnExportNames.OfficeImageId = "ExportTextFile";
            this.btnExportNames.ShowImage = true;
            this.btnExportNames.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btnExportNames_Click);
            // 
            // btnExportResult
            // 
            this.btnExportResult.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnExportResult.Label = "导出名单到结果表(Sheet2)";
            this.btnExportResult.Name = "btnExportResult";
            this.btnExportResult.OfficeImageId = "ViewGridlinesWord";
            this.btnExportResult.ShowImage = true;
            this.btnExportResult.SuperTip = "用户应在Sheet2中预先设定会议信息、座位信息等。";
            this.btnExportResult.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btnExportResult_Click);
            // 
            // btnGetCopyEdit
            // 
            this.btnGetCopyEdit.Label = "生成正版配置文件";
            this.btnGetCopyEdit.Name = "btnGetCopyEdit";
            this.btnGetCopyEdit.OfficeImageId = "ControlToolboxOutlook";
            this.btnGetCopyEdit.ShowImage = true;
            this.btnGetCopyEdit.SuperTip = resources.GetString("btnGetCopyEdit.SuperTip");
            this.btnGetCopyEdit.Visible = false;
            this.btnGetCopyEdit.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btnGetCopyEdit_Click);
            // 
            // grpNameMove
            // 
            this.grpNameMove.Items.Add(this.sbtnForwardMove);
            this.grpNameMove.Items.Add(this.sbtnBackwardMove);
            this.grpNameMove.Items.Add(this.btnCellsMove);
            this.grpNameMove.Label = "名单位置移动";
            this.grpNameMove.Name = "grpNameMove";
            // 
            // sbtnForwardMove
            // 
            this.sbtnForwardMove.Label = "整体前移一个单元格";
            this.sbtnForwardMove.Name = "sbtnForwardMove";
            this.sbtnForwardMove.OfficeImageId = "FillLeft";
            this.sbtnForwardMove.ShowImage = true;
            this.sbtnForwardMove.SuperTip = "在分区内，将一段非空单元格区域整体前移一个单元格。";
            this.sbtnForwardMove.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.sbtnForwardMove_Click);
            // 
            // sbtnBackwardMove
            // 
            this.sbtnBackwardMove.Label = "分割后移一个单元格";
            this.sbtnBackwardMove.Name = "sbtnBackwardMove";
            this.sbtnBackwardMove.OfficeImageId = "FillRight";
            this.sbtnBackwardMove.ShowImage = true;
            this.sbtnBackwardMove.SuperTip = "在分区内，将一段非空单元格区域整体后移一个单元格。还可以选择非空单元格区域当中某个单元格，使其后非空单元格区域整体后移一个单元格，起到分割名单、留空的作用。";
            this.sbtnBackwardMove.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.sbtnBackwardMove_Click);
            // 
            // btnCellsMove
            // 
            this.btnCellsMove.Items.Add(this.btnForwardMove);
            this.btnCellsMove.Items.Add(this.btnBackwardMove);
            this.btnCellsMove.Items.Add(this.btnBetweenPartMove);
            this.btnCellsMove.Items.Add(this.btnPutFirst);
            this.btnCellsMove.Label = "其它移动方式";
            this.btnCellsMove.Name = "btnCellsMove";
            this.btnCellsMove.OfficeImageId = "SmartArtRightToLeft";
            this.btnCellsMove.SuperTip = "可按Ctrl键选择不规则区域。Excel本身不支持不规则区域的复制、粘贴，此是作者开发该程序的目的所在。";
            this.btnCellsMove.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btnCellsMove_Click);
            // 
            // btnForwardMove
            // 
            this.btnForwardMove.Label = "分区内整体前移若干单元格";
            this.btnForwardMove.Name = "btnForwardMove";
            this.btnForwardMove.OfficeImageId = "OutlinePromoteToHeading";
            this.btnForwardMove.ShowImage = true;
            this.btnForwardMove.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btnForwardMove_Click);
            // 
            // btnBackwardMove
            // 
            this.btnBackwardMove.Label = "分区内整体后移若干单元格";
            this.btnBackwardMove.Name = "btnBackwardMove";
            this.btnBackwardMove.OfficeImageId = "OutlineDemoteToBodyText";
            this.btnBackwardMove.ShowImage = true;
            this.btnBackwardMove.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btnBackwardMove_Click);
            // 
            // btnBetweenPartMove
            // 
            this.btnBetweenPartMove.Label = "可跨分区整体移动";
            this.btnBetweenPartMove.Name = "btnBetweenPartMove";
            this.btnBetweenPartMove.OfficeImageId = "RecurrenceEdit";
            this.btnBetweenPartMove.ShowImage = true;
            this.btnBetweenPartMove.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btnBetweenPartMove_Click);
            // 
            // btnPutFirst
            // 
            this.btnPutFirst.Label = "最后单元格内容置首";
            this.btnPutFirst.Name = "btnPutFirst";
            this.btnPutFirst.OfficeImageId = "StartOfDocument";
            this.btnPutFirst.ShowImage = true;
            this.btnPutFirst.SuperTip = "将选择区域内最后一个单元格的内容放到选择区域第一个单元格，第一个单元格内容至倒数第一个单元格内容则依次下移。";
            this.btnPutFirst.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btnPutFirst_Click);
            // 
            // grpGroupInfo
            // 
            this.grpGroupInfo.Items.Add(this.btnGetGroupColor);
            this.grpGroupInfo.Items.Add(this.btnCompanySite);
            this.grpGroupInfo.Items.Add(this.btnFeatureIntroduction);
            this.grpGroupInfo.Label = "分组信息";
            this.grpGroupInfo.Name = "grpGroupInfo";
            // 
            // btnGetGroupColor
            // 
            this.btnGetGroupColor.Label = "分组显示不同颜色";
            this.btnGetGroupColor.Name = "btnGetGroupColor";
            this.btnGetGroupColor.OfficeImageId = "ViewBackToColorView";
            this.btnGetGroupColor.ShowImage = true;
            this.btnGetGroupColor.SuperTip = "显示分组信息，可用来作名单校对。";
            this.btnGetGroupColor.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btnGetGroupColor_Click);
            // 
            // btnCompanySite
            // 
            this.btnCompanySite.Label = "星光文化";
            this.btnCompanySite.Name = "btnCompanySite";
            this.btnCompanySite.OfficeImageId = "ContactWebPage";
            this.btnCompanySite.ShowImage = true;
            this.btnCompanySite.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btnCompanySite_Click);
            // 
            // btnFeatureIntroduction
            // 
            this.btnFeatureIntroduction.Label = "软件功能介绍";
            this.btnFeatureIntroduction.Name = "btnFeatureIntroduction";
            this.btnFeatureIntroduction.OfficeImageId = "ContactWebPage";
            this.btnFeatureIntroduction.ShowImage = true;
            this.btnFeatureIntroduction.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btnFeatureIntroduction_Click);
            // 
            // thisSaveFileDialog
            // 
            this.thisSaveFileDialog.DefaultExt = "txt";
            this.thisSaveFileDialog.Filter = "文本文件|*.txt";
            // 
            // OEtimer
            // 
            this.OEtimer.Tick += new System.EventHandler(this.OEtimer_Tick);
            // 
            // RibbonForCellMove
            // 
            this.Name = "RibbonForCellMove";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.MeetSeatArrange);
            this.Load += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs>(this.RibbonForCellMove_Load);
            this.MeetSeatArrange.ResumeLayout(false);
            this.MeetSeatArrange.PerformLayout();
            this.grpHallLayout.ResumeLayout(false);
            this.grpHallLayout.PerformLayout();
            this.grpNameList.ResumeLayout(false);
            this.grpNameList.PerformLayout();
            this.grpNameMove.ResumeLayout(false);
            this.grpNameMove.PerformLayout();
            this.grpGroupInfo.ResumeLayout(false);
            this.grpGroupInfo.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab MeetSeatArrange;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpHallLayout;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox txtRows;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox txtPartCase;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpNameList;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnLeaderSeat;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnRostrumArrange;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpNameMove;
        private System.Windows.Forms.SaveFileDialog thisSaveFileDialog;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpGroupInfo;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnGetGroupColor;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnGetCopyEdit;
        private System.Windows.Forms.Timer OEtimer;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton chkColor;
        internal Microsoft.Office.Tools.Ribbon.RibbonSplitButton sbtnChangeNameSort;
        internal Microsoft.Office.Tools.Ribbon.RibbonSplitButton exportNames;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnExportNames;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnExportResult;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnAddData;
        internal Microsoft.Office.Tools.Ribbon.RibbonSplitButton btnCellsMove;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnForwardMove;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnBackwardMove;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnBetweenPartMove;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnPutFirst;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton sbtnForwardMove;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton sbtnBackwardMove;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnCompanySite;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnFeatureIntroduction;
    }

    partial class ThisRibbonCollection
    {
        internal RibbonForCellMove RibbonForCellMove
        {
            get { return this.GetRibbon<RibbonForCellMove>(); }
        }
    }
}
