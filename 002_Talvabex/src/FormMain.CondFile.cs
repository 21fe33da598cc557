using System.Windows.Forms;

namespace Talvabex
{
    /// <summary>
    /// The test-condition file layer (New, Open, Recent, Save, Save As, window title, changed
    /// flag). Declared with the signatures their callers need; apart from setValueChanged, the
    /// bodies are still to be written (issue 9) and do nothing yet.
    /// </summary>
    partial class FormMain
    {
        /// <summary>
        /// Before New, Open, Recent and Close: Yes to save the changed conditions first, No to go
        /// on without saving, Cancel to stop.
        /// </summary>
        public DialogResult checkTestCondSave()
        {
            return DialogResult.No;
        }

        /// <summary>
        /// bSave true saves to the current file (asking for a name if there is none), false is
        /// Save As. Returns false when nothing was saved.
        /// </summary>
        public bool saveTestConditionXml(bool bSave)
        {
            return false;
        }

        public void openTestConditionXml()
        {
        }

        /// <summary>
        /// Opens entry index of the recent-file list; false when it could not be read.
        /// </summary>
        public bool openTestConditionRecentXml(int index)
        {
            return false;
        }

        public void createNewTestCondition()
        {
        }

        public void loadRegTestCondRecentFiles()
        {
        }

        public void setMenuRecentFiles()
        {
        }

        public void setTitle()
        {
        }

        /// <summary>
        /// After an edit: compCond takes the edited values into TTestCond (getTestCond, with the
        /// program's change confirmations) and tells whether they now differ from the conditions
        /// last saved or loaded (refCond).
        /// </summary>
        public void setValueChanged()
        {
            isChanged = compCond();
            setTitle();
        }
    }
}
