#pragma warning disable 1591

namespace Talvabex {
    #region using
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;


    #endregion
    public partial class FormMain : System.Windows.Forms.Form
    {
        #region Windows フォーム デザイナで作成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            // 
            // Column8
            // 
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column9
            // 
            resources.ApplyResources(this.Column9, "Column9");
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // Column10
            // 
            resources.ApplyResources(this.Column10, "Column10");
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column11
            // 
            resources.ApplyResources(this.Column11, "Column11");
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            // 
            // Column12
            // 
            resources.ApplyResources(this.Column12, "Column12");
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            // 
            // Column13
            // 
            resources.ApplyResources(this.Column13, "Column13");
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            // 
            // Column24
            // 
            resources.ApplyResources(this.Column24, "Column24");
            this.Column24.Name = "Column24";
            this.Column24.ReadOnly = true;
            // 
            // Column25
            // 
            resources.ApplyResources(this.Column25, "Column25");
            this.Column25.Name = "Column25";
            this.Column25.ReadOnly = true;
            // 
            // Column26
            // 
            resources.ApplyResources(this.Column26, "Column26");
            this.Column26.Name = "Column26";
            this.Column26.ReadOnly = true;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pictureSendProgress);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pictureExecProgress);
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.TabStop = false;
            // 
            // pictureSendProgress
            // 
            resources.ApplyResources(this.pictureSendProgress, "pictureSendProgress");
            this.pictureSendProgress.BackColor = System.Drawing.Color.White;
            this.pictureSendProgress.Name = "pictureSendProgress";
            this.pictureSendProgress.TabStop = false;
            // 
            // pictureExecProgress
            // 
            resources.ApplyResources(this.pictureExecProgress, "pictureExecProgress");
            this.pictureExecProgress.BackColor = System.Drawing.Color.White;
            this.pictureExecProgress.Name = "pictureExecProgress";
            this.pictureExecProgress.TabStop = false;
            // 
            // contextMenuPrevWave
            // 
            resources.ApplyResources(this.contextMenuPrevWave, "contextMenuPrevWave");
            this.contextMenuPrevWave.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextZoomIn,
            this.contextZoomOut,
            this.toolStripMenuItem1,
            this.contextNextSeq,
            this.contextPrevSeq,
            this.toolStripMenuItem2,
            this.contextNextTrigger,
            this.contextPrevTrigger});
            this.contextMenuPrevWave.Name = "contextMenuStrip1";
            this.contextMenuPrevWave.Opened += new System.EventHandler(this.contextMenuStrip1_Opened);
            // 
            // contextZoomIn
            // 
            resources.ApplyResources(this.contextZoomIn, "contextZoomIn");
            this.contextZoomIn.Name = "contextZoomIn";
            this.contextZoomIn.Click += new System.EventHandler(this.toolButtonZoomIn_Click);
            // 
            // contextZoomOut
            // 
            resources.ApplyResources(this.contextZoomOut, "contextZoomOut");
            this.contextZoomOut.Name = "contextZoomOut";
            this.contextZoomOut.Click += new System.EventHandler(this.toolButtonZoomOut_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // contextNextSeq
            // 
            resources.ApplyResources(this.contextNextSeq, "contextNextSeq");
            this.contextNextSeq.Name = "contextNextSeq";
            this.contextNextSeq.Click += new System.EventHandler(this.contextNextSeq_Click);
            // 
            // contextPrevSeq
            // 
            resources.ApplyResources(this.contextPrevSeq, "contextPrevSeq");
            this.contextPrevSeq.Name = "contextPrevSeq";
            this.contextPrevSeq.Click += new System.EventHandler(this.contextPrevSeq_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // contextNextTrigger
            // 
            resources.ApplyResources(this.contextNextTrigger, "contextNextTrigger");
            this.contextNextTrigger.Name = "contextNextTrigger";
            this.contextNextTrigger.Click += new System.EventHandler(this.contextNextTrigger_Click);
            // 
            // contextPrevTrigger
            // 
            resources.ApplyResources(this.contextPrevTrigger, "contextPrevTrigger");
            this.contextPrevTrigger.Name = "contextPrevTrigger";
            this.contextPrevTrigger.Click += new System.EventHandler(this.contextPrevTrigger_Click);
            // 
            // menu
            // 
            resources.ApplyResources(this.menu, "menu");
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuInstrument,
            this.menuOption,
            this.menuHelp});
            this.menu.Name = "menu";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileNew,
            this.menuFileOpen,
            this.toolStripMenuItem6,
            this.menuFileSaveTestCondition,
            this.menuFileSaveAsTestCondition,
            this.toolStripMenuItem4,
            this.menuFileResultFileOptions,
            this.menuFileSaveAsTestResult,
            this.toolStripMenuItem7,
            this.menuFileRecentFiles,
            this.toolStripMenuItem8,
            this.menuFileExit});
            this.menuFile.Name = "menuFile";
            resources.ApplyResources(this.menuFile, "menuFile");
            // 
            // menuFileNew
            // 
            resources.ApplyResources(this.menuFileNew, "menuFileNew");
            this.menuFileNew.Name = "menuFileNew";
            this.menuFileNew.Click += new System.EventHandler(this.menuFileNew_Click);
            // 
            // menuFileOpen
            // 
            resources.ApplyResources(this.menuFileOpen, "menuFileOpen");
            this.menuFileOpen.Name = "menuFileOpen";
            this.menuFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // menuFileSaveTestCondition
            // 
            resources.ApplyResources(this.menuFileSaveTestCondition, "menuFileSaveTestCondition");
            this.menuFileSaveTestCondition.Name = "menuFileSaveTestCondition";
            this.menuFileSaveTestCondition.Click += new System.EventHandler(this.menuFileSaveTestCondition_Click);
            // 
            // menuFileSaveAsTestCondition
            // 
            resources.ApplyResources(this.menuFileSaveAsTestCondition, "menuFileSaveAsTestCondition");
            this.menuFileSaveAsTestCondition.Name = "menuFileSaveAsTestCondition";
            this.menuFileSaveAsTestCondition.Click += new System.EventHandler(this.menuFileSaveAsTestCondition_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // menuFileResultFileOptions
            // 
            this.menuFileResultFileOptions.Name = "menuFileResultFileOptions";
            resources.ApplyResources(this.menuFileResultFileOptions, "menuFileResultFileOptions");
            this.menuFileResultFileOptions.Click += new System.EventHandler(this.menuFileResultFileOptions_Click);
            // 
            // menuFileSaveAsTestResult
            // 
            resources.ApplyResources(this.menuFileSaveAsTestResult, "menuFileSaveAsTestResult");
            this.menuFileSaveAsTestResult.Name = "menuFileSaveAsTestResult";
            this.menuFileSaveAsTestResult.Click += new System.EventHandler(this.menuFileSaveAsTestResult_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            // 
            // menuFileRecentFiles
            // 
            this.menuFileRecentFiles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileRecentHistory0,
            this.menuFileRecentHistory1,
            this.menuFileRecentHistory2,
            this.menuFileRecentHistory3,
            this.menuFileRecentHistory4,
            this.menuFileRecentHistory5,
            this.menuFileRecentHistory6,
            this.menuFileRecentHistory7,
            this.menuFileRecentHistory8});
            resources.ApplyResources(this.menuFileRecentFiles, "menuFileRecentFiles");
            this.menuFileRecentFiles.Name = "menuFileRecentFiles";
            // 
            // menuFileRecentHistory0
            // 
            this.menuFileRecentHistory0.Name = "menuFileRecentHistory0";
            resources.ApplyResources(this.menuFileRecentHistory0, "menuFileRecentHistory0");
            this.menuFileRecentHistory0.Click += new System.EventHandler(this.menuFileRecentHistory0_Click);
            // 
            // menuFileRecentHistory1
            // 
            this.menuFileRecentHistory1.Name = "menuFileRecentHistory1";
            resources.ApplyResources(this.menuFileRecentHistory1, "menuFileRecentHistory1");
            this.menuFileRecentHistory1.Click += new System.EventHandler(this.menuFileRecentHistory0_Click);
            // 
            // menuFileRecentHistory2
            // 
            this.menuFileRecentHistory2.Name = "menuFileRecentHistory2";
            resources.ApplyResources(this.menuFileRecentHistory2, "menuFileRecentHistory2");
            this.menuFileRecentHistory2.Click += new System.EventHandler(this.menuFileRecentHistory0_Click);
            // 
            // menuFileRecentHistory3
            // 
            this.menuFileRecentHistory3.Name = "menuFileRecentHistory3";
            resources.ApplyResources(this.menuFileRecentHistory3, "menuFileRecentHistory3");
            this.menuFileRecentHistory3.Click += new System.EventHandler(this.menuFileRecentHistory0_Click);
            // 
            // menuFileRecentHistory4
            // 
            this.menuFileRecentHistory4.Name = "menuFileRecentHistory4";
            resources.ApplyResources(this.menuFileRecentHistory4, "menuFileRecentHistory4");
            this.menuFileRecentHistory4.Click += new System.EventHandler(this.menuFileRecentHistory0_Click);
            // 
            // menuFileRecentHistory5
            // 
            this.menuFileRecentHistory5.Name = "menuFileRecentHistory5";
            resources.ApplyResources(this.menuFileRecentHistory5, "menuFileRecentHistory5");
            this.menuFileRecentHistory5.Click += new System.EventHandler(this.menuFileRecentHistory0_Click);
            // 
            // menuFileRecentHistory6
            // 
            this.menuFileRecentHistory6.Name = "menuFileRecentHistory6";
            resources.ApplyResources(this.menuFileRecentHistory6, "menuFileRecentHistory6");
            this.menuFileRecentHistory6.Click += new System.EventHandler(this.menuFileRecentHistory0_Click);
            // 
            // menuFileRecentHistory7
            // 
            this.menuFileRecentHistory7.Name = "menuFileRecentHistory7";
            resources.ApplyResources(this.menuFileRecentHistory7, "menuFileRecentHistory7");
            this.menuFileRecentHistory7.Click += new System.EventHandler(this.menuFileRecentHistory0_Click);
            // 
            // menuFileRecentHistory8
            // 
            this.menuFileRecentHistory8.Name = "menuFileRecentHistory8";
            resources.ApplyResources(this.menuFileRecentHistory8, "menuFileRecentHistory8");
            this.menuFileRecentHistory8.Click += new System.EventHandler(this.menuFileRecentHistory0_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            // 
            // menuFileExit
            // 
            resources.ApplyResources(this.menuFileExit, "menuFileExit");
            this.menuFileExit.Name = "menuFileExit";
            this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditCopy,
            this.menuEditPaste,
            this.menuEditCopyNext,
            this.toolStripMenuItem9,
            this.menuEditClass1,
            this.menuEditClass2,
            this.menuEditClass3,
            this.toolStripMenuItem11,
            this.menuEditZoomIn,
            this.menuEditZoomOut});
            this.menuEdit.Name = "menuEdit";
            resources.ApplyResources(this.menuEdit, "menuEdit");
            this.menuEdit.DropDownOpened += new System.EventHandler(this.menuEdit_DropDownOpened);
            this.menuEdit.Click += new System.EventHandler(this.menuEdit_Click);
            // 
            // menuEditCopy
            // 
            resources.ApplyResources(this.menuEditCopy, "menuEditCopy");
            this.menuEditCopy.Name = "menuEditCopy";
            this.menuEditCopy.Click += new System.EventHandler(this.menuEditCopy_Click);
            // 
            // menuEditPaste
            // 
            resources.ApplyResources(this.menuEditPaste, "menuEditPaste");
            this.menuEditPaste.Name = "menuEditPaste";
            this.menuEditPaste.Click += new System.EventHandler(this.menuEditPaste_Click);
            // 
            // menuEditCopyNext
            // 
            resources.ApplyResources(this.menuEditCopyNext, "menuEditCopyNext");
            this.menuEditCopyNext.Name = "menuEditCopyNext";
            this.menuEditCopyNext.Click += new System.EventHandler(this.menuEditCopyNext_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            // 
            // menuEditClass1
            // 
            this.menuEditClass1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditClass1Level1,
            this.menuEditClass1Level2,
            this.menuEditClass1Level3,
            this.menuEditClass1Level4,
            this.menuEditClass1Level5,
            this.menuEditClass1Level6,
            this.menuEditClass1Level7,
            this.menuEditClass1Level8});
            resources.ApplyResources(this.menuEditClass1, "menuEditClass1");
            this.menuEditClass1.Name = "menuEditClass1";
            // 
            // menuEditClass1Level1
            // 
            this.menuEditClass1Level1.Checked = true;
            this.menuEditClass1Level1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuEditClass1Level1.Name = "menuEditClass1Level1";
            resources.ApplyResources(this.menuEditClass1Level1, "menuEditClass1Level1");
            this.menuEditClass1Level1.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass1Level2
            // 
            this.menuEditClass1Level2.Name = "menuEditClass1Level2";
            resources.ApplyResources(this.menuEditClass1Level2, "menuEditClass1Level2");
            this.menuEditClass1Level2.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass1Level3
            // 
            this.menuEditClass1Level3.Name = "menuEditClass1Level3";
            resources.ApplyResources(this.menuEditClass1Level3, "menuEditClass1Level3");
            this.menuEditClass1Level3.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass1Level4
            // 
            this.menuEditClass1Level4.Name = "menuEditClass1Level4";
            resources.ApplyResources(this.menuEditClass1Level4, "menuEditClass1Level4");
            this.menuEditClass1Level4.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass1Level5
            // 
            this.menuEditClass1Level5.Name = "menuEditClass1Level5";
            resources.ApplyResources(this.menuEditClass1Level5, "menuEditClass1Level5");
            this.menuEditClass1Level5.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass1Level6
            // 
            this.menuEditClass1Level6.Name = "menuEditClass1Level6";
            resources.ApplyResources(this.menuEditClass1Level6, "menuEditClass1Level6");
            this.menuEditClass1Level6.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass1Level7
            // 
            this.menuEditClass1Level7.Name = "menuEditClass1Level7";
            resources.ApplyResources(this.menuEditClass1Level7, "menuEditClass1Level7");
            this.menuEditClass1Level7.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass1Level8
            // 
            this.menuEditClass1Level8.Name = "menuEditClass1Level8";
            resources.ApplyResources(this.menuEditClass1Level8, "menuEditClass1Level8");
            this.menuEditClass1Level8.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass2
            // 
            this.menuEditClass2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditClass2Level1,
            this.menuEditClass2Level2,
            this.menuEditClass2Level3,
            this.menuEditClass2Level4,
            this.menuEditClass2Level5,
            this.menuEditClass2Level6,
            this.menuEditClass2Level7,
            this.menuEditClass2Level8});
            resources.ApplyResources(this.menuEditClass2, "menuEditClass2");
            this.menuEditClass2.Name = "menuEditClass2";
            // 
            // menuEditClass2Level1
            // 
            this.menuEditClass2Level1.Checked = true;
            this.menuEditClass2Level1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuEditClass2Level1.Name = "menuEditClass2Level1";
            resources.ApplyResources(this.menuEditClass2Level1, "menuEditClass2Level1");
            this.menuEditClass2Level1.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass2Level2
            // 
            this.menuEditClass2Level2.Name = "menuEditClass2Level2";
            resources.ApplyResources(this.menuEditClass2Level2, "menuEditClass2Level2");
            this.menuEditClass2Level2.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass2Level3
            // 
            this.menuEditClass2Level3.Name = "menuEditClass2Level3";
            resources.ApplyResources(this.menuEditClass2Level3, "menuEditClass2Level3");
            this.menuEditClass2Level3.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass2Level4
            // 
            this.menuEditClass2Level4.Name = "menuEditClass2Level4";
            resources.ApplyResources(this.menuEditClass2Level4, "menuEditClass2Level4");
            this.menuEditClass2Level4.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass2Level5
            // 
            this.menuEditClass2Level5.Name = "menuEditClass2Level5";
            resources.ApplyResources(this.menuEditClass2Level5, "menuEditClass2Level5");
            this.menuEditClass2Level5.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass2Level6
            // 
            this.menuEditClass2Level6.Name = "menuEditClass2Level6";
            resources.ApplyResources(this.menuEditClass2Level6, "menuEditClass2Level6");
            this.menuEditClass2Level6.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass2Level7
            // 
            this.menuEditClass2Level7.Name = "menuEditClass2Level7";
            resources.ApplyResources(this.menuEditClass2Level7, "menuEditClass2Level7");
            this.menuEditClass2Level7.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass2Level8
            // 
            this.menuEditClass2Level8.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.menuEditClass2Level8.Name = "menuEditClass2Level8";
            resources.ApplyResources(this.menuEditClass2Level8, "menuEditClass2Level8");
            this.menuEditClass2Level8.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass3
            // 
            this.menuEditClass3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditClass3Level1,
            this.menuEditClass3Level2,
            this.menuEditClass3Level3,
            this.menuEditClass3Level4,
            this.menuEditClass3Level5,
            this.menuEditClass3Level6,
            this.menuEditClass3Level7,
            this.menuEditClass3Level8});
            resources.ApplyResources(this.menuEditClass3, "menuEditClass3");
            this.menuEditClass3.Name = "menuEditClass3";
            // 
            // menuEditClass3Level1
            // 
            this.menuEditClass3Level1.Checked = true;
            this.menuEditClass3Level1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuEditClass3Level1.Name = "menuEditClass3Level1";
            resources.ApplyResources(this.menuEditClass3Level1, "menuEditClass3Level1");
            this.menuEditClass3Level1.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass3Level2
            // 
            this.menuEditClass3Level2.Name = "menuEditClass3Level2";
            resources.ApplyResources(this.menuEditClass3Level2, "menuEditClass3Level2");
            this.menuEditClass3Level2.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass3Level3
            // 
            this.menuEditClass3Level3.Name = "menuEditClass3Level3";
            resources.ApplyResources(this.menuEditClass3Level3, "menuEditClass3Level3");
            this.menuEditClass3Level3.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass3Level4
            // 
            this.menuEditClass3Level4.Name = "menuEditClass3Level4";
            resources.ApplyResources(this.menuEditClass3Level4, "menuEditClass3Level4");
            this.menuEditClass3Level4.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass3Level5
            // 
            this.menuEditClass3Level5.Name = "menuEditClass3Level5";
            resources.ApplyResources(this.menuEditClass3Level5, "menuEditClass3Level5");
            this.menuEditClass3Level5.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass3Level6
            // 
            this.menuEditClass3Level6.Name = "menuEditClass3Level6";
            resources.ApplyResources(this.menuEditClass3Level6, "menuEditClass3Level6");
            this.menuEditClass3Level6.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass3Level7
            // 
            this.menuEditClass3Level7.Name = "menuEditClass3Level7";
            resources.ApplyResources(this.menuEditClass3Level7, "menuEditClass3Level7");
            this.menuEditClass3Level7.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // menuEditClass3Level8
            // 
            this.menuEditClass3Level8.Name = "menuEditClass3Level8";
            resources.ApplyResources(this.menuEditClass3Level8, "menuEditClass3Level8");
            this.menuEditClass3Level8.Click += new System.EventHandler(this.menuEditClassLevel_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            // 
            // menuEditZoomIn
            // 
            resources.ApplyResources(this.menuEditZoomIn, "menuEditZoomIn");
            this.menuEditZoomIn.Name = "menuEditZoomIn";
            this.menuEditZoomIn.Click += new System.EventHandler(this.toolButtonZoomIn_Click);
            // 
            // menuEditZoomOut
            // 
            resources.ApplyResources(this.menuEditZoomOut, "menuEditZoomOut");
            this.menuEditZoomOut.Name = "menuEditZoomOut";
            this.menuEditZoomOut.Click += new System.EventHandler(this.toolButtonZoomOut_Click);
            // 
            // menuInstrument
            // 
            this.menuInstrument.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuInstrumentRun,
            this.menuInstrumentStop,
            this.toolStripMenuItem12,
            this.menuInstrumentAbort,
            this.menuInstrumentOutput,
            this.toolStripMenuItem13,
            this.menuInstrumentVoltRange,
            this.menuInstrumentOutputMode,
            this.toolStripMenuItem5,
            this.menuInstrumentSettingLimit,
            this.toolStripMenuItem3,
            this.menuInstrumentAlarmClear,
            this.toolStripMenuItem15,
            this.menuInstrumentIoConfig});
            this.menuInstrument.Name = "menuInstrument";
            resources.ApplyResources(this.menuInstrument, "menuInstrument");
            this.menuInstrument.DropDownOpening += new System.EventHandler(this.menuInstrument_DropDownOpening);
            // 
            // menuInstrumentRun
            // 
            resources.ApplyResources(this.menuInstrumentRun, "menuInstrumentRun");
            this.menuInstrumentRun.Name = "menuInstrumentRun";
            this.menuInstrumentRun.Click += new System.EventHandler(this.menuInstrumentRun_Click);
            // 
            // menuInstrumentStop
            // 
            resources.ApplyResources(this.menuInstrumentStop, "menuInstrumentStop");
            this.menuInstrumentStop.Name = "menuInstrumentStop";
            this.menuInstrumentStop.Click += new System.EventHandler(this.menuInstrumentStop_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
            // 
            // menuInstrumentAbort
            // 
            resources.ApplyResources(this.menuInstrumentAbort, "menuInstrumentAbort");
            this.menuInstrumentAbort.Name = "menuInstrumentAbort";
            this.menuInstrumentAbort.Click += new System.EventHandler(this.menuInstrumentAbort_Click);
            // 
            // menuInstrumentOutput
            // 
            resources.ApplyResources(this.menuInstrumentOutput, "menuInstrumentOutput");
            this.menuInstrumentOutput.Name = "menuInstrumentOutput";
            this.menuInstrumentOutput.Click += new System.EventHandler(this.menuInstrumentOutput_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");
            // 
            // menuInstrumentVoltRange
            // 
            this.menuInstrumentVoltRange.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuInstrumentVoltRangeHigh,
            this.menuInstrumentVoltRangeLow});
            resources.ApplyResources(this.menuInstrumentVoltRange, "menuInstrumentVoltRange");
            this.menuInstrumentVoltRange.Name = "menuInstrumentVoltRange";
            this.menuInstrumentVoltRange.DropDownOpening += new System.EventHandler(this.menuInstrumentVoltRange_DropDownOpening);
            this.menuInstrumentVoltRange.Click += new System.EventHandler(this.menuInstrumentVoltRange_Click);
            // 
            // menuInstrumentVoltRangeHigh
            // 
            this.menuInstrumentVoltRangeHigh.Name = "menuInstrumentVoltRangeHigh";
            resources.ApplyResources(this.menuInstrumentVoltRangeHigh, "menuInstrumentVoltRangeHigh");
            this.menuInstrumentVoltRangeHigh.Click += new System.EventHandler(this.menuInstrumentVoltRangeHigh_Click);
            // 
            // menuInstrumentVoltRangeLow
            // 
            this.menuInstrumentVoltRangeLow.Name = "menuInstrumentVoltRangeLow";
            resources.ApplyResources(this.menuInstrumentVoltRangeLow, "menuInstrumentVoltRangeLow");
            this.menuInstrumentVoltRangeLow.Click += new System.EventHandler(this.menuInstrumentVoltRangeLow_Click);
            // 
            // menuInstrumentOutputMode
            // 
            this.menuInstrumentOutputMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuInstrumentAcMode,
            this.menuInstrumentDcMode,
            this.menuInstrumentAcDcMode});
            this.menuInstrumentOutputMode.Name = "menuInstrumentOutputMode";
            resources.ApplyResources(this.menuInstrumentOutputMode, "menuInstrumentOutputMode");
            // 
            // menuInstrumentAcMode
            // 
            this.menuInstrumentAcMode.Name = "menuInstrumentAcMode";
            resources.ApplyResources(this.menuInstrumentAcMode, "menuInstrumentAcMode");
            this.menuInstrumentAcMode.Click += new System.EventHandler(this.menuInstrumentAcMode_Click);
            // 
            // menuInstrumentDcMode
            // 
            this.menuInstrumentDcMode.Name = "menuInstrumentDcMode";
            resources.ApplyResources(this.menuInstrumentDcMode, "menuInstrumentDcMode");
            this.menuInstrumentDcMode.Click += new System.EventHandler(this.menuInstrumentDcMode_Click);
            // 
            // menuInstrumentAcDcMode
            // 
            this.menuInstrumentAcDcMode.Name = "menuInstrumentAcDcMode";
            resources.ApplyResources(this.menuInstrumentAcDcMode, "menuInstrumentAcDcMode");
            this.menuInstrumentAcDcMode.Click += new System.EventHandler(this.menuInstrumentAcDcMode_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // menuInstrumentSettingLimit
            // 
            this.menuInstrumentSettingLimit.Name = "menuInstrumentSettingLimit";
            resources.ApplyResources(this.menuInstrumentSettingLimit, "menuInstrumentSettingLimit");
            this.menuInstrumentSettingLimit.Click += new System.EventHandler(this.menuInstrumentSettingLimit_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // menuInstrumentAlarmClear
            // 
            this.menuInstrumentAlarmClear.Name = "menuInstrumentAlarmClear";
            resources.ApplyResources(this.menuInstrumentAlarmClear, "menuInstrumentAlarmClear");
            this.menuInstrumentAlarmClear.Click += new System.EventHandler(this.menuInstrumentAlarmClear_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
            // 
            // menuInstrumentIoConfig
            // 
            resources.ApplyResources(this.menuInstrumentIoConfig, "menuInstrumentIoConfig");
            this.menuInstrumentIoConfig.Name = "menuInstrumentIoConfig";
            this.menuInstrumentIoConfig.Click += new System.EventHandler(this.menuInstrumentIoConfig_Click);
            // 
            // menuOption
            // 
            this.menuOption.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOptionFactoryDefault,
            this.toolStripMenuItem16,
            this.menuOptionColor,
            this.toolStripMenuItem10,
            this.menuOptionMessageShow,
            this.toolStripMenuItem19,
            this.menuOptionResponse});
            this.menuOption.Name = "menuOption";
            resources.ApplyResources(this.menuOption, "menuOption");
            // 
            // menuOptionFactoryDefault
            // 
            resources.ApplyResources(this.menuOptionFactoryDefault, "menuOptionFactoryDefault");
            this.menuOptionFactoryDefault.Name = "menuOptionFactoryDefault";
            this.menuOptionFactoryDefault.Click += new System.EventHandler(this.menuOptionFactoryDefault_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            resources.ApplyResources(this.toolStripMenuItem16, "toolStripMenuItem16");
            // 
            // menuOptionColor
            // 
            resources.ApplyResources(this.menuOptionColor, "menuOptionColor");
            this.menuOptionColor.Name = "menuOptionColor";
            this.menuOptionColor.Click += new System.EventHandler(this.menuOptionColor_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            // 
            // menuOptionMessageShow
            // 
            resources.ApplyResources(this.menuOptionMessageShow, "menuOptionMessageShow");
            this.menuOptionMessageShow.Name = "menuOptionMessageShow";
            this.menuOptionMessageShow.Click += new System.EventHandler(this.menuOptionMessageShow_Click);
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            resources.ApplyResources(this.toolStripMenuItem19, "toolStripMenuItem19");
            // 
            // menuOptionResponse
            // 
            resources.ApplyResources(this.menuOptionResponse, "menuOptionResponse");
            this.menuOptionResponse.Name = "menuOptionResponse";
            this.menuOptionResponse.Click += new System.EventHandler(this.menuOptionResponse_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpContentsJ,
            this.menuHelpContentsE,
            this.toolStripMenuItem17,
            this.menuHelpUsersManualJ,
            this.menuHelpUsersManualE,
            this.toolStripMenuItem18,
            this.menuHelpAbout});
            this.menuHelp.Name = "menuHelp";
            resources.ApplyResources(this.menuHelp, "menuHelp");
            // 
            // menuHelpContentsJ
            // 
            resources.ApplyResources(this.menuHelpContentsJ, "menuHelpContentsJ");
            this.menuHelpContentsJ.Name = "menuHelpContentsJ";
            this.menuHelpContentsJ.Click += new System.EventHandler(this.menuHelpContentsJ_Click);
            // 
            // menuHelpContentsE
            // 
            resources.ApplyResources(this.menuHelpContentsE, "menuHelpContentsE");
            this.menuHelpContentsE.Name = "menuHelpContentsE";
            this.menuHelpContentsE.Click += new System.EventHandler(this.menuHelpContentsE_Click);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            resources.ApplyResources(this.toolStripMenuItem17, "toolStripMenuItem17");
            // 
            // menuHelpUsersManualJ
            // 
            resources.ApplyResources(this.menuHelpUsersManualJ, "menuHelpUsersManualJ");
            this.menuHelpUsersManualJ.Name = "menuHelpUsersManualJ";
            this.menuHelpUsersManualJ.Click += new System.EventHandler(this.menuHelpUsersManualJ_Click);
            // 
            // menuHelpUsersManualE
            // 
            resources.ApplyResources(this.menuHelpUsersManualE, "menuHelpUsersManualE");
            this.menuHelpUsersManualE.Name = "menuHelpUsersManualE";
            this.menuHelpUsersManualE.Click += new System.EventHandler(this.menuHelpUsersManualE_Click);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            resources.ApplyResources(this.toolStripMenuItem18, "toolStripMenuItem18");
            // 
            // menuHelpAbout
            // 
            resources.ApplyResources(this.menuHelpAbout, "menuHelpAbout");
            this.menuHelpAbout.Name = "menuHelpAbout";
            this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
            // 
            // toolBar
            // 
            resources.ApplyResources(this.toolBar, "toolBar");
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonOpen,
            this.toolButtonSaveCond,
            this.toolStripSeparator5,
            this.toolButtonRun,
            this.toolButtonStop,
            this.toolButtonPause,
            this.toolStripSeparator6,
            this.toolButtonOutput,
            this.toolStripSeparator7,
            this.toolButtonRange,
            this.toolStripSeparator8,
            this.toolButtonZoomIn,
            this.toolButtonZoomOut,
            this.toolStripSeparator9,
            this.toolButtonAbort,
            this.toolSeparatorAlarmClear,
            this.toolButtonAlarmClear});
            this.toolBar.Name = "toolBar";
            this.toolBar.ShowItemToolTips = false;
            // 
            // toolButtonOpen
            // 
            resources.ApplyResources(this.toolButtonOpen, "toolButtonOpen");
            this.toolButtonOpen.Name = "toolButtonOpen";
            this.toolButtonOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
            // 
            // toolButtonSaveCond
            // 
            resources.ApplyResources(this.toolButtonSaveCond, "toolButtonSaveCond");
            this.toolButtonSaveCond.Name = "toolButtonSaveCond";
            this.toolButtonSaveCond.Click += new System.EventHandler(this.menuFileSaveTestCondition_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // toolButtonRun
            // 
            resources.ApplyResources(this.toolButtonRun, "toolButtonRun");
            this.toolButtonRun.Name = "toolButtonRun";
            this.toolButtonRun.Click += new System.EventHandler(this.menuInstrumentRun_Click);
            // 
            // toolButtonStop
            // 
            resources.ApplyResources(this.toolButtonStop, "toolButtonStop");
            this.toolButtonStop.Name = "toolButtonStop";
            this.toolButtonStop.Click += new System.EventHandler(this.menuInstrumentStop_Click);
            // 
            // toolButtonPause
            // 
            resources.ApplyResources(this.toolButtonPause, "toolButtonPause");
            this.toolButtonPause.Name = "toolButtonPause";
            this.toolButtonPause.Click += new System.EventHandler(this.menuInstrumentPause_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // toolButtonOutput
            // 
            resources.ApplyResources(this.toolButtonOutput, "toolButtonOutput");
            this.toolButtonOutput.Name = "toolButtonOutput";
            this.toolButtonOutput.Click += new System.EventHandler(this.menuInstrumentOutput_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // toolButtonRange
            // 
            resources.ApplyResources(this.toolButtonRange, "toolButtonRange");
            this.toolButtonRange.Name = "toolButtonRange";
            this.toolButtonRange.Click += new System.EventHandler(this.menuInstrumentVoltRange_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // toolButtonZoomIn
            // 
            resources.ApplyResources(this.toolButtonZoomIn, "toolButtonZoomIn");
            this.toolButtonZoomIn.Name = "toolButtonZoomIn";
            this.toolButtonZoomIn.Click += new System.EventHandler(this.toolButtonZoomIn_Click);
            // 
            // toolButtonZoomOut
            // 
            resources.ApplyResources(this.toolButtonZoomOut, "toolButtonZoomOut");
            this.toolButtonZoomOut.Name = "toolButtonZoomOut";
            this.toolButtonZoomOut.Click += new System.EventHandler(this.toolButtonZoomOut_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // toolButtonAbort
            // 
            resources.ApplyResources(this.toolButtonAbort, "toolButtonAbort");
            this.toolButtonAbort.Name = "toolButtonAbort";
            this.toolButtonAbort.Click += new System.EventHandler(this.menuInstrumentAbort_Click);
            // 
            // toolSeparatorAlarmClear
            // 
            this.toolSeparatorAlarmClear.Name = "toolSeparatorAlarmClear";
            resources.ApplyResources(this.toolSeparatorAlarmClear, "toolSeparatorAlarmClear");
            // 
            // toolButtonAlarmClear
            // 
            this.toolButtonAlarmClear.Image = global::Talvabex.Properties.Resources.Alarm;
            resources.ApplyResources(this.toolButtonAlarmClear, "toolButtonAlarmClear");
            this.toolButtonAlarmClear.Name = "toolButtonAlarmClear";
            this.toolButtonAlarmClear.Click += new System.EventHandler(this.menuInstrumentAlarmClear_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // panelLargeBtnBase
            // 
            resources.ApplyResources(this.panelLargeBtnBase, "panelLargeBtnBase");
            this.panelLargeBtnBase.BackColor = System.Drawing.SystemColors.Control;
            this.panelLargeBtnBase.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelLargeBtnBase.Controls.Add(this.labelDsiIt);
            this.panelLargeBtnBase.Controls.Add(this.LargeBtn434);
            this.panelLargeBtnBase.Controls.Add(this.LargeBtn417);
            this.panelLargeBtnBase.Controls.Add(this.LargeBtn429);
            this.panelLargeBtnBase.Controls.Add(this.LargeBtn428);
            this.panelLargeBtnBase.Controls.Add(this.LargeBtn427);
            this.panelLargeBtnBase.Controls.Add(this.LargeBtn414);
            this.panelLargeBtnBase.Controls.Add(this.LargeBtn413);
            this.panelLargeBtnBase.Controls.Add(this.LargeBtn411);
            this.panelLargeBtnBase.Name = "panelLargeBtnBase";
            // 
            // labelDsiIt
            // 
            resources.ApplyResources(this.labelDsiIt, "labelDsiIt");
            this.labelDsiIt.BackColor = System.Drawing.Color.Transparent;
            this.labelDsiIt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.labelDsiIt.Name = "labelDsiIt";
            // 
            // LargeBtn434
            // 
            resources.ApplyResources(this.LargeBtn434, "LargeBtn434");
            this.LargeBtn434.ImageList = this.imageLargeBtn;
            this.LargeBtn434.Name = "LargeBtn434";
            this.LargeBtn434.UseVisualStyleBackColor = true;
            this.LargeBtn434.MouseLeave += new System.EventHandler(this.LargeBtn_MouseLeave);
            this.LargeBtn434.Click += new System.EventHandler(this.largeBtn_Click);
            // 
            // imageLargeBtn
            // 
            this.imageLargeBtn.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageLargeBtn.ImageStream")));
            this.imageLargeBtn.TransparentColor = System.Drawing.Color.Magenta;
            this.imageLargeBtn.Images.SetKeyName(0, "4_11.bmp");
            this.imageLargeBtn.Images.SetKeyName(1, "4_13.bmp");
            this.imageLargeBtn.Images.SetKeyName(2, "4_14.bmp");
            this.imageLargeBtn.Images.SetKeyName(3, "4_17.bmp");
            this.imageLargeBtn.Images.SetKeyName(4, "4_27.bmp");
            this.imageLargeBtn.Images.SetKeyName(5, "4_28.bmp");
            this.imageLargeBtn.Images.SetKeyName(6, "4_29.bmp");
            // 
            // LargeBtn417
            // 
            resources.ApplyResources(this.LargeBtn417, "LargeBtn417");
            this.LargeBtn417.ImageList = this.imageLargeBtn;
            this.LargeBtn417.Name = "LargeBtn417";
            this.LargeBtn417.UseVisualStyleBackColor = true;
            this.LargeBtn417.MouseLeave += new System.EventHandler(this.LargeBtn_MouseLeave);
            this.LargeBtn417.Click += new System.EventHandler(this.largeBtn_Click);
            // 
            // LargeBtn429
            // 
            resources.ApplyResources(this.LargeBtn429, "LargeBtn429");
            this.LargeBtn429.ImageList = this.imageLargeBtn;
            this.LargeBtn429.Name = "LargeBtn429";
            this.LargeBtn429.UseVisualStyleBackColor = true;
            this.LargeBtn429.MouseLeave += new System.EventHandler(this.LargeBtn_MouseLeave);
            this.LargeBtn429.Click += new System.EventHandler(this.largeBtn_Click);
            // 
            // LargeBtn428
            // 
            resources.ApplyResources(this.LargeBtn428, "LargeBtn428");
            this.LargeBtn428.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LargeBtn428.ImageList = this.imageLargeBtn;
            this.LargeBtn428.Name = "LargeBtn428";
            this.LargeBtn428.UseVisualStyleBackColor = true;
            this.LargeBtn428.MouseLeave += new System.EventHandler(this.LargeBtn_MouseLeave);
            this.LargeBtn428.Click += new System.EventHandler(this.largeBtn_Click);
            // 
            // LargeBtn427
            // 
            resources.ApplyResources(this.LargeBtn427, "LargeBtn427");
            this.LargeBtn427.ImageList = this.imageLargeBtn;
            this.LargeBtn427.Name = "LargeBtn427";
            this.LargeBtn427.UseVisualStyleBackColor = true;
            this.LargeBtn427.MouseLeave += new System.EventHandler(this.LargeBtn_MouseLeave);
            this.LargeBtn427.Click += new System.EventHandler(this.largeBtn_Click);
            // 
            // LargeBtn414
            // 
            resources.ApplyResources(this.LargeBtn414, "LargeBtn414");
            this.LargeBtn414.ImageList = this.imageLargeBtn;
            this.LargeBtn414.Name = "LargeBtn414";
            this.LargeBtn414.UseVisualStyleBackColor = true;
            this.LargeBtn414.MouseLeave += new System.EventHandler(this.LargeBtn_MouseLeave);
            this.LargeBtn414.Click += new System.EventHandler(this.largeBtn_Click);
            // 
            // LargeBtn413
            // 
            resources.ApplyResources(this.LargeBtn413, "LargeBtn413");
            this.LargeBtn413.ImageList = this.imageLargeBtn;
            this.LargeBtn413.Name = "LargeBtn413";
            this.LargeBtn413.UseVisualStyleBackColor = true;
            this.LargeBtn413.MouseLeave += new System.EventHandler(this.LargeBtn_MouseLeave);
            this.LargeBtn413.Click += new System.EventHandler(this.largeBtn_Click);
            // 
            // LargeBtn411
            // 
            resources.ApplyResources(this.LargeBtn411, "LargeBtn411");
            this.LargeBtn411.Checked = true;
            this.LargeBtn411.ImageList = this.imageLargeBtn;
            this.LargeBtn411.Name = "LargeBtn411";
            this.LargeBtn411.TabStop = true;
            this.LargeBtn411.UseVisualStyleBackColor = true;
            this.LargeBtn411.MouseLeave += new System.EventHandler(this.LargeBtn_MouseLeave);
            this.LargeBtn411.Click += new System.EventHandler(this.largeBtn_Click);
            // 
            // tabSeq
            // 
            this.tabSeq.Controls.Add(this.IecSeq1);
            this.tabSeq.Controls.Add(this.IecSeq2);
            this.tabSeq.Controls.Add(this.IecSeq3);
            this.tabSeq.Controls.Add(this.IecSeq4);
            this.tabSeq.Controls.Add(this.IecSeq5);
            this.tabSeq.Controls.Add(this.IecSeq6);
            this.tabSeq.Controls.Add(this.IecSeq7);
            this.tabSeq.Controls.Add(this.IecSeq8);
            this.tabSeq.Controls.Add(this.IecSeq9);
            this.tabSeq.Controls.Add(this.IecSeq10);
            resources.ApplyResources(this.tabSeq, "tabSeq");
            this.tabSeq.ImageList = this.imageSeqColor;
            this.tabSeq.Name = "tabSeq";
            this.tabSeq.SelectedIndex = 0;
            this.tabSeq.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabSeq_Selected);
            this.tabSeq.Resize += new System.EventHandler(this.tabSeq_Resize);
            this.tabSeq.SelectedIndexChanged += new System.EventHandler(this.tabSeq_SelectedIndexChanged);
            // 
            // IecSeq1
            // 
            this.IecSeq1.Controls.Add(this.panel417Seq1);
            this.IecSeq1.Controls.Add(this.panel413Seq1);
            this.IecSeq1.Controls.Add(this.panel411Seq1);
            this.IecSeq1.Controls.Add(this.panel429Seq1);
            this.IecSeq1.Controls.Add(this.panel434Seq1);
            this.IecSeq1.Controls.Add(this.panel428Seq1);
            this.IecSeq1.Controls.Add(this.panel427Seq1);
            this.IecSeq1.Controls.Add(this.panel414Seq1);
            resources.ApplyResources(this.IecSeq1, "IecSeq1");
            this.IecSeq1.Name = "IecSeq1";
            this.IecSeq1.UseVisualStyleBackColor = true;
            this.IecSeq1.Paint += new System.Windows.Forms.PaintEventHandler(this.IecSeq1_Paint);
            // 
            // panel417Seq1
            // 
            this.panel417Seq1.BackColor = System.Drawing.Color.Transparent;
            this.panel417Seq1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel417Seq1.Controls.Add(this.panel417Rectifier1P);
            this.panel417Seq1.Controls.Add(this.panel417Rectifier3P);
            this.panel417Seq1.Controls.Add(this.panel417SeqLeft);
            resources.ApplyResources(this.panel417Seq1, "panel417Seq1");
            this.panel417Seq1.Name = "panel417Seq1";
            // 
            // panel417Rectifier1P
            // 
            this.panel417Rectifier1P.Controls.Add(this.combo417Udc1P);
            this.panel417Rectifier1P.Controls.Add(this.label417Udc1P2);
            this.panel417Rectifier1P.Controls.Add(this.label417Udc1P1);
            this.panel417Rectifier1P.Controls.Add(this.combo417Interval1P);
            this.panel417Rectifier1P.Controls.Add(this.label417Interval1P2);
            this.panel417Rectifier1P.Controls.Add(this.combo417Duration1P);
            this.panel417Rectifier1P.Controls.Add(this.label417Duration1P2);
            this.panel417Rectifier1P.Controls.Add(this.combo417Level1P);
            this.panel417Rectifier1P.Controls.Add(this.label417Level1P2);
            this.panel417Rectifier1P.Controls.Add(this.label417Interval1P1);
            this.panel417Rectifier1P.Controls.Add(this.label417Duration1P1);
            this.panel417Rectifier1P.Controls.Add(this.label417Level1P1);
            this.panel417Rectifier1P.Controls.Add(this.picture417Rectifier1P);
            resources.ApplyResources(this.panel417Rectifier1P, "panel417Rectifier1P");
            this.panel417Rectifier1P.Name = "panel417Rectifier1P";
            // 
            // combo417Udc1P
            // 
            this.combo417Udc1P.FormattingEnabled = true;
            resources.ApplyResources(this.combo417Udc1P, "combo417Udc1P");
            this.combo417Udc1P.Name = "combo417Udc1P";
            // 
            // label417Udc1P2
            // 
            resources.ApplyResources(this.label417Udc1P2, "label417Udc1P2");
            this.label417Udc1P2.Name = "label417Udc1P2";
            // 
            // label417Udc1P1
            // 
            resources.ApplyResources(this.label417Udc1P1, "label417Udc1P1");
            this.label417Udc1P1.Name = "label417Udc1P1";
            // 
            // combo417Interval1P
            // 
            this.combo417Interval1P.FormattingEnabled = true;
            resources.ApplyResources(this.combo417Interval1P, "combo417Interval1P");
            this.combo417Interval1P.Name = "combo417Interval1P";
            // 
            // label417Interval1P2
            // 
            resources.ApplyResources(this.label417Interval1P2, "label417Interval1P2");
            this.label417Interval1P2.Name = "label417Interval1P2";
            // 
            // combo417Duration1P
            // 
            this.combo417Duration1P.FormattingEnabled = true;
            resources.ApplyResources(this.combo417Duration1P, "combo417Duration1P");
            this.combo417Duration1P.Name = "combo417Duration1P";
            // 
            // label417Duration1P2
            // 
            resources.ApplyResources(this.label417Duration1P2, "label417Duration1P2");
            this.label417Duration1P2.Name = "label417Duration1P2";
            // 
            // combo417Level1P
            // 
            this.combo417Level1P.FormattingEnabled = true;
            resources.ApplyResources(this.combo417Level1P, "combo417Level1P");
            this.combo417Level1P.Name = "combo417Level1P";
            // 
            // label417Level1P2
            // 
            resources.ApplyResources(this.label417Level1P2, "label417Level1P2");
            this.label417Level1P2.Name = "label417Level1P2";
            // 
            // label417Interval1P1
            // 
            resources.ApplyResources(this.label417Interval1P1, "label417Interval1P1");
            this.label417Interval1P1.Name = "label417Interval1P1";
            // 
            // label417Duration1P1
            // 
            resources.ApplyResources(this.label417Duration1P1, "label417Duration1P1");
            this.label417Duration1P1.Name = "label417Duration1P1";
            // 
            // label417Level1P1
            // 
            resources.ApplyResources(this.label417Level1P1, "label417Level1P1");
            this.label417Level1P1.Name = "label417Level1P1";
            // 
            // picture417Rectifier1P
            // 
            this.picture417Rectifier1P.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.picture417Rectifier1P, "picture417Rectifier1P");
            this.picture417Rectifier1P.Name = "picture417Rectifier1P";
            this.picture417Rectifier1P.TabStop = false;
            this.picture417Rectifier1P.Paint += new System.Windows.Forms.PaintEventHandler(this.picture417_1P_Paint);
            // 
            // panel417Rectifier3P
            // 
            this.panel417Rectifier3P.Controls.Add(this.combo417Interval3P);
            this.panel417Rectifier3P.Controls.Add(this.label417Interval3P2);
            this.panel417Rectifier3P.Controls.Add(this.combo417Duration3P);
            this.panel417Rectifier3P.Controls.Add(this.label417Duration3P2);
            this.panel417Rectifier3P.Controls.Add(this.combo417Level3P);
            this.panel417Rectifier3P.Controls.Add(this.label417Interval3P1);
            this.panel417Rectifier3P.Controls.Add(this.label417Duration3P1);
            this.panel417Rectifier3P.Controls.Add(this.label417Level3P2);
            this.panel417Rectifier3P.Controls.Add(this.combo417Udc3P);
            this.panel417Rectifier3P.Controls.Add(this.label417Level3P1);
            this.panel417Rectifier3P.Controls.Add(this.label417Udc3P2);
            this.panel417Rectifier3P.Controls.Add(this.label417Udc3P1);
            this.panel417Rectifier3P.Controls.Add(this.picture417Rectifier3P);
            resources.ApplyResources(this.panel417Rectifier3P, "panel417Rectifier3P");
            this.panel417Rectifier3P.Name = "panel417Rectifier3P";
            // 
            // combo417Interval3P
            // 
            this.combo417Interval3P.FormattingEnabled = true;
            resources.ApplyResources(this.combo417Interval3P, "combo417Interval3P");
            this.combo417Interval3P.Name = "combo417Interval3P";
            // 
            // label417Interval3P2
            // 
            resources.ApplyResources(this.label417Interval3P2, "label417Interval3P2");
            this.label417Interval3P2.Name = "label417Interval3P2";
            // 
            // combo417Duration3P
            // 
            this.combo417Duration3P.FormattingEnabled = true;
            resources.ApplyResources(this.combo417Duration3P, "combo417Duration3P");
            this.combo417Duration3P.Name = "combo417Duration3P";
            // 
            // label417Duration3P2
            // 
            resources.ApplyResources(this.label417Duration3P2, "label417Duration3P2");
            this.label417Duration3P2.Name = "label417Duration3P2";
            // 
            // combo417Level3P
            // 
            this.combo417Level3P.FormattingEnabled = true;
            resources.ApplyResources(this.combo417Level3P, "combo417Level3P");
            this.combo417Level3P.Name = "combo417Level3P";
            // 
            // label417Interval3P1
            // 
            resources.ApplyResources(this.label417Interval3P1, "label417Interval3P1");
            this.label417Interval3P1.Name = "label417Interval3P1";
            // 
            // label417Duration3P1
            // 
            resources.ApplyResources(this.label417Duration3P1, "label417Duration3P1");
            this.label417Duration3P1.Name = "label417Duration3P1";
            // 
            // label417Level3P2
            // 
            resources.ApplyResources(this.label417Level3P2, "label417Level3P2");
            this.label417Level3P2.Name = "label417Level3P2";
            // 
            // combo417Udc3P
            // 
            this.combo417Udc3P.FormattingEnabled = true;
            resources.ApplyResources(this.combo417Udc3P, "combo417Udc3P");
            this.combo417Udc3P.Name = "combo417Udc3P";
            // 
            // label417Level3P1
            // 
            resources.ApplyResources(this.label417Level3P1, "label417Level3P1");
            this.label417Level3P1.Name = "label417Level3P1";
            // 
            // label417Udc3P2
            // 
            resources.ApplyResources(this.label417Udc3P2, "label417Udc3P2");
            this.label417Udc3P2.Name = "label417Udc3P2";
            // 
            // label417Udc3P1
            // 
            resources.ApplyResources(this.label417Udc3P1, "label417Udc3P1");
            this.label417Udc3P1.Name = "label417Udc3P1";
            // 
            // picture417Rectifier3P
            // 
            this.picture417Rectifier3P.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.picture417Rectifier3P, "picture417Rectifier3P");
            this.picture417Rectifier3P.Name = "picture417Rectifier3P";
            this.picture417Rectifier3P.TabStop = false;
            this.picture417Rectifier3P.Paint += new System.Windows.Forms.PaintEventHandler(this.picture417_3P_Paint);
            // 
            // panel417SeqLeft
            // 
            this.panel417SeqLeft.Controls.Add(this.radio417Rectifier3P);
            this.panel417SeqLeft.Controls.Add(this.radio417Rectifier1P);
            this.panel417SeqLeft.Controls.Add(this.combo417Repeat);
            this.panel417SeqLeft.Controls.Add(this.label417Repeat);
            this.panel417SeqLeft.Controls.Add(this.group417Trigger);
            resources.ApplyResources(this.panel417SeqLeft, "panel417SeqLeft");
            this.panel417SeqLeft.Name = "panel417SeqLeft";
            // 
            // radio417Rectifier3P
            // 
            resources.ApplyResources(this.radio417Rectifier3P, "radio417Rectifier3P");
            this.radio417Rectifier3P.Name = "radio417Rectifier3P";
            this.radio417Rectifier3P.TabStop = true;
            this.radio417Rectifier3P.UseVisualStyleBackColor = true;
            this.radio417Rectifier3P.Click += new System.EventHandler(this.radio417_Click);
            // 
            // radio417Rectifier1P
            // 
            resources.ApplyResources(this.radio417Rectifier1P, "radio417Rectifier1P");
            this.radio417Rectifier1P.Checked = true;
            this.radio417Rectifier1P.Name = "radio417Rectifier1P";
            this.radio417Rectifier1P.TabStop = true;
            this.radio417Rectifier1P.UseVisualStyleBackColor = true;
            this.radio417Rectifier1P.Click += new System.EventHandler(this.radio417_Click);
            // 
            // combo417Repeat
            // 
            this.combo417Repeat.FormattingEnabled = true;
            resources.ApplyResources(this.combo417Repeat, "combo417Repeat");
            this.combo417Repeat.Name = "combo417Repeat";
            // 
            // label417Repeat
            // 
            resources.ApplyResources(this.label417Repeat, "label417Repeat");
            this.label417Repeat.Name = "label417Repeat";
            // 
            // group417Trigger
            // 
            this.group417Trigger.Controls.Add(this.check417Trigger4Seq1);
            this.group417Trigger.Controls.Add(this.check417Trigger3Seq1);
            this.group417Trigger.Controls.Add(this.check417Trigger2Seq1);
            this.group417Trigger.Controls.Add(this.check417Trigger1Seq1);
            resources.ApplyResources(this.group417Trigger, "group417Trigger");
            this.group417Trigger.Name = "group417Trigger";
            this.group417Trigger.TabStop = false;
            // 
            // check417Trigger4Seq1
            // 
            resources.ApplyResources(this.check417Trigger4Seq1, "check417Trigger4Seq1");
            this.check417Trigger4Seq1.Name = "check417Trigger4Seq1";
            this.check417Trigger4Seq1.UseVisualStyleBackColor = true;
            this.check417Trigger4Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // check417Trigger3Seq1
            // 
            resources.ApplyResources(this.check417Trigger3Seq1, "check417Trigger3Seq1");
            this.check417Trigger3Seq1.Name = "check417Trigger3Seq1";
            this.check417Trigger3Seq1.UseVisualStyleBackColor = true;
            this.check417Trigger3Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // check417Trigger2Seq1
            // 
            resources.ApplyResources(this.check417Trigger2Seq1, "check417Trigger2Seq1");
            this.check417Trigger2Seq1.Name = "check417Trigger2Seq1";
            this.check417Trigger2Seq1.UseVisualStyleBackColor = true;
            this.check417Trigger2Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // check417Trigger1Seq1
            // 
            resources.ApplyResources(this.check417Trigger1Seq1, "check417Trigger1Seq1");
            this.check417Trigger1Seq1.Name = "check417Trigger1Seq1";
            this.check417Trigger1Seq1.UseVisualStyleBackColor = true;
            this.check417Trigger1Seq1.Click += new System.EventHandler(this.checkTrigger_Click);
            // 
            // panel413Seq1
            // 
            this.panel413Seq1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel413Seq1.Controls.Add(this.panel413Flat);
            this.panel413Seq1.Controls.Add(this.panel413MeisterCurve);
            this.panel413Seq1.Controls.Add(this.panel413Swing);
            this.panel413Seq1.Controls.Add(this.panel413Sweep);
            this.panel413Seq1.Controls.Add(this.panel413OddNonMultiple);
            this.panel413Seq1.Controls.Add(this.panel413EvenHarmonics);
            this.panel413Seq1.Controls.Add(this.panel413InterHarmonics);
            this.panel413Seq1.Controls.Add(this.panel413OddMultiple);
            this.panel413Seq1.Controls.Add(this.panel413SeqLeft);
            resources.ApplyResources(this.panel413Seq1, "panel413Seq1");
            this.panel413Seq1.Name = "panel413Seq1";
            // 
            // panel413Flat
            // 
            this.panel413Flat.Controls.Add(this.combo413FlatDuration);
            this.panel413Flat.Controls.Add(this.label413FlatHmsDuration);
            this.panel413Flat.Controls.Add(this.label413FaltDuration);
            this.panel413Flat.Controls.Add(this.combo413FlatInterval);
            this.panel413Flat.Controls.Add(this.label413FlatHmsInterval);
            this.panel413Flat.Controls.Add(this.label413FlatInterval);
            this.panel413Flat.Controls.Add(this.combo413FlatUT);
            this.panel413Flat.Controls.Add(this.label413FlatUT1);
            this.panel413Flat.Controls.Add(this.label413FlatUT2);
            this.panel413Flat.Controls.Add(this.picture413Flat);
            resources.ApplyResources(this.panel413Flat, "panel413Flat");
            this.panel413Flat.Name = "panel413Flat";
            // 
            // combo413FlatDuration
            // 
            this.combo413FlatDuration.FormattingEnabled = true;
            resources.ApplyResources(this.combo413FlatDuration, "combo413FlatDuration");
            this.combo413FlatDuration.Name = "combo413FlatDuration";
            // 
            // label413FlatHmsDuration
            // 
            resources.ApplyResources(this.label413FlatHmsDuration, "label413FlatHmsDuration");
            this.label413FlatHmsDuration.Name = "label413FlatHmsDuration";
            // 
            // label413FaltDuration
            // 
            resources.ApplyResources(this.label413FaltDuration, "label413FaltDuration");
            this.label413FaltDuration.Name = "label413FaltDuration";
            // 
            // combo413FlatInterval
            // 
            this.combo413FlatInterval.FormattingEnabled = true;
            resources.ApplyResources(this.combo413FlatInterval, "combo413FlatInterval");
            this.combo413FlatInterval.Name = "combo413FlatInterval";
            // 
            // label413FlatHmsInterval
            // 
            resources.ApplyResources(this.label413FlatHmsInterval, "label413FlatHmsInterval");
            this.label413FlatHmsInterval.Name = "label413FlatHmsInterval";
            // 
            // label413FlatInterval
            // 
            resources.ApplyResources(this.label413FlatInterval, "label413FlatInterval");
            this.label413FlatInterval.Name = "label413FlatInterval";
            // 
            // combo413FlatUT
            // 
            this.combo413FlatUT.FormattingEnabled = true;
            resources.ApplyResources(this.combo413FlatUT, "combo413FlatUT");
            this.combo413FlatUT.Name = "combo413FlatUT";
            // 
            // label413FlatUT1
            // 
            resources.ApplyResources(this.label413FlatUT1, "label413FlatUT1");
            this.label413FlatUT1.ImageList = this.imageSqrt2;
            this.label413FlatUT1.Name = "label413FlatUT1";
            // 
            // imageSqrt2
            // 
            this.imageSqrt2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageSqrt2.ImageStream")));
            this.imageSqrt2.TransparentColor = System.Drawing.Color.Magenta;
            this.imageSqrt2.Images.SetKeyName(0, "sqrt2.bmp");
            // 
            // label413FlatUT2
            // 
            resources.ApplyResources(this.label413FlatUT2, "label413FlatUT2");
            this.label413FlatUT2.ImageList = this.imageSqrt2;
            this.label413FlatUT2.Name = "label413FlatUT2";
            // 
            // picture413Flat
            // 
            this.picture413Flat.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.picture413Flat, "picture413Flat");
            this.picture413Flat.Name = "picture413Flat";
            this.picture413Flat.TabStop = false;
            this.picture413Flat.Paint += new System.Windows.Forms.PaintEventHandler(this.picture413_Flat_Paint);
            // 
            // panel413MeisterCurve
            // 
            this.panel413MeisterCurve.Controls.Add(this.label413MeisterCurve2);
            this.panel413MeisterCurve.Controls.Add(this.dataGrid413MeisterCurve);
            this.panel413MeisterCurve.Controls.Add(this.picture413MeisterCurve);
            resources.ApplyResources(this.panel413MeisterCurve, "panel413MeisterCurve");
            this.panel413MeisterCurve.Name = "panel413MeisterCurve";
            // 
            // label413MeisterCurve2
            // 
            resources.ApplyResources(this.label413MeisterCurve2, "label413MeisterCurve2");
            this.label413MeisterCurve2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.label413MeisterCurve2.Name = "label413MeisterCurve2";
            // 
            // dataGrid413MeisterCurve
            // 
            this.dataGrid413MeisterCurve.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid413MeisterCurve.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGrid413MeisterCurve.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid413MeisterCurve.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn5,
            this.dataGridViewTextBoxColumn19,
            this.dataGridViewTextBoxColumn20,
            this.dataGridViewTextBoxColumn21,
            this.dataGridViewTextBoxColumn22});
            this.dataGrid413MeisterCurve.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            resources.ApplyResources(this.dataGrid413MeisterCurve, "dataGrid413MeisterCurve");
            this.dataGrid413MeisterCurve.Name = "dataGrid413MeisterCurve";
            this.dataGrid413MeisterCurve.RowHeadersVisible = false;
            this.dataGrid413MeisterCurve.RowTemplate.Height = 21;
            this.dataGrid413MeisterCurve.Enter += new System.EventHandler(this.dataGrid413_Enter);
            this.dataGrid413MeisterCurve.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGrid413_RowPrePaint);
            this.dataGrid413MeisterCurve.Leave += new System.EventHandler(this.dataGrid_Leave);
            this.dataGrid413MeisterCurve.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid413_CellClick);
            this.dataGrid413MeisterCurve.CurrentCellChanged += new System.EventHandler(this.dataGrid413_CurrentCellChanged);
            this.dataGrid413MeisterCurve.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGrid413_Paint);
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.NullValue = false;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewCheckBoxColumn5.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewCheckBoxColumn5.FalseValue = "0";
            resources.ApplyResources(this.dataGridViewCheckBoxColumn5, "dataGridViewCheckBoxColumn5");
            this.dataGridViewCheckBoxColumn5.Name = "dataGridViewCheckBoxColumn5";
            this.dataGridViewCheckBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCheckBoxColumn5.TrueValue = "1";
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn19.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewTextBoxColumn19, "dataGridViewTextBoxColumn19");
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            this.dataGridViewTextBoxColumn19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.Format = "N1";
            this.dataGridViewTextBoxColumn20.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.dataGridViewTextBoxColumn20, "dataGridViewTextBoxColumn20");
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.Format = "N1";
            this.dataGridViewTextBoxColumn21.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn21.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.dataGridViewTextBoxColumn21, "dataGridViewTextBoxColumn21");
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        }
        #endregion
    }
}
