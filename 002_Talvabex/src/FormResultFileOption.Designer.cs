namespace Talvabex
{
    partial class FormResultFileOption
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupSeparator;
        private System.Windows.Forms.RadioButton radioComma;
        private System.Windows.Forms.GroupBox groupCharCode;
        private System.Windows.Forms.RadioButton radioUnicode;
        private System.Windows.Forms.GroupBox groupExtension;
        private System.Windows.Forms.RadioButton radioExtTxt;
        private System.Windows.Forms.RadioButton radioSemiSpace;
        private System.Windows.Forms.RadioButton radioCommaSpace;
        private System.Windows.Forms.RadioButton radioTab;
        private System.Windows.Forms.RadioButton radioSemicolon;
        private System.Windows.Forms.RadioButton radioJapanese;
        private System.Windows.Forms.RadioButton radioExtCsv;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResultFileOption));
            this.groupSeparator = new System.Windows.Forms.GroupBox();
            this.radioSemiSpace = new System.Windows.Forms.RadioButton();
            this.radioCommaSpace = new System.Windows.Forms.RadioButton();
            this.radioTab = new System.Windows.Forms.RadioButton();
            this.radioSemicolon = new System.Windows.Forms.RadioButton();
            this.radioComma = new System.Windows.Forms.RadioButton();
            this.groupCharCode = new System.Windows.Forms.GroupBox();
            this.radioJapanese = new System.Windows.Forms.RadioButton();
            this.radioUnicode = new System.Windows.Forms.RadioButton();
            this.groupExtension = new System.Windows.Forms.GroupBox();
            this.radioExtCsv = new System.Windows.Forms.RadioButton();
            this.radioExtTxt = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupSeparator.SuspendLayout();
            this.groupCharCode.SuspendLayout();
            this.groupExtension.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupSeparator
            // 
            this.groupSeparator.Controls.Add(this.radioSemiSpace);
            this.groupSeparator.Controls.Add(this.radioCommaSpace);
            this.groupSeparator.Controls.Add(this.radioTab);
            this.groupSeparator.Controls.Add(this.radioSemicolon);
            this.groupSeparator.Controls.Add(this.radioComma);
            resources.ApplyResources(this.groupSeparator, "groupSeparator");
            this.groupSeparator.Name = "groupSeparator";
            this.groupSeparator.TabStop = false;
            // 
            // radioSemiSpace
            // 
            resources.ApplyResources(this.radioSemiSpace, "radioSemiSpace");
            this.radioSemiSpace.Name = "radioSemiSpace";
            this.radioSemiSpace.UseVisualStyleBackColor = true;
            // 
            // radioCommaSpace
            // 
            resources.ApplyResources(this.radioCommaSpace, "radioCommaSpace");
            this.radioCommaSpace.Checked = true;
            this.radioCommaSpace.Name = "radioCommaSpace";
            this.radioCommaSpace.TabStop = true;
            this.radioCommaSpace.UseVisualStyleBackColor = true;
            // 
            // radioTab
            // 
            resources.ApplyResources(this.radioTab, "radioTab");
            this.radioTab.Name = "radioTab";
            this.radioTab.UseVisualStyleBackColor = true;
            // 
            // radioSemicolon
            // 
            resources.ApplyResources(this.radioSemicolon, "radioSemicolon");
            this.radioSemicolon.Name = "radioSemicolon";
            this.radioSemicolon.UseVisualStyleBackColor = true;
            // 
            // radioComma
            // 
            resources.ApplyResources(this.radioComma, "radioComma");
            this.radioComma.Name = "radioComma";
            this.radioComma.UseVisualStyleBackColor = true;
            // 
            // groupCharCode
            // 
            this.groupCharCode.Controls.Add(this.radioJapanese);
            this.groupCharCode.Controls.Add(this.radioUnicode);
            resources.ApplyResources(this.groupCharCode, "groupCharCode");
            this.groupCharCode.Name = "groupCharCode";
            this.groupCharCode.TabStop = false;
            // 
            // radioJapanese
            // 
            resources.ApplyResources(this.radioJapanese, "radioJapanese");
            this.radioJapanese.Name = "radioJapanese";
            this.radioJapanese.UseVisualStyleBackColor = true;
            // 
            // radioUnicode
            // 
            resources.ApplyResources(this.radioUnicode, "radioUnicode");
            this.radioUnicode.Checked = true;
            this.radioUnicode.Name = "radioUnicode";
            this.radioUnicode.TabStop = true;
            this.radioUnicode.UseVisualStyleBackColor = true;
            // 
            // groupExtension
            // 
            this.groupExtension.Controls.Add(this.radioExtCsv);
            this.groupExtension.Controls.Add(this.radioExtTxt);
            resources.ApplyResources(this.groupExtension, "groupExtension");
            this.groupExtension.Name = "groupExtension";
            this.groupExtension.TabStop = false;
            // 
            // radioExtCsv
            // 
            resources.ApplyResources(this.radioExtCsv, "radioExtCsv");
            this.radioExtCsv.Name = "radioExtCsv";
            this.radioExtCsv.UseVisualStyleBackColor = true;
            // 
            // radioExtTxt
            // 
            resources.ApplyResources(this.radioExtTxt, "radioExtTxt");
            this.radioExtTxt.Checked = true;
            this.radioExtTxt.Name = "radioExtTxt";
            this.radioExtTxt.TabStop = true;
            this.radioExtTxt.UseVisualStyleBackColor = true;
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
            // FormResultFileOption
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupExtension);
            this.Controls.Add(this.groupCharCode);
            this.Controls.Add(this.groupSeparator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormResultFileOption";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FormResultFileOption_Load);
            this.groupSeparator.ResumeLayout(false);
            this.groupSeparator.PerformLayout();
            this.groupCharCode.ResumeLayout(false);
            this.groupCharCode.PerformLayout();
            this.groupExtension.ResumeLayout(false);
            this.groupExtension.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
