/*
 * Shows a small warning dialog about a conflicting running program. Program.Main runs it with
 * pattern 1 when another process has this program's name, and with pattern 2 when a process of the
 * other named program is running. The UI culture comes from the user's registry key before the
 * controls are built, then the chosen message is formatted and the form is sized to fit it.
 */
namespace WaveBank
{
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using System.Threading;
    using System.Globalization;

    public partial class FormMultiInstance : Form
    {
        public string g_sRegKey = @"Software\Dorvatix\Wave Bank Memory";
        public string g_sCultureInfo = "";
        private int multiPattern = 0;
        private string msg = "";

        public FormMultiInstance(int multiPatt)
        {
            getRegistryCulture();
            if (!string.IsNullOrEmpty(g_sCultureInfo))
            {
                // Set before InitializeComponent so that the localized resources load in the
                // stored culture. When the stored culture is empty, the system default is kept.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(g_sCultureInfo, false);
            }

            this.InitializeComponent();

            multiPattern = multiPatt;
            // Any pattern other than 1 or 2 leaves the message empty.
            switch (multiPattern)
            {
                case 1:
                    msg = string.Format(uni.WarnMultiInstance1, "\r\n", "\"Wave Bank Memory\"");
                    break;
                case 2:
                    msg = string.Format(uni.WarnMultiInstance2, "\r\n", "\"Wave Bank Memory\"", "\"Quick Immunity Sequencer 2\"");
                    break;
            }
            this.labelMsg.Text = msg;
            // The form widens to the label's right edge plus 50. A label at x 92 and 300 wide
            // gives Width 442, and the button then sits at x 330.
            Width = labelMsg.Location.X + labelMsg.Width + 50;

            int x = Width - 112;
            int y = Height - 62;
            this.buttonOK.Location = new Point(x, y);
        }

        /// <summary>
        /// When the key is missing, it is created with an empty Culture value. A read that throws,
        /// such as a non-string value failing the cast, leaves g_sCultureInfo empty.
        /// </summary>
        public void getRegistryCulture()
        {
            // レジストリから Culture を取得
            RegistryKey rKey = Registry.CurrentUser.OpenSubKey(g_sRegKey);
            if (rKey == null)
            {
                rKey = Registry.CurrentUser.CreateSubKey(g_sRegKey);
                rKey.SetValue("Culture", "");
                rKey.Close();
            }
            else
            {
                try
                {
                    g_sCultureInfo = (string)rKey.GetValue("Culture", "");
                }
                catch
                {
                }
                rKey.Close();
            }
        }

        private void FormMultiInstance_Load(object sender, System.EventArgs e)
        {
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // The form is run by Application.Run, so closing it ends the message loop and Main
            // returns.
            Close();
        }

        private void FormMultiInstance_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
    }
}
