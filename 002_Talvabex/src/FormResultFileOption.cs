/*
 * Options dialog for result files. On Load it reads the separator, character code and extension
 * codes from the registry key named by the main form's g_sRegKey and checks the matching radio
 * buttons. The OK button writes the checked choices back as string values.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Talvabex
{
    public partial class FormResultFileOption : Form
    {
        string sRegKey = "";

        private FormMain mm;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormResultFileOption(FormMain fmMain)
        {
            this.mm = fmMain;

            InitializeComponent();
            // The key path is copied once here, so both registry methods use the value the main
            // form held when this dialog was built.
            sRegKey = mm.g_sRegKey;
        }

        private void FormResultFileOption_Load(object sender, EventArgs e)
        {
            getRegistryResultFileOptions();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            setRegistryResultFileOptions();
        }
        // ------------
        // set損ファイル設定

        public void setRegistryResultFileOptions()
        {
            RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(sRegKey);
            try
            {
                // Codes are: separator 0 radioComma, 1 radioSemicolon, 2 radioTab, 3
                // radioCommaSpace, 4 radioSemiSpace; char code 0 radioUnicode, 1 radioJapanese;
                // extension 0 radioExtTxt, 1 radioExtCsv. The starting values are what gets
                // written if no radio in a group is checked.
                int nSeprator = 3;
                int nCharcode = 0;
                int nExt = 0;

                if (radioComma.Checked) nSeprator = 0;
                if (radioSemicolon.Checked) nSeprator = 1;
                if (radioTab.Checked) nSeprator = 2;
                if (radioCommaSpace.Checked) nSeprator = 3;
                if (radioSemiSpace.Checked) nSeprator = 4;

                if (radioUnicode.Checked) nCharcode = 0;
                if (radioJapanese.Checked) nCharcode = 1;

                if (radioExtTxt.Checked) nExt = 0;
                if (radioExtCsv.Checked) nExt = 1;

                // Numbers are stored as strings because the reader casts each value to string
                // before int.Parse.
                key.SetValue("ResultOptionSeprator", string.Format("{0}", nSeprator));
                key.SetValue("ResultOptionCharCode", string.Format("{0}", nCharcode));
                key.SetValue("ResultOptionExtension", string.Format("{0}", nExt));
            }
            catch
            {
            }
            finally
            {
                key.Close();
            }
        }

        public void getRegistryResultFileOptions()
        {
            RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sRegKey);
            if (key == null)
            {
                key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(sRegKey);
            }
            try
            {
                // All three values are parsed before any radio changes. A non-string or unparsable
                // entry therefore throws into the empty catch and leaves every radio at its
                // designer state. Absent values default to 3, 0 and 0.
                int nSelect = int.Parse((string)key.GetValue("ResultOptionSeprator", "3"));
                int nCharCode = int.Parse((string)key.GetValue("ResultOptionCharCode", "0"));
                int nExt = int.Parse((string)key.GetValue("ResultOptionExtension", "0"));

                // A code outside the listed range leaves every radio in that group unchecked.
                radioComma.Checked = (nSelect == 0);
                radioSemicolon.Checked = (nSelect == 1);
                radioTab.Checked = (nSelect == 2);
                radioCommaSpace.Checked = (nSelect == 3);
                radioSemiSpace.Checked = (nSelect == 4);

                radioUnicode.Checked = (nCharCode == 0);
                radioJapanese.Checked = (nCharCode == 1);

                radioExtTxt.Checked = (nExt == 0);
                radioExtCsv.Checked = (nExt == 1);
            }
            catch
            {
            }
            finally
            {
                key.Close();
            }
        }
    }
}
