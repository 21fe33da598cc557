namespace WaveBank
{
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class FormAbout
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label labelDorvatix;
        private Label labelTitleAndVer;
        private Label labelCopyright;
        private Button buttonOK;
        private LinkLabel linkDorvatix;
        private Label labelVisa;
        private Label labelVisaTitle;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAbout));
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelDorvatix = new System.Windows.Forms.Label();
            this.labelTitleAndVer = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.linkDorvatix = new System.Windows.Forms.LinkLabel();
            this.labelVisa = new System.Windows.Forms.Label();
            this.labelVisaTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // labelDorvatix
            // 
            this.labelDorvatix.Image = global::WaveBank.Properties.Resources.Dorvatix;
            resources.ApplyResources(this.labelDorvatix, "labelDorvatix");
            this.labelDorvatix.Name = "labelDorvatix";
            // 
            // labelTitleAndVer
            // 
            resources.ApplyResources(this.labelTitleAndVer, "labelTitleAndVer");
            this.labelTitleAndVer.Name = "labelTitleAndVer";
            // 
            // labelCopyright
            // 
            resources.ApplyResources(this.labelCopyright, "labelCopyright");
            this.labelCopyright.Name = "labelCopyright";
            // 
            // linkDorvatix
            // 
            resources.ApplyResources(this.linkDorvatix, "linkDorvatix");
            this.linkDorvatix.Name = "linkDorvatix";
            this.linkDorvatix.TabStop = true;
            this.linkDorvatix.Click += new System.EventHandler(this.linkDorvatix_Click);
            // 
            // labelVisa
            // 
            resources.ApplyResources(this.labelVisa, "labelVisa");
            this.labelVisa.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.labelVisa.Name = "labelVisa";
            // 
            // labelVisaTitle
            // 
            resources.ApplyResources(this.labelVisaTitle, "labelVisaTitle");
            this.labelVisaTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.labelVisaTitle.Name = "labelVisaTitle";
            // 
            // FormAbout
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkDorvatix);
            this.Controls.Add(this.labelVisaTitle);
            this.Controls.Add(this.labelVisa);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelTitleAndVer);
            this.Controls.Add(this.labelDorvatix);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.Load += new System.EventHandler(this.FormAbout_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
