/*
 * Runs a dialog that picks VISA resource addresses for the pcr instrument and for either one dsi
 * unit or up to three it01 units, stores those choices under the registry key named by
 * mm.g_sRegKey, and opens, identifies and closes the matching VISA sessions. Load reads the saved
 * choices and scans VISA to fill the combo boxes. OK then either drops every session for
 * simulation or connects the chosen units. FormClosing blocks duplicate addresses, and FormClosed
 * writes back the final use flags. The class also offers public helpers that send commands to the
 * pcr, dsi and it01 sessions and parse their replies. Those helpers share connection flags and
 * sessions kept on mm, and most of them connect on demand and pass COM errors to ioErrMessage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Ivi.Visa.Interop;

namespace Talvabex
{
    public class FormIoConfiguration : Form
    {
        public enum dlgBtn
        {
            OK,
            OKCancel,
            YesNo,
            YesNoCancel,
            none
        }


        /// <summary>
        /// U, V and W index the three it01 slots in it01, mm.it01, mm.bConnectIt01 and
        /// mm.it01VisaAdrs. The wiring method decides how many slots are used: only U for 1P2W, U
        /// and V for 1P3W, and all three for 3P.
        /// </summary>
        public const int U = 0;
        public const int V = 1;
        public const int W = 2;
        
        public string sImage = "";
        public int nButton = 1;

        /// <summary>
        /// The connection flags, addresses, sessions and wiring method that this class reads and
        /// changes are kept on mm; the session fields below only hold copies of sessions opened
        /// through it.
        /// </summary>
        private FormMain mm;
        /// <summary>
        /// The pcr send and query helpers write through this copy of mm.pcr, which connectPcr sets
        /// right after opening the session; errConnect and the simulation switch close it.
        /// </summary>
        private IMessage pcr;
        /// <summary>
        /// One session per slot, indexed by U, V and W, each copied from mm.it01 by connectIt01
        /// once that slot is opened.
        /// </summary>
        private IMessage[] it01 = new IMessage[3];
        /// <summary>
        /// Copy of mm.dsi set by connectDsi; wtDsi and the other dsi helpers write through it.
        /// </summary>
        private IMessage dsi;
        /// <summary>
        /// Used to parse version strings and numeric replies so that a reply such as "3.20" reads
        /// as 3.2 whatever the system culture's decimal separator is.
        /// </summary>
        CultureInfo invCulture = CultureInfo.InvariantCulture;

        /// <summary>
        /// Serial views of the sessions, set only when the address contains ASRL, so that baud
        /// rate, framing and timeout can be set before the first query.
        /// </summary>
        public ISerial rs232c;
        public ISerial rs232dsi;
        public ISerial rs232it;

        /// <summary>
        /// Set by buttonOK_Click when two chosen addresses are equal; FormClosing then warns,
        /// clears it and cancels the close so the user can edit the addresses.
        /// </summary>
        public bool bSameResource = false;
        /// <summary>
        /// Set true when the user answers OK in a connection retry dialog or when connectDsi finds
        /// a reply it does not accept, and set false when the user cancels the retry.
        /// </summary>
        public bool bIoConfShow = false;
        public bool bIoConfQues = false;
        public bool bDsiConnectError = false;
        public bool bIoConnectError = false;
        /// <summary>
        /// When true, OK connects a newly chosen dsi or it01 unit at once; when false, OK only
        /// stores the dsi choice, and it01 is connected only after a switch of the radio buttons.
        /// </summary>
        public bool bFromMenu = false;
        /// <summary>
        /// Raised by CheckedChanged on either radio button and cleared at the end of Load, so it
        /// only marks a dsi/it01 switch made after the dialog has loaded.
        /// </summary>
        public bool bDsiItChenged = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupVisaResource;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelResourceDsi;
        private System.Windows.Forms.Label labelResourcePCR;
        public System.Windows.Forms.CheckBox checkSimulation;
        public System.Windows.Forms.ComboBox comboResourceIt01_U;
        public System.Windows.Forms.ComboBox comboResourcePCR;
        public System.Windows.Forms.CheckBox checkUseDsiIt;
        public System.Windows.Forms.ComboBox comboResourceIt01_W;
        public System.Windows.Forms.ComboBox comboResourceIt01_V;
        private System.Windows.Forms.Label label_ItUc;
        private System.Windows.Forms.Label label_ItUb;
        private System.Windows.Forms.Label label_ItUa;
        private System.Windows.Forms.Label labelIt01W;
        private System.Windows.Forms.Label labelIt01V;
        private System.Windows.Forms.Label labelIt01U;
        private System.Windows.Forms.Label labelPcrLe;
        private System.Windows.Forms.RadioButton radioSimu3P;
        private System.Windows.Forms.RadioButton radioSimu1P2W;
        private System.Windows.Forms.GroupBox groupSimulation;
        private System.Windows.Forms.Panel panelSimulation;
        private System.Windows.Forms.RadioButton radioSimu1P3W;
        private System.Windows.Forms.GroupBox groupUseDsi;
        private System.Windows.Forms.Panel panelUseDsi;
        public System.Windows.Forms.ComboBox comboResourceDsi;
        private System.Windows.Forms.Label labelDsi;
        public System.Windows.Forms.RadioButton radioIt01;
        public System.Windows.Forms.RadioButton radioDsi;

        /// <summary>
        /// InitializeComponent has already fixed the dialog's size, so when mm.bLoad is set, half
        /// of the width and height is subtracted from mm.getCenter(). For example, a 400×300 dialog
        /// centred on (800, 500) gets Left 600 and Top 350.
        /// </summary>
        public FormIoConfiguration(FormMain fmMain)
        {
            mm = fmMain;
            InitializeComponent();
            // The model-name labels start empty; enableControlIoConf later fills them from the
            // names recorded on mm.
            labelPcrLe.Text = "";
            labelIt01U.Text = "";
            labelIt01V.Text = "";
            labelIt01W.Text = "";

            Point rt = new Point(0, 0);
            if (mm.bLoad)
            {
                rt = mm.getCenter();
                this.StartPosition = FormStartPosition.Manual;
                this.Left = rt.X - this.Width / 2;
                this.Top = rt.Y - this.Height / 2;
            }
            else
            {
                this.StartPosition = FormStartPosition.CenterParent;
            }
        }

        /// <summary>
        /// Order matters here: the registry reads set the check box and radio buttons, the flags on
        /// mm then override the check box, the unconnected units are rescanned, and
        /// enableControlIoConf finally locks or lays out the controls.
        /// </summary>
        private void FormIoConfiguration_Load(object sender, EventArgs e)
        {
            mm.bBusy = true;

            // ----------------
            //     PCR-LE
            // ----------------

            if (mm.bSimulation)
            {
                // When simulation is already on, the check box is disabled, so simulation cannot
                // be switched off from this dialog.
                checkSimulation.Enabled = false;
            }

            // Each of the three reads changes the controls. getRegDsiVisaAdrs and
            // getRegIt01VisaAdrs both set checkUseDsiIt from only their own use flag and then set
            // the radio buttons from DsiChk, so the last read wins until the check box is set
            // again just below.
            getRegPcrVisaAdrs();
            getRegDsiVisaAdrs();
            getRegIt01VisaAdrs();

            buttonOK.Select();
            // Combined here because each registry read set the check box from only one flag. With
            // DsiUse 1 and It01Use 0, getRegIt01VisaAdrs left the box unchecked, and this line
            // ticks it again.
            this.checkUseDsiIt.Checked = (mm.bDsiUsed || mm.bIt01Used);
            this.checkSimulation.Checked = mm.bSimulation;
            // An open pcr session keeps its address, and its combo is disabled further down.
            // Without a session, IoFound scans VISA so the user can choose an address.
            if (mm.bConnect)
            {
                this.comboResourcePCR.Text = mm.pcrVisaAdrs;
            }
            else
            {
                IoFound();
            }

            // ----------------
            // PCR-DSI / PCR-IT
            // ----------------
            if (this.checkUseDsiIt.Checked)
            {
                // Only the chosen unit type is handled, and it is rescanned only when it is not
                // connected. For it01, a missing session in any of the three slots triggers the
                // scan, whatever the wiring method.
                if (this.radioDsi.Checked)
                {
                    this.comboResourceDsi.Text = mm.dsiVisaAdrs;
                    if (!mm.bConnectDsi)
                    {
                        IoFoundDsi();
                    }
                }
                else
                {
                    this.comboResourceIt01_U.Text = mm.it01VisaAdrs[U];
                    this.comboResourceIt01_V.Text = mm.it01VisaAdrs[V];
                    this.comboResourceIt01_W.Text = mm.it01VisaAdrs[W];
                    if (!mm.bConnectIt01[0] || !mm.bConnectIt01[1] || !mm.bConnectIt01[2])
                    {
                        IoFoundIt01();
                    }
                }
            }
            else
            {
                // With neither unit in use, the recorded model names are cleared, so
                // enableControlIoConf shows empty labels.
                mm.modelNameDsi = "";
                mm.modelNameIt01U = "";
                mm.modelNameIt01V = "";
                mm.modelNameIt01W = "";
            }
            // Cleared here because the registry reads above set the radio buttons and so fired
            // radioDsiIt01_CheckedChanged; only a change the user makes after Load should count.
            bDsiItChenged = false;
            this.comboResourcePCR.Enabled = !mm.bConnect;

            enableControlIoConf();
        }

        /// <summary>
        /// Runs on every close attempt. When buttonOK_Click has found a duplicate address, this
        /// shows the warning, resets the flag and sets e.Cancel, so the dialog stays open instead
        /// of closing with OK.
        /// </summary>
        private void FormIoConfiguration_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bSameResource)
            {
                // The line break is passed as a format argument so that the uni text can place it.
                string s = string.Format(uni.warnSameVisaName, "\r\n");
                using (var form = new FormDialog("Warning", s, FormDialog.dlgBtn.OK, mm.getCenter()))
                {
                    form.ShowDialog();
                }
                bSameResource = false;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs after every close, whether OK or Cancel, and settles the final use flags from the
        /// open sessions rather than only from the check box and radio buttons.
        /// </summary>
        private void FormIoConfiguration_FormClosed(object sender, FormClosedEventArgs e)
        {
            bool bConItAll = false;
            if (this.radioIt01.Checked)
            {
                if (mm.gWiringMethod == FormMain.meth_3P)
                {
                    // The slots needed depend on the wiring method: all three for 3P, U and V for
                    // 1P3W, and U alone otherwise. For example, 1P3W with U connected and V not
                    // connected gives false.
                    bConItAll = (mm.bConnectIt01[U] && mm.bConnectIt01[V] && mm.bConnectIt01[W]);
                }
                else if (mm.gWiringMethod == FormMain.meth_1P3W)
                {
                    bConItAll = (mm.bConnectIt01[U] && mm.bConnectIt01[V]);
                }
                else
                {
                    bConItAll = mm.bConnectIt01[U];
                }
                // In this branch radioIt01 is checked, so it01 counts as used only when the check
                // box is ticked and every needed slot is connected.
                mm.bIt01Used = (this.checkUseDsiIt.Checked && this.radioIt01.Checked) ? bConItAll : false;
                if (mm.bIt01Used)
                {
                    // Only one of the two unit types is in use at a time, so a usable it01 clears
                    // the dsi flag before the registry write.
                    mm.bDsiUsed = false;
                }
                setRegIt01VisaAdrs(bConItAll);
                mm.bConnectItAll = bConItAll;
            }
            else
            {
                // The dsi counts as used only when it is chosen, the check box is ticked and its
                // session is open.
                mm.bDsiUsed = this.checkUseDsiIt.Checked && this.radioDsi.Checked && 
                                mm.bConnectDsi;
                if (mm.bDsiUsed)
                {
                    mm.bIt01Used = false;
                }
                // setRegDsiVisaAdrs sets mm.bDsiUsed again from the check box and radio button
                // alone, then writes DsiUse, It01Use and DsiChk.
                setRegDsiVisaAdrs();
            }
            // The check box is updated to match the final flags, so any later reading of it sees
            // the settled state.
            this.checkUseDsiIt.Checked = (mm.bDsiUsed || mm.bIt01Used);
        }

        /// <summary>
        /// buttonOK_Closes runs next and sets DialogResult.OK, so the form closes after this handler
        /// unless bSameResource makes FormClosing cancel it.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            string s = "";

            // Takes the dialog's choices first. bDsiUsed and bIt01Used are provisional, and the
            // branches below may force or reset them while they connect or close sessions.
            mm.bSimulation = this.checkSimulation.Checked;
            mm.bDsiUsed = this.checkUseDsiIt.Checked && this.radioDsi.Checked;
            mm.bIt01Used = this.checkUseDsiIt.Checked && this.radioIt01.Checked;
            bSameResource = false;

            if (mm.bSimulation)                                     // Simulation
            {
                // Disconnect PCR-LE.dsi or it01
                mm.bSimulation = false;
                // mm.bSimulation was cleared just above because wtDsiAbort, stbDsi, wtItAbort and
                // the standby helpers return early in simulation. With it cleared, they still
                // reach the hardware before the sessions are closed.
                if (mm.bConnect)
                {
                    // The pcr session is closed and the copy is set to null. The next pcr helper
                    // calls connectPcr, which returns at once once simulation is back on.
                    pcr.Close();
                    pcr = null;
                    mm.bConnect = false;
                }
                // The dsi is put to rest in a fixed order: abort, a 500 ms pause, a status read,
                // then standby off. Only then is its session closed below.
                if (mm.bConnectDsi)
                {
                    wtDsiAbort();
                    Thread.Sleep(500);
                    stbDsi();
                    wtDsiStandby(false);
                }
                // bIt01Used is forced true for this block because the it01 helpers return when it
                // is false. Afterwards it is set back from the check box and radio button.
                if (mm.bConnectIt01[0])
                {
                    mm.bIt01Used = true;
                    wtItAbort();
                    Thread.Sleep(500);
                    stbIt01();
                    wtItStandby(false);
                    mm.bIt01Used = this.checkUseDsiIt.Checked && this.radioIt01.Checked;
                }
                // The sessions are closed only after all commands above have been sent, and each
                // connection flag is cleared with its session.
                if (mm.bConnectDsi)
                {
                    dsi.Close();
                    mm.bConnectDsi = false;
                }
                if (mm.bConnectIt01[U])
                {
                    it01[U].Close();
                    mm.bConnectIt01[U] = false;
                }
                if (mm.bConnectIt01[V])
                {
                    it01[V].Close();
                    mm.bConnectIt01[V] = false;
                }
                if (mm.bConnectIt01[W])
                {
                    it01[W].Close();
                    mm.bConnectIt01[W] = false;
                }
                // Simulation is turned back on, so later helpers skip the hardware.
                mm.bSimulation = true;

                // Each simulated wiring method also sets mm.outMode: ACDC for 1P2W and AC for 1P3W
                // and 3P. setRegSimu1P3P then stores which radio button was on.
                if (radioSimu1P2W.Checked)
                {
                    mm.gWiringMethod = FormMain.meth_1P2W;
                    mm.outMode = "ACDC";
                }
                if (radioSimu1P3W.Checked)
                {
                    mm.gWiringMethod = FormMain.meth_1P3W;
                    mm.outMode = "AC";
                }
                if (radioSimu3P.Checked)
                {
                    mm.gWiringMethod = FormMain.meth_3P;
                    mm.outMode = "AC";
                }
                setRegSimu1P3P();
            }
            else                                                        // no Simulation
            {
                // The pcr address is stored only while no pcr session is open; otherwise the combo
                // is locked and the saved address stays.
                if (!mm.bConnect)
                {
                    setRegPcrVisaAdrs();
                }

                if (mm.bDsiUsed == true)                                // DSI
                {
                    // When the pcr and dsi are already connected there is nothing to do. The
                    // return also skips enableControlIoConf and mm.bComboRefresh, while
                    // buttonOK_Closes still closes the dialog.
                    if (mm.bConnect && mm.bConnectDsi)
                    {
                        return;
                    }

                    // Equal text in the two combos is treated as a duplicate address. The close
                    // that buttonOK_Closes starts is then cancelled in FormClosing.
                    if (comboResourcePCR.Text == comboResourceDsi.Text)
                    {
                        bSameResource = true;
                    }
                    // The dsi is connected here only when the dialog was opened with bFromMenu.
                    // connectDsi reloads DsiUse from the registry and returns unless it is set, so
                    // setRegDsiVisaAdrs has to write it first.
                    if (!mm.bConnectDsi)
                    {
                        if (bFromMenu)
                        {
                            mm.bDsiUsed = true;
                            setRegDsiVisaAdrs();
                            connectDsi();
                            if (!mm.bConnectDsi)
                            {
                                s = string.Format(uni.warnConnectErr, uni.DsiSeries);
                                using (var form = new FormDialog("Warning", s, FormDialog.dlgBtn.OK, mm.getCenter()))
                                {
                                    form.ShowDialog();
                                }
                                // On a failed connect the dsi choice is dropped and the check box
                                // unticked, so the setRegDsiVisaAdrs call just after stores the
                                // dsi as unused.
                                mm.bDsiUsed = false;
                                checkUseDsiIt.Checked = false;
                            }
                        }
                        setRegDsiVisaAdrs();
                    }
                }
                else if (mm.bIt01Used == true)                          // IT01-PCR-S / L
                {
                    bool bConItAll = false;
                    // For each wiring method, a setup whose needed slots are all connected returns
                    // early. Otherwise any two equal addresses among the pcr and the slots in use
                    // raise bSameResource; for example, 1P3W with U and V set to the same address.
                    switch (mm.gWiringMethod)
                    {
                        case FormMain.meth_3P:
                            if (mm.bConnect && 
                                    mm.bConnectIt01[U] && mm.bConnectIt01[V] && mm.bConnectIt01[W])
                            {
                                return;
                            }
                            if (comboResourcePCR.Text == comboResourceIt01_U.Text ||
                                comboResourcePCR.Text == comboResourceIt01_V.Text ||
                                comboResourcePCR.Text == comboResourceIt01_W.Text ||
                                comboResourceIt01_U.Text == comboResourceIt01_V.Text ||
                                comboResourceIt01_U.Text == comboResourceIt01_W.Text ||
                                comboResourceIt01_V.Text == comboResourceIt01_W.Text)
                            {
                                bSameResource = true;
                            }
                            break;
                        case FormMain.meth_1P3W:
                            if (mm.bConnect &&
                                    mm.bConnectIt01[U] && mm.bConnectIt01[V])
                            {
                                return;
                            }
                            if (comboResourcePCR.Text == comboResourceIt01_U.Text ||
                                comboResourcePCR.Text == comboResourceIt01_V.Text ||
                                comboResourceIt01_U.Text == comboResourceIt01_V.Text)
                            {
                                bSameResource = true;
                            }
                            break;
                        case FormMain.meth_1P2W:
                            if (mm.bConnect &&
                                    mm.bConnectIt01[U])
                            {
                                return;
                            }
                            if (comboResourcePCR.Text == comboResourceIt01_U.Text)
                            {
                                bSameResource = true;
                            }
                            break;
                    }
                    // it01 units are connected only when the dialog was opened with bFromMenu or
                    // the user switched between dsi and it01 while it was open.
                    if (bFromMenu || bDsiItChenged)
                    {
                        // After a switch, the dsi side is stored as unused. The check box is
                        // ticked again so that setRegIt01VisaAdrs still sees it01 as chosen.
                        if (bDsiItChenged)
                        {
                            checkUseDsiIt.Checked = true;
                            mm.bDsiUsed = false;
                            setRegDsiVisaAdrs();
                        }
                        bool bConnected = false;
                        // It01Use is written as set before connecting because connectIt01 reloads
                        // it from the registry and returns when it is clear. The real result is
                        // written again after all slots have been tried.
                        mm.bIt01Used = true;
                        setRegIt01VisaAdrs(true);
                        // Slots are opened in order U, V, W, but only as many as the wiring method
                        // needs; connected is true only when every one of them succeeded.
                        switch (mm.gWiringMethod)
                        {
                            case FormMain.meth_3P:
                                connectIt01(U);
                                connectIt01(V);
                                connectIt01(W);
                                bConnected = (mm.bConnectIt01[U] && mm.bConnectIt01[V] && mm.bConnectIt01[W]);
                                break;
                            case FormMain.meth_1P3W:
                                connectIt01(U);
                                connectIt01(V);
                                bConnected = (mm.bConnectIt01[U] && mm.bConnectIt01[V]);
                                break;
                            case FormMain.meth_1P2W:
                                connectIt01(U);
                                bConnected = mm.bConnectIt01[U];
                                break;
                        }
                        // When any needed slot fails, the user is warned, it01 is dropped and the
                        // check box unticked, so the following write stores It01Use as unused.
                        if (!bConnected)
                        {
                            s = string.Format(uni.warnConnectErr, "IT01-PCR-L");
                            using (var form = new FormDialog("Warning", s, FormDialog.dlgBtn.OK, mm.getCenter()))
                            {
                                form.ShowDialog();
                            }
                            mm.bIt01Used = false;
                            checkUseDsiIt.Checked = false;
                        }
                        // Stores the outcome: with bConnected false, It01Use is written clear and
                        // the slot addresses are not written.
                        setRegIt01VisaAdrs(bConnected);
                        mm.bConnectItAll = bConnected;
                    }
                }
                else
                {
                    // With neither unit chosen, any open dsi or it01 session is stopped and
                    // closed, and its flag cleared, so the controls unlock.
                    if (mm.bConnectDsi)
                    {
                        wtDsiAbort();
                        Thread.Sleep(500);
                        stbDsi();
                        wtDsiStandby(false);
                        dsi.Close();
                        mm.bConnectDsi = false;
                    }
                    // Only slot U is tested because it is the first slot opened. V and W are
                    // closed only when their own flags show an open session.
                    if (mm.bConnectIt01[U])
                    {
                        mm.bIt01Used = true;
                        wtItAbort();
                        Thread.Sleep(500);
                        stbIt01();
                        wtItStandby(false);
                        if (mm.bConnectIt01[U])
                        {
                            it01[U].Close();
                        }
                        if (mm.bConnectIt01[V])
                        {
                            it01[V].Close();
                        }
                        if (mm.bConnectIt01[W])
                        {
                            it01[W].Close();
                        }
                        labelIt01U.Text = "";
                        labelIt01V.Text = "";
                        labelIt01W.Text = "";
                        mm.bIt01Used = false;
                        mm.bConnectIt01[U] = false;
                        mm.bConnectIt01[V] = false;
                        mm.bConnectIt01[W] = false;
                    }
                }
                enableControlIoConf();
            }
            // Set on every path through this method that does not return early, including the
            // simulation path.
            mm.bComboRefresh = true;
        }

        /// <summary>
        /// Closes the dialog with OK after buttonOK_Click, so that FormClosing and FormClosed see
        /// what it set. (A button's own DialogResult closes the form before its Click handlers
        /// run under Mono.)
        /// </summary>
        private void buttonOK_Closes(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Opening the drop-down rescans VISA each time, so an instrument attached after the dialog
        /// opened appears in the list.
        /// </summary>
        private void comboResourcePCR_DropDown(object sender, EventArgs e)
        {
            IoFound();
        }

        private void comboResourceDsi_DropDown(object sender, EventArgs e)
        {
            IoFoundDsi();
        }

        /// <summary>
        /// Each of the three it01 drop-downs rescans and refills all three slot lists, not only its
        /// own.
        /// </summary>
        private void comboResourceIt01_U_DropDown(object sender, EventArgs e)
        {
            IoFoundIt01();
        }
        private void comboResourceIt01_V_DropDown(object sender, EventArgs e)
        {
            IoFoundIt01();
        }

        private void comboResourceIt01_W_DropDown(object sender, EventArgs e)
        {
            IoFoundIt01();
        }
        
        /// <summary>
        /// Asks a new VISA resource manager for INSTR resources and appends each name not yet
        /// listed, so repeated scans do not duplicate items. The saved address is then put back
        /// into the text.
        /// </summary>
        private void IoFound()
        {
            IResourceManager3 rm = new ResourceManagerClass();
            string[] rList = new string[10];

            int max, i, k;
            bool bAdd = true;

            try
            {
                // The VISA expression matches resources on TCPIP, GPIB, USB or serial interfaces
                // that end in ::INSTR. The dsi scan leaves out TCPIP, and the it01 scan accepts
                // only GPIB.
                rList = rm.FindRsrc("(TCPIP|GPIB|USB|ASRL)?*::INSTR");
                max = rList.Length;
                for (i = 0; i < max; i++)
                {
                    bAdd = true;
                    for (k = 0; k < comboResourcePCR.Items.Count; k++)
                    {
                        if (rList[i] == comboResourcePCR.Items[k].ToString())
                        {
                            bAdd = false;
                        }
                        if (string.IsNullOrEmpty(rList[i]))
                        {
                            bAdd = false;
                        }
                    }
                    if (bAdd)
                    {
                        comboResourcePCR.Items.Add(rList[i]);
                    }
                }
                // The saved address goes back into the text after the scan, and the first found
                // item is selected only when no address is saved. If the scan throws, the catch
                // still restores the saved address.
                comboResourcePCR.Text = mm.pcrVisaAdrs;
                if (string.IsNullOrEmpty(comboResourcePCR.Text))
                {
                    if (comboResourcePCR.Items.Count > 0)
                    {
                        comboResourcePCR.SelectedIndex = 0;
                    }
                }
            }
            catch
            {
                comboResourcePCR.Text = mm.pcrVisaAdrs;
            }
        }
        /// <summary>
        /// Opens the pcr session at the stored address and checks its *IDN? reply. It reads the
        /// wiring method and firmware version, warns about firmware too old for that wiring, offers
        /// to stop a running sequence and sends the startup settings. It returns at once in
        /// simulation, where version 3.20 is assumed, or when a connect was cancelled.
        /// </summary>
        public void connectPcr()
        {
            string s = "";

            if (mm.bSimulation)
            {
                mm.pcrVer = "3.20";
                mm.dPcrVer = 3.2;
                return;
            }

            if (mm.bConnectCancel)
            {
                return;
            }
            mm.bOldVer = false;
            // Reloads the address from the registry, so the connect uses the stored value rather
            // than a combo edit that has not been saved yet.
            getRegPcrVisaAdrs();
            try
            {
                mm.pcr = (IMessage)mm.rm.Open(mm.pcrVisaAdrs
                                        , AccessMode.NO_LOCK, 0, "");
                pcr = mm.pcr;

                string sLf = "\n";      // 改行コード
                // A serial (ASRL) address gets 19200 baud, 8 data bits, one stop bit, no parity,
                // XON/XOFF flow control and a 10 s timeout before the first query.
                if (mm.pcrVisaAdrs.IndexOf("ASRL") >= 0)
                {
                    rs232c = (ISerial)pcr;
                    rs232c.BaudRate = 19200;
                    rs232c.DataBits = 8;
                    rs232c.StopBits = SerialStopBits.ASRL_STOP_ONE;
                    rs232c.Parity = SerialParity.ASRL_PAR_NONE;
                    rs232c.FlowControl = SerialFlowControl.ASRL_FLOW_XON_XOFF;
                    rs232c.Timeout = 10000;
                    sLf = "\n";
                }
                pcr.WriteString("*IDN?" + sLf);
                s = pcr.ReadString(48);

                // The reply is split on commas. The second field must contain both model
                // substrings tested below, and the fourth field holds the version; for example, a
                // fourth field of "3.20\n" gives pcrVer "3.20".
                string[] words = s.Split(',');
                if (words[1].IndexOf("PCR") >= 0 && words[1].IndexOf("LE") >= 0)
                {
                    mm.pcrName = words[1];
                    mm.pcrVer = words[3].Replace("\n", "");
                    mm.bConnect = true;

                    pcr.WriteString("SYST:CONF:TRAC 0" + sLf);   // control local for GPIB
                    if (!(mm.pcrVisaAdrs.IndexOf("GPIB") >= 0))    // GPIB対応
                    {
                        pcr.WriteString("SYST:REM" + sLf);          // remote lock
                    }
                    pcr.WriteString("*CLS" + sLf);              // ステータス・ソフトウェアクリア
                    string s1P2W;
                    s1P2W = "1P2W";
                    // The first four characters of the version are parsed, so "3.20" gives 3.2 and
                    // "4.30" gives 4.3. A result below 1.0 becomes 99.99, which passes every
                    // version gate below and also enables the watchdog delay.
                    mm.dPcrVer = double.Parse(mm.pcrVer.Substring(0, 4), invCulture);
                    if (mm.dPcrVer < 1.0)
                    {
                        mm.dPcrVer = 99.99;
                    }
                    // Only firmware above 1.3 is asked for its wiring method; older firmware keeps
                    // the 1P2W default. The reply is matched by substring: 3P first, then 3W, and
                    // anything else means 1P2W.
                    if (mm.dPcrVer > 1.3)
                    {
                        pcr.WriteString("SYST:CONF:WIR:METH?" + sLf);
                        Thread.Sleep(100);
                        s1P2W = pcr.ReadString(48);
                    }
                    if (s1P2W.IndexOf("3P") >= 0)
                    {
                        mm.gWiringMethod = FormMain.meth_3P;
                    }
                    else if (s1P2W.IndexOf("3W") >= 0)
                    {
                        mm.gWiringMethod = FormMain.meth_1P3W;
                    }
                    else
                    {
                        mm.gWiringMethod = FormMain.meth_1P2W;
                    }

                    string warnPcr = "";
                    // Version gates: below 1.3 there is no warning. From 1.3 to below 2.0, 3P
                    // needs 2.00 and 1P3W needs 3.00. From 2.0 to below 3.0, 1P3W needs 3.00. For
                    // example, 2.50 with 1P3W warns, sets mm.bOldVer and returns before the setup
                    // commands, with mm.bConnect left true.
                    if (mm.dPcrVer < 1.3)
                    {
                        s1P2W = "1P2W";
                    }
                    else if (mm.dPcrVer < 2.0)
                    {
                        if (mm.gWiringMethod == FormMain.meth_3P)
                        {
                            warnPcr = string.Format(uni.WarnPcrLeVersion, mm.pcrName, mm.pcrVer, "2.00", "\r\n");
                        }
                        if (mm.gWiringMethod == FormMain.meth_1P3W)
                        {
                            warnPcr = string.Format(uni.WarnPcrLeVersion, mm.pcrName, mm.pcrVer, "3.00", "\r\n");
                        }
                    }
                    else if (mm.dPcrVer < 3.0)
                    {
                        if (mm.gWiringMethod == FormMain.meth_1P3W)
                        {
                            warnPcr = string.Format(uni.WarnPcrLeVersion, mm.pcrName, mm.pcrVer, "3.00", "\r\n");
                        }
                    }
                    if (warnPcr.Length > 0)
                    {
                        using (var form = new FormDialog("Warning", warnPcr, FormDialog.dlgBtn.OK, mm.getCenter()))
                        {
                            form.ShowDialog();
                        }
                        this.Refresh();
                        mm.bOldVer = true;
                        return;
                    }

                    // Below 3.19 a 3P setup gets only an information note, and the connect
                    // continues with the setup commands.
                    if (mm.dPcrVer < 3.19)
                    {
                        if (mm.gWiringMethod == FormMain.meth_3P)
                        {
                            warnPcr = string.Format(uni.infoPcrLeVerUp, "     \r\n");
                            using (var form = new FormDialog("Information", warnPcr, FormDialog.dlgBtn.OK, mm.getCenter()))
                            {
                                form.ShowDialog();
                            }
                            this.Refresh();
                        }
                    }

                    pcr.WriteString("CURR:PROT:STAT 1" + sLf);              // OCP保護を有効
                    pcr.WriteString("PROG:EXEC?" + sLf);                    // 実行状態問い合わせ
                    string sProg = pcr.ReadString(48);
                    string[] progState = sProg.Split(',');
                    // Only the first comma field of the PROG:EXEC? reply is checked for RUN. Yes
                    // stops the sequence. No shows a closing note, sets mm.bNotStopSequence and
                    // closes this dialog and mm.
                    if (progState[0].IndexOf("RUN") >= 0)
                    {
                        mm.formStart.Close();
                        using (var fm = new FormDialog("Warning", uni.warnStopSequence,
                                                    FormDialog.dlgBtn.YesNo, mm.getCenter()))
                        {
                            DialogResult ds = fm.ShowDialog();
                            this.Refresh();
                            if (ds == DialogResult.Yes)
                            {
                                pcr.WriteString("PROG:STAT STOP" + sLf);                    // シーケンス停止
                            }
                            else
                            {
                                using (var formi = new FormDialog("Information", uni.infoDravanixClose, FormDialog.dlgBtn.none, mm.getCenter()))
                                {
                                    formi.ShowDialog();
                                    this.Refresh();
                                    mm.bNotStopSequence = true;
                                    this.Close();
                                    mm.Close();
                                }
                            }
                        }
                    }
                    Thread.Sleep(500);
                    pcr.WriteString("SYST:CONF:TRIG:OUTP:POL NEG" + sLf);   // トリガ出力レベル：ネガティブ

                    // Firmware above 4.29 gets a 60 s watchdog delay; pcrWatchDog uses the same
                    // 4.29 threshold.
                    if (mm.dPcrVer > 4.29)
                    {
                        pcr.WriteString("OUTP:PROT:WDOG:DEL 60" + sLf);     // 60s
                    }
                    // Both wiring branches set the same 650 ms interval on mm.timerMon.
                    if (mm.gWiringMethod == FormMain.meth_1P2W)
                    {
                        mm.timerMon.Interval = 650;
                    }
                    else
                    {
                        mm.timerMon.Interval = 650;
                    }
                }
                else
                {
                    // A reply without the expected model substrings clears the name and the
                    // connection flag, shows a not-found warning and goes through errConnect,
                    // which asks whether to retry.
                    mm.pcrName = "";
                    mm.bConnect = false;
                    mm.formStart.Close();
                    string iv = string.Format(uni.WarnCannotFound, "PCR-LE") + "     ";
                    using (var form = new FormDialog("Warning", iv, FormDialog.dlgBtn.OK, mm.getCenter()))
                    {
                        form.ShowDialog();
                    }
                    errConnect();
                }
            }
            catch (COMException ex)
            {
                // A VISA failure during open or I/O closes the start form and goes to errConnect.
                // Other exceptions are caught and ignored, leaving the flags as they were.
                mm.formStart.Close();
                errConnect(ex);
            }
            catch
            {

            }
        }

        public void errConnect()
        {
            errConnect(null);
        }

        /// <summary>
        /// Clears mm.bConnect, closes any pcr session and asks OK or Cancel. Cancel sets
        /// mm.bConnectCancel, which makes later connectPcr, connectDsi and connectIt01 calls return
        /// at once while it stays set.
        /// </summary>
        public void errConnect(COMException ex)
        {
            bool bErr = false;
            mm.bConnect = false;
            if (pcr != null)
            {
                pcr.Close();
            }
            DialogResult ret = DialogResult.Cancel;
            string warnMsg = string.Format(uni.warnConnect, "PCR-LE", "\r\n");
            string warnMode = "Warning";
            // With no address saved, the dialog becomes an information prompt to set a VISA
            // resource instead of a connection warning.
            if (string.IsNullOrEmpty(mm.pcrVisaAdrs))
            {
                warnMsg = string.Format(uni.infoSetVisaResource, uni.DsiSeries);
                warnMode = "Information";
            }
            using (FormDialog fm = new FormDialog(warnMode, warnMsg, FormDialog.dlgBtn.OKCancel, mm.getCenter()))
            {
                ret = fm.ShowDialog();
            }
            try
            {
                // OK asks for the dialog to be shown again through bIoConfShow and allows further
                // connects; Cancel does the opposite.
                if (ret == DialogResult.OK)
                {
                    this.bIoConfShow = true;
                    mm.bConnectCancel = false;
                }
                else
                {
                    this.bIoConfShow = false;
                    mm.bConnectCancel = true;
                }
            }
            catch
            {
                bErr = true;
            }
            if (bErr)
            {
                mm.err.code = ex.ErrorCode;
                mm.err.info = ex.Message;
            }
        }

        /// <summary>
        /// Works like IoFound but skips TCPIP. When no address is saved, it selects the first item
        /// and copies it into the text, which also updates mm.dsiVisaAdrs through the shared
        /// TextChanged handler. Scan errors are ignored.
        /// </summary>
        private void IoFoundDsi()
        {
            IResourceManager3 rm = new ResourceManagerClass();
            string[] rList = new string[10];

            int max, i, k;
            bool bAdd = true;

            try
            {
                rList = rm.FindRsrc("(GPIB|USB|ASRL)?*::INSTR");
                max = rList.Length;
                for (i = 0; i < max; i++)
                {
                    bAdd = true;
                    for (k = 0; k < comboResourceDsi.Items.Count; k++)
                    {
                        if (rList[i] == comboResourceDsi.Items[k].ToString())
                        {
                            bAdd = false;
                        }
                        if (string.IsNullOrEmpty(rList[i]))
                        {
                            bAdd = false;
                        }
                    }
                    if (bAdd)
                    {
                        comboResourceDsi.Items.Add(rList[i]);
                    }
                }
                // Setting Text here fires comboResourceIt01_TextChanged, which writes the same
                // value back to mm.dsiVisaAdrs.
                comboResourceDsi.Text = mm.dsiVisaAdrs;
                if (string.IsNullOrEmpty(comboResourceDsi.Text))
                {
                    if (comboResourceDsi.Items.Count > 0)
                    {
                        comboResourceDsi.SelectedIndex = 0;
                        comboResourceDsi.Text = comboResourceDsi.SelectedItem.ToString();
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Scans once for GPIB INSTR resources and adds that list to all three slot combos, each
        /// checked only against its own items. Each slot then gets its saved address back, or the
        /// first item when none is saved.
        /// </summary>
        private void IoFoundIt01()
        {
            IResourceManager3 rm = new ResourceManagerClass();
            string[] rList = new string[10];

            int max, i, k;
            bool bAdd = true;

            try
            {
                rList = rm.FindRsrc("(GPIB)?*INSTR");
                max = rList.Length;
                for (i = 0; i < max; i++)
                {
                    bAdd = true;
                    for (k = 0; k < comboResourceIt01_U.Items.Count; k++)
                    {
                        if (rList[i] == comboResourceIt01_U.Items[k].ToString())
                        {
                            bAdd = false;
                        }
                        if (string.IsNullOrEmpty(rList[i]))
                        {
                            bAdd = false;
                        }
                    }
                    if (bAdd)
                    {
                        comboResourceIt01_U.Items.Add(rList[i]);
                    }
                }
                // Setting Text fires comboResourceIt01_TextChanged, which copies the text into
                // this slot of mm.it01VisaAdrs.
                comboResourceIt01_U.Text = mm.it01VisaAdrs[0];
                if (string.IsNullOrEmpty(comboResourceIt01_U.Text))
                {
                    if (comboResourceIt01_U.Items.Count > 0)
                    {
                        comboResourceIt01_U.SelectedIndex = 0;
                        comboResourceIt01_U.Text = comboResourceIt01_U.SelectedItem.ToString();
                    }
                }
                for (i = 0; i < max; i++)
                {
                    bAdd = true;
                    for (k = 0; k < comboResourceIt01_V.Items.Count; k++)
                    {
                        if (rList[i] == comboResourceIt01_V.Items[k].ToString())
                        {
                            bAdd = false;
                        }
                        if (string.IsNullOrEmpty(rList[i]))
                        {
                            bAdd = false;
                        }
                    }
                    if (bAdd)
                    {
                        comboResourceIt01_V.Items.Add(rList[i]);
                    }
                }
                comboResourceIt01_V.Text = mm.it01VisaAdrs[1];
                if (string.IsNullOrEmpty(comboResourceIt01_V.Text))
                {
                    if (comboResourceIt01_V.Items.Count > 0)
                    {
                        comboResourceIt01_V.SelectedIndex = 0;
                        comboResourceIt01_V.Text = comboResourceIt01_V.SelectedItem.ToString();
                    }
                }
                for (i = 0; i < max; i++)
                {
                    bAdd = true;
                    for (k = 0; k < comboResourceIt01_W.Items.Count; k++)
                    {
                        if (rList[i] == comboResourceIt01_W.Items[k].ToString())
                        {
                            bAdd = false;
                        }
                        if (string.IsNullOrEmpty(rList[i]))
                        {
                            bAdd = false;
                        }
                    }
                    if (bAdd)
                    {
                        comboResourceIt01_W.Items.Add(rList[i]);
                    }
                }
                comboResourceIt01_W.Text = mm.it01VisaAdrs[2];
                if (string.IsNullOrEmpty(comboResourceIt01_W.Text))
                {
                    if (comboResourceIt01_W.Items.Count > 0)
                    {
                        comboResourceIt01_W.SelectedIndex = 0;
                        comboResourceIt01_W.Text = comboResourceIt01_W.SelectedItem.ToString();
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Opens the dsi session only when not in simulation, not cancelled, and with DsiUse set in
        /// the registry. It accepts the unit only when *IDN? names the expected maker in the first
        /// field and DSI in the second, and then records the model. A failed open offers retry or
        /// cancel.
        /// </summary>
        public void connectDsi()
        {
            string s = "";
            string sVer = "";

            if (mm.bSimulation)
            {
                return;
            }

            if (mm.bConnectCancel)
            {
                return;
            }
            getRegDsiVisaAdrs();
            if (!mm.bDsiUsed)
            {
                return;
            }
            try
            {
                // The dsi uses its own resource manager, mm.rmDsi, separate from the one used for
                // the pcr.
                mm.dsi = (IMessage)mm.rmDsi.Open(mm.dsiVisaAdrs, AccessMode.NO_LOCK, 0, "");
                dsi = mm.dsi;

                if (mm.dsiVisaAdrs.IndexOf("ASRL") >= 0)
                {
                    rs232dsi = (ISerial)dsi;
                    rs232dsi.BaudRate = 19200;
                    rs232dsi.DataBits = 8;
                    rs232dsi.StopBits = SerialStopBits.ASRL_STOP_ONE;
                    rs232dsi.Parity = SerialParity.ASRL_PAR_NONE;
                    rs232dsi.FlowControl = SerialFlowControl.ASRL_FLOW_XON_XOFF;
                    rs232dsi.Timeout = 10000;
                }
                Thread.Sleep(100);
                dsi.WriteString("*IDN?" + "\n");
                Thread.Sleep(100);
                s = dsi.ReadString(128);

                // The first field must contain the maker string and the second field DSI. Any
                // other reply warns, keeps the dsi unconnected and sets bIoConfShow.
                string[] words = s.Split(',');
                if (words[0].Contains("DORVATIX") && words[1].Contains("DSI"))
                {
                    // The fourth field is upper-cased, VER is removed, and the first four
                    // characters are kept, so "Ver 1.05" becomes "1.05". Without VER, sVer stays
                    // empty, double.Parse throws, and the general catch leaves the dsi
                    // unconnected.
                    words[3] = words[3].ToUpper();
                    if (words[3].Contains("VER"))
                    {
                        sVer = words[3].Replace("VER", "");
                        sVer = sVer.Trim();
                        sVer = sVer.Substring(0, 4).Trim();
                    }
                    double dVer;
                    dVer = double.Parse(sVer, invCulture);
                    mm.bConnectDsi = true;
                    mm.modelNameDsi = words[1];
                    // When mm.LargeBtn411 is checked, the confirmed address is written to the
                    // registry immediately.
                    if (mm.LargeBtn411.Checked)
                    {
                        setRegDsiVisaAdrs();
                    }
                    mm.bComboRefresh = true;
                }
                else
                {
                    mm.bConnectDsi = false;
                    mm.formStart.Close();
                    string id = string.Format(uni.WarnCannotFound, uni.DsiSeries) + "     ";
                    using (var form = new FormDialog("Warning", id, FormDialog.dlgBtn.OK, mm.getCenter()))
                    {
                        form.ShowDialog();
                    }
                    bIoConfShow = true;
                }
            }
            catch (COMException)
            {
                mm.bConnectDsi = false;
                if (dsi != null)
                {
                    dsi.Close();
                }
                mm.formStart.Close();
                // mm.bDialog is set while the retry dialog is open, so a nested failing connect
                // skips showing a second one.
                if (!mm.bDialog)
                {
                    mm.bDialog = true;
                    DialogResult ret = DialogResult.Cancel;
                    string warnMsg = string.Format(uni.warnConnect, uni.DsiSeries, "\r\n");
                    using (FormDialog fm = new FormDialog("Warning", warnMsg, FormDialog.dlgBtn.OKCancel, mm.getCenter()))
                    {
                        ret = fm.ShowDialog();
                    }
                    if (ret == DialogResult.OK)
                    {
                        mm.bDialog = false;
                        this.bIoConfShow = true;
                        mm.bConnectCancel = false;
                    }
                    else
                    {
                        // Cancel unticks the use box and clicks OK in code, so buttonOK_Click and
                        // buttonOK_Closes run with the dsi switched off and the dialog closes.
                        mm.bDialog = false;
                        this.bIoConfShow = false;
                        mm.bConnectCancel = true;
                        checkUseDsiIt.Checked = false;
                        this.buttonOK.PerformClick();
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Opens the session for one slot, ph being U, V or W, through that slot's own resource
        /// manager and identifies it with IDN?. From version 2.00 it queries *IDN? again to take
        /// the model name. When the last slot the wiring method needs is connected, it stores the
        /// addresses and puts the units in standby.
        /// </summary>
        public void connectIt01(int ph)
        {
            string s = "";
            string sVer = "";
            int ver = 0;
            short stb;

            if (mm.bSimulation)
            {
                return;
            }

            if (mm.bConnectCancel)
            {
                return;
            }
            // Reloads the addresses and It01Use from the registry; this is why callers write
            // It01Use as set before calling.
            getRegIt01VisaAdrs();
            if (!mm.bIt01Used)
            {
                return;
            }

            try
            {
                switch (ph)
                {
                    case U:
                        mm.it01[ph] = (IMessage)mm.rmIt_U.Open(mm.it01VisaAdrs[0], AccessMode.NO_LOCK, 0, "");
                        break;
                    case V:
                        mm.it01[ph] = (IMessage)mm.rmIt_V.Open(mm.it01VisaAdrs[1], AccessMode.NO_LOCK, 0, "");
                        break;
                    case W:
                        mm.it01[ph] = (IMessage)mm.rmIt_W.Open(mm.it01VisaAdrs[2], AccessMode.NO_LOCK, 0, "");
                        break;
                }
                it01[ph] = mm.it01[ph];
                // A serial slot gets 9600 baud, 8 data bits, one stop bit, no parity and a 10 s
                // timeout; no flow control is set here.
                if (mm.it01VisaAdrs[ph].IndexOf("ASRL") >= 0)
                {
                    rs232it = (ISerial)it01[ph];
                    rs232it.BaudRate = 9600;
                    rs232it.DataBits = 8;
                    rs232it.StopBits = SerialStopBits.ASRL_STOP_ONE;
                    rs232it.Parity = SerialParity.ASRL_PAR_NONE;
                    rs232it.Timeout = 10000;
                }
                it01[ph].WriteString("IDN?" + "\r\n");
                Thread.Sleep(100);
                s = it01[ph].ReadString(48);

                // The reply is accepted when its second field contains IT01-PCR; any other reply
                // marks the slot unconnected and shows a not-found warning.
                string[] words = s.Split(',');
                if (words[1].IndexOf("IT01-PCR") >= 0)
                {
                    // The version is the fourth field upper-cased with VER removed, times 100:
                    // "VER 2.10" gives " 2.10", 2.1 and then 210. Without VER, the empty string
                    // makes double.Parse throw, and the general catch leaves the slot unconnected.
                    words[3] = words[3].ToUpper();
                    if (words[3].Contains("VER"))
                    {
                        sVer = words[3].Replace("VER", "");
                    }
                    ver = (int)(double.Parse(sVer, invCulture) * 100);
                    // From 200 upward, the *IDN? reply replaces the fields, so the model name
                    // below comes from that second reply.
                    if (ver >= 200)
                    {
                        it01[ph].WriteString("*IDN?" + "\r\n");
                        Thread.Sleep(100);
                        s = it01[ph].ReadString(48);
                        words = s.Split(',');
                    }

                    mm.bConnectIt01[ph] = true;
                    // Each slot records its own model name, which enableControlIoConf shows next
                    // to the slot's combo.
                    switch (ph)
                    {
                        case U:
                            mm.modelNameIt01U = words[1];
                            break;
                        case V:
                            mm.modelNameIt01V = words[1];
                            break;
                        case W:
                            mm.modelNameIt01W = words[1];
                            break;
                    }
                    bool bConItAll = false;
                    if (mm.LargeBtn411.Checked)
                    {
                        // 結線方法
                        if (mm.gWiringMethod == FormMain.meth_3P)
                        {
                            bConItAll = (mm.bConnectIt01[U] && mm.bConnectIt01[V] && mm.bConnectIt01[W]);
                        }
                        else if (mm.gWiringMethod == FormMain.meth_1P3W)
                        {
                            bConItAll = (mm.bConnectIt01[U] && mm.bConnectIt01[V]);
                        }
                        else
                        {
                            bConItAll = mm.bConnectIt01[U];
                        }
                        mm.bConnectItAll = bConItAll;
                        // Use is stored once every unit is connected: stored as off earlier, it
                        // would make the next unit's connectIt01 return before opening it.
                        if (bConItAll)
                        {
                            setRegIt01VisaAdrs(bConItAll);
                            // A true OUTP? reply means the pcr reports its output on. The user is
                            // told, output is switched off, and after 200 ms the it01 units go to
                            // standby. In both cases mm.bIt01Standby is set.
                            bool ret = bWrPcr("OUTP?");
                            if (ret)
                            {
                                string info = string.Format(uni.infoOutOff_DSI,
                                                            mm.modelNameIt01U, "\r\n");
                                using (var fm = new FormDialog("Information", info, FormDialog.dlgBtn.OK, mm.getCenter()))
                                {
                                    fm.ShowDialog();
                                    mm.formStart.Close();
                                }
                                wtPcr("OUTP 0");
                                Thread.Sleep(200);
                                wtItStandby(true);
                                mm.bIt01Standby = true;
                            }
                            else
                            {
                                wtItStandby(true);
                                mm.bIt01Standby = true;
                            }
                        }
                    }
                    // stbIt01 reads the status byte of slot U only. When it equals 0x44, the units
                    // are aborted and the status is polled up to three times, 200 ms apart, until
                    // it reads 0.
                    stb = stbIt01();
                    if (stb == 0x44)
                    {
                        wtItAbort();
                        for (int i = 0; i < 3; i++)
                        {
                            stb = stbIt01();
                            if (stb == 0)
                            {
                                break;
                            }
                            Thread.Sleep(200);
                        }
                    }
                    mm.bComboRefresh = true;
                }
                else
                {
                    mm.bConnectIt01[ph] = false;
                    mm.formStart.Close();
                    string id = string.Format(uni.WarnCannotFound, "IT01-PCR-L") + "     ";
                    using (var form = new FormDialog("Warning", id, FormDialog.dlgBtn.OK, mm.getCenter()))
                    {
                        form.ShowDialog();
                    }
                }
            }
            catch (COMException ex)
            {
                // The failed slot is marked unconnected and its session closed. Cancel in the
                // retry dialog also clears mm.bIt01Used, so later it01 helpers return at once.
                string errMsg = ex.Message;
                mm.bConnectIt01[ph] = false;
                if (it01[ph] != null)
                {
                    it01[ph].Close();
                }

                mm.formStart.Close();
                if (!mm.bDialog)
                {
                    mm.bDialog = true;
                    DialogResult ret = DialogResult.Cancel;
                    errMsg = string.Format(uni.warnConnect, "IT01-PCR-L", "\r\n");
                    using (FormDialog fm = new FormDialog("Warning", errMsg, FormDialog.dlgBtn.OKCancel, mm.getCenter()))
                    {
                        ret = fm.ShowDialog();
                    }
                    if (ret == DialogResult.OK)
                    {
                        mm.bDialog = false;
                        this.bIoConfShow = true;
                        mm.bConnectCancel = false;
                    }
                    else
                    {
                        mm.bDialog = false;
                        this.bIoConfShow = false;
                        mm.bIt01Used = false;
                        mm.bConnectCancel = true;
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Handles a COM error from a send. The upper-cased errInst picks the device (PCR, DSI or
        /// IT01), monitoring stops, the other devices are put in a safe state, and a dialog shows
        /// the error code and its mapped cause. OK closes the pcr and exits the process. Cancel,
        /// offered only when ex is not null, re-arms the pcr and resumes monitoring.
        /// </summary>
        public void ioErrMessage(COMException ex, string errInst)
        {
            mm.bBusy = true;
            mm.timerMon.Enabled = false;
            errInst = errInst.ToUpper();
            bool bHead = errInst.Contains("PCR");
            bool bDsiHead = errInst.Contains("DSI");
            bool bItHead = errInst.Contains("IT01");
            // An error from any device other than the dsi sends standby off to a dsi that is in
            // use and connected.
            if (mm.LargeBtn411.Checked && mm.bDsiUsed && mm.bConnectDsi && !bDsiHead)
            {
                wtDsiStandby(false);
            }

            // When the error did not come from the pcr and a secondary unit is connected, the
            // watchdog flag is cleared and mm.OutpOff is called before the dialog.
            if (!bHead && mm.bConnect && (mm.bConnectDsi || mm.bConnectIt01[U]))
            {
                pcrWatchDog(false);
                mm.OutpOff();
            }
            string cause = uni.ErrDetail + "\r\n   ";

            int iErr;
            // Without an exception, the first code in the table is assumed, so the cause names
            // DevNotFound. A code not listed empties the cause, and only the device message is
            // shown.
            iErr = -2147221487;
            if (ex != null)
            {
                iErr = ex.ErrorCode;
            }
            string errCodeStr = string.Format(uni.ErrCode, iErr);
            cause = cause + errCodeStr + "    ";
            if (iErr == -2147221487)
            {
                cause = cause + uni.DevNotFound;
            }
            else if (iErr == -2147221338)
            {
                cause = cause + uni.DevLost;
            }
            else if (iErr == -2147221483)
            {
                cause = cause + uni.DevTimeOut;
            }
            else if (iErr == -2147221442)
            {
                cause = cause + uni.DevIoError;
            }
            else if (iErr == -2147221448)
            {
                cause = cause + uni.DevBusError;
            }
            else if (iErr == -2147221490)
            {
                cause = cause + uni.DevInvalid;
            }
            else
            {
                cause = "";
            }
            string pcrName = "PCR-LE";
            string dsiName = uni.DsiSeries;
            string it01Name = "IT01-PCR-L";
            // Reported model names replace the generic pcr and dsi names when known; the it01 name
            // stays generic.
            if (mm.pcrName.Length > 0)
            {
                pcrName = mm.pcrName;
            }
            if (mm.modelNameDsi.Length > 0)
            {
                dsiName = mm.modelNameDsi;
            }
            string msg = "";
            if (bHead)
            {
                msg = string.Format(uni.warnNetworkErrorPCR, pcrName, "\r\n");
            }
            else if (bDsiHead)
            {
                msg = string.Format(uni.warnNetworkErrorDSI, pcrName, dsiName, "\r\n");
            }
            else if (bItHead)
            {
                msg = string.Format(uni.warnNetworkErrorDSI, pcrName, it01Name, "\r\n");
            }
            else
            {
                msg = string.Format(uni.warnNetworkError, "\r\n");
            }
            if (cause.Length > 0)
            {
                msg = msg + "\r\n\r\n" + cause;
            }
            string md = "Error";
            // With no pcr address saved, the message is replaced by a closing information text
            // shown as Information.
            if (string.IsNullOrEmpty(mm.pcrVisaAdrs))
            {
                msg = uni.infoDravanixClose;
                md = "Information";
            }

            DialogResult ret;
            if (ex == null)
            {
                using (var fm = new FormDialog(md, msg, FormDialog.dlgBtn.OK, mm.getCenter()))
                {
                    ret = fm.ShowDialog();
                }
            }
            else
            {
                using (var fm = new FormDialog(md, msg, FormDialog.dlgBtn.OKCancel, mm.getCenter()))
                {
                    ret = fm.ShowDialog();
                }
            }
            // Cancel stops any pcr sequence, sets the watchdog flag again, restores dsi standby
            // when used, and restarts the monitor timer.
            if (ret == DialogResult.Cancel)
            {
                wtPcr("SYST:CONF:TRIG:OUTP:POL NEG");
                wtPcr("PROG:STAT STOP");
                pcrWatchDog(true);
                if (mm.LargeBtn411.Checked && mm.bDsiUsed)
                {
                    wtDsiStandby(true);
                }
                mm.bBusy = true;
                mm.timerMon.Enabled = true;
            }
            else
            {
                // OK: after an error from another device, the pcr sequence is stopped and, except
                // over GPIB, the pcr is returned to local. Then the pcr session is closed and
                // Environment.Exit ends the process with code 0.
                if (mm.bConnect)
                {
                    if (!bHead)
                    {
                        wtPcr("PROG:STAT STOP");
                        pcrWatchDog(false);
                        Thread.Sleep(50);
                        if (!(mm.pcrVisaAdrs.IndexOf("GPIB") >= 0))    // GPIB対応
                        {
                            wtPcr("SYST:LOC");
                        }       // Local lock
                    }
                    pcr.Close();
                    pcr = null;
                }

                this.Close();
                System.Environment.Exit(0);
            }
        }

        /// <summary>
        /// Every edit or selection updates mm.pcrVisaAdrs at once, while setRegPcrVisaAdrs stores
        /// it in the registry only on OK.
        /// </summary>
        private void comboResourcePCR_TextChanged(object sender, EventArgs e)
        {
            mm.pcrVisaAdrs = this.comboResourcePCR.Text;
        }

        /// <summary>
        /// Every IT01 combo and the DSI combo use this handler, and each copies its own combo
        /// text.
        /// </summary>
        private void comboResourceIt01_TextChanged(object sender, EventArgs e)
        {
            if (sender == this.comboResourceDsi)
            {
                mm.dsiVisaAdrs = this.comboResourceDsi.Text;
            }
            else if (sender == this.comboResourceIt01_V)
            {
                mm.it01VisaAdrs[V] = this.comboResourceIt01_V.Text;
            }
            else if (sender == this.comboResourceIt01_W)
            {
                mm.it01VisaAdrs[W] = this.comboResourceIt01_W.Text;
            }
            else
            {
                mm.it01VisaAdrs[0] = this.comboResourceIt01_U.Text;
            }
        }

        /// <summary>
        /// Ticking the box chooses dsi when neither radio button is on, then rescans the chosen
        /// unit type so its combo has current choices.
        /// </summary>
        private void checkUseDsiIt_Click(object sender, EventArgs e)
        {
            this.labelResourceDsi.Enabled = this.checkUseDsiIt.Checked;

            if (this.checkUseDsiIt.Checked)
            {
                if (!(this.radioDsi.Checked || this.radioIt01.Checked))
                {
                    this.radioDsi.Checked = true;
                }
                if (this.radioDsi.Checked)
                {
                    IoFoundDsi();
                }
                if (this.radioIt01.Checked)
                {
                    IoFoundIt01();
                }
            }

            enableControlIoConf();
        }

        /// <summary>
        /// Fires for any change of either radio button, including changes made by the registry
        /// reads; Load clears the flag afterwards.
        /// </summary>
        private void radioDsiIt01_CheckedChanged(object sender, EventArgs e)
        {
            bDsiItChenged = true;
        }

        private void radioDsiIt_Click(object sender, EventArgs e)
        {
            enableControlIoConf();
        }

        /// <summary>
        /// Copies the chosen simulated wiring into mm.gWiringMethod before OK, so that
        /// visibleControlIoConf shows the matching number of it01 rows at once.
        /// </summary>
        private void radioSimulation_Click(object sender, EventArgs e)
        {
            if (this.radioSimu1P2W.Checked)
            {
                mm.gWiringMethod = FormMain.meth_1P2W;
            }
            if (this.radioSimu1P3W.Checked)
            {
                mm.gWiringMethod = FormMain.meth_1P3W;
            }
            if (this.radioSimu3P.Checked)
            {
                mm.gWiringMethod = FormMain.meth_3P;
            }

            enableControlIoConf();
        }

        /// <summary>
        /// Writes the combo text as PcrVisaAdrs under the current user's key, creating the key when
        /// absent; write errors are ignored, and the key is closed in every case.
        /// </summary>
        public void setRegPcrVisaAdrs()
        {
            RegistryKey regKey1 = Registry.CurrentUser.CreateSubKey(mm.g_sRegKey);
            try
            {
                mm.pcrVisaAdrs = this.comboResourcePCR.Text;

                regKey1.SetValue("PcrVisaAdrs", string.Format("{0}", mm.pcrVisaAdrs));
            }
            catch
            {
            }
            finally
            {
                regKey1.Close();
            }
        }

        /// <summary>
        /// Opens the key read-only, creating it when absent. PcrVisaAdrs defaults to an empty
        /// string; a value that is not a string fails the cast, and the catch leaves the address
        /// unchanged.
        /// </summary>
        public void getRegPcrVisaAdrs()
        {
            RegistryKey regKey1 = Registry.CurrentUser.OpenSubKey(mm.g_sRegKey);
            if (regKey1 == null)
            {
                regKey1 = Registry.CurrentUser.CreateSubKey(mm.g_sRegKey);
            }
            try
            {
                string sPcrAdrs = (string)regKey1.GetValue("PcrVisaAdrs", "");
                mm.pcrVisaAdrs = sPcrAdrs;

            }
            catch
            {
            }
            finally
            {
                regKey1.Close();
            }
        }

        /// <summary>
        /// Recomputes bDsiUsed from the controls, then writes DsiUse, It01Use and DsiChk as strings
        /// from mm.boolToInt, which the readers compare with "1". DsiVisaAdrs is written only while
        /// the dsi is used.
        /// </summary>
        public void setRegDsiVisaAdrs()
        {
            RegistryKey regKey1 = Registry.CurrentUser.CreateSubKey(mm.g_sRegKey);
            try
            {
                mm.bDsiUsed = this.checkUseDsiIt.Checked && this.radioDsi.Checked;
                regKey1.SetValue("DsiUse", string.Format("{0}", mm.boolToInt(mm.bDsiUsed)));
                regKey1.SetValue("It01Use", string.Format("{0}", mm.boolToInt(mm.bIt01Used)));
                regKey1.SetValue("DsiChk", string.Format("{0}", mm.boolToInt(this.radioDsi.Checked)));
                if (mm.bDsiUsed)
                {
                    mm.dsiVisaAdrs = this.comboResourceDsi.Text;
                    regKey1.SetValue("DsiVisaAdrs", string.Format("{0}", mm.dsiVisaAdrs));
                }
            }
            catch
            {
            }
            finally
            {
                regKey1.Close();
            }
        }

        /// <summary>
        /// Sets bDsiUsed, the check box and the radio buttons from DsiUse, then sets the radio
        /// buttons again from DsiChk. The address is loaded whether or not the dsi is used.
        /// </summary>
        public void getRegDsiVisaAdrs()
        {
            RegistryKey regKey1 = Registry.CurrentUser.OpenSubKey(mm.g_sRegKey);
            if (regKey1 == null)
            {
                regKey1 = Registry.CurrentUser.CreateSubKey(mm.g_sRegKey);
            }
            try
            {
                string sUseDsi = (string)regKey1.GetValue("DsiUse", "");
                mm.bDsiUsed = sUseDsi == "1";
                this.checkUseDsiIt.Checked = mm.bDsiUsed;
                this.radioDsi.Checked = mm.bDsiUsed;
                this.radioIt01.Checked = !mm.bDsiUsed;

                string sDsiAdrs = "";
                sDsiAdrs = (string)regKey1.GetValue("DsiVisaAdrs", "");
                mm.dsiVisaAdrs = sDsiAdrs;
                this.comboResourceDsi.Text = mm.dsiVisaAdrs;
                // DsiChk defaults to "1", so a fresh key chooses dsi, and any stored value
                // containing 1 counts as set.
                string sDsiChk = (string)regKey1.GetValue("DsiChk", "1");
                bool bDsiChk = sDsiChk.Contains("1");
                this.radioDsi.Checked = bDsiChk;
                this.radioIt01.Checked = !bDsiChk;
            }
            catch
            {
            }
            finally
            {
                regKey1.Close();
            }
        }

        /// <summary>
        /// bConnectIt becomes It01Use only when it01 is chosen and ticked. The three combo
        /// addresses are copied to mm and written as It01VisaAdrs, It01VisaAdrs_V and
        /// It01VisaAdrs_W only when that result is true.
        /// </summary>
        public void setRegIt01VisaAdrs(bool bConnectIt)
        {
            RegistryKey regKey1 = Registry.CurrentUser.CreateSubKey(mm.g_sRegKey);
            try
            {
                mm.bIt01Used = (this.checkUseDsiIt.Checked && this.radioIt01.Checked) ? bConnectIt : false;
                regKey1.SetValue("It01Use", string.Format("{0}", mm.boolToInt(mm.bIt01Used)));
                regKey1.SetValue("DsiUse", string.Format("{0}", mm.boolToInt(mm.bDsiUsed)));
                regKey1.SetValue("DsiChk", string.Format("{0}", mm.boolToInt(this.radioDsi.Checked)));
                if (mm.bIt01Used)
                {
                    mm.it01VisaAdrs[0] = this.comboResourceIt01_U.Text;
                    regKey1.SetValue("It01VisaAdrs", string.Format("{0}", mm.it01VisaAdrs[U]));
                    mm.it01VisaAdrs[1] = this.comboResourceIt01_V.Text;
                    regKey1.SetValue("It01VisaAdrs_V", string.Format("{0}", mm.it01VisaAdrs[1]));
                    mm.it01VisaAdrs[2] = this.comboResourceIt01_W.Text;
                    regKey1.SetValue("It01VisaAdrs_W", string.Format("{0}", mm.it01VisaAdrs[2]));
                }
            }
            catch
            {
            }
            finally
            {
                regKey1.Close();
            }
        }

        /// <summary>
        /// Sets bIt01Used, the check box and the radio buttons from It01Use, loads the three slot
        /// addresses, and lets DsiChk decide the radio buttons at the end.
        /// </summary>
        public void getRegIt01VisaAdrs()
        {
            RegistryKey regKey1 = Registry.CurrentUser.OpenSubKey(mm.g_sRegKey);
            if (regKey1 == null)
            {
                regKey1 = Registry.CurrentUser.CreateSubKey(mm.g_sRegKey);
            }
            try
            {
                string sUseIt01 = (string)regKey1.GetValue("It01Use", "");
                mm.bIt01Used = sUseIt01 == "1";
                this.checkUseDsiIt.Checked = mm.bIt01Used;
                this.radioDsi.Checked = !mm.bIt01Used;
                this.radioIt01.Checked = mm.bIt01Used;
                string sIt01AdrsU = "";
                string sIt01AdrsV = "";
                string sIt01AdrsW = "";
                sIt01AdrsU = (string)regKey1.GetValue("It01VisaAdrs", "");
                mm.it01VisaAdrs[0] = sIt01AdrsU;
                this.comboResourceIt01_U.Text = mm.it01VisaAdrs[0];

                sIt01AdrsV = (string)regKey1.GetValue("It01VisaAdrs_V", "");
                mm.it01VisaAdrs[1] = sIt01AdrsV;
                this.comboResourceIt01_V.Text = mm.it01VisaAdrs[1];

                sIt01AdrsW = (string)regKey1.GetValue("It01VisaAdrs_W", "");
                mm.it01VisaAdrs[2] = sIt01AdrsW;
                this.comboResourceIt01_W.Text = mm.it01VisaAdrs[2];

                // As in getRegDsiVisaAdrs, DsiChk wins over It01Use for the radio buttons,
                // defaulting to dsi when the value is missing.
                string sDsiChk = (string)regKey1.GetValue("DsiChk", "1");
                bool bDsiChk = sDsiChk.Contains("1");
                this.radioDsi.Checked = bDsiChk;
                this.radioIt01.Checked = !bDsiChk;
            }
            catch
            {
            }
            finally
            {
                regKey1.Close();
            }
        }

        /// <summary>
        /// Ticking simulation restores the saved simulated wiring, chooses 3P when none was saved,
        /// and copies the choice into mm.gWiringMethod.
        /// </summary>
        private void checkSimulation_Click(object sender, EventArgs e)
        {
            if (this.checkSimulation.Checked)
            {
                getRegSimu1P3P();
                if (!(this.radioSimu1P2W.Checked || this.radioSimu1P3W.Checked || this.radioSimu3P.Checked))
                {
                    this.radioSimu3P.Checked = true;
                }

                if (this.radioSimu1P2W.Checked)
                {
                    mm.gWiringMethod = FormMain.meth_1P2W;
                }
                if (this.radioSimu1P3W.Checked)
                {
                    mm.gWiringMethod = FormMain.meth_1P3W;
                }
                if (this.radioSimu3P.Checked)
                {
                    mm.gWiringMethod = FormMain.meth_3P;
                }
            }
            enableControlIoConf();
        }

        /// <summary>
        /// Each simulation radio button is stored under its own value name: Simu1P2W, Simu1P3W and
        /// Simu3P.
        /// </summary>
        public void setRegSimu1P3P()
        {
            RegistryKey regKey1 = Registry.CurrentUser.CreateSubKey(mm.g_sRegKey);
            try
            {
                bool bSimu1P2W = this.radioSimu1P2W.Checked;
                bool bSimu1P3W = this.radioSimu1P3W.Checked;
                bool bSimu3P = this.radioSimu3P.Checked;
                regKey1.SetValue("Simu1P2W", string.Format("{0}", mm.boolToInt(bSimu1P2W)));
                regKey1.SetValue("Simu1P3W", string.Format("{0}", mm.boolToInt(bSimu1P3W)));
                regKey1.SetValue("Simu3P", string.Format("{0}", mm.boolToInt(bSimu3P)));
            }
            catch
            {
            }
            finally
            {
                regKey1.Close();
            }
        }

        /// <summary>
        /// A radio button is set only when its stored value is exactly "1". When all three are
        /// missing, none is checked, and checkSimulation_Click then falls back to 3P.
        /// </summary>
        public void getRegSimu1P3P()
        {
            RegistryKey regKey1 = Registry.CurrentUser.OpenSubKey(mm.g_sRegKey);
            if (regKey1 == null)
            {
                regKey1 = Registry.CurrentUser.CreateSubKey(mm.g_sRegKey);
            }
            try
            {
                string sSimu1P2W = (string)regKey1.GetValue("Simu1P2W", "");
                string sSimu1P3W = (string)regKey1.GetValue("Simu1P3W", "");
                string sSimu3P = (string)regKey1.GetValue("Simu3P", "");
                bool bSimulation = sSimu1P2W == "1";
                bool bSimu1P3W = sSimu1P3W == "1";
                bool bSimu3P = sSimu3P == "1";
                this.radioSimu1P2W.Checked = bSimulation;
                this.radioSimu1P3W.Checked = bSimu1P3W;
                this.radioSimu3P.Checked = bSimu3P;
            }
            catch
            {
            }
            finally
            {
                regKey1.Close();
            }
        }

        // 追加した書式 --------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton makes Enter click buttonOK, which runs buttonOK_Click and then
        /// buttonOK_Closes in the order they are attached. CancelButton makes Escape click
        /// buttonCancel, which closes with DialogResult.Cancel. The simulation radio buttons share
        /// radioSimulation_Click, and the dsi/it01 radio buttons share radioDsiIt_Click and
        /// radioDsiIt01_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIoConfiguration));
            this.checkSimulation = new System.Windows.Forms.CheckBox();
            this.groupVisaResource = new System.Windows.Forms.GroupBox();
            this.comboResourceIt01_W = new System.Windows.Forms.ComboBox();
            this.comboResourceIt01_V = new System.Windows.Forms.ComboBox();
            this.comboResourceDsi = new System.Windows.Forms.ComboBox();
            this.comboResourceIt01_U = new System.Windows.Forms.ComboBox();
            this.comboResourcePCR = new System.Windows.Forms.ComboBox();
            this.labelIt01W = new System.Windows.Forms.Label();
            this.labelDsi = new System.Windows.Forms.Label();
            this.labelIt01V = new System.Windows.Forms.Label();
            this.labelIt01U = new System.Windows.Forms.Label();
            this.labelPcrLe = new System.Windows.Forms.Label();
            this.label_ItUc = new System.Windows.Forms.Label();
            this.label_ItUb = new System.Windows.Forms.Label();
            this.label_ItUa = new System.Windows.Forms.Label();
            this.labelResourceDsi = new System.Windows.Forms.Label();
            this.labelResourcePCR = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkUseDsiIt = new System.Windows.Forms.CheckBox();
            this.radioSimu1P2W = new System.Windows.Forms.RadioButton();
            this.radioSimu3P = new System.Windows.Forms.RadioButton();
            this.groupSimulation = new System.Windows.Forms.GroupBox();
            this.panelSimulation = new System.Windows.Forms.Panel();
            this.radioSimu1P3W = new System.Windows.Forms.RadioButton();
            this.groupUseDsi = new System.Windows.Forms.GroupBox();
            this.panelUseDsi = new System.Windows.Forms.Panel();
            this.radioIt01 = new System.Windows.Forms.RadioButton();
            this.radioDsi = new System.Windows.Forms.RadioButton();
            this.groupVisaResource.SuspendLayout();
            this.groupSimulation.SuspendLayout();
            this.panelSimulation.SuspendLayout();
            this.groupUseDsi.SuspendLayout();
            this.panelUseDsi.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkSimulation
            // 
            resources.ApplyResources(this.checkSimulation, "checkSimulation");
            this.checkSimulation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.checkSimulation.Name = "checkSimulation";
            this.checkSimulation.UseVisualStyleBackColor = true;
            this.checkSimulation.Click += new System.EventHandler(this.checkSimulation_Click);
            // 
            // groupVisaResource
            // 
            this.groupVisaResource.Controls.Add(this.comboResourceIt01_W);
            this.groupVisaResource.Controls.Add(this.comboResourceIt01_V);
            this.groupVisaResource.Controls.Add(this.comboResourceDsi);
            this.groupVisaResource.Controls.Add(this.comboResourceIt01_U);
            this.groupVisaResource.Controls.Add(this.comboResourcePCR);
            this.groupVisaResource.Controls.Add(this.labelIt01W);
            this.groupVisaResource.Controls.Add(this.labelDsi);
            this.groupVisaResource.Controls.Add(this.labelIt01V);
            this.groupVisaResource.Controls.Add(this.labelIt01U);
            this.groupVisaResource.Controls.Add(this.labelPcrLe);
            this.groupVisaResource.Controls.Add(this.label_ItUc);
            this.groupVisaResource.Controls.Add(this.label_ItUb);
            this.groupVisaResource.Controls.Add(this.label_ItUa);
            this.groupVisaResource.Controls.Add(this.labelResourceDsi);
            this.groupVisaResource.Controls.Add(this.labelResourcePCR);
            this.groupVisaResource.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            resources.ApplyResources(this.groupVisaResource, "groupVisaResource");
            this.groupVisaResource.Name = "groupVisaResource";
            this.groupVisaResource.TabStop = false;
            // 
            // comboResourceIt01_W
            // 
            this.comboResourceIt01_W.FormattingEnabled = true;
            resources.ApplyResources(this.comboResourceIt01_W, "comboResourceIt01_W");
            this.comboResourceIt01_W.Name = "comboResourceIt01_W";
            this.comboResourceIt01_W.DropDown += new System.EventHandler(this.comboResourceIt01_W_DropDown);
            this.comboResourceIt01_W.TextChanged += new System.EventHandler(this.comboResourceIt01_TextChanged);
            // 
            // comboResourceIt01_V
            // 
            this.comboResourceIt01_V.FormattingEnabled = true;
            resources.ApplyResources(this.comboResourceIt01_V, "comboResourceIt01_V");
            this.comboResourceIt01_V.Name = "comboResourceIt01_V";
            this.comboResourceIt01_V.DropDown += new System.EventHandler(this.comboResourceIt01_V_DropDown);
            this.comboResourceIt01_V.TextChanged += new System.EventHandler(this.comboResourceIt01_TextChanged);
            // 
            // comboResourceDsi
            // 
            this.comboResourceDsi.FormattingEnabled = true;
            resources.ApplyResources(this.comboResourceDsi, "comboResourceDsi");
            this.comboResourceDsi.Name = "comboResourceDsi";
            this.comboResourceDsi.DropDown += new System.EventHandler(this.comboResourceDsi_DropDown);
            this.comboResourceDsi.TextChanged += new System.EventHandler(this.comboResourceIt01_TextChanged);
            // 
            // comboResourceIt01_U
            // 
            this.comboResourceIt01_U.FormattingEnabled = true;
            resources.ApplyResources(this.comboResourceIt01_U, "comboResourceIt01_U");
            this.comboResourceIt01_U.Name = "comboResourceIt01_U";
            this.comboResourceIt01_U.DropDown += new System.EventHandler(this.comboResourceIt01_U_DropDown);
            this.comboResourceIt01_U.TextChanged += new System.EventHandler(this.comboResourceIt01_TextChanged);
            // 
            // comboResourcePCR
            // 
            this.comboResourcePCR.FormattingEnabled = true;
            resources.ApplyResources(this.comboResourcePCR, "comboResourcePCR");
            this.comboResourcePCR.Name = "comboResourcePCR";
            this.comboResourcePCR.DropDown += new System.EventHandler(this.comboResourcePCR_DropDown);
            this.comboResourcePCR.TextChanged += new System.EventHandler(this.comboResourcePCR_TextChanged);
            // 
            // labelIt01W
            // 
            resources.ApplyResources(this.labelIt01W, "labelIt01W");
            this.labelIt01W.ForeColor = System.Drawing.Color.DarkGreen;
            this.labelIt01W.Name = "labelIt01W";
            // 
            // labelDsi
            // 
            resources.ApplyResources(this.labelDsi, "labelDsi");
            this.labelDsi.ForeColor = System.Drawing.Color.DarkGreen;
            this.labelDsi.Name = "labelDsi";
            // 
            // labelIt01V
            // 
            resources.ApplyResources(this.labelIt01V, "labelIt01V");
            this.labelIt01V.ForeColor = System.Drawing.Color.DarkGreen;
            this.labelIt01V.Name = "labelIt01V";
            // 
            // labelIt01U
            // 
            resources.ApplyResources(this.labelIt01U, "labelIt01U");
            this.labelIt01U.ForeColor = System.Drawing.Color.DarkGreen;
            this.labelIt01U.Name = "labelIt01U";
            // 
            // labelPcrLe
            // 
            resources.ApplyResources(this.labelPcrLe, "labelPcrLe");
            this.labelPcrLe.ForeColor = System.Drawing.Color.DarkGreen;
            this.labelPcrLe.Name = "labelPcrLe";
            // 
            // label_ItUc
            // 
            resources.ApplyResources(this.label_ItUc, "label_ItUc");
            this.label_ItUc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_ItUc.Name = "label_ItUc";
            // 
            // label_ItUb
            // 
            resources.ApplyResources(this.label_ItUb, "label_ItUb");
            this.label_ItUb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_ItUb.Name = "label_ItUb";
            // 
            // label_ItUa
            // 
            resources.ApplyResources(this.label_ItUa, "label_ItUa");
            this.label_ItUa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_ItUa.Name = "label_ItUa";
            // 
            // labelResourceDsi
            // 
            resources.ApplyResources(this.labelResourceDsi, "labelResourceDsi");
            this.labelResourceDsi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelResourceDsi.Name = "labelResourceDsi";
            // 
            // labelResourcePCR
            // 
            resources.ApplyResources(this.labelResourcePCR, "labelResourcePCR");
            this.labelResourcePCR.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelResourcePCR.Name = "labelResourcePCR";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Closes);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkUseDsiIt
            // 
            resources.ApplyResources(this.checkUseDsiIt, "checkUseDsiIt");
            this.checkUseDsiIt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.checkUseDsiIt.Name = "checkUseDsiIt";
            this.checkUseDsiIt.UseVisualStyleBackColor = true;
            this.checkUseDsiIt.Click += new System.EventHandler(this.checkUseDsiIt_Click);
            // 
            // radioSimu1P2W
            // 
            resources.ApplyResources(this.radioSimu1P2W, "radioSimu1P2W");
            this.radioSimu1P2W.Name = "radioSimu1P2W";
            this.radioSimu1P2W.TabStop = true;
            this.radioSimu1P2W.UseVisualStyleBackColor = true;
            this.radioSimu1P2W.Click += new System.EventHandler(this.radioSimulation_Click);
            // 
            // radioSimu3P
            // 
            resources.ApplyResources(this.radioSimu3P, "radioSimu3P");
            this.radioSimu3P.Name = "radioSimu3P";
            this.radioSimu3P.TabStop = true;
            this.radioSimu3P.UseVisualStyleBackColor = true;
            this.radioSimu3P.Click += new System.EventHandler(this.radioSimulation_Click);
            // 
            // groupSimulation
            // 
            this.groupSimulation.Controls.Add(this.panelSimulation);
            this.groupSimulation.Controls.Add(this.checkSimulation);
            resources.ApplyResources(this.groupSimulation, "groupSimulation");
            this.groupSimulation.Name = "groupSimulation";
            this.groupSimulation.TabStop = false;
            // 
            // panelSimulation
            // 
            this.panelSimulation.Controls.Add(this.radioSimu1P3W);
            this.panelSimulation.Controls.Add(this.radioSimu1P2W);
            this.panelSimulation.Controls.Add(this.radioSimu3P);
            resources.ApplyResources(this.panelSimulation, "panelSimulation");
            this.panelSimulation.Name = "panelSimulation";
            // 
            // radioSimu1P3W
            // 
            resources.ApplyResources(this.radioSimu1P3W, "radioSimu1P3W");
            this.radioSimu1P3W.Name = "radioSimu1P3W";
            this.radioSimu1P3W.TabStop = true;
            this.radioSimu1P3W.UseVisualStyleBackColor = true;
            this.radioSimu1P3W.Click += new System.EventHandler(this.radioSimulation_Click);
            // 
            // groupUseDsi
            // 
            this.groupUseDsi.Controls.Add(this.panelUseDsi);
            this.groupUseDsi.Controls.Add(this.checkUseDsiIt);
            resources.ApplyResources(this.groupUseDsi, "groupUseDsi");
            this.groupUseDsi.Name = "groupUseDsi";
            this.groupUseDsi.TabStop = false;
            // 
            // panelUseDsi
            // 
            this.panelUseDsi.Controls.Add(this.radioIt01);
            this.panelUseDsi.Controls.Add(this.radioDsi);
            resources.ApplyResources(this.panelUseDsi, "panelUseDsi");
            this.panelUseDsi.Name = "panelUseDsi";
            // 
            // radioIt01
            // 
            resources.ApplyResources(this.radioIt01, "radioIt01");
            this.radioIt01.Name = "radioIt01";
            this.radioIt01.TabStop = true;
            this.radioIt01.UseVisualStyleBackColor = true;
            this.radioIt01.Click += new System.EventHandler(this.radioDsiIt_Click);
            this.radioIt01.CheckedChanged += new System.EventHandler(this.radioDsiIt01_CheckedChanged);
            // 
            // radioDsi
            // 
            resources.ApplyResources(this.radioDsi, "radioDsi");
            this.radioDsi.Name = "radioDsi";
            this.radioDsi.TabStop = true;
            this.radioDsi.UseVisualStyleBackColor = true;
            this.radioDsi.Click += new System.EventHandler(this.radioDsiIt_Click);
            this.radioDsi.CheckedChanged += new System.EventHandler(this.radioDsiIt01_CheckedChanged);
            // 
            // FormIoConfiguration
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupUseDsi);
            this.Controls.Add(this.groupSimulation);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupVisaResource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIoConfiguration";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FormIoConfiguration_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormIoConfiguration_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormIoConfiguration_FormClosing);
            this.groupVisaResource.ResumeLayout(false);
            this.groupVisaResource.PerformLayout();
            this.groupSimulation.ResumeLayout(false);
            this.groupSimulation.PerformLayout();
            this.panelSimulation.ResumeLayout(false);
            this.panelSimulation.PerformLayout();
            this.groupUseDsi.ResumeLayout(false);
            this.groupUseDsi.PerformLayout();
            this.panelUseDsi.ResumeLayout(false);
            this.panelUseDsi.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Rebuilds the enabled state, text and layout of the controls from the connection flags on
        /// mm and the two check boxes. Combos of connected units are locked, and simulation locks
        /// the pcr combo and hides its model label.
        /// </summary>
        public void enableControlIoConf()
        {
            // ----------------
            //     PCR-LE
            // ----------------
            this.comboResourcePCR.Enabled = !mm.bConnect;
            this.visibleControlIoConf();

            // ----------------
            // PCR-DSI / PCR-IT
            // ----------------
            if (this.radioDsi.Checked)
            {
                this.labelResourceDsi.Text = uni.DsiSeries;
                if (this.checkUseDsiIt.Checked && !this.checkSimulation.Checked)
                {
                    this.comboResourceDsi.Enabled = !mm.bConnectDsi;
                    this.labelDsi.Text = mm.modelNameDsi;
                }
                else
                {
                    this.comboResourceDsi.Enabled = false;
                    this.labelDsi.Text = "";
                }
            }
            else
            {
                this.labelResourceDsi.Text = "IT01-PCR-L";
                // A slot combo can be edited only while its slot is unconnected and the box is
                // ticked without simulation. For example, 3P with U connected leaves V and W
                // editable and U locked.
                bool bResU = !mm.bConnectIt01[0];
                bool bResV = !mm.bConnectIt01[1];
                bool bResW = !mm.bConnectIt01[2];
                if (!this.checkUseDsiIt.Checked || this.checkSimulation.Checked)
                {
                    bResU = false;
                    bResV = false;
                    bResW = false;
                }
                // Only the slots the wiring method uses are set here; the caption is enabled while
                // any of those slots can still be edited.
                switch (mm.gWiringMethod)
                {
                    case FormMain.meth_1P2W:
                        this.labelResourceDsi.Enabled = bResU;
                        this.comboResourceIt01_U.Enabled = bResU;
                        break;
                    case FormMain.meth_1P3W:
                        this.labelResourceDsi.Enabled = (bResU || bResV);
                        this.label_ItUa.Enabled = bResU;
                        this.label_ItUb.Enabled = bResV;
                        this.comboResourceIt01_U.Enabled = bResU;
                        this.comboResourceIt01_V.Enabled = bResV;
                        break;
                    case FormMain.meth_3P:
                        this.labelResourceDsi.Enabled = (bResU || bResV || bResW);
                        this.label_ItUa.Enabled = bResU;
                        this.label_ItUb.Enabled = bResV;
                        this.label_ItUc.Enabled = bResW;
                        this.comboResourceIt01_U.Enabled = bResU;
                        this.comboResourceIt01_V.Enabled = bResV;
                        this.comboResourceIt01_W.Enabled = bResW;
                        break;
                }
                this.labelIt01U.Text = mm.modelNameIt01U;
                this.labelIt01V.Text = mm.modelNameIt01V;
                this.labelIt01W.Text = mm.modelNameIt01W;
            }
            this.labelPcrLe.Text = mm.pcrName;

            this.panelUseDsi.Enabled = this.checkUseDsiIt.Checked;
            // Once the dsi or slot U is connected, the dsi/it01 choice is locked.
            if (mm.bConnectDsi || mm.bConnectIt01[U])
            {
                this.panelUseDsi.Enabled = false;
            }
            // The simulated wiring buttons can be used only while simulation is ticked.
            this.panelSimulation.Enabled = this.checkSimulation.Checked;
            if (this.checkSimulation.Checked)
            {
                this.comboResourcePCR.Enabled = false;
                this.labelPcrLe.Visible = false;
            }
        }

        /// <summary>
        /// Shows either the dsi row or the it01 slot rows the wiring method needs, and places them
        /// on a fixed grid: captions at x 12, combos at x 160, and model labels just right of the
        /// combo.
        /// </summary>
        public void visibleControlIoConf()
        {
            bool bDsiVisible = false;
            bool bItVisible = false;
            bool bItUCVis = false;
            bool bItVCVis = false;
            bool bItWCVis = false;

            // The radio buttons alone decide which row set is visible; the check box does not hide
            // them.
            bDsiVisible = this.radioDsi.Checked;
            bItVisible = this.radioIt01.Checked;
            this.comboResourceDsi.Visible = bDsiVisible;
            this.labelDsi.Visible = bDsiVisible;

            if (bItVisible)
            {
                switch (mm.gWiringMethod)
                {
                    case FormMain.meth_1P2W:
                        bItUCVis = true;
                        bItVCVis = false;
                        bItWCVis = false;
                        break;
                    case FormMain.meth_1P3W:
                        bItUCVis = true;
                        bItVCVis = true;
                        bItWCVis = false;
                        break;
                    case FormMain.meth_3P:
                        bItUCVis = true;
                        bItVCVis = true;
                        bItWCVis = true;
                        break;
                    default:
                        bItUCVis = true;
                        bItVCVis = true;
                        bItWCVis = true;
                        break;
                }
            }
            // The first slot caption is shown only when a second slot is, so 1P2W shows a single
            // it01 combo without a caption.
            this.label_ItUa.Visible = (bItUCVis && bItVCVis);
            this.label_ItUb.Visible = bItVCVis;
            this.label_ItUc.Visible = bItWCVis;
            this.comboResourceIt01_U.Visible = bItUCVis;
            this.comboResourceIt01_V.Visible = bItVCVis;
            this.comboResourceIt01_W.Visible = bItWCVis;

            // Worked numbers: a pcr combo 121 px wide and 21 px high puts the model labels at x
            // 287 (160 + 121 + 6) and gives a pitch of 24. The it01 rows then sit at y 60, 84 and
            // 108, with each combo drawn 4 px above its label.
            int comboPX = 12;
            int comboPXp = 160;
            int comboLbpX = comboPXp + comboResourcePCR.Width + 6;
            int labelUaPX = comboPXp - label_ItUa.Width - 2;
            int comboPY = 27;                 // PCR-LE row
            int comboSy = 60;                 // DSI/IT01 row
            int pitch = comboResourcePCR.Height + 3;

            this.labelResourcePCR.Location = new System.Drawing.Point(comboPX, comboPY);
            this.comboResourcePCR.Location = new System.Drawing.Point(comboPXp, comboPY - 4);
            this.labelPcrLe.Location = new System.Drawing.Point(comboLbpX, comboPY);

            this.labelResourceDsi.Location = new System.Drawing.Point(comboPX, comboSy);
            if (bDsiVisible)
            {
                this.comboResourceDsi.Location = new System.Drawing.Point(comboPXp, comboSy - 4);
                this.labelDsi.Location = new System.Drawing.Point(comboLbpX, comboSy);
                comboSy = comboSy + pitch;
                this.comboResourceIt01_U.Location = new System.Drawing.Point(comboPXp, comboSy - 4);
                this.labelIt01U.Location = new System.Drawing.Point(comboLbpX, comboSy);
                this.label_ItUa.Location = new System.Drawing.Point(labelUaPX, comboSy);
                // In the dsi layout, the rows after the dsi row use a pitch 6 px smaller; their
                // it01 combos and captions are hidden.
                pitch = comboResourcePCR.Height - 3;
            }
            if (bItVisible)
            {
                this.comboResourceIt01_U.Location = new System.Drawing.Point(comboPXp, comboSy - 4);
                this.labelIt01U.Location = new System.Drawing.Point(comboLbpX, comboSy);
                this.label_ItUa.Location = new System.Drawing.Point(labelUaPX, comboSy);
                pitch = comboResourcePCR.Height + 3;
            }
            comboSy = comboSy + pitch;
            this.comboResourceIt01_V.Location = new System.Drawing.Point(comboPXp, comboSy - 4);
            this.labelIt01V.Location = new System.Drawing.Point(comboLbpX, comboSy);
            this.label_ItUb.Location = new System.Drawing.Point(labelUaPX, comboSy);
            comboSy = comboSy + pitch;
            this.comboResourceIt01_W.Location = new System.Drawing.Point(comboPXp, comboSy - 4);
            this.labelIt01W.Location = new System.Drawing.Point(comboLbpX, comboSy);
            this.label_ItUc.Location = new System.Drawing.Point(labelUaPX, comboSy);
        }
        // 追加した書式 --------------------
        public void wtPcr(string cmd)
        {
            if (!mm.bConnect)
            {
                connectPcr();
            }
            if (mm.bSimulation)                                     // Simulation
            {
                return;
            }
            if (cmd.Length < 1)
            {
                return;
            }

            // Serial addresses end commands with CR LF and all others with LF; the other pcr
            // helpers choose the same way.
            string lf = "\n";
            if (mm.pcrVisaAdrs.Contains("ASRL"))
            {
                lf = "\r\n";
            }

            try
            {
                pcr.WriteString(cmd + lf);
            }
            catch (COMException ex)
            {
                ioErrMessage(ex, "PCR");
            }
            catch
            {

            }

        }

        /// <summary>
        /// Returns the reply parsed as an integer; for example, "1\n" returns 1. It returns 0 in
        /// simulation, for an empty command, for a reply that is not an integer, and after a COM
        /// error.
        /// </summary>
        public int iWrPcr(string cmd)
        {
            bool bLocked = false;
            try
            {
                if (!mm.bConnect)
                {
                    connectPcr();
                }
                if (mm.bSimulation)                                     // Simulation
                {
                    return 0;
                }
                if (cmd.Length < 1)
                {
                    return 0;
                }

                string retVal = "";

                string lf = "\n";
                if (mm.pcrVisaAdrs.Contains("ASRL"))
                {
                    lf = "\r\n";
                }

                // An exclusive lock for up to 2000 ms keeps the write and the read paired. The
                // finally block releases it only once it is held.
                pcr.LockRsrc(AccessMode.EXCLUSIVE_LOCK, 2000);
                bLocked = true;
                pcr.WriteString(cmd + lf);
                retVal = pcr.ReadString(32);
                // CR and LF are removed anywhere in the reply before parsing, so only the digits
                // and sign remain.
                retVal = retVal.Replace("\r", "");
                retVal = retVal.Replace("\n", "");
                try
                {
                    int iVal = int.Parse(retVal, invCulture);
                    return iVal;
                }
                catch
                {
                }

            }
            catch (COMException ex)
            {
                ioErrMessage(ex, "PCR");
            }
            catch
            {

            }
            finally
            {
                if (!mm.bSimulation && bLocked)                                     // Simulation
                {
                    pcr.UnlockRsrc();
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns a single numeric reply as is. For a comma list it keeps the current pick and
        /// replaces it with a field whose magnitude is below it. For example, "0.8,0.2,0.5" goes
        /// from 0.8 to 0.2 and returns 0.2. Failures return 0.0.
        /// </summary>
        public double dWrPcr(string cmd)
        {
            if (mm.bSimulation)                                     // Simulation
            {
                return 0.0;
            }
            if (!mm.bConnect)
            {
                connectPcr();
            }
            if (cmd.Length < 1)
            {
                return 0.0;
            }

            string retInf = "";
            string retVal = "";

            string lf = "\n";
            if (mm.pcrVisaAdrs.Contains("ASRL"))
            {
                lf = "\r\n";
            }
            bool bLocked = false;
            try
            {
                double ret;
                double imin = double.MaxValue;

                pcr.LockRsrc(AccessMode.EXCLUSIVE_LOCK, 2000);
                bLocked = true;
                pcr.WriteString(cmd + lf);
                retInf = pcr.ReadString(128);
                retVal = retInf.Trim(new char[] { '\n', '\r', '\"' });
                // IndexOf greater than 0 treats a reply as a list only when a comma appears after
                // the first character.
                if (retVal.IndexOf(",") > 0)
                {
                    string[] words = retVal.Split(',');
                    for (int i = 0; i < words.Length; i++)
                    {
                        if (imin > Math.Abs(double.Parse(words[i], invCulture)))
                        {
                            imin = double.Parse(words[i], invCulture);
                        }
                    }
                    ret = imin;
                }
                else
                {
                    ret = double.Parse(retVal, invCulture);
                }
                return ret;
            }
            catch (COMException ex)
            {
                ioErrMessage(ex, "PCR");
            }
            catch
            {

            }
            finally
            {
                if (!mm.bSimulation && bLocked)                                     // Simulation
                {
                    pcr.UnlockRsrc();
                }
            }
            return 0.0;
        }

        /// <summary>
        /// Like dWrPcr(cmd), but which chooses from a list reply. "max" keeps replacing the pick
        /// with a field whose magnitude is above it, so "0.8,0.2,0.5" gives 0.8. "min" works as in
        /// the overload. "0", "1" and "2" take that field. Any other value returns double.MinValue.
        /// </summary>
        public double dWrPcr(string cmd, string which)
        {
            if (mm.bSimulation)                                     // Simulation
            {
                return 0.0;
            }
            if (!mm.bConnect)
            {
                connectPcr();
            }
            if (cmd.Length < 1)
            {
                return 0.0;
            }

            string retInf = "";
            string retVal = "";

            string lf = "\n";
            if (mm.pcrVisaAdrs.Contains("ASRL"))
            {
                lf = "\r\n";
            }
            bool bLocked = false;
            try
            {
                double ret;
                double iret = double.MinValue;

                pcr.LockRsrc(AccessMode.EXCLUSIVE_LOCK, 2000);
                bLocked = true;
                pcr.WriteString(cmd + lf);
                retInf = pcr.ReadString(128);
                retVal = retInf.Trim(new char[] { '\n', '\r', '\"' });
                // which is lower-cased, so "MAX" and "max" select the same way.
                which = which.ToLower();
                if (retVal.IndexOf(",") > 0)
                {
                    string[] words = retVal.Split(',');
                    if (which == "max")
                    {
                        iret = double.MinValue;
                        for (int i = 0; i < words.Length; i++)
                        {
                            if (iret < Math.Abs(double.Parse(words[i], invCulture)))
                            {
                                iret = double.Parse(words[i], invCulture);
                            }
                        }
                    }
                    if (which == "min")
                    {
                        iret = double.MaxValue;
                        for (int i = 0; i < words.Length; i++)
                        {
                            if (iret > Math.Abs(double.Parse(words[i], invCulture)))
                            {
                                iret = double.Parse(words[i], invCulture);
                            }
                        }
                    }
                    if (which == "0")
                    {
                        iret = double.Parse(words[0], invCulture);
                    }
                    if (which == "1")
                    {
                        iret = double.Parse(words[1], invCulture);
                    }
                    if (which == "2")
                    {
                        iret = double.Parse(words[2], invCulture);
                    }
                    ret = iret;
                }
                else
                {
                    ret = double.Parse(retVal, invCulture);
                }
                return ret;
            }
            catch (COMException ex)
            {
                ioErrMessage(ex, "PCR");
            }
            catch
            {

            }
            finally
            {
                if (!mm.bSimulation && bLocked)                                     // Simulation
                {
                    pcr.UnlockRsrc();
                }
            }
            return 0.0;
        }

        /// <summary>
        /// Returns true only when the integer reply is above zero, such as "1" for OUTP?. It
        /// returns false in simulation, for an empty command, for a reply that is not an integer,
        /// and after a COM error.
        /// </summary>
        public bool bWrPcr(string cmd)
        {
            if (!mm.bConnect)
            {
                connectPcr();
            }
            if (mm.bSimulation)                                     // Simulation
            {
                return false;
            }
            if (cmd.Length < 1)
            {
                return false;
            }

            string retVal = "";

            string lf = "\n";
            if (mm.pcrVisaAdrs.Contains("ASRL"))
            {
                lf = "\r\n";
            }

            bool bLocked = false;
            try
            {
                pcr.LockRsrc(AccessMode.EXCLUSIVE_LOCK, 2000);
                bLocked = true;
                pcr.WriteString(cmd + lf);
                retVal = pcr.ReadString(32);
                retVal = retVal.Replace("\r", "");
                retVal = retVal.Replace("\n", "");
                int iVal = int.Parse(retVal, invCulture);
                return (iVal > 0);
            }
            catch (COMException ex)
            {
                ioErrMessage(ex, "PCR");
            }
            catch
            {

            }
            finally
            {
                if (!mm.bSimulation && bLocked)                                     // Simulation
                {
                    pcr.UnlockRsrc();
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the reply with CR, LF and double quotes trimmed from both ends, reading at most
        /// 64 bytes. It returns an empty string in simulation, for an empty command, or after a
        /// failure.
        /// </summary>
        public string sWrPcr(string cmd)
        {
            if (!mm.bConnect)
            {
                connectPcr();
            }
            if (mm.bSimulation)                                     // Simulation
            {
                return "";
            }
            if (cmd.Length < 1)
            {
                return "";
            }

            string retInf = "";
            string retVal = "";

            string lf = "\n";
            if (mm.pcrVisaAdrs.Contains("ASRL"))
            {
                lf = "\r\n";
            }

            bool bLocked = false;
            try
            {
                pcr.LockRsrc(AccessMode.EXCLUSIVE_LOCK, 2000);
                bLocked = true;
                pcr.WriteString(cmd + lf);
                retInf = pcr.ReadString(64);
                // Trim removes the quotes only at the ends, so a quoted text reply comes back as
                // bare text.
                retVal = retInf.Trim(new char[] { '\n', '\r', '\"' });
            }
            catch (COMException ex)
            {
                ioErrMessage(ex, "PCR");
            }
            catch
            {

            }
            finally
            {
                if (!mm.bSimulation && bLocked)                                     // Simulation
                {
                    pcr.UnlockRsrc();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reads one SYST:ERR? entry. A reply such as 0,"No error" returns 0 and leaves mm.err
        /// unchanged. A nonzero code increases mm.err.cnt and records the code and the unquoted
        /// text. COM errors are not caught here.
        /// </summary>
        public int err()
        {
            if (mm.bSimulation)                                     // Simulation
            {
                return 0;
            }
            string lf = "\n";
            if (mm.pcrVisaAdrs.Contains("ASRL"))
            {
                lf = "\r\n";
            }
            string[] sError = new string[3];
            pcr.WriteString("SYST:ERR?" + lf);
            string retInf = pcr.ReadString(128);
            string retVal = retInf.Trim(new char[] { '\n', '\r', '\"' });
            // The text field is taken from the second comma field, so a message that itself
            // contains commas is cut at the first one.
            sError = retVal.Split(',');
            int iErr = int.Parse(sError[0], invCulture);
            if (iErr != 0)
            {
                mm.err.cnt++;
                mm.err.code = iErr;
                mm.err.info = sError[1].Trim(new char[] { '\"' });
            }
            return iErr;
        }

        /// <summary>
        /// Builds one binary message, made of the ASCII command with an IEEE 488.2 definite-length
        /// block header for 2048 bytes, two bytes per sample, and a closing newline, then sends it
        /// in a single write.
        /// </summary>
        public void setBankData(int bank, int[] bankData)
        {
            try
            {
                int i, count;
                byte[] nMsg = new byte[2101];

                // The block header announces 2048 data bytes, which matches 1024 samples of two
                // bytes each.
                string strCmd = string.Format("WAVE:GEN:USER:DATA {0},#800002048", bank);
                mm.lastCmd = strCmd;
                count = 0;
                for (i = 0; i < strCmd.Length; i++)
                {
                    nMsg[i] = (byte)strCmd[i];
                    count = i;
                }
                count++;

                for (i = 0; i < bankData.Length; i++)
                {
                    // Each sample keeps its low 13 bits. The high byte holds bits 8 to 12, plus
                    // bit 5 for negative values, and the low byte holds bits 0 to 7. For example,
                    // 300 gives 0x01 then 0x2C. For -1, 8191 shifted right by 8 gives 31, OR 32
                    // gives 63, and the low byte is 0xFF.
                    short high = (short)(bankData[i] & 0x1FFF);
                    high >>= 8;
                    short low = (short)(bankData[i] & 0xFF);
                    if (bankData[i] < 0)
                    {
                        high = (short)(high | 32);
                    }
                    nMsg[count] = (byte)high;
                    count++;
                    nMsg[count] = (byte)low;
                    count++;
                }
                // Size check: for a one-digit bank the header is 31 bytes, 1024 samples add 2048
                // and the newline 1, so 2080 bytes of the 2101-byte buffer are sent.
                nMsg[count] = 10;
                count++;

                pcr.Write(ref nMsg, count);
            }
            catch (COMException ex)
            {
                ioErrMessage(ex, "PCR");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Per-phase version: phase 0, 1 or 2 selects WAVE1, WAVE2 or WAVE3, and exactly 1024
        /// samples starting at staPt are sent, so bankData needs at least staPt + 1024 entries.
        /// </summary>
        public void setBankData(int bank, int[] bankData, int phase, int staPt)
        {
            try
            {
                int i, count;
                byte[] nMsg = new byte[2101];

                string strCmd = string.Format("WAVE{0}:GEN:USER:DATA {1},#800002048", phase + 1, bank);
                mm.lastCmd = strCmd;
                count = 0;
                for (i = 0; i < strCmd.Length; i++)
                {
                    nMsg[i] = (byte)strCmd[i];
                    count = i;
                }
                count++;
                // The header is one byte longer here, so the message totals 2081 bytes for a
                // one-digit bank.
                for (i = staPt; i < staPt + 1024; i++)
                {
                    short high = (short)(bankData[i] & 0x1FFF);
                    high >>= 8;
                    short low = (short)(bankData[i] & 0xFF);
                    if (bankData[i] < 0)
                    {
                        high = (short)(high | 32);
                    }
                    nMsg[count] = (byte)high;
                    count++;
                    nMsg[count] = (byte)low;
                    count++;
                }
                nMsg[count] = 10;
                count++;
                pcr.Write(ref nMsg, count);
            }
            catch (COMException ex)
            {
                ioErrMessage(ex, "PCR");
            }
            catch
            {

            }

        }

        /// <summary>
        /// Only records the wanted watchdog state in mm.bWdog, and only while the pcr is connected
        /// with firmware above 4.29, the same gate connectPcr uses for the watchdog delay.
        /// </summary>
        public void pcrWatchDog(bool bOn)
        {
            if (mm.bConnect && mm.dPcrVer > 4.29)
            {
                mm.bWdog = bOn;
            }
        }

        /// <summary>
        /// Skips when the dsi is neither used nor connected, in simulation, or for an empty
        /// command. A dsi that is used but not connected is connected first. Commands end with LF.
        /// </summary>
        public void wtDsi(string cmd)                  // DSI
        {
            if (!mm.bDsiUsed && !mm.bConnectDsi)
            {
                return;
            }
            if (mm.bSimulation)                                     // Simulation
            {
                return;
            }
            if (!mm.bConnectDsi)
            {
                connectDsi();
            }
            if (cmd.Length < 1)
            {
                return;
            }

            try
            {
                dsi.WriteString(cmd + "\n");
            }
            catch (COMException ex)
            {
                ioErrMessage(ex, "DSI");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns -1 when skipped. When a COM failure happens before the reply is stored, sData
        /// keeps "-1", so -1 is returned after the error dialog.
        /// </summary>
        public int iWrDsi(string cmd)
        {
            if (!mm.bDsiUsed && !mm.bConnectDsi)
            {
                return -1;
            }

            if (mm.bSimulation)                                     // Simulation
            {
                return -1;
            }
            if (!mm.bConnectDsi)
            {
                connectDsi();
            }
            if (cmd.Length < 1)
            {
                return -1;
            }

            string sData = "-1";
            try
            {
                dsi.WriteString(cmd + "\n");
                sData = dsi.ReadString(32);
                sData = sData.Replace("\r", "");
                sData = sData.Replace("\n", "");
            }
            catch (COMException ex)
            {
                ioErrMessage(ex, "DSI");
            }
            catch
            {

            }
            // The reply parse runs after the try block, so a COM error that left "-1" in sData
            // still reaches it.
            int iRet = int.Parse(sData, invCulture);
            return iRet;
        }
        /// <summary>
        /// Queries STB? and also stores the result in mm.DsiStb. It returns 0 when skipped or in
        /// simulation, and connects first when needed.
        /// </summary>
        public short stbDsi()
        {
            short iRet = 0;
            if (!mm.bDsiUsed && !mm.bConnectDsi)
            {
                return iRet;
            }
            if (!mm.bConnectDsi)
            {
                connectDsi();
            }
            if (mm.bSimulation)                                     // Simulation
            {
                return iRet;
            }

            try
            {
                // short.Parse uses the current culture here, unlike the pcr helpers, which pass
                // invCulture.
                dsi.WriteString("STB?" + "\n");
                iRet = short.Parse(dsi.ReadString(48));
                mm.DsiStb = iRet;
            }
            catch (COMException ex)
            {
                ioErrMessage(ex, "DSI");
            }
            catch
            {

            }
            return iRet;
        }

        /// <summary>
        /// Queries STA? and returns the parsed integer, or 0 when the dsi is neither used nor
        /// connected, in simulation, or after an error.
        /// </summary>
        public int staDsi()
        {
            int iRet = 0;

            if (!mm.bDsiUsed && !mm.bConnectDsi)
            {
                return iRet;
            }

            if (!mm.bConnectDsi)
            {
                connectDsi();
            }
            if (mm.bSimulation)                                     // Simulation
            {
                return iRet;
            }


            try
            {
                dsi.WriteString("STA?" + "\n");
                iRet = int.Parse(dsi.ReadString(48));
            }
            catch (COMException ex)
            {
                ioErrMessage(ex, "DSI");
            }
            catch
            {
            }
            return iRet;
        }

        /// <summary>
        /// Does nothing while mm.bLoad is set. Otherwise it marks busy for the call, sends STANDBY
        /// with 1 or 0, waits 200 ms and records the state. Entering standby is followed by IREADY.
        /// </summary>
        public void wtDsiStandby(bool stat)
        {
            if (mm.bLoad)
            {
                return;
            }
            // The previous busy state is kept and restored at the end, so a caller that was
            // already busy stays busy.
            bool bscr = mm.bBusy;
            if (!bscr)
            {
                mm.bBusy = true;
            }
            string cmd = string.Format("STANDBY {0}", btoi(stat));
            wtDsi(cmd);
            Thread.Sleep(200);
            mm.bDsiStandby = stat;

            if (stat)
            {
                wtDsiReady();
            }
            mm.bBusy = bscr;
        }
        public void wtDsiReady()
        {
            wtDsi("IREADY");
        }
        public void wtDsiAbort()
        {
            wtDsi("IABORT");
        }
        /// <summary>
        /// Sequence numbers are 0-based in the program and 1-based in the command, so seq 0 sends
        /// ISTART 1.
        /// </summary>
        public void wtDsiStart(int seq)
        {
            string cmd = "ISTART " + (seq + 1).ToString();

            wtDsi(cmd);
        }

        /// <summary>
        /// FSEL 1 is sent when freq is 60, and FSEL 0 for any other value, such as 50.
        /// </summary>
        public void wtDsiFreq(int freq)
        {

            string cmd = string.Format("FSEL {0}", btoi(freq == 60));
            wtDsi(cmd);
        }

        public void setLineVoltDsi(bool bLine)
        {
            string cmd = "LINEVOLT " + mm.boolToInt(bLine);
            wtDsi(cmd);
        }

        /// <summary>
        /// Returns -1 when the dsi is not used or after a COM error, 0 in simulation, and otherwise
        /// the parsed LINEVOLT? reply.
        /// </summary>
        public int bLineVoltDsi()
        {
            int iRet = -1;
            if (!mm.bDsiUsed)
            {
                return iRet;
            }
            if (!mm.bConnectDsi)
            {
                connectDsi();
            }
            if (mm.bSimulation)                                     // Simulation
            {
                return 0;
            }

            try
            {
                dsi.WriteString("LINEVOLT?" + "\n");
                string str = dsi.ReadString(16);
                str = str.Replace("\r", "");
                str = str.Replace("\n", "");
                iRet = int.Parse(str);
            }
            catch (COMException ex)
            {
                ioErrMessage(ex, "DSI");
            }
            catch
            {
            }

            return iRet;
        }
        /// <summary>
        /// The wanted line setting comes from the test step at seq: with nOption 0 it is on only
        /// for 3P with bLine set, and with nOption 1 it is off. The command is sent only when the
        /// read state differs; for example, 3P with bLine true and a reply of 0 calls
        /// setLineVoltDsi(true).
        /// </summary>
        public void dsiLineVoltControl(int seq)
        {
            structTTestCond_4_11 voltDip = mm.TTestCond.VoltDips[seq];
            bool bLineIn = voltDip.pMethod.bLine;
            bool bParallel = (mm.gWiringMethod == FormMain.meth_3P);
            bool bLineVol = bParallel && bLineIn;
            int nLine = bLineVoltDsi();
            // A read of -1, after an error or when the dsi is unused, also differs from both
            // states, so the setting is sent again.
            if (voltDip.nOption == 0)
            {
                if (bLineVol)
                {
                    if (nLine != 1)
                    {
                        setLineVoltDsi(bLineVol);
                    }
                }
                else
                {
                    if (nLine != 0)
                    {
                        setLineVoltDsi(bLineVol);
                    }
                }
            }
            if (voltDip.nOption == 1)
            {
                if (nLine != 0)
                {
                    setLineVoltDsi(false);
                }
            }
            Thread.Sleep(50);
        }

        /// <summary>
        /// Queries ERR? when the dsi is used and not simulated, connecting first when needed; it
        /// returns 0 when skipped or after an error.
        /// </summary>
        public short errDsi()
        {
            short iRet = 0;
            if (!mm.bDsiUsed)
            {
                return iRet;
            }
            if (mm.bSimulation)                                     // Simulation
            {
                return iRet;
            }
            if (!mm.bConnectDsi)
            {
                connectDsi();
            }
            try
            {
                dsi.WriteString("ERR?" + "\n");
                iRet = short.Parse(dsi.ReadString(48));
            }
            catch (COMException ex)
            {
                ioErrMessage(ex, "DSI");
            }
            catch
            {

            }
            return iRet;
        }
        //--------------------

        public void wtIt01(int ph, string cmd)                  // IT01-PCR-S / L
        {
            if (!mm.bIt01Used)
            {
                return;
            }

            if (!mm.bConnectIt01[ph])
            {
                connectIt01(ph);
            }

            if (mm.bSimulation)                                     // Simulation
            {
                return;
            }

            if (cmd.Length < 1)
            {
                return;
            }

            try
            {
                it01[ph].WriteString(cmd + "\r\n");
            }
            catch (COMException ex)
            {
                ioErrMessage(ex, "IT01");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Reads the status byte of slot U through VISA ReadSTB rather than a query string; 0 when
        /// it01 is unused, in simulation or after an error.
        /// </summary>
        public short stbIt01()
        {
            short iRet = 0;

            if (!mm.bIt01Used)
            {
                return iRet;
            }

            if (!mm.bConnectIt01[U])
            {
                connectIt01(U);
            }

            if (mm.bSimulation)                                     // Simulation
            {
                return iRet;
            }

            try
            {
                iRet = it01[U].ReadSTB();
            }
            catch (COMException ex)
            {
                ioErrMessage(ex, "IT01");
            }
            catch
            {
            }
            return iRet;
        }

        /// <summary>
        /// In 3P the command goes to W, then V, then U, followed by one 200 ms pause. Every other
        /// wiring method addresses only U, including 1P3W, where V is connected too.
        /// </summary>
        public void wtItStandby(bool stat)
        {
            string cmd = string.Format("STANDBY {0}", btoi(stat));
            if (mm.gWiringMethod == FormMain.meth_3P)
            {
                wtIt01(W, cmd);
                wtIt01(V, cmd);
                wtIt01(U, cmd);
                Thread.Sleep(200);
            }
            else
            {
                wtIt01(U, cmd);
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Only for 3P: W and V receive SLAVE 1 and U receives SLAVE 0, in the same W, V, U order
        /// as the other it01 commands.
        /// </summary>
        public void wtItSlave()
        {
            if (mm.gWiringMethod == FormMain.meth_3P)
            {
                wtIt01(W, "SLAVE 1");
                wtIt01(V, "SLAVE 1");
                wtIt01(U, "SLAVE 0");
            }
        }

        /// <summary>
        /// Same addressing as wtItStandby, but with no pause after the commands.
        /// </summary>
        public void wtItAbort()
        {
            if (mm.gWiringMethod == FormMain.meth_3P)
            {
                wtIt01(W, "IABORT");
                wtIt01(V, "IABORT");
                wtIt01(U, "IABORT");
            }
            else
            {
                wtIt01(U, "IABORT");
            }
        }

        public void wtItStart()
        {
            if (mm.gWiringMethod == FormMain.meth_3P)
            {
                wtIt01(W, "ISTART");
                wtIt01(V, "ISTART");
                wtIt01(U, "ISTART");
            }
            else
            {
                wtIt01(U, "ISTART");
            }

        }

        /// <summary>
        /// FSEL 1 for 60 and FSEL 0 otherwise, addressed the same way as wtItAbort.
        /// </summary>
        public void wtItFreq(int freq)
        {
            string cmd = string.Format("FSEL {0}", btoi(freq == 60));
            if (mm.gWiringMethod == FormMain.meth_3P)
            {
                wtIt01(W, cmd);
                wtIt01(V, cmd);
                wtIt01(U, cmd);
            }
            else
            {
                wtIt01(U, cmd);
            }

        }

        // ------------------------------

        public void errClear()
        {
            mm.err.cnt = 0;
            mm.err.code = 0;
            mm.err.info = "";
        }

        /// <summary>
        /// Returns 1 for true and 0 for false; the STANDBY and FSEL commands are built with it.
        /// </summary>
        public int btoi(bool bVal)
        {
            int itmp = 0;
            if (bVal)
            {
                itmp = 1;
            }
            else
            {
                itmp = 0;
            }
            return itmp;
        }
    }
}
