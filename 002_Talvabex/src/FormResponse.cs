/*
 * Lets the user pick a response setting for two categories, one keyed by 429 and one for the rest,
 * plus a keep-sensing flag, and stores them in the current user's registry under the main form's
 * key plus "\Response". On load, the stored strings are read into both the working copy and the
 * public copy, then shown on the radio buttons and check box. Clicks change only the working copy
 * and the private flag; OK copies them to the public fields and writes them back, while
 * buttonCancel has no click handler and so saves nothing. Other methods build query and set
 * command strings and pass them to mm.io.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Talvabex {
  public class FormResponse : Form {
      /// <summary>
      /// 仪器响应
      /// </summary>
      public class cResponse {
      public string s_429;
      public string s_Exc;
      public cResponse() {
      }
    }



    /// <summary>
    /// Committed values read by other code; updated only from the registry or on OK.
    /// </summary>
    public cResponse gResponse=new cResponse();
    /// <summary>
    /// Working copy edited by the radio buttons until OK commits it into gResponse.
    /// </summary>
    private cResponse response = new cResponse();
    private FormMain mm;
    public bool gbKeepSensing=false;//強制進行判定モード
    private bool bKeepSensing=false;
    private string regKey = "";

    /// <summary>
    /// The cast throws if fmMain is not a FormMain; regKey depends on mm, so it is built after the
    /// cast.
    /// </summary>
    public FormResponse(Form fmMain) {
      mm = (FormMain)fmMain;
      InitializeComponent();
      regKey = mm.g_sRegKey + "\\Response";

      //字体替换 start
      System.Drawing.Text.InstalledFontCollection font1 = new System.Drawing.Text.InstalledFontCollection();
      System.Drawing.FontFamily[] fmlA = font1.Families;
      bool bFontF = false;
      // Stops at the first regular-style family named Meiryo, in Japanese or English; if none
      // exists the designer font is kept.
      foreach (System.Drawing.FontFamily ff in fmlA) {
        if (ff.IsStyleAvailable(System.Drawing.FontStyle.Regular)) {
          System.Drawing.Font f1 = new System.Drawing.Font(ff, 9f);
          if (f1.Name == "メイリオ" || f1.Name == "Meiryo") {
            bFontF = true;
            break;
          }
        }
      }
      if(this.Text.Contains("レスポンス")) {
        if(bFontF) {
          this.Font = new System.Drawing.Font("Meiryo", 9f);
        }
      }
      //字体替换 end
    }



    private void FormResponse_Load(object sender, EventArgs e) {
      getRegResponse();
      // A stored string that matches no option leaves every button in its group unchecked.
      radio429Med.Checked =response.s_429.Contains("MED");
      radio429Ignore.Checked = response.s_429.Contains("IGNORE");

      radioExcSlow.Checked = response.s_Exc.Contains("SLOW");
      radioExcMedium.Checked = response.s_Exc.Contains("MED");
      radioExcIgnore.Checked = response.s_Exc.Contains("IGNORE");
      getRegKeepSensing();
      checkKeepSensing.Checked = bKeepSensing;
    }



    private void FormResponse_FormClosing(object sender, FormClosingEventArgs e) {
    }



    private void FormResponse_FormClosed(object sender, FormClosedEventArgs e) {
    }



    /// <summary>
    /// The dialog result is already OK through the button's DialogResult, so these writes run as
    /// the dialog closes.
    /// </summary>
    private void buttonOK_Click(object sender, EventArgs e) {
      gResponse.s_429 = this.response.s_429;
      gResponse.s_Exc = this.response.s_Exc;

      setRegResponse();
      gbKeepSensing = bKeepSensing;
      setRegKeepSensing();
    }



    #region 俺が变更 レスポンス&勾配 for PCR

    /// <summary>
    /// 突入电流响应
    /// </summary>
    /// <returns></returns>
    public string getPcrResponse() {
      string sRs= mm.io.sWrPcr("SYST:CONF:RESP?");
      return sRs;
    }
    /// <summary>
    /// 突入电流响应，参数传递
    /// </summary>
    /// <param name="sResponse"></param>
    public void setPcrResponse(string sResponse) {
      // For example, "MED" gives "SYST:CONF:RESP MED".
      string sW = "SYST:CONF:RESP " + sResponse;
      mm.io.wtPcr(sW);
    }


    /// <summary>
    /// 读取注册表里的保存值
    /// </summary>
    public void getRegResponse() {
      // OpenSubKey returns null when the key is absent, so the key is created and then read; a
      // missing value falls back to "IGNORE".
      RegistryKey regkey = Registry.CurrentUser.OpenSubKey(regKey);
      if(regkey == null) {
        regkey = Registry.CurrentUser.CreateSubKey(regKey);
      }

      try {
        response.s_429 = (string)regkey.GetValue("PcrResponse429", "IGNORE");
        response.s_Exc = (string)regkey.GetValue("PcrResponseExc", "IGNORE");
        gResponse.s_429 = response.s_429;
        gResponse.s_Exc = response.s_Exc;
      }
      catch { }
      finally {
        regkey.Close();
      }
    }
    /// <summary>
    /// Reloads from the registry first; "429" or any text containing it returns s_429, and every
    /// other string returns s_Exc.
    /// </summary>
    public string getRegResponse(string str) {
      string sR = "";
      getRegResponse();
      if(str.Contains("429")) {
        sR = gResponse.s_429;
      }
      else {
        sR = gResponse.s_Exc;
      }
      return sR;
    }
    /// <summary>
    /// 保存注册表
    /// </summary>
    public void setRegResponse() {
      // CreateSubKey opens the existing key writable or creates it.
      RegistryKey regkey = Registry.CurrentUser.CreateSubKey(regKey);

      try {
        regkey.SetValue("PcrResponse429", gResponse.s_429);
        regkey.SetValue("PcrResponseExc", gResponse.s_Exc);
      }
      catch { }
      finally {
        regkey.Close();
      }
    }


    /// <summary>
    /// 突入电流变化检知，响应
    /// </summary>
    /// <returns></returns>
    public string getPcrSensing() {
      string sRs = mm.io.sWrPcr("SYST:CONF:SENS:MODE?");
      return sRs;

    }
    /// <summary>
    /// 突入电流变化检知，响应，参数传递
    /// </summary>
    /// <param name="sSensing"></param>
    public void setPcrSensing(string sSensing) {
      // For example, "ON" gives "SYST:CONF:SENS:MODE ON".
      string sW = "SYST:CONF:SENS:MODE " + sSensing;
      mm.io.wtPcr(sW);

    }


    /// <summary>
    /// 读取注册表里的保存值
    /// </summary>
    public void getRegKeepSensing() {
      RegistryKey regkey = Registry.CurrentUser.OpenSubKey(regKey);
      if (regkey == null) {
        regkey = Registry.CurrentUser.CreateSubKey(regKey);
      }

      try {
        // SetValue stores the bool as the text "True" or "False", which bool.Parse reads back;
        // other text throws, is caught, and leaves the flag unchanged.
        bKeepSensing = bool.Parse((string)regkey.GetValue("KeepSensing", "False"));
        gbKeepSensing = bKeepSensing;
      }
      catch { }
      finally {
        regkey.Close();
      }
    }
    /// <summary>
    /// 保存注册表
    /// </summary>
    public void setRegKeepSensing() {
      RegistryKey regkey = Registry.CurrentUser.CreateSubKey(regKey);

      try {
        regkey.SetValue("KeepSensing", bKeepSensing);
      }
      catch { }
      finally {
        regkey.Close();
      }
    }

    #endregion



    /// <summary>
    /// Both 429 buttons share this handler; the name decides the value, so radio429Med gives "MED"
    /// and any other button "IGNORE".
    /// </summary>
    private void radio429_Click(object sender, EventArgs e) {
      RadioButton rdo = (RadioButton)sender;
      if (rdo.Checked) {
        if (rdo.Name.Contains("Med")) {
          response.s_429 ="MED";
        } else {
          response.s_429 = "IGNORE";
        }
      }
    }



    private void radioExc_Click(object sender, EventArgs e) {
      RadioButton rdo = (RadioButton)sender;
      if (rdo.Checked) {
        // "Slow" is tested before "Med" because each button name holds only one of them;
        // radioExcMedium contains "Med" and maps to "MED".
        if (rdo.Name.Contains("Slow")) {
          response.s_Exc = "SLOW";
        } else if (rdo.Name.Contains("Med")) {
          response.s_Exc = "MED";
        } else {
          response.s_Exc = "IGNORE";
        }
      }
    }



    private void checkKeepSensing_Click(object sender, EventArgs e) {
      // Only the private flag changes here; gbKeepSensing follows it on OK.
      bKeepSensing = checkKeepSensing.Checked;
    }

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      // Only disposes the designer container when called from Dispose(), not from the finalizer.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }



    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResponse));
      this.group61000_4_29 = new System.Windows.Forms.GroupBox();
      this.radio429Ignore = new System.Windows.Forms.RadioButton();
      this.radio429Med = new System.Windows.Forms.RadioButton();
      this.groupExcept61000_4_29 = new System.Windows.Forms.GroupBox();
      this.radioExcIgnore = new System.Windows.Forms.RadioButton();
      this.radioExcMedium = new System.Windows.Forms.RadioButton();
      this.radioExcSlow = new System.Windows.Forms.RadioButton();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.checkKeepSensing = new System.Windows.Forms.CheckBox();
      this.note1 = new System.Windows.Forms.Label();
      this.group61000_4_29.SuspendLayout();
      this.groupExcept61000_4_29.SuspendLayout();
      this.SuspendLayout();
      // 
      // group61000_4_29
      // 
      this.group61000_4_29.AccessibleDescription = null;
      this.group61000_4_29.AccessibleName = null;
      resources.ApplyResources(this.group61000_4_29, "group61000_4_29");
      this.group61000_4_29.BackgroundImage = null;
      this.group61000_4_29.Controls.Add(this.radio429Ignore);
      this.group61000_4_29.Controls.Add(this.radio429Med);
      this.group61000_4_29.Font = null;
      this.group61000_4_29.Name = "group61000_4_29";
      this.group61000_4_29.TabStop = false;
      // 
      // radio429Ignore
      // 
      this.radio429Ignore.AccessibleDescription = null;
      this.radio429Ignore.AccessibleName = null;
      resources.ApplyResources(this.radio429Ignore, "radio429Ignore");
      this.radio429Ignore.BackgroundImage = null;
      this.radio429Ignore.Font = null;
      this.radio429Ignore.Name = "radio429Ignore";
      this.radio429Ignore.TabStop = true;
      this.radio429Ignore.UseVisualStyleBackColor = true;
      this.radio429Ignore.Click += new System.EventHandler(this.radio429_Click);
      // 
      // radio429Med
      // 
      this.radio429Med.AccessibleDescription = null;
      this.radio429Med.AccessibleName = null;
      resources.ApplyResources(this.radio429Med, "radio429Med");
      this.radio429Med.BackgroundImage = null;
      this.radio429Med.Font = null;
      this.radio429Med.Name = "radio429Med";
      this.radio429Med.TabStop = true;
      this.radio429Med.UseVisualStyleBackColor = true;
      this.radio429Med.Click += new System.EventHandler(this.radio429_Click);
      // 
      // groupExcept61000_4_29
      // 
      this.groupExcept61000_4_29.AccessibleDescription = null;
      this.groupExcept61000_4_29.AccessibleName = null;
      resources.ApplyResources(this.groupExcept61000_4_29, "groupExcept61000_4_29");
      this.groupExcept61000_4_29.BackgroundImage = null;
      this.groupExcept61000_4_29.Controls.Add(this.radioExcIgnore);
      this.groupExcept61000_4_29.Controls.Add(this.radioExcMedium);
      this.groupExcept61000_4_29.Controls.Add(this.radioExcSlow);
      this.groupExcept61000_4_29.Font = null;
      this.groupExcept61000_4_29.Name = "groupExcept61000_4_29";
      this.groupExcept61000_4_29.TabStop = false;
      // 
      // radioExcIgnore
      // 
      this.radioExcIgnore.AccessibleDescription = null;
      this.radioExcIgnore.AccessibleName = null;
      resources.ApplyResources(this.radioExcIgnore, "radioExcIgnore");
      this.radioExcIgnore.BackgroundImage = null;
      this.radioExcIgnore.Font = null;
      this.radioExcIgnore.Name = "radioExcIgnore";
      this.radioExcIgnore.TabStop = true;
      this.radioExcIgnore.UseVisualStyleBackColor = true;
      this.radioExcIgnore.Click += new System.EventHandler(this.radioExc_Click);
      // 
      // radioExcMedium
      // 
      this.radioExcMedium.AccessibleDescription = null;
      this.radioExcMedium.AccessibleName = null;
      resources.ApplyResources(this.radioExcMedium, "radioExcMedium");
      this.radioExcMedium.BackgroundImage = null;
      this.radioExcMedium.Font = null;
      this.radioExcMedium.Name = "radioExcMedium";
      this.radioExcMedium.TabStop = true;
      this.radioExcMedium.UseVisualStyleBackColor = true;
      this.radioExcMedium.Click += new System.EventHandler(this.radioExc_Click);
      // 
      // radioExcSlow
      // 
      this.radioExcSlow.AccessibleDescription = null;
      this.radioExcSlow.AccessibleName = null;
      resources.ApplyResources(this.radioExcSlow, "radioExcSlow");
      this.radioExcSlow.BackgroundImage = null;
      this.radioExcSlow.Font = null;
      this.radioExcSlow.Name = "radioExcSlow";
      this.radioExcSlow.TabStop = true;
      this.radioExcSlow.UseVisualStyleBackColor = true;
      this.radioExcSlow.Click += new System.EventHandler(this.radioExc_Click);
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
      // checkKeepSensing
      // 
      this.checkKeepSensing.AccessibleDescription = null;
      this.checkKeepSensing.AccessibleName = null;
      resources.ApplyResources(this.checkKeepSensing, "checkKeepSensing");
      this.checkKeepSensing.BackgroundImage = null;
      this.checkKeepSensing.Font = null;
      this.checkKeepSensing.Name = "checkKeepSensing";
      this.checkKeepSensing.UseVisualStyleBackColor = true;
      this.checkKeepSensing.Click += new System.EventHandler(this.checkKeepSensing_Click);
      // 
      // note1
      // 
      this.note1.AccessibleDescription = null;
      this.note1.AccessibleName = null;
      resources.ApplyResources(this.note1, "note1");
      this.note1.Font = null;
      this.note1.ForeColor = System.Drawing.Color.DarkGreen;
      this.note1.Name = "note1";
      // 
      // FormResponse
      // 
      this.AcceptButton = this.buttonOK;
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      resources.ApplyResources(this, "$this");
      this.BackgroundImage = null;
      this.CancelButton = this.buttonCancel;
      this.Controls.Add(this.checkKeepSensing);
      this.Controls.Add(this.note1);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.groupExcept61000_4_29);
      this.Controls.Add(this.group61000_4_29);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = null;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormResponse";
      this.Load += new System.EventHandler(this.FormResponse_Load);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormResponse_FormClosed);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormResponse_FormClosing);
      this.group61000_4_29.ResumeLayout(false);
      this.group61000_4_29.PerformLayout();
      this.groupExcept61000_4_29.ResumeLayout(false);
      this.groupExcept61000_4_29.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// Controls created and laid out by InitializeComponent; the click handlers above read their
    /// Checked state.
    /// </summary>
    private GroupBox group61000_4_29;
    private RadioButton radio429Ignore;
    private RadioButton radio429Med;
    private GroupBox groupExcept61000_4_29;
    private RadioButton radioExcIgnore;
    private RadioButton radioExcMedium;
    private RadioButton radioExcSlow;
    private Button buttonOK;
    private Button buttonCancel;
    private CheckBox checkKeepSensing;
    private Label note1;

  }


}
