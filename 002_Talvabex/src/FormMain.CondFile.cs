using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Talvabex
{
    /// <summary>
    /// The test-condition file layer (New, Open, Recent, Save, Save As, window title, changed
    /// flag). Files are written and read by XmlTTestCond; refCond holds the conditions as last
    /// saved or loaded, so compCond tells whether they have changed since.
    /// </summary>
    partial class FormMain
    {
        /// <summary>
        /// Recently opened or saved condition files, newest first; kept in the registry under
        /// g_sRegKey\Recent as values "0".."7".
        /// </summary>
        public string[] sRecent = new string[testCondRecentFilesCount];

        private const string condFileFilter = "XML (*.xml)|*.xml";

        /// <summary>
        /// Before New, Open, Recent and Close: Yes to save the changed conditions first, No to go
        /// on without saving, Cancel to stop.
        /// </summary>
        public DialogResult checkTestCondSave()
        {
            isChanged = compCond() || isChanged;
            // Unchanged conditions need no saving, whatever the option says.
            if (!isChanged) return DialogResult.No;

            switch (dispOption.nCondFileShowMsg)
            {
                case overWrite:
                    return DialogResult.Yes;
                case notSave:
                    return DialogResult.No;
                default:
                    DialogResult ret;
                    using (dlg = new FormDialog("Question", uni.quesTestCondSave, FormDialog.dlgBtn.YesNoCancel, getCenter()))
                    {
                        ret = dlg.ShowDialog();
                    }
                    this.Refresh();
                    return ret;
            }
        }

        /// <summary>
        /// bSave true saves to the current file (asking for a name if there is none), false is
        /// Save As. Returns false when nothing was saved.
        /// </summary>
        public bool saveTestConditionXml(bool bSave)
        {
            string path = fileNameSaveTestCond;

            if (!bSave || string.IsNullOrEmpty(path) || path == uni.Untitled)
            {
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.Filter = condFileFilter;
                    sfd.DefaultExt = "xml";
                    // The program asks about overwriting with its own dialog below.
                    sfd.OverwritePrompt = false;
                    if (!string.IsNullOrEmpty(fileNameSaveTestCond) && fileNameSaveTestCond != uni.Untitled)
                    {
                        sfd.InitialDirectory = Path.GetDirectoryName(fileNameSaveTestCond);
                        sfd.FileName = Path.GetFileName(fileNameSaveTestCond);
                    }
                    if (sfd.ShowDialog() != DialogResult.OK) return false;
                    path = sfd.FileName;
                }
                this.Refresh();

                if (File.Exists(path))
                {
                    DialogResult ret;
                    using (dlg = new FormDialog("Question", uni.quesTestCondOverWrite, FormDialog.dlgBtn.YesNo, getCenter()))
                    {
                        ret = dlg.ShowDialog();
                    }
                    this.Refresh();
                    if (ret != DialogResult.Yes) return false;
                }
            }

            // Values still being edited in the controls are taken into TTestCond first.
            int std = 0;
            int tItem = 0;
            GetLargeBtnType(ref std, ref tItem);
            getTestCond(std, tItem);

            int kind = getSelectedLargeBtn();
            if (new XmlTTestCond().Write(path, ref TTestCond, ref kind) != XmlConvert.errSuccess)
            {
                using (dlg = new FormDialog("Warning", uni.warnWriteError, FormDialog.dlgBtn.OK, getCenter()))
                {
                    dlg.ShowDialog();
                }
                this.Refresh();
                return false;
            }

            fileNameSaveTestCond = path;
            addRecentFile(path);
            copytoRefCond(kind);
            isChanged = false;
            setTitle();

            using (dlg = new FormDialog("Information", uni.infoCondFileSave, FormDialog.dlgBtn.none, getCenter()))
            {
                dlg.ShowDialog();
            }
            this.Refresh();
            return true;
        }

        public void openTestConditionXml()
        {
            string path;
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = condFileFilter;
                if (!string.IsNullOrEmpty(fileNameSaveTestCond) && fileNameSaveTestCond != uni.Untitled)
                {
                    ofd.InitialDirectory = Path.GetDirectoryName(fileNameSaveTestCond);
                }
                if (ofd.ShowDialog() != DialogResult.OK) return;
                path = ofd.FileName;
            }
            this.Refresh();

            readTestConditionXml(path);
        }

        /// <summary>
        /// Opens entry index of the recent-file list; false when it could not be read.
        /// </summary>
        public bool openTestConditionRecentXml(int index)
        {
            // An empty entry (as on the first start) is not an error.
            if (string.IsNullOrEmpty(sRecent[index])) return false;

            return readTestConditionXml(sRecent[index]);
        }

        /// <summary>
        /// Loads a condition file and shows its standard. An unreadable file is reported and the
        /// conditions stay as they were.
        /// </summary>
        private bool readTestConditionXml(string path)
        {
            structTTestCond data = new structTTestCond();
            XmlTTestCond.InitTestCond(ref data);
            int kind = 0;

            if (new XmlTTestCond().Read(path, ref data, ref kind) != XmlConvert.errSuccess)
            {
                using (dlg = new FormDialog("Warning", uni.warnFileReadErr, FormDialog.dlgBtn.OK, getCenter()))
                {
                    dlg.ShowDialog();
                }
                this.Refresh();
                return false;
            }

            // Voltages beyond the low range (the limits chkVolt uses) need the high range.
            double dAcMax = 0;
            double dDcMax = 0;
            int[] numAc;
            int[] numDc;
            preReadXml(path, ref dAcMax, ref dDcMax, out numAc, out numDc);
            if (gVoltageRange == RANGE.LOW && (dAcMax > 152.5 || dDcMax > 215.5))
            {
                DialogResult ret;
                using (dlg = new FormDialog("Question", uni.quesChangeToHighRange, FormDialog.dlgBtn.YesNo, getCenter()))
                {
                    ret = dlg.ShowDialog();
                }
                this.Refresh();
                if (ret == DialogResult.Yes) setRangeHigh();
            }

            TTestCond = data;
            RadioButton[] largeBtn = { LargeBtn411, LargeBtn413, LargeBtn414, LargeBtn417, LargeBtn427, LargeBtn428, LargeBtn429, LargeBtn434 };
            if (kind >= 0 && kind < largeBtn.Length) largeBtn[kind].Checked = true;
            clickLargeBtn();

            fileNameSaveTestCond = path;
            addRecentFile(path);
            copytoRefCond(getSelectedLargeBtn());
            isChanged = false;
            setTitle();

            if (dispOption.bCondFileOpenMsg)
            {
                using (dlg = new FormDialog("Information", uni.infoReadCondFile, FormDialog.dlgBtn.none, getCenter()))
                {
                    dlg.ShowDialog();
                }
                this.Refresh();
            }
            return true;
        }

        public void createNewTestCondition()
        {
            initTestCond();
            clickLargeBtn();

            fileNameSaveTestCond = "";
            copytoRefCond(getSelectedLargeBtn());
            isChanged = false;
            setTitle();
        }

        public void loadRegTestCondRecentFiles()
        {
            for (int i = 0; i < sRecent.Length; i++)
            {
                sRecent[i] = "";
            }

            RegistryKey regkey = Registry.CurrentUser.OpenSubKey(g_sRegKey + @"\Recent");
            if (regkey == null) return;

            try
            {
                for (int i = 0; i < sRecent.Length; i++)
                {
                    // Reading stops at the first missing value, so slots after a gap stay empty.
                    string s = regkey.GetValue(i.ToString(), "") as string;
                    if (string.IsNullOrEmpty(s)) break;
                    sRecent[i] = s;
                }
            }
            catch
            {
            }
            finally
            {
                regkey.Close();
            }
        }

        /// <summary>
        /// Puts path at the top of the recent list (removing it further down), stores the list
        /// in the registry and shows it in the menu.
        /// </summary>
        private void addRecentFile(string path)
        {
            string[] update = new string[sRecent.Length];
            int cnt = 0;

            update[cnt++] = path;
            for (int i = 0; i < sRecent.Length && cnt < update.Length; i++)
            {
                if (!string.IsNullOrEmpty(sRecent[i]) && sRecent[i] != path)
                {
                    update[cnt++] = sRecent[i];
                }
            }
            for (int i = 0; i < sRecent.Length; i++)
            {
                sRecent[i] = update[i] ?? "";
            }

            try
            {
                RegistryKey regkey = Registry.CurrentUser.CreateSubKey(g_sRegKey + @"\Recent");
                for (int i = 0; i < sRecent.Length; i++)
                {
                    if (string.IsNullOrEmpty(sRecent[i])) break;
                    regkey.SetValue(i.ToString(), sRecent[i]);
                }
                regkey.Close();
            }
            catch
            {
            }

            setMenuRecentFiles();
        }

        public void setMenuRecentFiles()
        {
            // History item 0 is the "(none)" entry, shown only while the list is empty.
            ToolStripMenuItem[] recentItem = { menuFileRecentHistory1, menuFileRecentHistory2, menuFileRecentHistory3, menuFileRecentHistory4,
                                               menuFileRecentHistory5, menuFileRecentHistory6, menuFileRecentHistory7, menuFileRecentHistory8 };
            bool bNone = true;

            for (int i = 0; i < recentItem.Length; i++)
            {
                if (string.IsNullOrEmpty(sRecent[i]))
                {
                    recentItem[i].Visible = false;
                }
                else
                {
                    recentItem[i].Text = string.Format("&{0} {1}", i + 1, sRecent[i]);
                    recentItem[i].Visible = true;
                    bNone = false;
                }
            }
            menuFileRecentHistory0.Visible = bNone;
        }

        public void setTitle()
        {
            // compCond also takes the values shown in the controls into TTestCond, so it runs on
            // every call, even when the conditions are already marked as changed.
            isChanged = compCond() || isChanged;

            string name = uni.Untitled;
            if (!string.IsNullOrEmpty(fileNameSaveTestCond) && fileNameSaveTestCond != uni.Untitled)
            {
                name = Path.GetFileName(fileNameSaveTestCond);
            }
            this.Text = "Quick Immunity Sequencer 2 - " + name + (isChanged ? " *" : "");
        }

        /// <summary>
        /// After an edit: marks the conditions as edited since the last save or load; setTitle's
        /// compCond takes the edited values into TTestCond (getTestCond, with the program's change
        /// confirmations).
        /// </summary>
        public void setValueChanged()
        {
            isChanged = true;
            setTitle();
        }
    }
}
