using System;
using System.Windows.Forms;

namespace Talvabex
{
    /// <summary>
    /// Class/level presets, factory default, repeat and bank counts, and the designer handlers
    /// of the 4-13 grids and the alarm indicator. Declared with the signatures their callers
    /// need; the bodies are still to be written (issue 10) and are neutral for now.
    /// </summary>
    partial class FormMain
    {
        void SetClassLargeBtn413(int nOpt, int nClassNo, int nTestLevel)
        {
        }

        void SetClassLargeBtn414(int nOpt, int nClassNo, int nTestLevel)
        {
        }

        void SetClassLargeBtn417(int nOpt, int nClassNo, int nTestLevel)
        {
        }

        void SetClassLargeBtn427(int nOpt, int nClassNo, int nTestLevel)
        {
        }

        /// <summary>
        /// Returns true when the settings were put back to their factory defaults.
        /// </summary>
        public bool setFactoryDefault()
        {
            return false;
        }

        /// <summary>
        /// Number of times the whole test is repeated (a divisor of the total time).
        /// </summary>
        public int getNRepeatAll()
        {
            return 1;
        }

        /// <summary>
        /// Number of banks to send for the current interharmonic block.
        /// </summary>
        public int getBankTotal()
        {
            return bankNumTotal;
        }

        public void calcInterBankCount(int nOption)
        {
        }

        private void dataGrid413_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
        }

        private void dataGrid413_CurrentCellChanged(object sender, EventArgs e)
        {
        }

        private void dataGrid413_Paint(object sender, PaintEventArgs e)
        {
        }

        private void indicatorAlarm_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
