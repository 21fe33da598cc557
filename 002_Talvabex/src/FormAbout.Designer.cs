namespace Talvabex
{
    partial class FormAbout
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
            this.buttonOK = new System.Windows.Forms.Button();
            this.pictureLogo = new System.Windows.Forms.PictureBox();
            this.labelProduct = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.linkLabelHP = new System.Windows.Forms.LinkLabel();
            this.labelVisa = new System.Windows.Forms.Label();
            this.labelPcrLe = new System.Windows.Forms.Label();
            this.labelVisaTitle = new System.Windows.Forms.Label();
            this.labelSpec = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleDescription = null;
            this.buttonOK.AccessibleName = null;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackgroundImage = null;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = null;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // pictureLogo
            // 
            this.pictureLogo.AccessibleDescription = null;
            this.pictureLogo.AccessibleName = null;
            resources.ApplyResources(this.pictureLogo, "pictureLogo");
            this.pictureLogo.BackgroundImage = null;
            this.pictureLogo.Font = null;
            this.pictureLogo.Image = global::Talvabex.Properties.Resources.Dorvatix;
            this.pictureLogo.ImageLocation = null;
            this.pictureLogo.Name = "pictureLogo";
            this.pictureLogo.TabStop = false;
            // 
            // labelProduct
            // 
            this.labelProduct.AccessibleDescription = null;
            this.labelProduct.AccessibleName = null;
            resources.ApplyResources(this.labelProduct, "labelProduct");
            this.labelProduct.Font = null;
            this.labelProduct.Name = "labelProduct";
            // 
            // labelCopyright
            // 
            this.labelCopyright.AccessibleDescription = null;
            this.labelCopyright.AccessibleName = null;
            resources.ApplyResources(this.labelCopyright, "labelCopyright");
            this.labelCopyright.Font = null;
            this.labelCopyright.Name = "labelCopyright";
            // 
            // linkLabelHP
            // 
            this.linkLabelHP.AccessibleDescription = null;
            this.linkLabelHP.AccessibleName = null;
            resources.ApplyResources(this.linkLabelHP, "linkLabelHP");
            this.linkLabelHP.Font = null;
            this.linkLabelHP.Name = "linkLabelHP";
            this.linkLabelHP.TabStop = true;
            this.linkLabelHP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHP_LinkClicked);
            // 
            // labelVisa
            // 
            this.labelVisa.AccessibleDescription = null;
            this.labelVisa.AccessibleName = null;
            resources.ApplyResources(this.labelVisa, "labelVisa");
            this.labelVisa.Font = null;
            this.labelVisa.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.labelVisa.Name = "labelVisa";
            // 
            // labelPcrLe
            // 
            this.labelPcrLe.AccessibleDescription = null;
            this.labelPcrLe.AccessibleName = null;
            resources.ApplyResources(this.labelPcrLe, "labelPcrLe");
            this.labelPcrLe.Font = null;
            this.labelPcrLe.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.labelPcrLe.Name = "labelPcrLe";
            // 
            // labelVisaTitle
            // 
            this.labelVisaTitle.AccessibleDescription = null;
            this.labelVisaTitle.AccessibleName = null;
            resources.ApplyResources(this.labelVisaTitle, "labelVisaTitle");
            this.labelVisaTitle.Font = null;
            this.labelVisaTitle.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.labelVisaTitle.Name = "labelVisaTitle";
            // 
            // labelSpec
            // 
            this.labelSpec.AccessibleDescription = null;
            this.labelSpec.AccessibleName = null;
            resources.ApplyResources(this.labelSpec, "labelSpec");
            this.labelSpec.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.labelSpec.Name = "labelSpec";
            // 
            // FormAbout
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.labelPcrLe);
            this.Controls.Add(this.labelVisaTitle);
            this.Controls.Add(this.labelVisa);
            this.Controls.Add(this.linkLabelHP);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelSpec);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.pictureLogo);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FormAbout_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.PictureBox pictureLogo;
        private System.Windows.Forms.Label labelProduct;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.LinkLabel linkLabelHP;
        private System.Windows.Forms.Label labelVisa;
        private System.Windows.Forms.Label labelPcrLe;
        private System.Windows.Forms.Label labelVisaTitle;
        private System.Windows.Forms.Label labelSpec;
    }
}
