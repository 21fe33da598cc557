namespace WaveBank
{
    using Microsoft.Win32;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class FormAbout : Form
    {
        public string sKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";

        public FormAbout()
        {
            this.InitializeComponent();
        }

        private void FormAbout_Load(object sender, System.EventArgs e)
        {
            RegistryKey regTargetFolder2 = Registry.LocalMachine.OpenSubKey(sKey, false); // レジストリキーのオブジェクトを読み込み専用で取得
            RegistryKey regTargetFolder3 = null;
            string   str1 = "";
            string   str2 = "";
            string   str3 = "";
            // Stays blank if no installed entry matches.
            labelVisa.Text = "";
            if (regTargetFolder2 != null)
            {
                // The first matching entry in registry order wins, because each branch breaks.
                string[] nameList = regTargetFolder2.GetSubKeyNames();
                for (int i = 0; i < nameList.Length; i++)
                {
                    try
                    {
                        // A missing DisplayVersion throws inside the try, so that entry is skipped
                        // and the search goes on.
                        regTargetFolder3 = Registry.LocalMachine.OpenSubKey(sKey + "\\" + nameList[i], false);
                        if (regTargetFolder3.GetValue("DisplayName") != null)
                        {
                            str1 = regTargetFolder3.GetValue("DisplayName").ToString();
                            str3 = str1.ToLower();
                            if (str3.IndexOf("ki-visa") >= 0)
                            {
                                str2 = regTargetFolder3.GetValue("DisplayVersion").ToString();
                                // The version is removed from the name so it shows only once. For
                                // example, name "X 5.1" and version "5.1" give "X  Ver5.1".
                                str1 = str1.Replace(str2, "");
                                labelVisa.Text = str1 + " Ver" + str2;
                                break;
                            }
                            else if (str3.IndexOf("ni-visa") >= 0)
                            {
                                // Companion packages with this prefix are skipped, so only the
                                // main library entry supplies the version.
                                if (str3.IndexOf("max") >= 0) continue;
                                if (str3.IndexOf("provider") >= 0) continue;
                                if (str3.IndexOf("runtime") >= 0) continue;
                                if (str3.IndexOf("server") >= 0) continue;
                                str2 = regTargetFolder3.GetValue("DisplayVersion").ToString();
                                labelVisa.Text = str1 + "  Ver" + str2;
                                break;
                            }
                            else if (str3.IndexOf("agilent io libraries suite") >= 0)
                            {
                                str2 = regTargetFolder3.GetValue("DisplayVersion").ToString();
                                // For this library, the version goes on a second line.
                                labelVisa.Text = str1 + "\r\nVer" + str2;
                                break;
                            }
                        }

                    }
                    catch
                    {
                    }
                }
            }
            // Only the last subkey that was opened is still held here.
            if (regTargetFolder3 != null) regTargetFolder3.Close();
            if (regTargetFolder2 != null) regTargetFolder2.Close();

            labelTitleAndVer.Text = AssemblyTitle + "  Ver" + Application.ProductVersion;
            labelCopyright.Text = AssemblyCopyright;
            buttonOK.Select();
        }

        #region アセンブリ属性アクセサー

        private string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                // CodeBase is a file URI. Its file name without extension serves as the title when
                // the attribute is missing or empty.
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        private string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length < 1)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        private string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length < 1)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }
        #endregion

        private void linkDorvatix_Click(object sender, System.EventArgs e)
        {
            this.linkDorvatix.LinkVisited = true;
            Program.startDocument("http://www.instrument-maker.example");
        }
    }
}
