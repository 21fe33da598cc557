/*
 * Shows a one-message warning dialog in the UI culture stored in the registry. The constructor
 * reads the culture and applies it to the current thread, then builds the controls. It then picks
 * the message text by a pattern number and sizes the form and its OK button around that text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Talvabex
{
    public partial class FormMultiInstance : Form
    {
        public string g_sRegKey = "Software\\Dorvatix\\Quick Immunity Sequencer 2";
        public string g_sCultureInfo = "";
        private string msg = "";
        private int multiPattern;
        public FormMultiInstance(int multiPatt)
        {
            // The culture is applied before InitializeComponent and the message lookup, so
            // anything resolved through CurrentUICulture afterwards uses the stored setting; an
            // empty value leaves the thread culture unchanged.
            getRegistryCulture(); // Get culture info from Registry
            if (!String.IsNullOrEmpty(g_sCultureInfo))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(g_sCultureInfo, false);
            }

            InitializeComponent();
            multiPattern = multiPatt;
            // Pattern 1 fills the format with a line break and one quoted name, and pattern 2 adds
            // a second quoted name; any other number leaves the label empty.
            switch (multiPattern)
            {
                case 1:
                    msg = string.Format(uni.WarnMultiInstance1, "\r\n", "\"Quick Immunity Sequencer 2\"");
                    break;
                case 2:
                    msg = string.Format(uni.WarnMultiInstance2, "\r\n", "\"Quick Immunity Sequencer 2\"", "\"Wave Bank Memory\"");
                    break;
                default:
                    break;
            }
            // 画面表示
            labelMsg.Text = msg;

            // 幅
            this.Width = labelMsg.Location.X + labelMsg.Width + 50; // ±10ピクセルの誤差を考慮して+50
            // ボタンの配置

            int buttonX = this.Width - 112;
            // labelMsg is AutoSize, so its Width already fits the text. For example, X 92 and
            // width 300 give a form 442 wide, with the button at X 330 and 62 pixels above the
            // form's bottom edge.
            int buttonY = this.Height - 62;
            buttonOK.Location = new System.Drawing.Point(buttonX, buttonY);
        }
        // Get culture info from Registry
        public void getRegistryCulture()
        {
          // レジストリのキー確認
            RegistryKey regSubKey = Registry.CurrentUser.OpenSubKey(g_sRegKey);
          
          // なかったらキー作成。
            if (regSubKey == null)
            {
                // A missing key is created with an empty Culture value, and g_sCultureInfo keeps
                // its empty initial value.
                regSubKey = Registry.CurrentUser.CreateSubKey(g_sRegKey);

              // culture情報の項目尾を作成し、空で初期化
                regSubKey.SetValue("Culture", "");

                regSubKey.Close();
            }
            else
            {
                // culture情報の読み出し
                try
                {
                    // A non-string Culture value makes the cast throw; the empty catch then leaves
                    // g_sCultureInfo empty.
                    g_sCultureInfo = (string)regSubKey.GetValue("Culture", "");
                }
                catch
                {
                }
                regSubKey.Close();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// This handler and the FormClosed handler are wired in the designer but take no action.
        /// </summary>
        private void FormMultiInstance_Load(object sender, EventArgs e)
        {

        }

        private void FormMultiInstance_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
    }
}
