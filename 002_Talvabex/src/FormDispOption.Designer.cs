using Microsoft.Win32;

namespace Talvabex
{
    partial class FormDispOption
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDispOption));
            this.groupChangeValue = new System.Windows.Forms.GroupBox();
            this.checkChgValRepeatAll = new System.Windows.Forms.CheckBox();
            this.checkChgValSeqTab = new System.Windows.Forms.CheckBox();
            this.checkChgValAffectOutput = new System.Windows.Forms.CheckBox();
            this.checkWarnOutputOn = new System.Windows.Forms.CheckBox();
            this.groupTestCondFile = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioCondFileSaveMsg = new System.Windows.Forms.RadioButton();
            this.radioCondFileOverWrite = new System.Windows.Forms.RadioButton();
            this.radioCondFileNotSave = new System.Windows.Forms.RadioButton();
            this.checkOpenMessage = new System.Windows.Forms.CheckBox();
            this.groupResultFile = new System.Windows.Forms.GroupBox();
            this.radioResultFileNotSave = new System.Windows.Forms.RadioButton();
            this.radioResultFileSaveMsg = new System.Windows.Forms.RadioButton();
            this.groupWarnInfo = new System.Windows.Forms.GroupBox();
            this.checkWarnAppClose = new System.Windows.Forms.CheckBox();
            this.checkWarnAppStart = new System.Windows.Forms.CheckBox();
            this.checkWarnTestStart = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupMsgShowOpt = new System.Windows.Forms.GroupBox();
            this.groupWavePreviewOpt = new System.Windows.Forms.GroupBox();
            this.checkDispWaveProgress = new System.Windows.Forms.CheckBox();
            this.groupChangeValue.SuspendLayout();
            this.groupTestCondFile.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupResultFile.SuspendLayout();
            this.groupWarnInfo.SuspendLayout();
            this.groupMsgShowOpt.SuspendLayout();
            this.groupWavePreviewOpt.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupChangeValue
            // 
            this.groupChangeValue.Controls.Add(this.checkChgValRepeatAll);
            this.groupChangeValue.Controls.Add(this.checkChgValSeqTab);
            this.groupChangeValue.Controls.Add(this.checkChgValAffectOutput);
            resources.ApplyResources(this.groupChangeValue, "groupChangeValue");
            this.groupChangeValue.Name = "groupChangeValue";
            this.groupChangeValue.TabStop = false;
            // 
            // checkChgValRepeatAll
            // 
            resources.ApplyResources(this.checkChgValRepeatAll, "checkChgValRepeatAll");
            this.checkChgValRepeatAll.Name = "checkChgValRepeatAll";
            this.checkChgValRepeatAll.UseVisualStyleBackColor = true;
            // 
            // checkChgValSeqTab
            // 
            resources.ApplyResources(this.checkChgValSeqTab, "checkChgValSeqTab");
            this.checkChgValSeqTab.Name = "checkChgValSeqTab";
            this.checkChgValSeqTab.UseVisualStyleBackColor = true;
            // 
            // checkChgValAffectOutput
            // 
            resources.ApplyResources(this.checkChgValAffectOutput, "checkChgValAffectOutput");
            this.checkChgValAffectOutput.Name = "checkChgValAffectOutput";
            this.checkChgValAffectOutput.UseVisualStyleBackColor = true;
            // 
            // checkWarnOutputOn
            // 
            resources.ApplyResources(this.checkWarnOutputOn, "checkWarnOutputOn");
            this.checkWarnOutputOn.Name = "checkWarnOutputOn";
            this.checkWarnOutputOn.UseVisualStyleBackColor = true;
            // 
            // groupTestCondFile
            // 
            this.groupTestCondFile.Controls.Add(this.groupBox1);
            this.groupTestCondFile.Controls.Add(this.checkOpenMessage);
            resources.ApplyResources(this.groupTestCondFile, "groupTestCondFile");
            this.groupTestCondFile.Name = "groupTestCondFile";
            this.groupTestCondFile.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioCondFileSaveMsg);
            this.groupBox1.Controls.Add(this.radioCondFileOverWrite);
            this.groupBox1.Controls.Add(this.radioCondFileNotSave);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioCondFileSaveMsg
            // 
            resources.ApplyResources(this.radioCondFileSaveMsg, "radioCondFileSaveMsg");
            this.radioCondFileSaveMsg.Name = "radioCondFileSaveMsg";
            this.radioCondFileSaveMsg.TabStop = true;
            this.radioCondFileSaveMsg.UseVisualStyleBackColor = true;
            // 
            // radioCondFileOverWrite
            // 
            resources.ApplyResources(this.radioCondFileOverWrite, "radioCondFileOverWrite");
            this.radioCondFileOverWrite.Name = "radioCondFileOverWrite";
            this.radioCondFileOverWrite.TabStop = true;
            this.radioCondFileOverWrite.UseVisualStyleBackColor = true;
            // 
            // radioCondFileNotSave
            // 
            resources.ApplyResources(this.radioCondFileNotSave, "radioCondFileNotSave");
            this.radioCondFileNotSave.Name = "radioCondFileNotSave";
            this.radioCondFileNotSave.TabStop = true;
            this.radioCondFileNotSave.UseVisualStyleBackColor = true;
            // 
            // checkOpenMessage
            // 
            resources.ApplyResources(this.checkOpenMessage, "checkOpenMessage");
            this.checkOpenMessage.Name = "checkOpenMessage";
            this.checkOpenMessage.UseVisualStyleBackColor = true;
            // 
            // groupResultFile
            // 
            this.groupResultFile.Controls.Add(this.radioResultFileNotSave);
            this.groupResultFile.Controls.Add(this.radioResultFileSaveMsg);
            resources.ApplyResources(this.groupResultFile, "groupResultFile");
            this.groupResultFile.Name = "groupResultFile";
            this.groupResultFile.TabStop = false;
            // 
            // radioResultFileNotSave
            // 
            resources.ApplyResources(this.radioResultFileNotSave, "radioResultFileNotSave");
            this.radioResultFileNotSave.Name = "radioResultFileNotSave";
            this.radioResultFileNotSave.TabStop = true;
            this.radioResultFileNotSave.UseVisualStyleBackColor = true;
            // 
            // radioResultFileSaveMsg
            // 
            resources.ApplyResources(this.radioResultFileSaveMsg, "radioResultFileSaveMsg");
            this.radioResultFileSaveMsg.Name = "radioResultFileSaveMsg";
            this.radioResultFileSaveMsg.TabStop = true;
            this.radioResultFileSaveMsg.UseVisualStyleBackColor = true;
            // 
            // groupWarnInfo
            // 
            this.groupWarnInfo.Controls.Add(this.checkWarnOutputOn);
            this.groupWarnInfo.Controls.Add(this.checkWarnAppClose);
            this.groupWarnInfo.Controls.Add(this.checkWarnAppStart);
            this.groupWarnInfo.Controls.Add(this.checkWarnTestStart);
            resources.ApplyResources(this.groupWarnInfo, "groupWarnInfo");
            this.groupWarnInfo.Name = "groupWarnInfo";
            this.groupWarnInfo.TabStop = false;
            // 
            // checkWarnAppClose
            // 
            resources.ApplyResources(this.checkWarnAppClose, "checkWarnAppClose");
            this.checkWarnAppClose.Name = "checkWarnAppClose";
            this.checkWarnAppClose.UseVisualStyleBackColor = true;
            // 
            // checkWarnAppStart
            // 
            resources.ApplyResources(this.checkWarnAppStart, "checkWarnAppStart");
            this.checkWarnAppStart.Name = "checkWarnAppStart";
            this.checkWarnAppStart.UseVisualStyleBackColor = true;
            // 
            // checkWarnTestStart
            // 
            resources.ApplyResources(this.checkWarnTestStart, "checkWarnTestStart");
            this.checkWarnTestStart.Name = "checkWarnTestStart";
            this.checkWarnTestStart.UseVisualStyleBackColor = true;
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
            // 
            // groupMsgShowOpt
            // 
            this.groupMsgShowOpt.Controls.Add(this.groupChangeValue);
            this.groupMsgShowOpt.Controls.Add(this.groupTestCondFile);
            this.groupMsgShowOpt.Controls.Add(this.groupResultFile);
            this.groupMsgShowOpt.Controls.Add(this.groupWarnInfo);
            resources.ApplyResources(this.groupMsgShowOpt, "groupMsgShowOpt");
            this.groupMsgShowOpt.Name = "groupMsgShowOpt";
            this.groupMsgShowOpt.TabStop = false;
            // 
            // groupWavePreviewOpt
            // 
            this.groupWavePreviewOpt.Controls.Add(this.checkDispWaveProgress);
            resources.ApplyResources(this.groupWavePreviewOpt, "groupWavePreviewOpt");
            this.groupWavePreviewOpt.Name = "groupWavePreviewOpt";
            this.groupWavePreviewOpt.TabStop = false;
            // 
            // checkDispWaveProgress
            // 
            resources.ApplyResources(this.checkDispWaveProgress, "checkDispWaveProgress");
            this.checkDispWaveProgress.Name = "checkDispWaveProgress";
            this.checkDispWaveProgress.UseVisualStyleBackColor = true;
            // 
            // FormDispOption
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupWavePreviewOpt);
            this.Controls.Add(this.groupMsgShowOpt);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDispOption";
            this.Load += new System.EventHandler(this.FormMessageOption_Load);
            this.groupChangeValue.ResumeLayout(false);
            this.groupChangeValue.PerformLayout();
            this.groupTestCondFile.ResumeLayout(false);
            this.groupTestCondFile.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupResultFile.ResumeLayout(false);
            this.groupResultFile.PerformLayout();
            this.groupWarnInfo.ResumeLayout(false);
            this.groupWarnInfo.PerformLayout();
            this.groupMsgShowOpt.ResumeLayout(false);
            this.groupWavePreviewOpt.ResumeLayout(false);
            this.groupWavePreviewOpt.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupChangeValue;
        private System.Windows.Forms.CheckBox checkWarnOutputOn;
        private System.Windows.Forms.CheckBox checkChgValSeqTab;
        private System.Windows.Forms.CheckBox checkChgValAffectOutput;
        private System.Windows.Forms.GroupBox groupTestCondFile;
        private System.Windows.Forms.GroupBox groupResultFile;
        private System.Windows.Forms.GroupBox groupWarnInfo;
        private System.Windows.Forms.CheckBox checkWarnAppClose;
        private System.Windows.Forms.CheckBox checkWarnAppStart;
        private System.Windows.Forms.CheckBox checkWarnTestStart;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.RadioButton radioCondFileOverWrite;
        private System.Windows.Forms.RadioButton radioCondFileSaveMsg;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.RadioButton radioCondFileNotSave;
        private System.Windows.Forms.RadioButton radioResultFileNotSave;
        private System.Windows.Forms.RadioButton radioResultFileSaveMsg;
        private System.Windows.Forms.GroupBox groupMsgShowOpt;
        private System.Windows.Forms.GroupBox groupWavePreviewOpt;
        private System.Windows.Forms.CheckBox checkDispWaveProgress;
        private System.Windows.Forms.CheckBox checkChgValRepeatAll;
        private System.Windows.Forms.CheckBox checkOpenMessage;
        private System.Windows.Forms.GroupBox groupBox1;

        private FormMain mm;
    }
}
