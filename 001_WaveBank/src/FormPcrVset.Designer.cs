namespace WaveBank
{
    partial class FormPcrVset
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPcrVset));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupVoltage = new System.Windows.Forms.GroupBox();
            this.labelAcV = new System.Windows.Forms.Label();
            this.radioVoltRangeLow = new System.Windows.Forms.RadioButton();
            this.radioVoltRangeHigh = new System.Windows.Forms.RadioButton();
            this.comboAcVolt = new System.Windows.Forms.ComboBox();
            this.labelVoltage = new System.Windows.Forms.Label();
            this.groupFreq = new System.Windows.Forms.GroupBox();
            this.labelHz = new System.Windows.Forms.Label();
            this.comboFreq = new System.Windows.Forms.ComboBox();
            this.radioOther = new System.Windows.Forms.RadioButton();
            this.radio60Hz = new System.Windows.Forms.RadioButton();
            this.radio50Hz = new System.Windows.Forms.RadioButton();
            this.groupCoupling = new System.Windows.Forms.GroupBox();
            this.labelDcV = new System.Windows.Forms.Label();
            this.comboDcVolt = new System.Windows.Forms.ComboBox();
            this.radioAcDcMode = new System.Windows.Forms.RadioButton();
            this.radioDcMode = new System.Windows.Forms.RadioButton();
            this.radioAcMode = new System.Windows.Forms.RadioButton();
            this.imageOutput = new System.Windows.Forms.ImageList(this.components);
            this.imageLamp = new System.Windows.Forms.ImageList(this.components);
            this.labelOutputImage = new System.Windows.Forms.Label();
            this.pictureBase = new System.Windows.Forms.PictureBox();
            this.labelOutputIndicator = new System.Windows.Forms.Label();
            this.groupVoltage.SuspendLayout();
            this.groupFreq.SuspendLayout();
            this.groupCoupling.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBase)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupVoltage
            // 
            this.groupVoltage.Controls.Add(this.labelAcV);
            this.groupVoltage.Controls.Add(this.radioVoltRangeLow);
            this.groupVoltage.Controls.Add(this.radioVoltRangeHigh);
            this.groupVoltage.Controls.Add(this.comboAcVolt);
            this.groupVoltage.Controls.Add(this.labelVoltage);
            resources.ApplyResources(this.groupVoltage, "groupVoltage");
            this.groupVoltage.Name = "groupVoltage";
            this.groupVoltage.TabStop = false;
            // 
            // labelAcV
            // 
            resources.ApplyResources(this.labelAcV, "labelAcV");
            this.labelAcV.Name = "labelAcV";
            // 
            // radioVoltRangeLow
            // 
            resources.ApplyResources(this.radioVoltRangeLow, "radioVoltRangeLow");
            this.radioVoltRangeLow.Name = "radioVoltRangeLow";
            this.radioVoltRangeLow.TabStop = true;
            this.radioVoltRangeLow.UseVisualStyleBackColor = true;
            this.radioVoltRangeLow.Click += new System.EventHandler(this.radioVoltRange_Click);
            // 
            // radioVoltRangeHigh
            // 
            resources.ApplyResources(this.radioVoltRangeHigh, "radioVoltRangeHigh");
            this.radioVoltRangeHigh.Name = "radioVoltRangeHigh";
            this.radioVoltRangeHigh.TabStop = true;
            this.radioVoltRangeHigh.UseVisualStyleBackColor = true;
            this.radioVoltRangeHigh.Click += new System.EventHandler(this.radioVoltRange_Click);
            // 
            // comboAcVolt
            // 
            this.comboAcVolt.FormattingEnabled = true;
            resources.ApplyResources(this.comboAcVolt, "comboAcVolt");
            this.comboAcVolt.Name = "comboAcVolt";
            this.comboAcVolt.Leave += new System.EventHandler(this.comboAcVolt_Leave);
            this.comboAcVolt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboNum_KeyPress);
            this.comboAcVolt.DropDownClosed += new System.EventHandler(this.combo_DropDownClosed);
            this.comboAcVolt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboAcVolt_KeyDown);
            // 
            // labelVoltage
            // 
            resources.ApplyResources(this.labelVoltage, "labelVoltage");
            this.labelVoltage.Name = "labelVoltage";
            // 
            // groupFreq
            // 
            this.groupFreq.Controls.Add(this.labelHz);
            this.groupFreq.Controls.Add(this.comboFreq);
            this.groupFreq.Controls.Add(this.radioOther);
            this.groupFreq.Controls.Add(this.radio60Hz);
            this.groupFreq.Controls.Add(this.radio50Hz);
            resources.ApplyResources(this.groupFreq, "groupFreq");
            this.groupFreq.Name = "groupFreq";
            this.groupFreq.TabStop = false;
            // 
            // labelHz
            // 
            resources.ApplyResources(this.labelHz, "labelHz");
            this.labelHz.Name = "labelHz";
            // 
            // comboFreq
            // 
            this.comboFreq.FormattingEnabled = true;
            resources.ApplyResources(this.comboFreq, "comboFreq");
            this.comboFreq.Name = "comboFreq";
            this.comboFreq.Leave += new System.EventHandler(this.comboFreq_Leave);
            this.comboFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboNum_KeyPress);
            this.comboFreq.DropDownClosed += new System.EventHandler(this.combo_DropDownClosed);
            this.comboFreq.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboFreq_KeyDown);
            // 
            // radioOther
            // 
            resources.ApplyResources(this.radioOther, "radioOther");
            this.radioOther.Name = "radioOther";
            this.radioOther.TabStop = true;
            this.radioOther.UseVisualStyleBackColor = true;
            this.radioOther.Click += new System.EventHandler(this.radioFrequency_Click);
            // 
            // radio60Hz
            // 
            resources.ApplyResources(this.radio60Hz, "radio60Hz");
            this.radio60Hz.Name = "radio60Hz";
            this.radio60Hz.TabStop = true;
            this.radio60Hz.UseVisualStyleBackColor = true;
            this.radio60Hz.Click += new System.EventHandler(this.radioFrequency_Click);
            // 
            // radio50Hz
            // 
            resources.ApplyResources(this.radio50Hz, "radio50Hz");
            this.radio50Hz.Name = "radio50Hz";
            this.radio50Hz.TabStop = true;
            this.radio50Hz.UseVisualStyleBackColor = true;
            this.radio50Hz.Click += new System.EventHandler(this.radioFrequency_Click);
            // 
            // groupCoupling
            // 
            this.groupCoupling.Controls.Add(this.labelDcV);
            this.groupCoupling.Controls.Add(this.comboDcVolt);
            this.groupCoupling.Controls.Add(this.radioAcDcMode);
            this.groupCoupling.Controls.Add(this.radioDcMode);
            this.groupCoupling.Controls.Add(this.radioAcMode);
            resources.ApplyResources(this.groupCoupling, "groupCoupling");
            this.groupCoupling.Name = "groupCoupling";
            this.groupCoupling.TabStop = false;
            // 
            // labelDcV
            // 
            resources.ApplyResources(this.labelDcV, "labelDcV");
            this.labelDcV.Name = "labelDcV";
            // 
            // comboDcVolt
            // 
            this.comboDcVolt.FormattingEnabled = true;
            resources.ApplyResources(this.comboDcVolt, "comboDcVolt");
            this.comboDcVolt.Name = "comboDcVolt";
            this.comboDcVolt.Leave += new System.EventHandler(this.comboDcVolt_Leave);
            this.comboDcVolt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboNum_KeyPress);
            this.comboDcVolt.DropDownClosed += new System.EventHandler(this.combo_DropDownClosed);
            this.comboDcVolt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboDcVolt_KeyDown);
            // 
            // radioAcDcMode
            // 
            resources.ApplyResources(this.radioAcDcMode, "radioAcDcMode");
            this.radioAcDcMode.Name = "radioAcDcMode";
            this.radioAcDcMode.TabStop = true;
            this.radioAcDcMode.UseVisualStyleBackColor = true;
            this.radioAcDcMode.Click += new System.EventHandler(this.radioOutMode_Click);
            // 
            // radioDcMode
            // 
            resources.ApplyResources(this.radioDcMode, "radioDcMode");
            this.radioDcMode.Name = "radioDcMode";
            this.radioDcMode.TabStop = true;
            this.radioDcMode.UseVisualStyleBackColor = true;
            this.radioDcMode.Click += new System.EventHandler(this.radioOutMode_Click);
            // 
            // radioAcMode
            // 
            resources.ApplyResources(this.radioAcMode, "radioAcMode");
            this.radioAcMode.Name = "radioAcMode";
            this.radioAcMode.TabStop = true;
            this.radioAcMode.UseVisualStyleBackColor = true;
            this.radioAcMode.Click += new System.EventHandler(this.radioOutMode_Click);
            // 
            // imageOutput
            // 
            this.imageOutput.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageOutput.ImageStream")));
            this.imageOutput.TransparentColor = System.Drawing.Color.Magenta;
            this.imageOutput.Images.SetKeyName(0, "OutBtn.bmp");
            // 
            // imageLamp
            // 
            this.imageLamp.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageLamp.ImageStream")));
            this.imageLamp.TransparentColor = System.Drawing.Color.Magenta;
            this.imageLamp.Images.SetKeyName(0, "OutputOff32.bmp");
            this.imageLamp.Images.SetKeyName(1, "OutputOn32.bmp");
            // 
            // labelOutputImage
            // 
            this.labelOutputImage.Cursor = System.Windows.Forms.Cursors.No;
            resources.ApplyResources(this.labelOutputImage, "labelOutputImage");
            this.labelOutputImage.ForeColor = System.Drawing.Color.Red;
            this.labelOutputImage.ImageList = this.imageLamp;
            this.labelOutputImage.Name = "labelOutputImage";
            // 
            // pictureBase
            // 
            resources.ApplyResources(this.pictureBase, "pictureBase");
            this.pictureBase.Name = "pictureBase";
            this.pictureBase.TabStop = false;
            this.pictureBase.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBase_Paint);
            // 
            // labelOutputIndicator
            // 
            this.labelOutputIndicator.Cursor = System.Windows.Forms.Cursors.No;
            resources.ApplyResources(this.labelOutputIndicator, "labelOutputIndicator");
            this.labelOutputIndicator.ForeColor = System.Drawing.Color.Red;
            this.labelOutputIndicator.Name = "labelOutputIndicator";
            // 
            // FormPcrVset
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelOutputIndicator);
            this.Controls.Add(this.labelOutputImage);
            this.Controls.Add(this.groupCoupling);
            this.Controls.Add(this.groupFreq);
            this.Controls.Add(this.groupVoltage);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.pictureBase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormPcrVset";
            this.Load += new System.EventHandler(this.FormPcrVset_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPcrVset_FormClosing);
            this.groupVoltage.ResumeLayout(false);
            this.groupVoltage.PerformLayout();
            this.groupFreq.ResumeLayout(false);
            this.groupFreq.PerformLayout();
            this.groupCoupling.ResumeLayout(false);
            this.groupCoupling.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBase)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBase;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupVoltage;
        private System.Windows.Forms.ComboBox comboAcVolt;
        private System.Windows.Forms.Label labelVoltage;
        private System.Windows.Forms.RadioButton radioVoltRangeLow;
        private System.Windows.Forms.RadioButton radioVoltRangeHigh;
        private System.Windows.Forms.GroupBox groupFreq;
        private System.Windows.Forms.ComboBox comboFreq;
        private System.Windows.Forms.RadioButton radioOther;
        private System.Windows.Forms.RadioButton radio60Hz;
        private System.Windows.Forms.RadioButton radio50Hz;
        private System.Windows.Forms.GroupBox groupCoupling;
        private System.Windows.Forms.RadioButton radioAcDcMode;
        private System.Windows.Forms.RadioButton radioAcMode;
        private System.Windows.Forms.ComboBox comboDcVolt;
        private System.Windows.Forms.Label labelAcV;
        private System.Windows.Forms.Label labelHz;
        private System.Windows.Forms.Label labelDcV;
        private System.Windows.Forms.ImageList imageOutput;
        private System.Windows.Forms.Label labelOutputImage;
        private System.Windows.Forms.ImageList imageLamp;
        private System.Windows.Forms.Label labelOutputIndicator;
        private System.Windows.Forms.RadioButton radioDcMode;
    }
}
