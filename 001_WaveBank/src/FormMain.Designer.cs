namespace WaveBank
{
    partial class FormMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainerBase = new System.Windows.Forms.SplitContainer();
            this.gridActList = new System.Windows.Forms.DataGridView();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelIndi = new System.Windows.Forms.Panel();
            this.labelIndiOutput = new System.Windows.Forms.Label();
            this.imageIndi = new System.Windows.Forms.ImageList(this.components);
            this.panelInfo = new System.Windows.Forms.Panel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.tabBank = new System.Windows.Forms.TabControl();
            this.tabPageUa = new System.Windows.Forms.TabPage();
            this.panelFillUa = new System.Windows.Forms.Panel();
            this.pictureBankUa = new System.Windows.Forms.PictureBox();
            this.panelLeftUa = new System.Windows.Forms.Panel();
            this.gridBankDataUa = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageUb = new System.Windows.Forms.TabPage();
            this.panelFillUb = new System.Windows.Forms.Panel();
            this.pictureBankUb = new System.Windows.Forms.PictureBox();
            this.panelLeftUb = new System.Windows.Forms.Panel();
            this.gridBankDataUb = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageUc = new System.Windows.Forms.TabPage();
            this.panelFillUc = new System.Windows.Forms.Panel();
            this.pictureBankUc = new System.Windows.Forms.PictureBox();
            this.panelLeftUc = new System.Windows.Forms.Panel();
            this.gridBankDataUc = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileRecent = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileRecentFile0 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileRecentFile1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileRecentFile2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileRecentFile3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileRecentFile4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileRecentFile5 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileRecentFile6 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileRecentFile7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInstrument = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInstrumentOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuInstrumentVoltRange = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInstrumentVoltRangeHigh = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInstrumentVoltRangeLow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuInstrumentAcMode = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInstrumentAcDcMode = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInstrumentDcMode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuInstrumentIoConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpContentsJ = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpContentsE = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuHelpAboutBox = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonRead = new System.Windows.Forms.ToolStripButton();
            this.toolButtonSend = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonOutput = new System.Windows.Forms.ToolStripButton();
            this.toolButtonPcrSetting = new System.Windows.Forms.ToolStripButton();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.splitContainerBase.Panel1.SuspendLayout();
            this.splitContainerBase.Panel2.SuspendLayout();
            this.splitContainerBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridActList)).BeginInit();
            this.panelIndi.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.tabBank.SuspendLayout();
            this.tabPageUa.SuspendLayout();
            this.panelFillUa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBankUa)).BeginInit();
            this.panelLeftUa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBankDataUa)).BeginInit();
            this.tabPageUb.SuspendLayout();
            this.panelFillUb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBankUb)).BeginInit();
            this.panelLeftUb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBankDataUb)).BeginInit();
            this.tabPageUc.SuspendLayout();
            this.panelFillUc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBankUc)).BeginInit();
            this.panelLeftUc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBankDataUc)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerBase
            // 
            this.splitContainerBase.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainerBase, "splitContainerBase");
            this.splitContainerBase.Name = "splitContainerBase";
            this.splitContainerBase.Panel1.Controls.Add(this.gridActList);
            this.splitContainerBase.Panel1.Controls.Add(this.panelIndi);
            resources.ApplyResources(this.splitContainerBase.Panel1, "splitContainerBase.Panel1");
            // 
            // splitContainerBase.Panel2
            // 
            this.splitContainerBase.Panel2.Controls.Add(this.panelInfo);
            this.splitContainerBase.Panel2.Controls.Add(this.tabBank);
            resources.ApplyResources(this.splitContainerBase.Panel2, "splitContainerBase.Panel2");
            this.splitContainerBase.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainerBase_SplitterMoved);
            // 
            // gridActList
            // 
            this.gridActList.BackgroundColor = System.Drawing.Color.White;
            this.gridActList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridActList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridActList.ColumnHeadersVisible = false;
            this.gridActList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column4,
            this.Column3});
            resources.ApplyResources(this.gridActList, "gridActList");
            this.gridActList.Name = "gridActList";
            this.gridActList.ReadOnly = true;
            this.gridActList.RowHeadersVisible = false;
            this.gridActList.RowTemplate.Height = 21;
            this.gridActList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridActList.MultiSelect = false;
            this.gridActList.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridActList_RowPrePaint);
            // 
            // Column4
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), 255, 255);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column3
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), 255, 255);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // panelIndi
            // 
            this.panelIndi.Controls.Add(this.labelIndiOutput);
            resources.ApplyResources(this.panelIndi, "panelIndi");
            this.panelIndi.Cursor = System.Windows.Forms.Cursors.No;
            this.panelIndi.Name = "panelIndi";
            // 
            // labelIndiOutput
            // 
            resources.ApplyResources(this.labelIndiOutput, "labelIndiOutput");
            this.labelIndiOutput.ImageList = this.imageIndi;
            this.labelIndiOutput.Name = "labelIndiOutput";
            // 
            // imageIndi
            // 
            this.imageIndi.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageIndi.ImageStream")));
            this.imageIndi.TransparentColor = System.Drawing.Color.Magenta;
            this.imageIndi.Images.SetKeyName(0, "OutputOff50.bmp");
            this.imageIndi.Images.SetKeyName(1, "OutputOn50.bmp");
            // 
            // panelInfo
            // 
            this.panelInfo.BackColor = System.Drawing.Color.White;
            this.panelInfo.Controls.Add(this.labelInfo);
            resources.ApplyResources(this.panelInfo, "panelInfo");
            this.panelInfo.Name = "panelInfo";
            // 
            // labelInfo
            // 
            this.labelInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), 70, 213);
            this.labelInfo.Name = "labelInfo";
            // 
            // tabBank
            // 
            this.tabBank.Controls.Add(this.tabPageUa);
            this.tabBank.Controls.Add(this.tabPageUb);
            this.tabBank.Controls.Add(this.tabPageUc);
            resources.ApplyResources(this.tabBank, "tabBank");
            this.tabBank.Name = "tabBank";
            this.tabBank.SelectedIndex = 0;
            this.tabBank.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabBank.SelectedIndexChanged += new System.EventHandler(this.tabBank_SelectedIndexChanged);
            // 
            // tabPageUa
            // 
            this.tabPageUa.Controls.Add(this.panelFillUa);
            this.tabPageUa.Controls.Add(this.panelLeftUa);
            resources.ApplyResources(this.tabPageUa, "tabPageUa");
            this.tabPageUa.Name = "tabPageUa";
            this.tabPageUa.UseVisualStyleBackColor = true;
            // 
            // panelFillUa
            // 
            this.panelFillUa.Controls.Add(this.pictureBankUa);
            resources.ApplyResources(this.panelFillUa, "panelFillUa");
            this.panelFillUa.Name = "panelFillUa";
            // 
            // pictureBankUa
            // 
            this.pictureBankUa.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBankUa, "pictureBankUa");
            this.pictureBankUa.Name = "pictureBankUa";
            this.pictureBankUa.TabStop = false;
            this.pictureBankUa.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBankUa_Paint);
            // 
            // panelLeftUa
            // 
            this.panelLeftUa.Controls.Add(this.gridBankDataUa);
            resources.ApplyResources(this.panelLeftUa, "panelLeftUa");
            this.panelLeftUa.Name = "panelLeftUa";
            // 
            // gridBankDataUa
            // 
            this.gridBankDataUa.BackgroundColor = System.Drawing.Color.White;
            this.gridBankDataUa.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridBankDataUa.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridBankDataUa.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridBankDataUa.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            resources.ApplyResources(this.gridBankDataUa, "gridBankDataUa");
            this.gridBankDataUa.MultiSelect = false;
            this.gridBankDataUa.Name = "gridBankDataUa";
            this.gridBankDataUa.ReadOnly = true;
            this.gridBankDataUa.RowHeadersVisible = false;
            this.gridBankDataUa.RowTemplate.Height = 21;
            this.gridBankDataUa.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridBankDataUa.SelectionChanged += new System.EventHandler(this.gridBankDataUa_SelectionChanged);
            this.gridBankDataUa.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridBankDataUa_RowPrePaint);
            // 
            // Column1
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), 255, 192);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), 255, 192);
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // tabPageUb
            // 
            this.tabPageUb.Controls.Add(this.panelFillUb);
            this.tabPageUb.Controls.Add(this.panelLeftUb);
            resources.ApplyResources(this.tabPageUb, "tabPageUb");
            this.tabPageUb.Name = "tabPageUb";
            this.tabPageUb.UseVisualStyleBackColor = true;
            // 
            // panelFillUb
            // 
            this.panelFillUb.Controls.Add(this.pictureBankUb);
            resources.ApplyResources(this.panelFillUb, "panelFillUb");
            this.panelFillUb.Name = "panelFillUb";
            // 
            // pictureBankUb
            // 
            this.pictureBankUb.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBankUb, "pictureBankUb");
            this.pictureBankUb.Name = "pictureBankUb";
            this.pictureBankUb.TabStop = false;
            this.pictureBankUb.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBankUb_Paint);
            // 
            // panelLeftUb
            // 
            this.panelLeftUb.Controls.Add(this.gridBankDataUb);
            resources.ApplyResources(this.panelLeftUb, "panelLeftUb");
            this.panelLeftUb.Name = "panelLeftUb";
            // 
            // gridBankDataUb
            // 
            this.gridBankDataUb.BackgroundColor = System.Drawing.Color.White;
            this.gridBankDataUb.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Verdana", 9F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridBankDataUb.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.gridBankDataUb.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridBankDataUb.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            resources.ApplyResources(this.gridBankDataUb, "gridBankDataUb");
            this.gridBankDataUb.MultiSelect = false;
            this.gridBankDataUb.Name = "gridBankDataUb";
            this.gridBankDataUb.ReadOnly = true;
            this.gridBankDataUb.RowHeadersVisible = false;
            this.gridBankDataUb.RowTemplate.Height = 21;
            this.gridBankDataUb.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridBankDataUb.SelectionChanged += new System.EventHandler(this.gridBankDataUb_SelectionChanged);
            this.gridBankDataUb.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridBankDataUb_RowPrePaint);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), 255, 192);
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), 255, 192);
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // tabPageUc
            // 
            this.tabPageUc.Controls.Add(this.panelFillUc);
            this.tabPageUc.Controls.Add(this.panelLeftUc);
            resources.ApplyResources(this.tabPageUc, "tabPageUc");
            this.tabPageUc.Name = "tabPageUc";
            this.tabPageUc.UseVisualStyleBackColor = true;
            // 
            // panelFillUc
            // 
            this.panelFillUc.Controls.Add(this.pictureBankUc);
            resources.ApplyResources(this.panelFillUc, "panelFillUc");
            this.panelFillUc.Name = "panelFillUc";
            // 
            // pictureBankUc
            // 
            this.pictureBankUc.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBankUc, "pictureBankUc");
            this.pictureBankUc.Name = "pictureBankUc";
            this.pictureBankUc.TabStop = false;
            this.pictureBankUc.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBankUc_Paint);
            // 
            // panelLeftUc
            // 
            this.panelLeftUc.Controls.Add(this.gridBankDataUc);
            resources.ApplyResources(this.panelLeftUc, "panelLeftUc");
            this.panelLeftUc.Name = "panelLeftUc";
            // 
            // gridBankDataUc
            // 
            this.gridBankDataUc.BackgroundColor = System.Drawing.Color.White;
            this.gridBankDataUc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Verdana", 9F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridBankDataUc.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.gridBankDataUc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridBankDataUc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            resources.ApplyResources(this.gridBankDataUc, "gridBankDataUc");
            this.gridBankDataUc.MultiSelect = false;
            this.gridBankDataUc.Name = "gridBankDataUc";
            this.gridBankDataUc.ReadOnly = true;
            this.gridBankDataUc.RowHeadersVisible = false;
            this.gridBankDataUc.RowTemplate.Height = 21;
            this.gridBankDataUc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridBankDataUc.SelectionChanged += new System.EventHandler(this.gridBankDataUc_SelectionChanged);
            this.gridBankDataUc.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridBankDataUc_RowPrePaint);
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), 255, 192);
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), 255, 192);
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuInstrument,
            this.menuHelp});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileOpen,
            this.menuFileSave,
            this.toolStripMenuItem1,
            this.menuFileRecent,
            this.toolStripMenuItem2,
            this.menuFileExit});
            this.menuFile.Name = "menuFile";
            resources.ApplyResources(this.menuFile, "menuFile");
            // 
            // menuFileOpen
            // 
            this.menuFileOpen.Image = global::WaveBank.Properties.Resources.OpenFolder2;
            this.menuFileOpen.Name = "menuFileOpen";
            resources.ApplyResources(this.menuFileOpen, "menuFileOpen");
            this.menuFileOpen.Click += new System.EventHandler(this.toolButtonOpen_Click);
            // 
            // menuFileSave
            // 
            this.menuFileSave.Image = global::WaveBank.Properties.Resources.Save16;
            this.menuFileSave.Name = "menuFileSave";
            resources.ApplyResources(this.menuFileSave, "menuFileSave");
            this.menuFileSave.Click += new System.EventHandler(this.toolButtonSave_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // menuFileRecent
            // 
            this.menuFileRecent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileRecentFile0,
            this.menuFileRecentFile1,
            this.menuFileRecentFile2,
            this.menuFileRecentFile3,
            this.menuFileRecentFile4,
            this.menuFileRecentFile5,
            this.menuFileRecentFile6,
            this.menuFileRecentFile7});
            this.menuFileRecent.Name = "menuFileRecent";
            resources.ApplyResources(this.menuFileRecent, "menuFileRecent");
            this.menuFileRecent.DropDownOpening += new System.EventHandler(this.menuFileRecent_DropDownOpening);
            // 
            // menuFileRecentFile0
            // 
            this.menuFileRecentFile0.Name = "menuFileRecentFile0";
            resources.ApplyResources(this.menuFileRecentFile0, "menuFileRecentFile0");
            this.menuFileRecentFile0.Click += new System.EventHandler(this.menuFileRecentFile0_Click);
            // 
            // menuFileRecentFile1
            // 
            this.menuFileRecentFile1.Name = "menuFileRecentFile1";
            resources.ApplyResources(this.menuFileRecentFile1, "menuFileRecentFile1");
            this.menuFileRecentFile1.Click += new System.EventHandler(this.menuFileRecentFile1_Click);
            // 
            // menuFileRecentFile2
            // 
            this.menuFileRecentFile2.Name = "menuFileRecentFile2";
            resources.ApplyResources(this.menuFileRecentFile2, "menuFileRecentFile2");
            this.menuFileRecentFile2.Click += new System.EventHandler(this.menuFileRecentFile2_Click);
            // 
            // menuFileRecentFile3
            // 
            this.menuFileRecentFile3.Name = "menuFileRecentFile3";
            resources.ApplyResources(this.menuFileRecentFile3, "menuFileRecentFile3");
            this.menuFileRecentFile3.Click += new System.EventHandler(this.menuFileRecentFile3_Click);
            // 
            // menuFileRecentFile4
            // 
            this.menuFileRecentFile4.Name = "menuFileRecentFile4";
            resources.ApplyResources(this.menuFileRecentFile4, "menuFileRecentFile4");
            this.menuFileRecentFile4.Click += new System.EventHandler(this.menuFileRecentFile4_Click);
            // 
            // menuFileRecentFile5
            // 
            this.menuFileRecentFile5.Name = "menuFileRecentFile5";
            resources.ApplyResources(this.menuFileRecentFile5, "menuFileRecentFile5");
            this.menuFileRecentFile5.Click += new System.EventHandler(this.menuFileRecentFile5_Click);
            // 
            // menuFileRecentFile6
            // 
            this.menuFileRecentFile6.Name = "menuFileRecentFile6";
            resources.ApplyResources(this.menuFileRecentFile6, "menuFileRecentFile6");
            this.menuFileRecentFile6.Click += new System.EventHandler(this.menuFileRecentFile6_Click);
            // 
            // menuFileRecentFile7
            // 
            this.menuFileRecentFile7.Name = "menuFileRecentFile7";
            resources.ApplyResources(this.menuFileRecentFile7, "menuFileRecentFile7");
            this.menuFileRecentFile7.Click += new System.EventHandler(this.menuFileRecentFile7_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // menuFileExit
            // 
            this.menuFileExit.Name = "menuFileExit";
            resources.ApplyResources(this.menuFileExit, "menuFileExit");
            this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
            // 
            // menuInstrument
            // 
            this.menuInstrument.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuInstrumentOutput,
            this.toolStripMenuItem3,
            this.menuInstrumentVoltRange,
            this.toolStripMenuItem4,
            this.menuInstrumentAcMode,
            this.menuInstrumentAcDcMode,
            this.menuInstrumentDcMode,
            this.toolStripMenuItem5,
            this.menuInstrumentIoConfig});
            this.menuInstrument.Name = "menuInstrument";
            resources.ApplyResources(this.menuInstrument, "menuInstrument");
            this.menuInstrument.DropDownOpening += new System.EventHandler(this.menuInstrument_DropDownOpening);
            // 
            // menuInstrumentOutput
            // 
            this.menuInstrumentOutput.Image = global::WaveBank.Properties.Resources.OutBtn;
            this.menuInstrumentOutput.Name = "menuInstrumentOutput";
            resources.ApplyResources(this.menuInstrumentOutput, "menuInstrumentOutput");
            this.menuInstrumentOutput.Click += new System.EventHandler(this.toolButtonOutput_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // menuInstrumentVoltRange
            // 
            this.menuInstrumentVoltRange.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuInstrumentVoltRangeHigh,
            this.menuInstrumentVoltRangeLow});
            this.menuInstrumentVoltRange.Name = "menuInstrumentVoltRange";
            resources.ApplyResources(this.menuInstrumentVoltRange, "menuInstrumentVoltRange");
            this.menuInstrumentVoltRange.DropDownOpening += new System.EventHandler(this.menuInstrumentVoltRange_DropDownOpening);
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
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // menuInstrumentAcMode
            // 
            this.menuInstrumentAcMode.Name = "menuInstrumentAcMode";
            resources.ApplyResources(this.menuInstrumentAcMode, "menuInstrumentAcMode");
            this.menuInstrumentAcMode.Click += new System.EventHandler(this.menuInstrumentAcMode_Click);
            // 
            // menuInstrumentAcDcMode
            // 
            this.menuInstrumentAcDcMode.Name = "menuInstrumentAcDcMode";
            resources.ApplyResources(this.menuInstrumentAcDcMode, "menuInstrumentAcDcMode");
            this.menuInstrumentAcDcMode.Click += new System.EventHandler(this.menuInstrumentAcDcMode_Click);
            // 
            // menuInstrumentDcMode
            // 
            this.menuInstrumentDcMode.Name = "menuInstrumentDcMode";
            resources.ApplyResources(this.menuInstrumentDcMode, "menuInstrumentDcMode");
            this.menuInstrumentDcMode.Click += new System.EventHandler(this.menuInstrumentDcMode_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // menuInstrumentIoConfig
            // 
            this.menuInstrumentIoConfig.Name = "menuInstrumentIoConfig";
            resources.ApplyResources(this.menuInstrumentIoConfig, "menuInstrumentIoConfig");
            this.menuInstrumentIoConfig.Click += new System.EventHandler(this.menuInstrumentIoConfig_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpContentsJ,
            this.menuHelpContentsE,
            this.toolStripMenuItem6,
            this.menuHelpAboutBox});
            this.menuHelp.Name = "menuHelp";
            resources.ApplyResources(this.menuHelp, "menuHelp");
            // 
            // menuHelpContentsJ
            // 
            this.menuHelpContentsJ.Image = global::WaveBank.Properties.Resources.HelpFile;
            this.menuHelpContentsJ.Name = "menuHelpContentsJ";
            resources.ApplyResources(this.menuHelpContentsJ, "menuHelpContentsJ");
            this.menuHelpContentsJ.Click += new System.EventHandler(this.menuHelpContentsJ_Click);
            // 
            // menuHelpContentsE
            // 
            this.menuHelpContentsE.Image = global::WaveBank.Properties.Resources.HelpFile;
            this.menuHelpContentsE.Name = "menuHelpContentsE";
            resources.ApplyResources(this.menuHelpContentsE, "menuHelpContentsE");
            this.menuHelpContentsE.Click += new System.EventHandler(this.menuHelpContentsE_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // menuHelpAboutBox
            // 
            this.menuHelpAboutBox.Name = "menuHelpAboutBox";
            resources.ApplyResources(this.menuHelpAboutBox, "menuHelpAboutBox");
            this.menuHelpAboutBox.Click += new System.EventHandler(this.menuHelpAboutBox_Click);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonOpen,
            this.toolButtonSave,
            this.toolStripSeparator1,
            this.toolButtonRead,
            this.toolButtonSend,
            this.toolStripSeparator2,
            this.toolButtonOutput,
            this.toolButtonPcrSetting});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolButtonOpen
            // 
            this.toolButtonOpen.Image = global::WaveBank.Properties.Resources.OpenFolder2;
            resources.ApplyResources(this.toolButtonOpen, "toolButtonOpen");
            this.toolButtonOpen.Name = "toolButtonOpen";
            this.toolButtonOpen.Click += new System.EventHandler(this.toolButtonOpen_Click);
            // 
            // toolButtonSave
            // 
            this.toolButtonSave.Image = global::WaveBank.Properties.Resources.Save16;
            resources.ApplyResources(this.toolButtonSave, "toolButtonSave");
            this.toolButtonSave.Name = "toolButtonSave";
            this.toolButtonSave.Click += new System.EventHandler(this.toolButtonSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolButtonRead
            // 
            this.toolButtonRead.Image = global::WaveBank.Properties.Resources.PcrRead;
            resources.ApplyResources(this.toolButtonRead, "toolButtonRead");
            this.toolButtonRead.Name = "toolButtonRead";
            this.toolButtonRead.Click += new System.EventHandler(this.toolButtonRead_Click);
            // 
            // toolButtonSend
            // 
            this.toolButtonSend.Image = global::WaveBank.Properties.Resources.PcrSend;
            resources.ApplyResources(this.toolButtonSend, "toolButtonSend");
            this.toolButtonSend.Name = "toolButtonSend";
            this.toolButtonSend.Click += new System.EventHandler(this.toolButtonSend_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolButtonOutput
            // 
            this.toolButtonOutput.Image = global::WaveBank.Properties.Resources.OutBtn;
            resources.ApplyResources(this.toolButtonOutput, "toolButtonOutput");
            this.toolButtonOutput.Name = "toolButtonOutput";
            this.toolButtonOutput.Click += new System.EventHandler(this.toolButtonOutput_Click);
            // 
            // toolButtonPcrSetting
            // 
            this.toolButtonPcrSetting.Image = global::WaveBank.Properties.Resources.EditTable;
            resources.ApplyResources(this.toolButtonPcrSetting, "toolButtonPcrSetting");
            this.toolButtonPcrSetting.Name = "toolButtonPcrSetting";
            this.toolButtonPcrSetting.Click += new System.EventHandler(this.toolButtonPcrSetting_Click);
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerBase);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormMain";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.splitContainerBase.Panel1.ResumeLayout(false);
            this.splitContainerBase.Panel2.ResumeLayout(false);
            this.splitContainerBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridActList)).EndInit();
            this.panelIndi.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.tabBank.ResumeLayout(false);
            this.tabPageUa.ResumeLayout(false);
            this.panelFillUa.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBankUa)).EndInit();
            this.panelLeftUa.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridBankDataUa)).EndInit();
            this.tabPageUb.ResumeLayout(false);
            this.panelFillUb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBankUb)).EndInit();
            this.panelLeftUb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridBankDataUb)).EndInit();
            this.tabPageUc.ResumeLayout(false);
            this.panelFillUc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBankUc)).EndInit();
            this.panelLeftUc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridBankDataUc)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolButtonSend;
        private System.Windows.Forms.ToolStripButton toolButtonSave;
        private System.Windows.Forms.ToolStripButton toolButtonRead;
        private System.Windows.Forms.ToolStripButton toolButtonOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.PictureBox pictureBankUa;
        public System.Windows.Forms.DataGridView gridActList;
        public System.Windows.Forms.DataGridView gridBankDataUa;
        public System.Windows.Forms.OpenFileDialog openFileDialog;
        public System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.SplitContainer splitContainerBase;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem menuFileSave;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecent;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecentFile0;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecentFile1;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecentFile2;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecentFile3;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecentFile4;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecentFile5;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem menuFileExit;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecentFile6;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecentFile7;
        private System.Windows.Forms.ToolStripMenuItem menuInstrument;
        private System.Windows.Forms.ToolStripMenuItem menuInstrumentOutput;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem menuInstrumentVoltRange;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem menuInstrumentAcMode;
        private System.Windows.Forms.ToolStripMenuItem menuInstrumentAcDcMode;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem menuInstrumentIoConfig;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuHelpAboutBox;
        private System.Windows.Forms.ToolStripMenuItem menuInstrumentVoltRangeHigh;
        private System.Windows.Forms.ToolStripMenuItem menuInstrumentVoltRangeLow;
        private System.Windows.Forms.ToolStripButton toolButtonOutput;
        private System.Windows.Forms.ToolStripButton toolButtonPcrSetting;
        private System.Windows.Forms.ToolStripMenuItem menuInstrumentDcMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.ToolStripMenuItem menuHelpContentsJ;
        private System.Windows.Forms.ToolStripMenuItem menuHelpContentsE;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        public System.Windows.Forms.ImageList imageIndi;
        public System.Windows.Forms.Label labelIndiOutput;
        private System.Windows.Forms.Panel panelIndi;
        private System.Windows.Forms.TabControl tabBank;
        private System.Windows.Forms.TabPage tabPageUa;
        private System.Windows.Forms.TabPage tabPageUb;
        private System.Windows.Forms.TabPage tabPageUc;
        private System.Windows.Forms.Panel panelLeftUa;
        private System.Windows.Forms.Panel panelFillUa;
        private System.Windows.Forms.Panel panelFillUb;
        public System.Windows.Forms.PictureBox pictureBankUb;
        private System.Windows.Forms.Panel panelLeftUb;
        public System.Windows.Forms.DataGridView gridBankDataUb;
        private System.Windows.Forms.Panel panelFillUc;
        public System.Windows.Forms.PictureBox pictureBankUc;
        private System.Windows.Forms.Panel panelLeftUc;
        public System.Windows.Forms.DataGridView gridBankDataUc;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label labelInfo;
    }
}
