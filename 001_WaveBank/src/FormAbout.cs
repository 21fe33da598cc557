namespace WaveBank
{
    using Microsoft.Win32;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class FormAbout : Form
    {
        /// <summary>
        /// Subkey under HKEY_LOCAL_MACHINE whose child keys each describe one installed program;
        /// Load appends a child key name to this path to open each entry.
        /// </summary>
        public string sKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";

        public FormAbout()
        {
            this.InitializeComponent();
        }

        private void FormAbout_Load(object sender, System.EventArgs e)
        {
            RegistryKey uninstallKey = Registry.LocalMachine.OpenSubKey(sKey, false); // レジストリキーのオブジェクトを読み込み専用で取得
            RegistryKey entryKey = null;
            string   displayName = "";
            string   displayVersion = "";
            string   displayNameLower = "";
            // Cleared first, so the label stays empty when the key is missing or no entry matches.
            labelVisa.Text = "";
            if (uninstallKey != null)
            {
                string[] nameList = uninstallKey.GetSubKeyNames();
                for (int i = 0; i < nameList.Length; i++)
                {
                    // Any exception in one entry skips only that entry and the loop goes on. For
                    // example, a matching entry with no DisplayVersion makes ToString throw on the
                    // null value.
                    try
                    {
                        entryKey = Registry.LocalMachine.OpenSubKey(sKey + "\\" + nameList[i], false);
                        if (entryKey.GetValue("DisplayName") != null)
                        {
                            displayName = entryKey.GetValue("DisplayName").ToString();
                            displayNameLower = displayName.ToLower();
                            // Entries are tested in subkey order, and the three checks run in
                            // order for each entry, so the first entry that matches wins and break
                            // ends the search.
                            if (displayNameLower.IndexOf("ki-visa") >= 0)
                            {
                                displayVersion = entryKey.GetValue("DisplayVersion").ToString();
                                // Removes the version text from the name before appending it.
                                // Traced: DisplayName "X 5.1" with DisplayVersion "5.1" becomes "X
                                // " + " Ver5.1", giving "X  Ver5.1".
                                displayName = displayName.Replace(displayVersion, "");
                                labelVisa.Text = displayName + " Ver" + displayVersion;
                                break;
                            }
                            else if (displayNameLower.IndexOf("ni-visa") >= 0)
                            {
                                // Entries whose names also contain any of these four words are
                                // passed over, and the search moves on to the next subkey.
                                if (displayNameLower.IndexOf("max") >= 0) continue;
                                if (displayNameLower.IndexOf("provider") >= 0) continue;
                                if (displayNameLower.IndexOf("runtime") >= 0) continue;
                                if (displayNameLower.IndexOf("server") >= 0) continue;
                                displayVersion = entryKey.GetValue("DisplayVersion").ToString();
                                labelVisa.Text = displayName + "  Ver" + displayVersion;
                                break;
                            }
                            else if (displayNameLower.IndexOf("agilent io libraries suite") >= 0)
                            {
                                displayVersion = entryKey.GetValue("DisplayVersion").ToString();
                                // Here the version goes on a second line under the name.
                                labelVisa.Text = displayName + "\r\nVer" + displayVersion;
                                break;
                            }
                        }

                    }
                    catch
                    {
                    }
                }
            }
            if (entryKey != null) entryKey.Close();
            if (uninstallKey != null) uninstallKey.Close();

            labelTitleAndVer.Text = AssemblyTitle + "  Ver" + Application.ProductVersion;
            labelCopyright.Text = AssemblyCopyright;
            // Gives focus to OK. Its DialogResult is OK, so pressing Enter closes the dialog.
            buttonOK.Select();
        }

        #region アセンブリ属性アクセサー

        /// <summary>
        /// Returns the AssemblyTitle attribute. When that attribute is absent or empty, it returns
        /// the executing assembly's file name without extension.
        /// </summary>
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
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        /// <summary>
        /// Returns an empty string when the assembly has no product attribute.
        /// </summary>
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

        /// <summary>
        /// Marks the link as visited, then hands the web address to Program.startDocument, which
        /// picks how to open it for the platform.
        /// </summary>
        private void linkDorvatix_Click(object sender, System.EventArgs e)
        {
            this.linkDorvatix.LinkVisited = true;
            Program.startDocument("http://www.instrument-maker.example");
        }
    }
}
