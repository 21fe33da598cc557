/*
 * Shows a device's present output settings for editing and writes the chosen ones back as command
 * strings on OK. Load sends queries through io (sWrPcr, dWrPcr, bWrPcr), fills the combos and
 * radio buttons from the replies, and sets the min/max limit fields from the reported voltage
 * range. The radio Click handlers keep those limits and the enabled state of the DC and frequency
 * combos in step. The combo KeyDown and Leave handlers pass the limits to mm.entryComboItems. The
 * bWarn flag, set by buttonOK_Click and read by FormClosing, keeps the dialog open after an input
 * error.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace WaveBank
{
    public partial class FormPcrVset : Form
    {
        /// <summary>
        /// Owner form: supplies io, the simulation flag, the wiring method, the registry and
        /// combo-list helpers, and the err record that io.err() fills.
        /// </summary>
        FormMain mm;
        FormIoConfig io;
        FormDialog dlg;
        CultureInfo invCulture = CultureInfo.InvariantCulture;
        CultureInfo usCulture = new CultureInfo("en-US");
        /// <summary>
        /// Set only when buttonOK_Click finds unparseable input. FormPcrVset_FormClosing then
        /// cancels the close that buttonOK's DialogResult would trigger. It is cleared at each
        /// validation pass and by Cancel.
        /// </summary>
        bool bWarn = false;
        /// <summary>
        /// These limits start at the low-range values and are reset by Load and
        /// radioVoltRange_Click. Only the combo KeyDown/Leave handlers read them, handing them to
        /// entryComboItems.
        /// </summary>
        double minAcVolt = 0.0;
        double maxAcVolt = 152.5;
        double minDcVolt = -215.5;
        double maxDcVolt = 215.5;
        double minFreq = 1.0;
        double maxFreq = 999.9;

        /// <summary>
        /// Cast to int and passed to FormDialog to choose which buttons the message shows.
        /// </summary>
        public enum dlgBtn { OK, OKCancel, YesNo, none }

        /// <summary>
        /// io is read from fmMain before InitializeComponent, so the owner must already hold its io
        /// object when this form is built.
        /// </summary>
        public FormPcrVset(FormMain fmMain)
        {
            this.mm = fmMain;
            this.io = this.mm.io;
            InitializeComponent();
        }

        private void FormPcrVset_Load(object sender, EventArgs e)
        {
            CultureInfo invCulture = CultureInfo.InvariantCulture;
            CultureInfo currentCulture = CultureInfo.CurrentCulture;
            string[] str;

            // Restores saved combo items from these registry keys; buttonOK_Click writes the same
            // keys back with setRegistryCombo.
            this.mm.getRegistryCombo(this.comboAcVolt, "\\AcVolt");
            this.mm.getRegistryCombo(this.comboDcVolt, "\\DcVolt");
            this.mm.getRegistryCombo(this.comboFreq, "\\FreqOther");

            int dw = this.mm.destBank;
            // Lets Escape act as Cancel, whose handler clears bWarn so the close is not blocked.
            this.CancelButton = this.buttonCancel;

            // AC Voltage
            string s = this.io.sWrPcr("VOLT?");
            // Only the first comma-separated field of the reply is used. In simulation it is
            // replaced by a fixed value, so no device reply is needed.
            str = s.Split(',');
            if (this.mm.bSimulation) { str[0] = "100.0"; }
            // The reply is parsed with a decimal point, then shown in the user's culture; for
            // example "100.0" displays as "100,0" where the comma is the decimal mark.
            // buttonOK_Click parses it back with the same current culture.
            this.comboAcVolt.Text = double.Parse(str[0], invCulture).ToString("f1", currentCulture);
            this.mm.addComboList(this.comboAcVolt);
            // A reported range below 152.5 selects the low-range radio and limits; anything else
            // selects the high range with the wider limits.
            if (this.io.dWrPcr("VOLT:RANG?") < 152.5)
            {
                this.radioVoltRangeHigh.Checked = false;
                this.radioVoltRangeLow.Checked = true;
                minAcVolt = 0.0;
                maxAcVolt = 152.5;
                minDcVolt = -215.5;
                maxDcVolt = 215.5;
            }
            else
            {
                this.radioVoltRangeHigh.Checked = true;
                this.radioVoltRangeLow.Checked = false;
                minAcVolt = 0.0;
                maxAcVolt = 305.0;
                minDcVolt = -431.0;
                maxDcVolt = 431.0;
            }

            // DC Voltage
            double dcVolt = this.io.dWrPcr("VOLT:OFFS?");
            this.comboDcVolt.Text = dcVolt.ToString("f1", currentCulture);
            this.mm.addComboList(this.comboDcVolt);

            // Coupling
            string coupling = io.sWrPcr("OUTP:COUP?");
            // ACDC must be tested first because "ACDC" also contains "AC". A reply containing
            // neither selects DC.
            if (coupling.IndexOf("ACDC") >= 0) { this.radioAcDcMode.Checked = true; this.radioAcMode.Checked = false; this.radioDcMode.Checked = false; }
            else if (coupling.IndexOf("AC") >= 0) { this.radioAcDcMode.Checked = false; this.radioAcMode.Checked = true; this.radioDcMode.Checked = false; }
            else { this.radioAcDcMode.Checked = false; this.radioAcMode.Checked = false; this.radioDcMode.Checked = true; }

            // Provisional only; the enable state is recomputed from the checked radios further
            // down.
            this.comboDcVolt.Enabled = (coupling.IndexOf("ACDC") >= 0);
            this.labelDcV.Enabled = (coupling.IndexOf("ACDC") >= 0);

            // Frequency
            double freq = this.io.dWrPcr("FREQ?");
            minFreq = 1.0;
            maxFreq = 999.9;

            // Scaling by 100 and rounding lets 50 and 60 be matched as integers despite
            // floating-point noise. For example, 49.996 gives 4999.6, which rounds to 5000 and
            // selects 50 Hz. In the default case a value below 100 shows two decimals (45.5 →
            // "45.50"), otherwise one (400 → "400.0").
            int tmp = (int)Math.Round((freq * 100.0), MidpointRounding.AwayFromZero);
            switch (tmp)
            {
                case 5000:
                    this.radio50Hz.Checked = true;
                    this.radio60Hz.Checked = false;
                    this.radioOther.Checked = false;
                    this.comboFreq.Enabled = false;
                    this.labelHz.Enabled = false;
                    break;
                case 6000:
                    this.radio50Hz.Checked = false;
                    this.radio60Hz.Checked = true;
                    this.radioOther.Checked = false;
                    this.comboFreq.Enabled = false;
                    this.labelHz.Enabled = false;
                    break;
                default:
                    this.comboFreq.Enabled = true;
                    this.labelHz.Enabled = true;
                    if (freq < 100.0) { this.comboFreq.Text = freq.ToString("f2", currentCulture); }
                    else { this.comboFreq.Text = freq.ToString("f1", currentCulture); }
                    this.mm.addComboList(this.comboFreq);
                    this.radio50Hz.Checked = false;
                    this.radio60Hz.Checked = false;
                    this.radioOther.Checked = true;
                    break;
            }

            //-----------------------------------------------------------------
            // Output
            //-----------------------------------------------------------------
            this.mm.bOut = this.io.bWrPcr("OUTP?");
            // The queried output state is stored on the owner and also drives the owner's
            // indicator image below.
            if (this.mm.bOut)
            {
                this.labelOutputImage.ImageIndex = 1;
                this.labelOutputIndicator.Text = "Output ON";
            }
            else
            {
                this.labelOutputImage.ImageIndex = 0;
                this.labelOutputIndicator.Text = "Output OFF";
            }

            // While output is on, range and coupling cannot be changed here, which matches
            // buttonOK_Click sending those commands only when output is off.
            this.radioVoltRangeHigh.Enabled = !this.mm.bOut;
            this.radioVoltRangeLow.Enabled = !this.mm.bOut;
            this.radioAcMode.Enabled = !this.mm.bOut;
            this.radioAcDcMode.Enabled = !this.mm.bOut;
            this.radioDcMode.Enabled = !this.mm.bOut;
            bool enable = (this.radioAcDcMode.Checked || this.radioDcMode.Checked);
            this.comboDcVolt.Enabled = enable;
            this.labelDcV.Enabled = enable;
            this.mm.labelIndiOutput.ImageIndex = this.mm.boolToInt(this.mm.bOut);
            //-----------------------------------------------------------------

            if (this.mm.wiringMethod == FormMain.meth_1P3W)
            {
                // Wiring-method overrides come last, so they win over the output-based states
                // above. With meth_1P3W the DC radio and the DC combo are enabled even when output
                // is on.
                this.radioAcDcMode.Enabled = false;
                this.radioDcMode.Enabled = true;
                this.comboDcVolt.Enabled = true;
                this.labelDcV.Enabled = true;
            }
            if (this.mm.wiringMethod == FormMain.meth_3P)
            {
                // With meth_3P only the AC radio and the range radios keep the states set above.
                this.radioAcDcMode.Enabled = false;
                this.radioDcMode.Enabled = false;
                this.comboDcVolt.Enabled = false;
                this.labelDcV.Enabled = false;
            }
        }

        /// <summary>
        /// Click runs after Checked has changed, so this reads the new selection. Only the limits
        /// change; combo text is rechecked against them at the next Enter or Leave.
        /// </summary>
        private void radioVoltRange_Click(object sender, EventArgs e)
        {
            if (this.radioVoltRangeLow.Checked)
            {
                minAcVolt = 0.0;
                maxAcVolt = 152.5;
                minDcVolt = -215.5;
                maxDcVolt = 215.5;
            }
            else
            {
                minAcVolt = 0.0;
                maxAcVolt = 305.0;
                minDcVolt = -431.0;
                maxDcVolt = 431.0;
            }
        }

        private void radioOutMode_Click(object sender, EventArgs e)
        {
            bool enable = (this.radioAcDcMode.Checked || this.radioDcMode.Checked);
            this.comboDcVolt.Enabled = enable;
            this.labelDcV.Enabled = enable;
        }

        private void radioFrequency_Click(object sender, EventArgs e)
        {
            this.comboFreq.Enabled = this.radioOther.Checked;
            this.labelHz.Enabled = this.radioOther.Checked;
        }

        /// <summary>
        /// Because buttonOK has DialogResult OK, the form closes after this handler returns unless
        /// bWarn is set. In simulation nothing is sent to the device.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            CultureInfo currentCulture = CultureInfo.CurrentCulture;

            //-----------------------------  simulation
            if (this.mm.bSimulation)
            {
                using (dlg = new FormDialog("Warning", uni.warnSimulation, (int)dlgBtn.OK)) { dlg.ShowDialog(); }
                this.Refresh(); Application.DoEvents();
                return;
            }

            //----------------------------------------------------- error detect
            this.bWarn = false;
            // Only the fields that the chosen coupling will send are checked. The first failure
            // shows a message, sets bWarn and returns before any command is written.
            double val = 0;
            if (this.radioAcMode.Checked || this.radioAcDcMode.Checked)
            {
                if (!double.TryParse(this.comboAcVolt.Text, out val))
                {
                    using (dlg = new FormDialog("Information", uni.WarnInputAcVolt, (int)dlgBtn.none)) { dlg.ShowDialog(); this.Refresh(); }
                    Application.DoEvents(); this.bWarn = true; return;
                }
            }
            if (this.radioDcMode.Checked || this.radioAcDcMode.Checked)
            {
                if (!double.TryParse(this.comboDcVolt.Text, out val))
                {
                    using (dlg = new FormDialog("Information", uni.WarnInputDcVolt, (int)dlgBtn.none)) { dlg.ShowDialog(); this.Refresh(); }
                    Application.DoEvents(); this.bWarn = true; return;
                }
            }
            if (this.radioOther.Checked)
            {
                if (!double.TryParse(this.comboFreq.Text, out val))
                {
                    using (dlg = new FormDialog("Information", uni.WarnInputFreq, (int)dlgBtn.none)) { dlg.ShowDialog(); this.Refresh(); }
                    Application.DoEvents(); this.bWarn = true; return;
                }
            }

            //-----------------------------
            {
                string s;
                //-----------------------------
                bool outp = this.io.bWrPcr("OUTP?");
                if (!outp)
                {
                    // AC range
                    if (this.radioVoltRangeHigh.Checked) { this.io.wtPcr("VOLT:RANG 200"); }
                    else { this.io.wtPcr("VOLT:RANG 100"); }
                    //-----------------------------
                    this.io.err();
                    // io.err() fills mm.err. A nonzero count shows the code, info and last
                    // command, then errClear resets it so the later check reports only newer
                    // errors.
                    if (this.mm.err.cnt > 0)
                    {
                        s = string.Format(uni.WarnCommandError, this.mm.err.code, this.mm.err.info, this.mm.lastCmd, "\n");
                        dlg = new FormDialog("Warning", s, (int)dlgBtn.OK);
                        dlg.ShowDialog(); Application.DoEvents();

                        this.io.errClear();
                    }
                    //-----------------------------

                    // coupling
                    if (this.radioAcDcMode.Checked) { this.io.wtPcr("OUTP:COUP ACDC"); }
                    else if (this.radioAcMode.Checked) { this.io.wtPcr("OUTP:COUP AC"); }
                    else if (this.radioDcMode.Checked) { this.io.wtPcr("OUTP:COUP DC"); }
                }

                // ac volt
                if (this.radioAcDcMode.Checked || this.radioAcMode.Checked)
                {
                    // Parsed in the user's culture but written with en-US formatting, so the
                    // device always receives a decimal point; for example "230,0" becomes "VOLT
                    // 230.0".
                    val = double.Parse(this.comboAcVolt.Text, currentCulture);
                    this.io.wtPcr("VOLT " + val.ToString("f1", usCulture));
                }

                // dc volt
                if (this.radioAcDcMode.Checked || this.radioDcMode.Checked)
                {
                    val = double.Parse(this.comboDcVolt.Text, currentCulture);
                    this.io.wtPcr("VOLT:OFFS " + val.ToString("f1", usCulture));
                }

                // freq
                if (this.radioAcDcMode.Checked || this.radioAcMode.Checked)
                {
                    // Frequency is written only when the coupling includes AC. A custom value
                    // below 100 keeps two decimals (45.5 → "FREQ 45.50"), otherwise one (400 →
                    // "FREQ 400.0").
                    if (this.radio50Hz.Checked) { this.io.wtPcr("FREQ 50.0"); }
                    if (this.radio60Hz.Checked) { this.io.wtPcr("FREQ 60.0"); }
                    if (this.radioOther.Checked)
                    {
                        val = double.Parse(this.comboFreq.Text, currentCulture);
                        this.io.wtPcr("FREQ " + val.ToString((val < 100.0) ? "f2" : "f1", usCulture));
                    }
                }

                //-----------------------------
                this.mm.setRegistryCombo(this.comboAcVolt, "\\AcVolt");
                this.mm.setRegistryCombo(this.comboDcVolt, "\\DcVolt");
                this.mm.setRegistryCombo(this.comboFreq, "\\FreqOther");
                //-----------------------------
                this.io.err();
                if (this.mm.err.cnt > 0)
                {
                    s = string.Format(uni.WarnCommandError, this.mm.err.code, this.mm.err.info, this.mm.lastCmd, "\n");
                    dlg = new FormDialog("Warning", s, (int)dlgBtn.OK);
                    dlg.ShowDialog(); Application.DoEvents();

                    this.io.errClear();
                }
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.bWarn = false;
        }

        private void pictureBase_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 1.5-pixel frame. Width and height are reduced by one so the right and bottom
            // edges fall inside the client area.
            System.Drawing.Color col = System.Drawing.Color.FromArgb(0, 70, 213);
            System.Drawing.Pen pen = new System.Drawing.Pen(col, 1.5f);
            int iWidth, iHeight;
            System.Drawing.Graphics g = e.Graphics;

            iWidth = this.pictureBase.ClientRectangle.Width - 1;
            iHeight = this.pictureBase.ClientRectangle.Height - 1;
            g.DrawRectangle(pen, 0, 0, iWidth, iHeight);
        }

        private void FormPcrVset_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close attempt, including the one from the OK button, is cancelled while bWarn is
            // set.
            if (this.bWarn) { e.Cancel = true; }
        }

        /// <summary>
        /// Typed characters other than digits, comma, minus, point and backspace are swallowed.
        /// Pasted text is not filtered, so TryParse remains the real check.
        /// </summary>
        private void comboNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar))
            {
                if ((e.KeyChar != ',') && (e.KeyChar != '-') && (e.KeyChar != '.') && (e.KeyChar != '\b')) { e.Handled = true; }
            }
        }

        /// <summary>
        /// Only Enter acts. Unparseable text shows a message; parseable text is passed to
        /// entryComboItems with the current AC limits and a one-decimal format.
        /// </summary>
        private void comboAcVolt_KeyDown(object sender, KeyEventArgs e)
        {
            double val = 0.0;
            if (e.KeyCode == Keys.Return && !double.TryParse(this.comboAcVolt.Text, out val))
            {
                using (FormDialog dlg = new FormDialog("Information", uni.WarnInputAcVolt, (int)dlgBtn.none)) { dlg.ShowDialog(); this.Refresh(); }
            }
            else
            {
                if (e.KeyCode == Keys.Return)
                {
                    this.mm.entryComboItems(this.comboAcVolt, minAcVolt, maxAcVolt, "{0:0.0}");
                }
            }
        }

        private void comboDcVolt_KeyDown(object sender, KeyEventArgs e)
        {
            double val = 0.0;
            if (e.KeyCode == Keys.Return && !double.TryParse(this.comboDcVolt.Text, out val))
            {
                using (FormDialog dlg = new FormDialog("Information", uni.WarnInputDcVolt, (int)dlgBtn.none)) { dlg.ShowDialog(); this.Refresh(); }
            }
            else
            {
                if (e.KeyCode == Keys.Return)
                {
                    this.mm.entryComboItems(this.comboDcVolt, minDcVolt, maxDcVolt, "{0:0.0}");
                }
            }
        }

        /// <summary>
        /// For Enter with a parseable value below 100, the two-decimal format is used; for example
        /// 45.5 gives "{0:0.00}".
        /// </summary>
        private void comboFreq_KeyDown(object sender, KeyEventArgs e)
        {
            string fmt = "{0:0.0}";
            double val = 0.0;
            if (e.KeyCode == Keys.Return && !double.TryParse(this.comboFreq.Text, out val))
            {
                using (FormDialog dlg = new FormDialog("Information", uni.WarnInputFreq, (int)dlgBtn.none)) { dlg.ShowDialog(); this.Refresh(); }
            }
            else
            {
                if (val < 100.0) { fmt = "{0:0.00}"; }
                if (e.KeyCode == Keys.Return)
                {
                    this.mm.entryComboItems(this.comboFreq, minFreq, maxFreq, fmt);
                }
            }
        }

        /// <summary>
        /// Leaving the combo applies the same limit handling as Enter, without the parse message.
        /// </summary>
        private void comboAcVolt_Leave(object sender, EventArgs e)
        {
            this.mm.entryComboItems(this.comboAcVolt, minAcVolt, maxAcVolt, "{0:0.0}");
        }

        private void comboDcVolt_Leave(object sender, EventArgs e)
        {
            this.mm.entryComboItems(this.comboDcVolt, minDcVolt, maxDcVolt, "{0:0.0}");
        }

        /// <summary>
        /// The format is chosen the same way as in comboFreq_KeyDown. Unparseable text throws; the
        /// empty catch then skips entryComboItems and leaves the text as typed for buttonOK_Click
        /// to validate.
        /// </summary>
        private void comboFreq_Leave(object sender, EventArgs e)
        {
            try
            {
                string fmt = "{0:0.0}";
                if (double.Parse(this.comboFreq.Text) < 100.0) { fmt = "{0:0.00}"; }
                this.mm.entryComboItems(this.comboFreq, minFreq, maxFreq, fmt);
            }
            catch { }
        }

        /// <summary>
        /// Repaints the form once a combo's drop-down list closes.
        /// </summary>
        private void combo_DropDownClosed(object sender, EventArgs e)
        {
            this.Refresh();
        }
    }
}
