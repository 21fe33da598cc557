/*
 * A modal dialog edits the colors of three sets of waveform pens (Ua, Ub, Uc), each with ten
 * sequence colors and one background color, plus a progress-bar color and one line width shared by
 * all pens. The constructor first loads stored values from the current-user registry into the main
 * form's pen arrays. On load, those pens are copied onto button back colors and the width radios.
 * Color buttons change only their own back color, so Cancel discards edits. OK turns the buttons
 * back into new pens of the chosen width and writes everything to the registry.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.Win32;

namespace Talvabex
{
	public class FormColor : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		#region Program controles
		private System.Windows.Forms.GroupBox groupColor;
		private System.Windows.Forms.GroupBox groupPenWidth;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonUaSeq1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ColorDialog colorDialogSeq;
		private System.Windows.Forms.Button buttonUaSeq9;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button buttonUaSeq8;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button buttonUaSeq7;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button buttonUaSeq6;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button buttonUaSeq5;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button buttonUaSeq4;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button buttonUaSeq3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button buttonUaSeq2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonUaSeq10;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.RadioButton radioPenWidth4;
		private System.Windows.Forms.RadioButton radioPenWidth3;
		private System.Windows.Forms.RadioButton radioPenWidth2;
		private System.Windows.Forms.RadioButton radioPenWidth1;
		private System.Windows.Forms.Button buttonUaBack1;
		private System.Windows.Forms.Label labelBackColor;
		private System.Windows.Forms.Label labelUc;
		private System.Windows.Forms.Label labelUb;
		private System.Windows.Forms.Label labelUa;
		private System.Windows.Forms.Button buttonUcSeq10;
		private System.Windows.Forms.Button buttonUbSeq10;
		private System.Windows.Forms.Button buttonUcSeq9;
		private System.Windows.Forms.Button buttonUbSeq9;
		private System.Windows.Forms.Button buttonUcSeq8;
		private System.Windows.Forms.Button buttonUbSeq8;
		private System.Windows.Forms.Button buttonUcSeq7;
		private System.Windows.Forms.Button buttonUbSeq7;
		private System.Windows.Forms.Button buttonUcSeq6;
		private System.Windows.Forms.Button buttonUbSeq6;
		private System.Windows.Forms.Button buttonUcSeq5;
		private System.Windows.Forms.Button buttonUbSeq5;
		private System.Windows.Forms.Button buttonUcSeq4;
		private System.Windows.Forms.Button buttonUbSeq4;
		private System.Windows.Forms.Button buttonUcSeq3;
		private System.Windows.Forms.Button buttonUbSeq3;
		private System.Windows.Forms.Button buttonUcSeq2;
		private System.Windows.Forms.Button buttonUbSeq2;
		private System.Windows.Forms.Button buttonUcSeq1;
		private System.Windows.Forms.Button buttonUbSeq1;
		private System.Windows.Forms.RadioButton radioPenWidth5;
		private System.Windows.Forms.PictureBox pictureLine1;
		private System.Windows.Forms.PictureBox pictureLine2;
		private System.Windows.Forms.PictureBox pictureLine5;
		private System.Windows.Forms.PictureBox pictureLine4;
		private System.Windows.Forms.PictureBox pictureLine3;
		private System.Windows.Forms.Button buttonUcBack1;
		private System.Windows.Forms.Button buttonUbBack1;
		private System.Windows.Forms.Button buttonWaveProgress;
		private System.Windows.Forms.Label labelWaveProgress;
		#endregion
		/// <summary>
		/// Main form whose pen arrays penWaveUa, penWaveUb, penWaveUc and penWavePr are both read
		/// from and written to by this dialog.
		/// </summary>
		private FormMain mm;
		/// <summary>
		/// Index 0 to 9 are Seq1 to Seq10 and index 10 is the background button, matching pen index
		/// i, so every copy loop maps button i to pen i.
		/// </summary>
		private System.Windows.Forms.Button[] uaButtons;
		private System.Windows.Forms.Button[] ubButtons;
		private System.Windows.Forms.Button[] ucButtons;
		/// <summary>
		/// Radio index i stands for a pen width of i+1, so radioPenWidth1 is width 1 and
		/// radioPenWidth5 is width 5.
		/// </summary>
		private System.Windows.Forms.RadioButton[] widthRadios;
		/// <summary>
		/// Sample images in the same order as widthRadios; drawSampleLines draws picture i with
		/// width i+1.
		/// </summary>
		private System.Windows.Forms.PictureBox[] linePictures;

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormColor));
			this.groupColor = new System.Windows.Forms.GroupBox();
			this.labelUc = new System.Windows.Forms.Label();
			this.labelUb = new System.Windows.Forms.Label();
			this.labelUa = new System.Windows.Forms.Label();
			this.buttonUcBack1 = new System.Windows.Forms.Button();
			this.buttonWaveProgress = new System.Windows.Forms.Button();
			this.buttonUbBack1 = new System.Windows.Forms.Button();
			this.buttonUaBack1 = new System.Windows.Forms.Button();
			this.labelWaveProgress = new System.Windows.Forms.Label();
			this.labelBackColor = new System.Windows.Forms.Label();
			this.buttonUcSeq10 = new System.Windows.Forms.Button();
			this.buttonUbSeq10 = new System.Windows.Forms.Button();
			this.buttonUaSeq10 = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.buttonUcSeq9 = new System.Windows.Forms.Button();
			this.buttonUbSeq9 = new System.Windows.Forms.Button();
			this.buttonUaSeq9 = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.buttonUcSeq8 = new System.Windows.Forms.Button();
			this.buttonUbSeq8 = new System.Windows.Forms.Button();
			this.buttonUaSeq8 = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.buttonUcSeq7 = new System.Windows.Forms.Button();
			this.buttonUbSeq7 = new System.Windows.Forms.Button();
			this.buttonUaSeq7 = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.buttonUcSeq6 = new System.Windows.Forms.Button();
			this.buttonUbSeq6 = new System.Windows.Forms.Button();
			this.buttonUaSeq6 = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.buttonUcSeq5 = new System.Windows.Forms.Button();
			this.buttonUbSeq5 = new System.Windows.Forms.Button();
			this.buttonUaSeq5 = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.buttonUcSeq4 = new System.Windows.Forms.Button();
			this.buttonUbSeq4 = new System.Windows.Forms.Button();
			this.buttonUaSeq4 = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonUcSeq3 = new System.Windows.Forms.Button();
			this.buttonUbSeq3 = new System.Windows.Forms.Button();
			this.buttonUaSeq3 = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonUcSeq2 = new System.Windows.Forms.Button();
			this.buttonUbSeq2 = new System.Windows.Forms.Button();
			this.buttonUaSeq2 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonUcSeq1 = new System.Windows.Forms.Button();
			this.buttonUbSeq1 = new System.Windows.Forms.Button();
			this.buttonUaSeq1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.groupPenWidth = new System.Windows.Forms.GroupBox();
			this.radioPenWidth5 = new System.Windows.Forms.RadioButton();
			this.radioPenWidth4 = new System.Windows.Forms.RadioButton();
			this.radioPenWidth3 = new System.Windows.Forms.RadioButton();
			this.radioPenWidth2 = new System.Windows.Forms.RadioButton();
			this.radioPenWidth1 = new System.Windows.Forms.RadioButton();
			this.pictureLine5 = new System.Windows.Forms.PictureBox();
			this.pictureLine4 = new System.Windows.Forms.PictureBox();
			this.pictureLine3 = new System.Windows.Forms.PictureBox();
			this.pictureLine2 = new System.Windows.Forms.PictureBox();
			this.pictureLine1 = new System.Windows.Forms.PictureBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.colorDialogSeq = new System.Windows.Forms.ColorDialog();
			this.groupColor.SuspendLayout();
			this.groupPenWidth.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureLine5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureLine4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureLine3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureLine2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureLine1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupColor
			// 
			this.groupColor.AccessibleDescription = null;
			this.groupColor.AccessibleName = null;
			resources.ApplyResources(this.groupColor, "groupColor");
			this.groupColor.BackgroundImage = null;
			this.groupColor.Controls.Add(this.labelUc);
			this.groupColor.Controls.Add(this.labelUb);
			this.groupColor.Controls.Add(this.labelUa);
			this.groupColor.Controls.Add(this.buttonUcBack1);
			this.groupColor.Controls.Add(this.buttonWaveProgress);
			this.groupColor.Controls.Add(this.buttonUbBack1);
			this.groupColor.Controls.Add(this.buttonUaBack1);
			this.groupColor.Controls.Add(this.labelWaveProgress);
			this.groupColor.Controls.Add(this.labelBackColor);
			this.groupColor.Controls.Add(this.buttonUcSeq10);
			this.groupColor.Controls.Add(this.buttonUbSeq10);
			this.groupColor.Controls.Add(this.buttonUaSeq10);
			this.groupColor.Controls.Add(this.label10);
			this.groupColor.Controls.Add(this.buttonUcSeq9);
			this.groupColor.Controls.Add(this.buttonUbSeq9);
			this.groupColor.Controls.Add(this.buttonUaSeq9);
			this.groupColor.Controls.Add(this.label9);
			this.groupColor.Controls.Add(this.buttonUcSeq8);
			this.groupColor.Controls.Add(this.buttonUbSeq8);
			this.groupColor.Controls.Add(this.buttonUaSeq8);
			this.groupColor.Controls.Add(this.label8);
			this.groupColor.Controls.Add(this.buttonUcSeq7);
			this.groupColor.Controls.Add(this.buttonUbSeq7);
			this.groupColor.Controls.Add(this.buttonUaSeq7);
			this.groupColor.Controls.Add(this.label7);
			this.groupColor.Controls.Add(this.buttonUcSeq6);
			this.groupColor.Controls.Add(this.buttonUbSeq6);
			this.groupColor.Controls.Add(this.buttonUaSeq6);
			this.groupColor.Controls.Add(this.label6);
			this.groupColor.Controls.Add(this.buttonUcSeq5);
			this.groupColor.Controls.Add(this.buttonUbSeq5);
			this.groupColor.Controls.Add(this.buttonUaSeq5);
			this.groupColor.Controls.Add(this.label5);
			this.groupColor.Controls.Add(this.buttonUcSeq4);
			this.groupColor.Controls.Add(this.buttonUbSeq4);
			this.groupColor.Controls.Add(this.buttonUaSeq4);
			this.groupColor.Controls.Add(this.label4);
			this.groupColor.Controls.Add(this.buttonUcSeq3);
			this.groupColor.Controls.Add(this.buttonUbSeq3);
			this.groupColor.Controls.Add(this.buttonUaSeq3);
			this.groupColor.Controls.Add(this.label3);
			this.groupColor.Controls.Add(this.buttonUcSeq2);
			this.groupColor.Controls.Add(this.buttonUbSeq2);
			this.groupColor.Controls.Add(this.buttonUaSeq2);
			this.groupColor.Controls.Add(this.label2);
			this.groupColor.Controls.Add(this.buttonUcSeq1);
			this.groupColor.Controls.Add(this.buttonUbSeq1);
			this.groupColor.Controls.Add(this.buttonUaSeq1);
			this.groupColor.Controls.Add(this.label1);
			this.groupColor.Font = null;
			this.groupColor.Name = "groupColor";
			this.groupColor.TabStop = false;
			// 
			// labelUc
			// 
			this.labelUc.AccessibleDescription = null;
			this.labelUc.AccessibleName = null;
			resources.ApplyResources(this.labelUc, "labelUc");
			this.labelUc.Font = null;
			this.labelUc.Name = "labelUc";
			// 
			// labelUb
			// 
			this.labelUb.AccessibleDescription = null;
			this.labelUb.AccessibleName = null;
			resources.ApplyResources(this.labelUb, "labelUb");
			this.labelUb.Font = null;
			this.labelUb.Name = "labelUb";
			// 
			// labelUa
			// 
			this.labelUa.AccessibleDescription = null;
			this.labelUa.AccessibleName = null;
			resources.ApplyResources(this.labelUa, "labelUa");
			this.labelUa.Font = null;
			this.labelUa.Name = "labelUa";
			// 
			// buttonUcBack1
			// 
			this.buttonUcBack1.AccessibleDescription = null;
			this.buttonUcBack1.AccessibleName = null;
			resources.ApplyResources(this.buttonUcBack1, "buttonUcBack1");
			this.buttonUcBack1.BackColor = System.Drawing.Color.White;
			this.buttonUcBack1.BackgroundImage = null;
			this.buttonUcBack1.Font = null;
			this.buttonUcBack1.Name = "buttonUcBack1";
			this.buttonUcBack1.UseVisualStyleBackColor = false;
			this.buttonUcBack1.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonWaveProgress
			// 
			this.buttonWaveProgress.AccessibleDescription = null;
			this.buttonWaveProgress.AccessibleName = null;
			resources.ApplyResources(this.buttonWaveProgress, "buttonWaveProgress");
			this.buttonWaveProgress.BackColor = System.Drawing.Color.Aqua;
			this.buttonWaveProgress.BackgroundImage = null;
			this.buttonWaveProgress.Font = null;
			this.buttonWaveProgress.Name = "buttonWaveProgress";
			this.buttonWaveProgress.UseVisualStyleBackColor = false;
			this.buttonWaveProgress.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUbBack1
			// 
			this.buttonUbBack1.AccessibleDescription = null;
			this.buttonUbBack1.AccessibleName = null;
			resources.ApplyResources(this.buttonUbBack1, "buttonUbBack1");
			this.buttonUbBack1.BackColor = System.Drawing.Color.White;
			this.buttonUbBack1.BackgroundImage = null;
			this.buttonUbBack1.Font = null;
			this.buttonUbBack1.Name = "buttonUbBack1";
			this.buttonUbBack1.UseVisualStyleBackColor = false;
			this.buttonUbBack1.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUaBack1
			// 
			this.buttonUaBack1.AccessibleDescription = null;
			this.buttonUaBack1.AccessibleName = null;
			resources.ApplyResources(this.buttonUaBack1, "buttonUaBack1");
			this.buttonUaBack1.BackColor = System.Drawing.Color.White;
			this.buttonUaBack1.BackgroundImage = null;
			this.buttonUaBack1.Font = null;
			this.buttonUaBack1.Name = "buttonUaBack1";
			this.buttonUaBack1.UseVisualStyleBackColor = false;
			this.buttonUaBack1.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// labelWaveProgress
			// 
			this.labelWaveProgress.AccessibleDescription = null;
			this.labelWaveProgress.AccessibleName = null;
			resources.ApplyResources(this.labelWaveProgress, "labelWaveProgress");
			this.labelWaveProgress.Font = null;
			this.labelWaveProgress.Name = "labelWaveProgress";
			// 
			// labelBackColor
			// 
			this.labelBackColor.AccessibleDescription = null;
			this.labelBackColor.AccessibleName = null;
			resources.ApplyResources(this.labelBackColor, "labelBackColor");
			this.labelBackColor.Font = null;
			this.labelBackColor.Name = "labelBackColor";
			// 
			// buttonUcSeq10
			// 
			this.buttonUcSeq10.AccessibleDescription = null;
			this.buttonUcSeq10.AccessibleName = null;
			resources.ApplyResources(this.buttonUcSeq10, "buttonUcSeq10");
			this.buttonUcSeq10.BackColor = System.Drawing.Color.Blue;
			this.buttonUcSeq10.BackgroundImage = null;
			this.buttonUcSeq10.Font = null;
			this.buttonUcSeq10.Name = "buttonUcSeq10";
			this.buttonUcSeq10.UseVisualStyleBackColor = false;
			this.buttonUcSeq10.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUbSeq10
			// 
			this.buttonUbSeq10.AccessibleDescription = null;
			this.buttonUbSeq10.AccessibleName = null;
			resources.ApplyResources(this.buttonUbSeq10, "buttonUbSeq10");
			this.buttonUbSeq10.BackColor = System.Drawing.Color.Blue;
			this.buttonUbSeq10.BackgroundImage = null;
			this.buttonUbSeq10.Font = null;
			this.buttonUbSeq10.Name = "buttonUbSeq10";
			this.buttonUbSeq10.UseVisualStyleBackColor = false;
			this.buttonUbSeq10.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUaSeq10
			// 
			this.buttonUaSeq10.AccessibleDescription = null;
			this.buttonUaSeq10.AccessibleName = null;
			resources.ApplyResources(this.buttonUaSeq10, "buttonUaSeq10");
			this.buttonUaSeq10.BackColor = System.Drawing.Color.Blue;
			this.buttonUaSeq10.BackgroundImage = null;
			this.buttonUaSeq10.Font = null;
			this.buttonUaSeq10.Name = "buttonUaSeq10";
			this.buttonUaSeq10.UseVisualStyleBackColor = false;
			this.buttonUaSeq10.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// label10
			// 
			this.label10.AccessibleDescription = null;
			this.label10.AccessibleName = null;
			resources.ApplyResources(this.label10, "label10");
			this.label10.Font = null;
			this.label10.Name = "label10";
			// 
			// buttonUcSeq9
			// 
			this.buttonUcSeq9.AccessibleDescription = null;
			this.buttonUcSeq9.AccessibleName = null;
			resources.ApplyResources(this.buttonUcSeq9, "buttonUcSeq9");
			this.buttonUcSeq9.BackColor = System.Drawing.Color.Fuchsia;
			this.buttonUcSeq9.BackgroundImage = null;
			this.buttonUcSeq9.Font = null;
			this.buttonUcSeq9.Name = "buttonUcSeq9";
			this.buttonUcSeq9.UseVisualStyleBackColor = false;
			this.buttonUcSeq9.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUbSeq9
			// 
			this.buttonUbSeq9.AccessibleDescription = null;
			this.buttonUbSeq9.AccessibleName = null;
			resources.ApplyResources(this.buttonUbSeq9, "buttonUbSeq9");
			this.buttonUbSeq9.BackColor = System.Drawing.Color.Fuchsia;
			this.buttonUbSeq9.BackgroundImage = null;
			this.buttonUbSeq9.Font = null;
			this.buttonUbSeq9.Name = "buttonUbSeq9";
			this.buttonUbSeq9.UseVisualStyleBackColor = false;
			this.buttonUbSeq9.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUaSeq9
			// 
			this.buttonUaSeq9.AccessibleDescription = null;
			this.buttonUaSeq9.AccessibleName = null;
			resources.ApplyResources(this.buttonUaSeq9, "buttonUaSeq9");
			this.buttonUaSeq9.BackColor = System.Drawing.Color.Fuchsia;
			this.buttonUaSeq9.BackgroundImage = null;
			this.buttonUaSeq9.Font = null;
			this.buttonUaSeq9.Name = "buttonUaSeq9";
			this.buttonUaSeq9.UseVisualStyleBackColor = false;
			this.buttonUaSeq9.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// label9
			// 
			this.label9.AccessibleDescription = null;
			this.label9.AccessibleName = null;
			resources.ApplyResources(this.label9, "label9");
			this.label9.Font = null;
			this.label9.Name = "label9";
			// 
			// buttonUcSeq8
			// 
			this.buttonUcSeq8.AccessibleDescription = null;
			this.buttonUcSeq8.AccessibleName = null;
			resources.ApplyResources(this.buttonUcSeq8, "buttonUcSeq8");
			this.buttonUcSeq8.BackColor = System.Drawing.Color.Gray;
			this.buttonUcSeq8.BackgroundImage = null;
			this.buttonUcSeq8.Font = null;
			this.buttonUcSeq8.Name = "buttonUcSeq8";
			this.buttonUcSeq8.UseVisualStyleBackColor = false;
			this.buttonUcSeq8.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUbSeq8
			// 
			this.buttonUbSeq8.AccessibleDescription = null;
			this.buttonUbSeq8.AccessibleName = null;
			resources.ApplyResources(this.buttonUbSeq8, "buttonUbSeq8");
			this.buttonUbSeq8.BackColor = System.Drawing.Color.Gray;
			this.buttonUbSeq8.BackgroundImage = null;
			this.buttonUbSeq8.Font = null;
			this.buttonUbSeq8.Name = "buttonUbSeq8";
			this.buttonUbSeq8.UseVisualStyleBackColor = false;
			this.buttonUbSeq8.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUaSeq8
			// 
			this.buttonUaSeq8.AccessibleDescription = null;
			this.buttonUaSeq8.AccessibleName = null;
			resources.ApplyResources(this.buttonUaSeq8, "buttonUaSeq8");
			this.buttonUaSeq8.BackColor = System.Drawing.Color.Gray;
			this.buttonUaSeq8.BackgroundImage = null;
			this.buttonUaSeq8.Font = null;
			this.buttonUaSeq8.Name = "buttonUaSeq8";
			this.buttonUaSeq8.UseVisualStyleBackColor = false;
			this.buttonUaSeq8.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// label8
			// 
			this.label8.AccessibleDescription = null;
			this.label8.AccessibleName = null;
			resources.ApplyResources(this.label8, "label8");
			this.label8.Font = null;
			this.label8.Name = "label8";
			// 
			// buttonUcSeq7
			// 
			this.buttonUcSeq7.AccessibleDescription = null;
			this.buttonUcSeq7.AccessibleName = null;
			resources.ApplyResources(this.buttonUcSeq7, "buttonUcSeq7");
			this.buttonUcSeq7.BackColor = System.Drawing.Color.Purple;
			this.buttonUcSeq7.BackgroundImage = null;
			this.buttonUcSeq7.Font = null;
			this.buttonUcSeq7.Name = "buttonUcSeq7";
			this.buttonUcSeq7.UseVisualStyleBackColor = false;
			this.buttonUcSeq7.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUbSeq7
			// 
			this.buttonUbSeq7.AccessibleDescription = null;
			this.buttonUbSeq7.AccessibleName = null;
			resources.ApplyResources(this.buttonUbSeq7, "buttonUbSeq7");
			this.buttonUbSeq7.BackColor = System.Drawing.Color.Purple;
			this.buttonUbSeq7.BackgroundImage = null;
			this.buttonUbSeq7.Font = null;
			this.buttonUbSeq7.Name = "buttonUbSeq7";
			this.buttonUbSeq7.UseVisualStyleBackColor = false;
			this.buttonUbSeq7.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUaSeq7
			// 
			this.buttonUaSeq7.AccessibleDescription = null;
			this.buttonUaSeq7.AccessibleName = null;
			resources.ApplyResources(this.buttonUaSeq7, "buttonUaSeq7");
			this.buttonUaSeq7.BackColor = System.Drawing.Color.Purple;
			this.buttonUaSeq7.BackgroundImage = null;
			this.buttonUaSeq7.Font = null;
			this.buttonUaSeq7.Name = "buttonUaSeq7";
			this.buttonUaSeq7.UseVisualStyleBackColor = false;
			this.buttonUaSeq7.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// label7
			// 
			this.label7.AccessibleDescription = null;
			this.label7.AccessibleName = null;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Font = null;
			this.label7.Name = "label7";
			// 
			// buttonUcSeq6
			// 
			this.buttonUcSeq6.AccessibleDescription = null;
			this.buttonUcSeq6.AccessibleName = null;
			resources.ApplyResources(this.buttonUcSeq6, "buttonUcSeq6");
			this.buttonUcSeq6.BackColor = System.Drawing.Color.Aqua;
			this.buttonUcSeq6.BackgroundImage = null;
			this.buttonUcSeq6.Font = null;
			this.buttonUcSeq6.Name = "buttonUcSeq6";
			this.buttonUcSeq6.UseVisualStyleBackColor = false;
			this.buttonUcSeq6.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUbSeq6
			// 
			this.buttonUbSeq6.AccessibleDescription = null;
			this.buttonUbSeq6.AccessibleName = null;
			resources.ApplyResources(this.buttonUbSeq6, "buttonUbSeq6");
			this.buttonUbSeq6.BackColor = System.Drawing.Color.Aqua;
			this.buttonUbSeq6.BackgroundImage = null;
			this.buttonUbSeq6.Font = null;
			this.buttonUbSeq6.Name = "buttonUbSeq6";
			this.buttonUbSeq6.UseVisualStyleBackColor = false;
			this.buttonUbSeq6.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUaSeq6
			// 
			this.buttonUaSeq6.AccessibleDescription = null;
			this.buttonUaSeq6.AccessibleName = null;
			resources.ApplyResources(this.buttonUaSeq6, "buttonUaSeq6");
			this.buttonUaSeq6.BackColor = System.Drawing.Color.Aqua;
			this.buttonUaSeq6.BackgroundImage = null;
			this.buttonUaSeq6.Font = null;
			this.buttonUaSeq6.Name = "buttonUaSeq6";
			this.buttonUaSeq6.UseVisualStyleBackColor = false;
			this.buttonUaSeq6.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// label6
			// 
			this.label6.AccessibleDescription = null;
			this.label6.AccessibleName = null;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Font = null;
			this.label6.Name = "label6";
			// 
			// buttonUcSeq5
			// 
			this.buttonUcSeq5.AccessibleDescription = null;
			this.buttonUcSeq5.AccessibleName = null;
			resources.ApplyResources(this.buttonUcSeq5, "buttonUcSeq5");
			this.buttonUcSeq5.BackColor = System.Drawing.Color.Lime;
			this.buttonUcSeq5.BackgroundImage = null;
			this.buttonUcSeq5.Font = null;
			this.buttonUcSeq5.Name = "buttonUcSeq5";
			this.buttonUcSeq5.UseVisualStyleBackColor = false;
			this.buttonUcSeq5.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUbSeq5
			// 
			this.buttonUbSeq5.AccessibleDescription = null;
			this.buttonUbSeq5.AccessibleName = null;
			resources.ApplyResources(this.buttonUbSeq5, "buttonUbSeq5");
			this.buttonUbSeq5.BackColor = System.Drawing.Color.Lime;
			this.buttonUbSeq5.BackgroundImage = null;
			this.buttonUbSeq5.Font = null;
			this.buttonUbSeq5.Name = "buttonUbSeq5";
			this.buttonUbSeq5.UseVisualStyleBackColor = false;
			this.buttonUbSeq5.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUaSeq5
			// 
			this.buttonUaSeq5.AccessibleDescription = null;
			this.buttonUaSeq5.AccessibleName = null;
			resources.ApplyResources(this.buttonUaSeq5, "buttonUaSeq5");
			this.buttonUaSeq5.BackColor = System.Drawing.Color.Lime;
			this.buttonUaSeq5.BackgroundImage = null;
			this.buttonUaSeq5.Font = null;
			this.buttonUaSeq5.Name = "buttonUaSeq5";
			this.buttonUaSeq5.UseVisualStyleBackColor = false;
			this.buttonUaSeq5.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// label5
			// 
			this.label5.AccessibleDescription = null;
			this.label5.AccessibleName = null;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Font = null;
			this.label5.Name = "label5";
			// 
			// buttonUcSeq4
			// 
			this.buttonUcSeq4.AccessibleDescription = null;
			this.buttonUcSeq4.AccessibleName = null;
			resources.ApplyResources(this.buttonUcSeq4, "buttonUcSeq4");
			this.buttonUcSeq4.BackColor = System.Drawing.Color.Yellow;
			this.buttonUcSeq4.BackgroundImage = null;
			this.buttonUcSeq4.Font = null;
			this.buttonUcSeq4.Name = "buttonUcSeq4";
			this.buttonUcSeq4.UseVisualStyleBackColor = false;
			this.buttonUcSeq4.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUbSeq4
			// 
			this.buttonUbSeq4.AccessibleDescription = null;
			this.buttonUbSeq4.AccessibleName = null;
			resources.ApplyResources(this.buttonUbSeq4, "buttonUbSeq4");
			this.buttonUbSeq4.BackColor = System.Drawing.Color.Yellow;
			this.buttonUbSeq4.BackgroundImage = null;
			this.buttonUbSeq4.Font = null;
			this.buttonUbSeq4.Name = "buttonUbSeq4";
			this.buttonUbSeq4.UseVisualStyleBackColor = false;
			this.buttonUbSeq4.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUaSeq4
			// 
			this.buttonUaSeq4.AccessibleDescription = null;
			this.buttonUaSeq4.AccessibleName = null;
			resources.ApplyResources(this.buttonUaSeq4, "buttonUaSeq4");
			this.buttonUaSeq4.BackColor = System.Drawing.Color.Yellow;
			this.buttonUaSeq4.BackgroundImage = null;
			this.buttonUaSeq4.Font = null;
			this.buttonUaSeq4.Name = "buttonUaSeq4";
			this.buttonUaSeq4.UseVisualStyleBackColor = false;
			this.buttonUaSeq4.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// label4
			// 
			this.label4.AccessibleDescription = null;
			this.label4.AccessibleName = null;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Font = null;
			this.label4.Name = "label4";
			// 
			// buttonUcSeq3
			// 
			this.buttonUcSeq3.AccessibleDescription = null;
			this.buttonUcSeq3.AccessibleName = null;
			resources.ApplyResources(this.buttonUcSeq3, "buttonUcSeq3");
			this.buttonUcSeq3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.buttonUcSeq3.BackgroundImage = null;
			this.buttonUcSeq3.Font = null;
			this.buttonUcSeq3.Name = "buttonUcSeq3";
			this.buttonUcSeq3.UseVisualStyleBackColor = false;
			this.buttonUcSeq3.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUbSeq3
			// 
			this.buttonUbSeq3.AccessibleDescription = null;
			this.buttonUbSeq3.AccessibleName = null;
			resources.ApplyResources(this.buttonUbSeq3, "buttonUbSeq3");
			this.buttonUbSeq3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.buttonUbSeq3.BackgroundImage = null;
			this.buttonUbSeq3.Font = null;
			this.buttonUbSeq3.Name = "buttonUbSeq3";
			this.buttonUbSeq3.UseVisualStyleBackColor = false;
			this.buttonUbSeq3.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUaSeq3
			// 
			this.buttonUaSeq3.AccessibleDescription = null;
			this.buttonUaSeq3.AccessibleName = null;
			resources.ApplyResources(this.buttonUaSeq3, "buttonUaSeq3");
			this.buttonUaSeq3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.buttonUaSeq3.BackgroundImage = null;
			this.buttonUaSeq3.Font = null;
			this.buttonUaSeq3.Name = "buttonUaSeq3";
			this.buttonUaSeq3.UseVisualStyleBackColor = false;
			this.buttonUaSeq3.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// label3
			// 
			this.label3.AccessibleDescription = null;
			this.label3.AccessibleName = null;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Font = null;
			this.label3.Name = "label3";
			// 
			// buttonUcSeq2
			// 
			this.buttonUcSeq2.AccessibleDescription = null;
			this.buttonUcSeq2.AccessibleName = null;
			resources.ApplyResources(this.buttonUcSeq2, "buttonUcSeq2");
			this.buttonUcSeq2.BackColor = System.Drawing.Color.Red;
			this.buttonUcSeq2.BackgroundImage = null;
			this.buttonUcSeq2.Font = null;
			this.buttonUcSeq2.Name = "buttonUcSeq2";
			this.buttonUcSeq2.UseVisualStyleBackColor = false;
			this.buttonUcSeq2.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUbSeq2
			// 
			this.buttonUbSeq2.AccessibleDescription = null;
			this.buttonUbSeq2.AccessibleName = null;
			resources.ApplyResources(this.buttonUbSeq2, "buttonUbSeq2");
			this.buttonUbSeq2.BackColor = System.Drawing.Color.Red;
			this.buttonUbSeq2.BackgroundImage = null;
			this.buttonUbSeq2.Font = null;
			this.buttonUbSeq2.Name = "buttonUbSeq2";
			this.buttonUbSeq2.UseVisualStyleBackColor = false;
			this.buttonUbSeq2.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUaSeq2
			// 
			this.buttonUaSeq2.AccessibleDescription = null;
			this.buttonUaSeq2.AccessibleName = null;
			resources.ApplyResources(this.buttonUaSeq2, "buttonUaSeq2");
			this.buttonUaSeq2.BackColor = System.Drawing.Color.Red;
			this.buttonUaSeq2.BackgroundImage = null;
			this.buttonUaSeq2.Font = null;
			this.buttonUaSeq2.Name = "buttonUaSeq2";
			this.buttonUaSeq2.UseVisualStyleBackColor = false;
			this.buttonUaSeq2.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			// 
			// buttonUcSeq1
			// 
			this.buttonUcSeq1.AccessibleDescription = null;
			this.buttonUcSeq1.AccessibleName = null;
			resources.ApplyResources(this.buttonUcSeq1, "buttonUcSeq1");
			this.buttonUcSeq1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(192)))), ((int)(((byte)(143)))));
			this.buttonUcSeq1.BackgroundImage = null;
			this.buttonUcSeq1.Font = null;
			this.buttonUcSeq1.Name = "buttonUcSeq1";
			this.buttonUcSeq1.UseVisualStyleBackColor = false;
			this.buttonUcSeq1.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUbSeq1
			// 
			this.buttonUbSeq1.AccessibleDescription = null;
			this.buttonUbSeq1.AccessibleName = null;
			resources.ApplyResources(this.buttonUbSeq1, "buttonUbSeq1");
			this.buttonUbSeq1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(108)))), ((int)(((byte)(9)))));
			this.buttonUbSeq1.BackgroundImage = null;
			this.buttonUbSeq1.Font = null;
			this.buttonUbSeq1.Name = "buttonUbSeq1";
			this.buttonUbSeq1.UseVisualStyleBackColor = false;
			this.buttonUbSeq1.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// buttonUaSeq1
			// 
			this.buttonUaSeq1.AccessibleDescription = null;
			this.buttonUaSeq1.AccessibleName = null;
			resources.ApplyResources(this.buttonUaSeq1, "buttonUaSeq1");
			this.buttonUaSeq1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(72)))), ((int)(((byte)(6)))));
			this.buttonUaSeq1.BackgroundImage = null;
			this.buttonUaSeq1.Font = null;
			this.buttonUaSeq1.Name = "buttonUaSeq1";
			this.buttonUaSeq1.UseVisualStyleBackColor = false;
			this.buttonUaSeq1.Click += new System.EventHandler(this.buttonColor_Click);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// groupPenWidth
			// 
			this.groupPenWidth.AccessibleDescription = null;
			this.groupPenWidth.AccessibleName = null;
			resources.ApplyResources(this.groupPenWidth, "groupPenWidth");
			this.groupPenWidth.BackgroundImage = null;
			this.groupPenWidth.Controls.Add(this.radioPenWidth5);
			this.groupPenWidth.Controls.Add(this.radioPenWidth4);
			this.groupPenWidth.Controls.Add(this.radioPenWidth3);
			this.groupPenWidth.Controls.Add(this.radioPenWidth2);
			this.groupPenWidth.Controls.Add(this.radioPenWidth1);
			this.groupPenWidth.Controls.Add(this.pictureLine5);
			this.groupPenWidth.Controls.Add(this.pictureLine4);
			this.groupPenWidth.Controls.Add(this.pictureLine3);
			this.groupPenWidth.Controls.Add(this.pictureLine2);
			this.groupPenWidth.Controls.Add(this.pictureLine1);
			this.groupPenWidth.Font = null;
			this.groupPenWidth.Name = "groupPenWidth";
			this.groupPenWidth.TabStop = false;
			// 
			// radioPenWidth5
			// 
			this.radioPenWidth5.AccessibleDescription = null;
			this.radioPenWidth5.AccessibleName = null;
			resources.ApplyResources(this.radioPenWidth5, "radioPenWidth5");
			this.radioPenWidth5.BackColor = System.Drawing.Color.Transparent;
			this.radioPenWidth5.BackgroundImage = null;
			this.radioPenWidth5.Font = null;
			this.radioPenWidth5.Name = "radioPenWidth5";
			this.radioPenWidth5.TabStop = true;
			this.radioPenWidth5.UseVisualStyleBackColor = false;
			// 
			// radioPenWidth4
			// 
			this.radioPenWidth4.AccessibleDescription = null;
			this.radioPenWidth4.AccessibleName = null;
			resources.ApplyResources(this.radioPenWidth4, "radioPenWidth4");
			this.radioPenWidth4.BackColor = System.Drawing.Color.Transparent;
			this.radioPenWidth4.BackgroundImage = null;
			this.radioPenWidth4.Font = null;
			this.radioPenWidth4.Name = "radioPenWidth4";
			this.radioPenWidth4.TabStop = true;
			this.radioPenWidth4.UseVisualStyleBackColor = false;
			// 
			// radioPenWidth3
			// 
			this.radioPenWidth3.AccessibleDescription = null;
			this.radioPenWidth3.AccessibleName = null;
			resources.ApplyResources(this.radioPenWidth3, "radioPenWidth3");
			this.radioPenWidth3.BackColor = System.Drawing.Color.Transparent;
			this.radioPenWidth3.BackgroundImage = null;
			this.radioPenWidth3.Font = null;
			this.radioPenWidth3.Name = "radioPenWidth3";
			this.radioPenWidth3.TabStop = true;
			this.radioPenWidth3.UseVisualStyleBackColor = false;
			// 
			// radioPenWidth2
			// 
			this.radioPenWidth2.AccessibleDescription = null;
			this.radioPenWidth2.AccessibleName = null;
			resources.ApplyResources(this.radioPenWidth2, "radioPenWidth2");
			this.radioPenWidth2.BackColor = System.Drawing.Color.Transparent;
			this.radioPenWidth2.BackgroundImage = null;
			this.radioPenWidth2.Font = null;
			this.radioPenWidth2.Name = "radioPenWidth2";
			this.radioPenWidth2.TabStop = true;
			this.radioPenWidth2.UseVisualStyleBackColor = false;
			// 
			// radioPenWidth1
			// 
			this.radioPenWidth1.AccessibleDescription = null;
			this.radioPenWidth1.AccessibleName = null;
			resources.ApplyResources(this.radioPenWidth1, "radioPenWidth1");
			this.radioPenWidth1.BackColor = System.Drawing.Color.Transparent;
			this.radioPenWidth1.BackgroundImage = null;
			this.radioPenWidth1.Font = null;
			this.radioPenWidth1.Name = "radioPenWidth1";
			this.radioPenWidth1.TabStop = true;
			this.radioPenWidth1.UseVisualStyleBackColor = false;
			// 
			// pictureLine5
			// 
			this.pictureLine5.AccessibleDescription = null;
			this.pictureLine5.AccessibleName = null;
			resources.ApplyResources(this.pictureLine5, "pictureLine5");
			this.pictureLine5.BackgroundImage = null;
			this.pictureLine5.Font = null;
			this.pictureLine5.ImageLocation = null;
			this.pictureLine5.Name = "pictureLine5";
			this.pictureLine5.TabStop = false;
			// 
			// pictureLine4
			// 
			this.pictureLine4.AccessibleDescription = null;
			this.pictureLine4.AccessibleName = null;
			resources.ApplyResources(this.pictureLine4, "pictureLine4");
			this.pictureLine4.BackgroundImage = null;
			this.pictureLine4.Font = null;
			this.pictureLine4.ImageLocation = null;
			this.pictureLine4.Name = "pictureLine4";
			this.pictureLine4.TabStop = false;
			// 
			// pictureLine3
			// 
			this.pictureLine3.AccessibleDescription = null;
			this.pictureLine3.AccessibleName = null;
			resources.ApplyResources(this.pictureLine3, "pictureLine3");
			this.pictureLine3.BackgroundImage = null;
			this.pictureLine3.Font = null;
			this.pictureLine3.ImageLocation = null;
			this.pictureLine3.Name = "pictureLine3";
			this.pictureLine3.TabStop = false;
			// 
			// pictureLine2
			// 
			this.pictureLine2.AccessibleDescription = null;
			this.pictureLine2.AccessibleName = null;
			resources.ApplyResources(this.pictureLine2, "pictureLine2");
			this.pictureLine2.BackgroundImage = null;
			this.pictureLine2.Font = null;
			this.pictureLine2.ImageLocation = null;
			this.pictureLine2.Name = "pictureLine2";
			this.pictureLine2.TabStop = false;
			// 
			// pictureLine1
			// 
			this.pictureLine1.AccessibleDescription = null;
			this.pictureLine1.AccessibleName = null;
			resources.ApplyResources(this.pictureLine1, "pictureLine1");
			this.pictureLine1.BackgroundImage = null;
			this.pictureLine1.Font = null;
			this.pictureLine1.ImageLocation = null;
			this.pictureLine1.Name = "pictureLine1";
			this.pictureLine1.TabStop = false;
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
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = null;
			this.buttonCancel.AccessibleName = null;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackgroundImage = null;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = null;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// FormColor
			// 
			this.AcceptButton = this.buttonOK;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupPenWidth);
			this.Controls.Add(this.groupColor);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormColor";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.FormColor_Load);
			this.groupColor.ResumeLayout(false);
			this.groupColor.PerformLayout();
			this.groupPenWidth.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureLine5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureLine4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureLine3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureLine2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureLine1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Start screen
		public FormColor(System.Windows.Forms.Form fmMain)			//Start screen
		{
			// mm has to be set before getRegColorInfo runs, because that method takes the registry
			// key path and the default colors from it; the cast throws if fmMain is not a
			// FormMain.
			mm = (FormMain)fmMain;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//set link reference
			uaButtons = new Button[11]{buttonUaSeq1, buttonUaSeq2, buttonUaSeq3, buttonUaSeq4, buttonUaSeq5, buttonUaSeq6, buttonUaSeq7, buttonUaSeq8, buttonUaSeq9, buttonUaSeq10, buttonUaBack1};
			// The arrays are built only after InitializeComponent, since the control fields are
			// still null before it; Back1 is placed last so that it lines up with pen index 10.
			ubButtons = new Button[11]{buttonUbSeq1, buttonUbSeq2, buttonUbSeq3, buttonUbSeq4, buttonUbSeq5, buttonUbSeq6, buttonUbSeq7, buttonUbSeq8, buttonUbSeq9, buttonUbSeq10, buttonUbBack1};
			ucButtons = new Button[11]{buttonUcSeq1, buttonUcSeq2, buttonUcSeq3, buttonUcSeq4, buttonUcSeq5, buttonUcSeq6, buttonUcSeq7, buttonUcSeq8, buttonUcSeq9, buttonUcSeq10, buttonUcBack1};
			widthRadios = new RadioButton[5]{radioPenWidth1, radioPenWidth2, radioPenWidth3, radioPenWidth4, radioPenWidth5};
			linePictures = new PictureBox[5]{pictureLine1, pictureLine2, pictureLine3, pictureLine4, pictureLine5};
			// Runs in the constructor, before Load, so the buttons show the stored values rather
			// than the main form's defaults.
			getRegColorInfo();									//Read from registry
		}
		#endregion
		
		#region Initial function
		/// <summary>
		/// Fills the controls from the current pens each time the dialog is shown, so edits left
		/// over from an earlier Cancel are not carried forward.
		/// </summary>
		private void FormColor_Load(object sender, System.EventArgs e)				//startup
		{
			int i;

			for(i=0; i<uaButtons.Length; i++){
				uaButtons[i].BackColor = mm.penWaveUa[i].Color;
			}
			for(i=0; i<ubButtons.Length; i++){
				ubButtons[i].BackColor = mm.penWaveUb[i].Color;
			}
			for(i=0; i<ucButtons.Length; i++){
				ucButtons[i].BackColor = mm.penWaveUc[i].Color;
			}
			for(i=0; i<widthRadios.Length; i++){				//Set line thickness
				widthRadios[i].Checked = false;
			}
			// The pen width is truncated and raised to at least 1. For example, width 2.0 gives
			// j=2 and checks radioPenWidth2, and width 0.5 checks the first radio.
			int j = Math.Max(1, (int)mm.penWaveUa[0].Width);
			widthRadios[j-1].Checked = true;
			drawSampleLines();									//Update the waveform line thickness sample
			buttonWaveProgress.BackColor = mm.penWavePr.Color;	//Draw color of history progress bar
			buttonWaveProgress.Visible = true;

			//Set the visibility of each parts
			bool threePhase = (mm.gWiringMethod == FormMain.meth_3P);//0:1P2W, 1:1P3W, 2:3V3A, 3:3P4W
			// The Ua sequence buttons are always shown, while both phase labels and the Ub and Uc
			// rows appear only when the wiring method equals meth_3P; the Back1 buttons keep their
			// designer visibility.
			labelUa.Visible		  = threePhase;
			buttonUaSeq1.Visible  = true;
			buttonUaSeq2.Visible  = true;
			buttonUaSeq3.Visible  = true;
			buttonUaSeq4.Visible  = true;
			buttonUaSeq5.Visible  = true;
			buttonUaSeq6.Visible  = true;
			buttonUaSeq7.Visible  = true;
			buttonUaSeq8.Visible  = true;
			buttonUaSeq9.Visible  = true;
			buttonUaSeq10.Visible = true;
			labelUb.Visible		  = threePhase;
			buttonUbSeq1.Visible  = threePhase;
			buttonUbSeq2.Visible  = threePhase;
			buttonUbSeq3.Visible  = threePhase;
			buttonUbSeq4.Visible  = threePhase;
			buttonUbSeq5.Visible  = threePhase;
			buttonUbSeq6.Visible  = threePhase;
			buttonUbSeq7.Visible  = threePhase;
			buttonUbSeq8.Visible  = threePhase;
			buttonUbSeq9.Visible  = threePhase;
			buttonUbSeq10.Visible = threePhase;
			labelUc.Visible		  = threePhase;
			buttonUcSeq1.Visible  = threePhase;
			buttonUcSeq2.Visible  = threePhase;
			buttonUcSeq3.Visible  = threePhase;
			buttonUcSeq4.Visible  = threePhase;
			buttonUcSeq5.Visible  = threePhase;
			buttonUcSeq6.Visible  = threePhase;
			buttonUcSeq7.Visible  = threePhase;
			buttonUcSeq8.Visible  = threePhase;
			buttonUcSeq9.Visible  = threePhase;
			buttonUcSeq10.Visible = threePhase;
			buttonOK.Select();
		}
		#endregion

		#region Function to read color data
		public void getRegColorInfo()									//Read from registry
		{
			// CreateSubKey opens the key or creates it when absent, so a first run finds no values
			// and falls through to the defaults.
			RegistryKey reg = Registry.CurrentUser.CreateSubKey(mm.g_sRegKey);
			try
			{
				int n;
				string strTmp;
				for(int i=0; i<10; i++){
					strTmp = string.Format("GraphPenColorUaSeq{0}",i+1);//Color of waveform display sequence i
					// Each read passes the pen's current ARGB as the default, so a missing value
					// leaves that pen's color unchanged. ToArgb and FromArgb round-trip the color
					// through one packed int.
					n = (int)reg.GetValue(strTmp, mm.penWaveUa[i].Color.ToArgb());
					mm.penWaveUa[i].Color = Color.FromArgb(n);
					strTmp = string.Format("GraphPenColorUbSeq{0}",i+1);//Color of waveform display sequence i
					n = (int)reg.GetValue(strTmp, mm.penWaveUb[i].Color.ToArgb());
					mm.penWaveUb[i].Color = Color.FromArgb(n);
					strTmp = string.Format("GraphPenColorUcSeq{0}",i+1);//Color of waveform display sequence i
					n = (int)reg.GetValue(strTmp, mm.penWaveUc[i].Color.ToArgb());
					mm.penWaveUc[i].Color = Color.FromArgb(n);
				}
				n = (int)reg.GetValue("GraphBackColorUa", mm.penWaveUa[10].Color.ToArgb());//Waveform display background color
				mm.penWaveUa[10].Color = Color.FromArgb(n);
				n = (int)reg.GetValue("GraphBackColorUb", mm.penWaveUb[10].Color.ToArgb());//Waveform display background color
				mm.penWaveUb[10].Color = Color.FromArgb(n);
				n = (int)reg.GetValue("GraphBackColorUc", mm.penWaveUc[10].Color.ToArgb());//Waveform display background color
				mm.penWaveUc[10].Color = Color.FromArgb(n);
				n = (int)reg.GetValue("WaveProgressBar", mm.penWavePr.Color.ToArgb());		//Bar color in chart of history
				mm.penWavePr.Color = Color.FromArgb(n);
				// The width defaults to 2 when no value is stored. The (int) casts throw if a
				// value has another type, and the empty catch then skips the remaining reads
				// silently, keeping whatever was already applied.
				n = (int)reg.GetValue("GraphPenWidth", 2);//Line thickness of waveform
				// Every pen, including the background pen at index 10, is replaced with a new Pen
				// carrying its color and the stored width; penWavePr keeps its own width here.
				for(int i=0;i<11; i++)
				{
					mm.penWaveUa[i]	= new Pen(mm.penWaveUa[i].Color, (float)n);
					mm.penWaveUb[i]	= new Pen(mm.penWaveUb[i].Color, (float)n);
					mm.penWaveUc[i]	= new Pen(mm.penWaveUc[i].Color, (float)n);
				}
			}
			catch
			{
			}
			finally
			{
				// Closes the key on every path, including after a swallowed exception.
				reg.Close();
			}
		}
		/// <summary>
		/// Replaces each picture's image with a new bitmap holding one blue horizontal line, 1 px
		/// wide in the first picture up to 5 px in the fifth.
		/// </summary>
		private void drawSampleLines(){					//Update the waveform line thickness sample
			float width = (float)1.0;
			foreach(PictureBox pic in linePictures){
				pic.Image = new Bitmap(pic.Width, pic.Height);
				Graphics gr = Graphics.FromImage(pic.Image);
				Pen pen = new Pen(Color.Blue, width);
				// Centers the stroke vertically. For example, height 20 and width 3 give y =
				// (20-3)/2 = 8.5.
				float y = (float)(pic.Height - width) / (float)2.0;
				gr.DrawLine(pen, (float)0, y, (float)pic.Width, y);
				gr.Dispose();
				width++;
			}
		}
		#endregion

		#region OK and cancel button function
		/// <summary>
		/// Runs before the dialog closes with DialogResult.OK, since buttonOK carries that result;
		/// the button colors are first copied onto the existing pens so the rebuild below can read
		/// them.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)			//[OK]button
		{
			int i;
			for(i=0; i<uaButtons.Length; i++){
				mm.penWaveUa[i].Color = uaButtons[i].BackColor;
			}
			for(i=0; i<ubButtons.Length; i++){
				mm.penWaveUb[i].Color = ubButtons[i].BackColor;
			}
			for(i=0; i<ucButtons.Length; i++){
				mm.penWaveUc[i].Color = ucButtons[i].BackColor;
			}
			// If no radio is checked, the width stays 1.0.
			float width = (float)1.0;								//Set line thickness
			for(i=0; i<widthRadios.Length; i++){
				if(widthRadios[i].Checked){
					mm.penWaveUa[0].Width = i+1;
					width = mm.penWaveUa[0].Width;
					break;
				}
			}
			// All 33 pens are rebuilt with the chosen width rather than only pen [0], which is the
			// one whose Width was just assigned.
			for(i=0;i<11; i++)
			{
				mm.penWaveUa[i]	= new Pen(mm.penWaveUa[i].Color, width);
				mm.penWaveUb[i]	= new Pen(mm.penWaveUb[i].Color, width);
				mm.penWaveUc[i]	= new Pen(mm.penWaveUc[i].Color, width);
			}
			// The progress-bar pen is changed in place, not replaced, and takes the same width.
			mm.penWavePr.Color	= buttonWaveProgress.BackColor;		//Draw color of history progress bar
			mm.penWavePr.Width	= width;
			// Saved last, because setRegColorInfo reads the values from mm's pens rather than from
			// the buttons.
			setRegColorInfo(width);									//save to registry
		}
		#endregion

		#region Function that saves the color data to registry
		/// <summary>
		/// Writes the same value names that getRegColorInfo reads; the width is stored truncated to
		/// int, so 3.0 is saved as 3.
		/// </summary>
		public void setRegColorInfo(float width)									//save to registry
		{
			RegistryKey reg = Registry.CurrentUser.CreateSubKey(mm.g_sRegKey);
			try
			{
				string strTmp;
				try
				{
					strTmp = "";
					for(int i=0; i<10; i++){
						strTmp = string.Format("GraphPenColorUaSeq{0}",i+1);//Color of waveform display sequence i
						reg.SetValue(strTmp,mm.penWaveUa[i].Color.ToArgb());
						strTmp = string.Format("GraphPenColorUbSeq{0}",i+1);//Color of waveform display sequence i
						reg.SetValue(strTmp,mm.penWaveUb[i].Color.ToArgb());
						strTmp = string.Format("GraphPenColorUcSeq{0}",i+1);//Color of waveform display sequence i
						reg.SetValue(strTmp,mm.penWaveUc[i].Color.ToArgb());
					}
					reg.SetValue("GraphBackColorUa",mm.penWaveUa[10].Color.ToArgb());//Waveform display background color
					reg.SetValue("GraphBackColorUb",mm.penWaveUb[10].Color.ToArgb());//Waveform display background color
					reg.SetValue("GraphBackColorUc",mm.penWaveUc[10].Color.ToArgb());//Waveform display background color
					reg.SetValue("WaveProgressBar",mm.penWavePr.Color.ToArgb());//Bar color in chart of history
					reg.SetValue("GraphPenWidth",(int)width);//Line thickness of waveform
				}
				catch(Exception ea){
					// On a write failure, the message plus the method name is shown in a warning
					// dialog, and values written before the failure stay in the registry.
					strTmp = ea.Message + "\r\n\r\nsetRegColorInfo()";
					using(FormDialog fd = new FormDialog("Warning", strTmp, 0, mm.getCenter()))
					{
						fd.ShowDialog();
					}
				}
			}
			finally
			{
				// The outer finally closes the key whether or not the inner catch ran.
				reg.Close();
			}
		}
		#endregion
		
		#region Function for setting Color button
		/// <summary>
		/// Shared click handler for the 33 phase buttons and the progress button. It searches the
		/// Ua, Ub and Uc arrays in that order, then buttonWaveProgress, and returns if the sender
		/// matches none of them.
		/// </summary>
		private void buttonColor_Click(object sender, System.EventArgs e)		//[WaveForm Color] button
		{
			Button btn = null;
			int i;
			if(btn == null){
				for(i=0; i<uaButtons.Length; i++){
					if(sender.Equals(uaButtons[i])){
						btn = uaButtons[i];
						break;
					}
				}
			}
			if(btn == null){
				for(i=0; i<ubButtons.Length; i++){
					if(sender.Equals(ubButtons[i])){
						btn = ubButtons[i];
						break;
					}
				}
			}
			if(btn == null){
				for(i=0; i<ucButtons.Length; i++){
					if(sender.Equals(ucButtons[i])){
						btn = ucButtons[i];
						break;
					}
				}
			}
			if(btn == null && sender.Equals(buttonWaveProgress)){
				btn = buttonWaveProgress;
			}
			if(btn == null){
				return;
			}
			// A new ColorDialog is seeded with the button's color, and only an OK result changes
			// the button; pens are not touched until the dialog's OK.
			ColorDialog cld = new ColorDialog();
			cld.Color = btn.BackColor;
			if(cld.ShowDialog() == DialogResult.OK){
				btn.BackColor = cld.Color;
			}
		}
		#endregion

		#region Function to read color data
		/// <summary>
		/// Picks the pen color for idx from the reference-phase flags in
		/// mm.TTestCond.Unbalance[idx]: Ua reference gives the Ua pen, Ub gives the Ub pen, and
		/// otherwise the Uc pen. idx must be valid in both Unbalance and the pen arrays.
		/// </summary>
		private Color getUaColor(int idx){			//5.3 version:(by waveColor) Added
			Color color;
			if(mm.TTestCond.Unbalance[idx].radio427RefPhaseUa){
				color = mm.penWaveUa[idx].Color;
			}
			else if(mm.TTestCond.Unbalance[idx].radio427RefPhaseUb){
				color = mm.penWaveUb[idx].Color;
			}
			else{
				color = mm.penWaveUc[idx].Color;
			}
			return color;
		}
		/// <summary>
		/// Same flags, shifted by one phase: Ua reference gives the Ub pen, Ub gives the Uc pen,
		/// and otherwise the Ua pen.
		/// </summary>
		private Color getUbColor(int idx){			//5.3 version:(by waveColor) Added
			Color color;
			if(mm.TTestCond.Unbalance[idx].radio427RefPhaseUa){
				color = mm.penWaveUb[idx].Color;
			}
			else if(mm.TTestCond.Unbalance[idx].radio427RefPhaseUb){
				color = mm.penWaveUc[idx].Color;
			}
			else{
				color = mm.penWaveUa[idx].Color;
			}
			return color;
		}
		/// <summary>
		/// Shifted by two phases: Ua reference gives the Uc pen, Ub gives the Ua pen, and otherwise
		/// the Ub pen. With a Ub reference, for example, the three getters return the Ub, Uc and Ua
		/// colors in turn.
		/// </summary>
		private Color getUcColor(int idx){			//5.3 version:(by waveColor) Added
			Color color;
			if(mm.TTestCond.Unbalance[idx].radio427RefPhaseUa){
				color = mm.penWaveUc[idx].Color;
			}
			else if(mm.TTestCond.Unbalance[idx].radio427RefPhaseUb){
				color = mm.penWaveUa[idx].Color;
			}
			else{
				color = mm.penWaveUb[idx].Color;
			}
			return color;
		}
		#endregion
	}
}
