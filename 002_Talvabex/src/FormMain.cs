/*
 * Holds the state of a Windows Forms main window for a test sequencer. The state covers the test
 * types, phase and wiring codes, indicator states, the VISA sessions to the PCR, DSI and IT01
 * instruments, test conditions, sequence and harmonic tables, and the results. Other forms reach
 * much of this state through public fields, because the helpers and dialogs made in the
 * constructor are handed this form. The constructor reads the UI culture from the registry and
 * applies it before InitializeComponent, so resources load in that language. It then creates the
 * helper objects, fills each reference-type table with fresh elements, computes a reference sine
 * table, fills the controls and sets up the test conditions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using System.Threading;
using Ivi.Visa.Interop;
using Microsoft.Win32;

namespace Talvabex
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// The eight test types are numbered 0 to 7 in ascending order of the number in their
        /// names, from 411 as 0 to 434 as 7. The disp and resultItemsCount fields below are
        /// declared in the same order. Because the values are consecutive from zero, they can index
        /// an eight-entry array.
        /// </summary>
        public const int IEC61000411 = 0;
        public const int IEC61000413 = 1;
        public const int IEC61000414 = 2;
        public const int IEC61000417 = 3;
        public const int IEC61000427 = 4;
        public const int IEC61000428 = 5;
        public const int IEC61000429 = 6;
        public const int IEC61000434 = 7;

        /// <summary>
        /// The square root of two, rounded to four decimals, so 100 × Sqrt2 gives 141.42.
        /// </summary>
        private const double Sqrt2 = 1.4142;

        /// <summary>
        /// Phase indexes 0, 1 and 2, which are the only valid indexes of the three-element
        /// per-phase arrays in this class: it01, bConnectIt01 and it01VisaAdrs.
        /// </summary>
        public const int U = 0;
        public const int V = 1;
        public const int W = 2;

        /// <summary>
        /// Wiring method codes 0 to 2. gVoltageRange below takes its default from meth_3P, so
        /// renumbering these codes also changes that default.
        /// </summary>
        public const int meth_1P2W = 0;
        public const int meth_1P3W = 1; // N = 1 / 2 * (Ua + Ub)
        public const int meth_3P = 2;

        /// <summary>
        /// Four distinct codes from -1 to 2. RIGHT and LEFT differ only in sign, with STAY as zero
        /// between them.
        /// </summary>
        public const int RIGHT = -1;
        public const int STAY = 0;
        public const int LEFT = 1;
        public const int SDDN = 2;

        /// <summary>
        /// Three distinct mode codes from 0 to 2.
        /// </summary>
        public const int showMsg = 0;
        public const int overWrite = 1;
        public const int notSave = 2;

        /// <summary>
        /// Nine indicator state codes from 0 to 8. indiBlank is 0, the value an int field holds
        /// before it is assigned.
        /// </summary>
        public const int indiBlank = 0;
        public const int indiOutOff = 1;
        public const int indiOutOn = 2;
        public const int indiRangeL = 3;
        public const int indiRangeH = 4;
        public const int indiAcMode = 5;
        public const int indiAcDcMode = 6;
        public const int indiDcMode = 7;
        public const int indiAlarm = 8;

        public const int testCondRecentFilesCount = 8;  // プリファレンスファイルに保存できる最近使った試験条件のファイル数。

        /// <summary>
        /// Number of the Win32 WM_SETREDRAW message. Sending it through SendMessage with wParam
        /// Win32False stops a window from redrawing, and Win32True lets it redraw again, so many
        /// control changes can be made without flicker. Re-enabling redraw does not repaint by
        /// itself; the window still needs an Invalidate or Refresh.
        /// </summary>
        public const int WM_SETREDRAW = 0x000B;
        public const int Win32False = 0;
        public const int Win32True = 1;

        /// <summary>
        /// User32 SendMessage, imported with CharSet.Auto. The call is synchronous: it returns only
        /// after the target window procedure has handled the message. The window handle passed in
        /// must belong to an existing window.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, Int32 lParam);

        /// <summary>
        /// Private count that starts at zero.
        /// </summary>
        private int resultListCount = 0;
        public bool bdlgShow = false;
        public bool bSavedResult = false;
        public int bankNumTotal = 0;
        public short DsiStb = 0;
        public bool bDialog = false;
        /// <summary>
        /// Private position and toggle state, starting at 0 and false.
        /// </summary>
        double lastPos = 0;
        bool bTurn = false;

        /// <summary>
        /// Two option flags, both on by default.
        /// </summary>
        public bool SPEC20887 = true;
        public bool SPEC70656 = true;
#region フォーム表示系関数
        private DrawTools dt;   // プレビュー表示用クラス
        private WaveImage wi;   // 実行中の波形表示用クラス
        /// <summary>
        /// Created in the constructor with this form as its argument. msDialog below has the same
        /// type but is a separate field that the constructor leaves null.
        /// </summary>
        private FormDispOption op;
		/// <summary>
		/// Utility helper, created in the constructor and given this form.
		/// </summary>
		private Utils utl;
        /// <summary>
        /// One display flag per test type, declared in the same order as the IEC constants, and all
        /// false at start.
        /// </summary>
        private bool disp411 = false;
        private bool disp413 = false;
        private bool disp414 = false;
        private bool disp417 = false;
        private bool disp427 = false;
        private bool disp428 = false;
        private bool disp429 = false;
        private bool disp434 = false;

        /// <summary>
        /// Declared but not filled by the constructor, so it stays null until something assigns it.
        /// </summary>
        public System.Windows.Forms.RadioButton[] largeBtn;
        /// <summary>
        /// These forms are public so other forms can reach one another through this one. io, lim
        /// and respon are created in the constructor; formStart is not.
        /// </summary>
        public  FormIoConfiguration io;
        public  FormStart formStart;
        public  FormSettingLimits lim;
        public FormResponse respon;

        /// <summary>
        /// Both dialog fields start null.
        /// </summary>
        private FormColor clDialog;
        private FormDispOption msDialog;

        // [138] ↓↓
        public Ivi.Visa.Interop.IMessage pcr;      // PCRへの送受信用コネクション
        /// <summary>
        /// Both sessions stay null until a connection assigns them.
        /// </summary>
        public Ivi.Visa.Interop.IMessage dsi;      // DSIへの送受信用コネクション
        // [138] ↑↑
        
        public double dPcrVer = 0.0;
        /// <summary>
        /// Version and sequence control flags, all false at start.
        /// </summary>
        public bool bOldVer = false;
        public bool bNotStopSequence = false;
        /// <summary>
        /// Connection state for the PCR and DSI, plus cancel and all-connected flags, all false at
        /// start. The per-unit IT01 connection flags are kept in the bConnectIt01 array.
        /// </summary>
        public bool bConnect = false;
        public bool bConnectCancel = false;
        public bool bConnectDsi = false;
        public bool bConnectItAll = false;
        /// <summary>
        /// Simulation, closing, error and output flags, all false at start.
        /// </summary>
        public bool bSimulation = false;
        public bool bFormCloseProc = false;
        public bool bErr = false;
        public bool bOut = false;
        public bool bLastLarge411 = false;

        /// <summary>
        /// realBank starts at -1, below any array index, so it marks that no bank has been recorded
        /// yet.
        /// </summary>
        public bool bClose;
        public int realBank = -1;

        /// <summary>
        /// Watchdog flag and two percentage-like defaults, set here as plain values.
        /// </summary>
        public bool bWdog = false;
        public double exPer = 50.0;
        public float sePer = 0.02f;

        /// <summary>
        /// Preview ratio that starts at 10.
        /// </summary>
        public int gPreViewRatio = 10;
        /// <summary>
        /// meth_3P is 2, so this starts at 2 - 1 = 1. Changing the value of meth_3P shifts this
        /// default.
        /// </summary>
        public int gVoltageRange = meth_3P-1;  // 初期設定は、High
        /// <summary>
        /// Index of the selected tab, starting at the first tab, 0.
        /// </summary>
        public int gSelectTab = 0;
        public bool gDispResult = false;

        /// <summary>
        /// Run timing and DSI/IT01 loop counters. Like every int field without an initialiser, they
        /// start at 0.
        /// </summary>
        public int nRunTime;
        public int startRunTime;
        public int lossRunTime;
        public int limitOverMsgTime;
        public int gLoopCntDsiIt;
        public int gRepeatDsiIt;
        public int gRunSeqDsiIt;
        public int DsiItReStartTime;
        public int stepDsiIt;
        public bool bVariRun = false;
        public bool bVariEnd = false;
        /// <summary>
        /// Sequence, trigger, sweep, interharmonic and curve counters, all starting at zero.
        /// </summary>
        public int SeqCnt = 0;
        public int SeqTotal = 0;
        public int TriggerCnt = 0;
        public int nSweepCnt = 0;
        public int nInterCnt = 0;
        public int nMeisCnt = 0;
        /// <summary>
        /// Both conditions are replaced with new instances in the constructor, just before
        /// initTestCond and initRefCond run.
        /// </summary>
        public structTTestCond TTestCond;
        public structTTestCond refCond;
        public int refStd = 0; // "UcDeg"
        /// <summary>
        /// Ten entries, indexes 0 to 9, matching the ten checkSeq check boxes and the ten IecSeq
        /// tab pages.
        /// </summary>
        public bool[] aCheckSeq = new bool[10]; // タブ上発生確認表示項目

        /// <summary>
        /// Set by the run, stop and abort commands. All three are false until a command is given.
        /// </summary>
        public bool bRunClicked = false;
        public bool bStopClicked = false;
        public bool bAbortClicked = false;

        /// <summary>
        /// Two counters with the starting values shown.
        /// </summary>
        public int nCngEndText = 3;
        public int nShowLimitErr = 0;

        /// <summary>
        /// Created together with the form, so it is never null after construction.
        /// </summary>
        public Dips3P dips3p = new Dips3P();
    
        /// <summary>
        /// 次に演算するIEC規格の設定。
        /// </summary>
        public progExec exec = new progExec();

        /// <summary>
        /// 最後のIEC規格のセテイング。
        /// </summary>
        public progExec last = new progExec();

        /// <summary>
        /// Null only until the constructor assigns a new Prog, so it is non-null once the form
        /// exists.
        /// </summary>
        public Prog firstStep = null;

        /// <summary>
        /// Interharmonic execution counter and state flags.
        /// </summary>
        public int interExeCnt = 0;
        public int lastExeCnt;
        public bool bRunInterHarm = false;
        public bool bNextInter = false;
        public bool bSendInter;
        /// <summary>
        /// Instrument use and standby flags for the DSI and IT01, all false at start.
        /// </summary>
        public bool bDsiUsed = false;      
        public bool bIt01Used = false;

        public bool bDsiStandby = false;
        public bool bIt01Standby = false;


        /// <summary>
        /// エラーが起こると、以下の構造体に設定。
        /// </summary>
        public cmdErr err = new cmdErr();
        
        /// <summary>
        /// Created here. ClipCondInit is the last call in the constructor and sets up its contents.
        /// </summary>
        TClipTestCond ClipCond = new TClipTestCond();
        /// <summary>
        /// Display options, created together with the form.
        /// </summary>
        public dispOpt dispOption = new dispOpt();

        /// <summary>
        /// Combo refresh and out-of-range message flags, both false at start.
        /// </summary>
        public bool bComboRefresh = false;
        public bool bOutRangeMessage = false;

        /// <summary>
        /// Empty until a file name is chosen for saving.
        /// </summary>
        public string fileNameSaveTestCond = "";
        public string fileNameSaveTestResult = "";

        public bool isChanged = false; // 名前をつけて保存
        #endregion


        /// <summary>
        /// Dialog reference that starts null.
        /// </summary>
        private FormDialog dlg = null;
        /// <summary>
        /// Busy, send and wait-state flags shared by the run code, all false at start.
        /// </summary>
        public bool bBusy = false;
        public bool bSend = false;
        public bool bSendDsi = false;
        public bool bWaitNext = false;
        public bool bRunError = false;
        /// <summary>
        /// Step bounds of a run. Both start at 0 until assigned.
        /// </summary>
        public int startStep;
        public int finalStep;
        public bool bLimitOver = false;

        /// <summary>
        /// Lower AC limit, set to 0.0. The other three limits further down have no initialiser and
        /// also start at 0.0.
        /// </summary>
        public double dLimitLowAC = 0.0;

        /// <summary>
        /// Sequence index and jump loop counter.
        /// </summary>
        public int realSeq;
        public int jumpLoopCount = 0;

        /// <summary>
        /// Alarm codes of the PCR and DSI, starting at 0.
        /// </summary>
        public int pcrAlm = 0;
        public int dsiAlm = 0;

		/// <summary>
		/// Private float state for sequence and bank comparisons.
		/// </summary>
		private float seqNum;
		private float seqCmp;
		private float bankCmp;

        /// <summary>
        /// Registry key of the program's settings; the other forms read it through mm.
        /// </summary>
        public string g_sRegKey = "Software\\Dorvatix\\Quick Immunity Sequencer 2";
        /// <summary>
        /// Filled by getRegistryCulture. Field initialisers run before the constructor body, so
        /// this field and g_sRegKey already hold their values when the constructor calls
        /// getRegistryCulture.
        /// </summary>
        public string g_sCultureInfo = "";
        /// <summary>
        /// Created in the constructor before setComboBoxValue, the call that registers the input
        /// histories.
        /// </summary>
        public InputHistoryManager inputHistory;
        /// <summary>
        /// Fixed cultures that do not depend on the UI culture chosen in the constructor; both
        /// write decimals with a point, so 1.5 formats as "1.5" under either. The constructor sets
        /// only CurrentUICulture, so calls that take no culture argument still format numbers with
        /// CurrentCulture.
        /// </summary>
        public CultureInfo usCulture = new CultureInfo("en-US");
        public CultureInfo invCulture = CultureInfo.InvariantCulture;
        /// <summary>
        /// Set by FormMain_Load while the start-up sequence runs.
        /// </summary>
        public bool bLoad;

        // Instruments: VISA addresses, resource managers and sessions (pcr and dsi are above).
        // The IT01 arrays are indexed by unit U, V, W.
        public IResourceManager rm = new ResourceManagerClass();
        /// <summary>
        /// Five VISA COM resource managers, one each for the PCR, the DSI and the three IT01 units.
        /// All five are created while the fields initialise, before the constructor body runs, so
        /// the form cannot be constructed unless the VISA COM classes are registered.
        /// </summary>
        public IResourceManager rmDsi = new ResourceManagerClass();
        public IResourceManager rmIt_U = new ResourceManagerClass();
        public IResourceManager rmIt_V = new ResourceManagerClass();
        public IResourceManager rmIt_W = new ResourceManagerClass();
        /// <summary>
        /// VISA addresses that stay empty until they are set.
        /// </summary>
        public string pcrVisaAdrs = "";
        public string dsiVisaAdrs = "";
        /// <summary>
        /// Three empty addresses, one per unit, indexed by U, V and W.
        /// </summary>
        public string[] it01VisaAdrs = new string[] { "", "", "" };
        /// <summary>
        /// The IT01 sessions start null, and their connection flags start false.
        /// </summary>
        public IMessage[] it01 = new IMessage[3];
        public bool[] bConnectIt01 = new bool[3];
        /// <summary>
        /// Identity strings of the instruments, empty until read.
        /// </summary>
        public string pcrName = "";
        public string pcrVer = "";
        public string modelNameIt01U = "";
        public string modelNameIt01V = "";
        public string modelNameIt01W = "";
        /// <summary>
        /// Last command text, empty at start.
        /// </summary>
        public string lastCmd = "";
        /// <summary>
        /// Sensing mode and response read from the PCR at start, put back when the program closes.
        /// </summary>
        public string bupSensing = "";
        /// <summary>
        /// Empty until read from the instrument.
        /// </summary>
        public string bupResponse = "";
        /// <summary>
        /// Last frequency, voltage and harmonic arguments sent to the PCR.
        /// </summary>
        public string pcrFreq = "";
        /// <summary>
        /// Both start empty, meaning no value has been sent yet.
        /// </summary>
        public string pcrVolt = "";
        public string lastHarm = "";
        /// <summary>
        /// Below zero until the PCR response has been read.
        /// </summary>
        public int gPcrResponse = -1;
        /// <summary>
        /// Last selected large button; below zero before the first selection.
        /// </summary>
        public int lastStd = -1;
        /// <summary>
        /// End-message mode, a stopped-test flag that starts true, and a flag that allows wave
        /// painting.
        /// </summary>
        public int nShowEndMsg;
        public bool isTestStoped = true;
        public bool bWavePaintEnable = true;
        /// <summary>
        /// AC and DC limits. They start at 0.0 because they have no initialiser.
        /// </summary>
        public double dLimitUppAC;
        public double dLimitUppDC;
        public double dLimitLowDC;

        // Sequence program, jump list, harmonic tables and results (elements made in the constructor).
        public Jump[] jump = new Jump[100];
        /// <summary>
        /// Table sizes: 100 jump entries, 400 interharmonic wave entries, 100 results for 4-13
        /// interharmonics and 8 pre-read conditions.
        /// </summary>
        public interHa[] interWave = new interHa[400];
        public result[] result413inter = new result[100];
        public preReadCond[] preCond = new preReadCond[8];
        /// <summary>
        /// 100 string slots each. The constructor has no element loop for these two arrays; it
        /// calls initExecList and initCmdSpy after the other loops.
        /// </summary>
        public string[] execList = new string[100];
        public string[] cmdSpy = new string[100];
        /// <summary>
        /// Trigger positions, an empty list at start.
        /// </summary>
        public List<float> TriggerPos = new List<float>();
        /// <summary>
        /// User wave banks per phase: up to ten 1024-sample banks.
        /// </summary>
        public int[] UserUa = new int[10240];
        /// <summary>
        /// 10 banks × 1024 samples = 10240 entries per phase.
        /// </summary>
        public int[] UserUb = new int[10240];
        public int[] UserUc = new int[10240];
        /// <summary>
        /// Reference sine, 1024 samples per cycle over six cycles.
        /// </summary>
        public double[] dSinRef = new double[6144];
        /// <summary>
        /// Eleven slots each, all null until pens are assigned. A Pen holds a GDI resource.
        /// </summary>
        public Pen[] penWaveUb = new Pen[11];
        public Pen[] penWaveUc = new Pen[11];

        /// <summary>
        /// Number of result columns per test, as changeGridResult sets the headers (4-11 and 4-34
        /// get one more in three-phase wiring).
        /// </summary>
        public int resultItemsCount4_11 = 11;
        public int resultItemsCount4_13 = 12;
        public int resultItemsCount4_14 = 16;
        public int resultItemsCount4_17 = 8;
        public int resultItemsCount4_27 = 15;
        public int resultItemsCount4_28 = 13;
        public int resultItemsCount4_29 = 10;
        public int resultItemsCount4_34 = 11;

        /// <summary>
        /// The order of steps in this constructor matters. The culture is set first, then the
        /// controls are built, then the helpers that take this form are created. Next every
        /// reference-type table is filled before any init routine reads it, the controls and their
        /// histories are set up, and the test conditions are initialised last.
        /// </summary>
        public FormMain()
        {
            // The UI culture must be set before InitializeComponent so the resources load in the
            // chosen language; an empty value keeps the system culture.
            getRegistryCulture();
            // An empty culture value, which is what the first run writes, skips this block and
            // keeps the system UI culture.
            if (!String.IsNullOrEmpty(g_sCultureInfo))
            {
                // Passing false as useUserOverride applies the culture's own settings and ignores
                // the user's regional overrides. A registry value that names no known culture
                // makes this constructor throw CultureNotFoundException, and the form is not
                // built.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(g_sCultureInfo, false);
            }

            // Creates the controls. Every later step in the constructor can use them.
            InitializeComponent();

            // These helpers are created after InitializeComponent, so the controls already exist
            // when each helper is handed the form.
            dt = new DrawTools(this);
            wi = new WaveImage(this);
            io = new FormIoConfiguration(this);
            utl = new Utils(this);
            lim = new FormSettingLimits(this);
            respon = new FormResponse(this);
            op = new FormDispOption(this);
            inputHistory = new InputHistoryManager();

            int i;
            // Each sequence table gets a new seqProg, and each slot of that seqProg's prog array
            // gets a new Prog. A new array of references holds only nulls until these loops run.
            for (i = 0; i < mTab.Length; i++)
            {
                mTab[i] = new seqProg();
                for (int j = 0; j < mTab[i].prog.Length; j++)
                {
                    mTab[i].prog[j] = new Prog();
                }
            }
            firstStep = new Prog();
            // These loops give every slot of the jump, inter, interWave, result413inter and
            // preCond arrays a new element. The init routines below receive arrays with no null
            // slots.
            for (i = 0; i < jump.Length; i++) jump[i] = new Jump();
            for (i = 0; i < inter.Length; i++) inter[i] = new interHa();
            for (i = 0; i < interWave.Length; i++) interWave[i] = new interHa();
            for (i = 0; i < result413inter.Length; i++) result413inter[i] = new result();
            for (i = 0; i < preCond.Length; i++) preCond[i] = new preReadCond();
            // Sample i is sin(2πi/1024), so one cycle spans 1024 samples. For example, i = 256
            // gives sin(π/2) = 1, and i = 1024 starts the second cycle at 0. The 6144 entries hold
            // 6144 / 1024 = 6 cycles.
            for (i = 0; i < dSinRef.Length; i++) dSinRef[i] = Math.Sin(i * 2.0 * Math.PI / 1024.0);
            // The same routine runs on both interharmonic arrays, after both have been filled by
            // the loops above.
            initInterHarm(ref inter);
            initInterHarm(ref interWave);
            initResult413inter();
            initExecList();
            initCmdSpy();

            // The input histories are registered (and the 4-13 grids given their rows) before the
            // conditions are shown in the controls.
            setComboBoxValue();
            // Check box events are set after the combo box values.
            setCheckBoxEvent();

            // Fresh condition objects are created before initTestCond and initRefCond fill them.
            TTestCond = new structTTestCond();
            refCond = new structTTestCond();
            initTestCond();
            initRefCond();
            // Sets up ClipCond, which was created when the fields initialised.
            ClipCondInit();
        }

        /// <summary>
        /// Reads the UI culture name from the registry, as FormMultiInstance does; creates the key
        /// with an empty value on the first run.
        /// </summary>
        public void getRegistryCulture()
        {
            // With one argument, OpenSubKey opens the key read-only. It returns null when the key
            // does not exist, which is the first-run branch.
            RegistryKey regSubKey = Registry.CurrentUser.OpenSubKey(g_sRegKey);
            if (regSubKey == null)
            {
                // CreateSubKey returns a writable key. An empty Culture value is stored so later
                // runs find both the key and the value. g_sCultureInfo stays at its empty field
                // value, so the constructor keeps the system UI culture.
                regSubKey = Registry.CurrentUser.CreateSubKey(g_sRegKey);
                regSubKey.SetValue("Culture", "");
                regSubKey.Close();
            }
            else
            {
                // GetValue returns the "" default when the Culture value is missing. If the value
                // holds a non-string type, the cast throws InvalidCastException; the empty catch
                // then leaves g_sCultureInfo at "".
                try
                {
                    g_sCultureInfo = (string)regSubKey.GetValue("Culture", "");
                }
                catch
                {
                }
                // The key is closed in both branches.
                regSubKey.Close();
            }
        }

        #region  Designer Generated Code
        /// <summary>
        /// Container for the designer-created components of the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.ToolStrip toolBar;
		private System.Windows.Forms.ImageList imageLargeBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.Panel panelIndicatorBase;
        private System.Windows.Forms.Panel panelIndicator;
        private System.Windows.Forms.Label indicatorOutput;
        private System.Windows.Forms.Panel panelProgressBass;
		/// <summary>
		/// One radio button per test type. They are declared here in a different order from the IEC
		/// constants, so a constant's value does not follow from a button's position in this list.
		/// </summary>
		public System.Windows.Forms.RadioButton LargeBtn411;
		public System.Windows.Forms.RadioButton LargeBtn434;
		public System.Windows.Forms.RadioButton LargeBtn417;
		public System.Windows.Forms.RadioButton LargeBtn429;
		public System.Windows.Forms.RadioButton LargeBtn428;
		public System.Windows.Forms.RadioButton LargeBtn427;
		public System.Windows.Forms.RadioButton LargeBtn414;
		public System.Windows.Forms.RadioButton LargeBtn413;
		/// <summary>
		/// Panel holding the eight large test buttons.
		/// </summary>
		public System.Windows.Forms.Panel panelLargeBtnBase;

		public System.Windows.Forms.ImageList imageRampStep;
		private System.Windows.Forms.Label indicatorRange;
		public System.Windows.Forms.TabControl tabSeq;
		private System.Windows.Forms.Panel panelSeqAll;
		/// <summary>
		/// Ten sequence check boxes. Their count matches the ten aCheckSeq entries and the ten
		/// IecSeq tab pages.
		/// </summary>
		public System.Windows.Forms.CheckBox checkSeq1, checkSeq10, checkSeq9, checkSeq8, checkSeq7, checkSeq6, checkSeq5, checkSeq4, checkSeq3, checkSeq2;
		public System.Windows.Forms.ComboBox comboRepeatAll;
		/// <summary>
		/// Repeat count and base frequency combo boxes that apply to the whole sequence set.
		/// </summary>
		public System.Windows.Forms.ComboBox comboBaseFreq;
		public System.Windows.Forms.GroupBox groupSeqEnd;
		public System.Windows.Forms.Label labelRepeatAll;
		public System.Windows.Forms.Label labelBaseFreq;
		public System.Windows.Forms.Panel panel413Seq1;
		/// <summary>
		/// Sequence panels for 4-11 and 4-13. Each test type has its own panel with controls named
		/// by its number.
		/// </summary>
		public System.Windows.Forms.Panel panel411Seq1;
		private System.Windows.Forms.ToolTip toolTipStd;
		/// <summary>
		/// Three radio buttons choose among the dips, short and variation panels of 4-11.
		/// </summary>
		public System.Windows.Forms.RadioButton radioVariation1;
		public System.Windows.Forms.RadioButton radioShort1;
		public System.Windows.Forms.RadioButton radioDips1;
		public System.Windows.Forms.GroupBox group411Trigger;
		/// <summary>
		/// Four trigger check boxes for 4-11. The 4-13, 4-14, 4-17, 4-29 and 4-34 groups also have
		/// four, 4-28 has five and 4-27 has two.
		/// </summary>
		public System.Windows.Forms.CheckBox check411Trigger2Seq1;
		public System.Windows.Forms.CheckBox check411Trigger1Seq1;
		public System.Windows.Forms.ComboBox combo411Repeat;
		public System.Windows.Forms.Label label411Repeat;
		public System.Windows.Forms.ComboBox combo411DipsCycle1;
		public System.Windows.Forms.Label label411DipsCycleUnit1;
		public System.Windows.Forms.ComboBox combo411DipsInterval1;
		public System.Windows.Forms.Label label411DipsIntervalUnit1;
		public System.Windows.Forms.ComboBox combo411DipsLevel1;
		public System.Windows.Forms.Label label411DipsLevelUnit1;
		public System.Windows.Forms.ComboBox combo411DipsAngle1;
		public System.Windows.Forms.Label label411DipsCycle1;
		public System.Windows.Forms.Label label411DipsInterval1;
		public System.Windows.Forms.Label label411DipsAngleUnit1;
		public System.Windows.Forms.Label label411DipsLevel1;
		public System.Windows.Forms.ComboBox combo411DipsUT1;
		public System.Windows.Forms.Label label411DipsAngle1;
		public System.Windows.Forms.Label label411DipsUTUnit1;
		public System.Windows.Forms.Label label411DipsUT1;
		/// <summary>
		/// Pictures that show the shape of each 4-11 setting next to its combo boxes.
		/// </summary>
		public System.Windows.Forms.PictureBox picture411Dips1;
		public System.Windows.Forms.ComboBox combo411ShortCycle1;
		public System.Windows.Forms.Label label411ShortCycleUnit1;
		public System.Windows.Forms.ComboBox combo411ShortInterval1;
		public System.Windows.Forms.Label label411ShortIntervalUnit1;
		public System.Windows.Forms.ComboBox combo411ShortAngle1;
		public System.Windows.Forms.Label label411ShortCycle1;
		public System.Windows.Forms.Label label411ShortInterval1;
		public System.Windows.Forms.Label label411ShortAngleUnit1;
		public System.Windows.Forms.ComboBox combo411ShortUT1;
		public System.Windows.Forms.Label label411ShortAngle1;
		public System.Windows.Forms.Label label411ShortUTUnit1;
		public System.Windows.Forms.Label label411ShortUT1;
		public System.Windows.Forms.PictureBox picture411Short1;
		public System.Windows.Forms.ComboBox combo411VariationInterval1;
		public System.Windows.Forms.ComboBox combo411VariationReduced1;
		public System.Windows.Forms.Label label411VariationIntervalUnit1;
		public System.Windows.Forms.Label label411VariationReducedUnit1;
		public System.Windows.Forms.ComboBox combo411VariationRise1;
		public System.Windows.Forms.Label label411VariationRiseUnit1;
		public System.Windows.Forms.ComboBox combo411VariationFall1;
		public System.Windows.Forms.Label label411VariationFallUnit1;
		public System.Windows.Forms.Label label411VariationInterval1;
		public System.Windows.Forms.ComboBox combo411VariationLevel1;
		public System.Windows.Forms.Label label411VariationReduced1;
		public System.Windows.Forms.Label label411VariationRise1;
		public System.Windows.Forms.Label labelVariationLevelUnit1;
		public System.Windows.Forms.Label label411VariationFall1;
		public System.Windows.Forms.ComboBox combo411VariationUT1;
		public System.Windows.Forms.Label label411VariationLevel1;
		public System.Windows.Forms.Label label411VariationUTUnit1;
		public System.Windows.Forms.Label label411VariationUT1;
		public System.Windows.Forms.PictureBox picture411Variation1;
		public System.Windows.Forms.Panel panel411Variation1;
		public System.Windows.Forms.Panel panel411Short1;
		public System.Windows.Forms.Panel panel411Dips1;
		public System.Windows.Forms.ImageList imageSeqColor;
		private System.Windows.Forms.Panel panelMon;
        /// <summary>
        /// Result grid. Its column count per test matches the resultItemsCount fields.
        /// </summary>
        public System.Windows.Forms.DataGridView gridResult;
		private System.Windows.Forms.ToolStripButton toolButtonOpen;
        private System.Windows.Forms.ToolStripButton toolButtonSaveCond;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		/// <summary>
		/// Run, stop, pause and abort buttons. The matching menu commands are under menuInstrument.
		/// </summary>
		private System.Windows.Forms.ToolStripButton toolButtonRun;
		private System.Windows.Forms.ToolStripButton toolButtonStop;
        private System.Windows.Forms.ToolStripButton toolButtonPause;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripButton toolButtonOutput;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton toolButtonRange;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripButton toolButtonZoomIn;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripButton toolButtonAbort;
		private System.Windows.Forms.ToolStripMenuItem menuFile;
		private System.Windows.Forms.ToolStripButton toolButtonZoomOut;
		private System.Windows.Forms.ToolStripMenuItem menuFileNew;
		private System.Windows.Forms.ToolStripMenuItem menuFileOpen;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem menuFileSaveTestCondition;
		private System.Windows.Forms.ToolStripMenuItem menuFileSaveAsTestCondition;
		private System.Windows.Forms.ToolStripMenuItem menuFileSaveAsTestResult;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem menuFileRecentFiles;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem menuFileExit;
		/// <summary>
		/// First recent-file entry. Entries 1 to 8 follow further down.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuFileRecentHistory0;
		private System.Windows.Forms.ToolStripMenuItem menuEdit;
		private System.Windows.Forms.ToolStripMenuItem menuInstrument;
		private System.Windows.Forms.ToolStripMenuItem menuOption;
		private System.Windows.Forms.ToolStripMenuItem menuHelp;
		private System.Windows.Forms.ToolStripMenuItem menuEditCopy;
		private System.Windows.Forms.ToolStripMenuItem menuEditPaste;
		private System.Windows.Forms.ToolStripMenuItem menuEditCopyNext;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		/// <summary>
		/// Edit class menus. Each class has levels 1 to 6 here and levels 7 and 8 further down,
		/// giving 3 × 8 = 24 level items.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuEditClass1;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass2;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass3;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass1Level1;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass1Level2;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass1Level3;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass1Level4;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass1Level5;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass1Level6;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass2Level1;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass2Level2;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass2Level3;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass2Level4;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass2Level5;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass2Level6;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass3Level1;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass3Level2;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass3Level3;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass3Level4;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass3Level5;
		private System.Windows.Forms.ToolStripMenuItem menuEditClass3Level6;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
		private System.Windows.Forms.ToolStripMenuItem menuEditZoomIn;
		private System.Windows.Forms.ToolStripMenuItem menuEditZoomOut;
		private System.Windows.Forms.ToolStripMenuItem menuInstrumentRun;
		private System.Windows.Forms.ToolStripMenuItem menuInstrumentStop;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
		private System.Windows.Forms.ToolStripMenuItem menuInstrumentAbort;
		private System.Windows.Forms.ToolStripMenuItem menuInstrumentOutput;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
		private System.Windows.Forms.ToolStripMenuItem menuInstrumentVoltRange;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem15;
		private System.Windows.Forms.ToolStripMenuItem menuInstrumentIoConfig;
		private System.Windows.Forms.ToolStripMenuItem menuOptionFactoryDefault;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem16;
		private System.Windows.Forms.ToolStripMenuItem menuOptionColor;
		private System.Windows.Forms.ToolStripMenuItem menuHelpContentsJ;
		private System.Windows.Forms.ToolStripMenuItem menuHelpContentsE;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem17;
		private System.Windows.Forms.ToolStripMenuItem menuHelpUsersManualJ;
		private System.Windows.Forms.ToolStripMenuItem menuHelpUsersManualE;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem18;
		private System.Windows.Forms.ToolStripMenuItem menuHelpAbout;
        public System.Windows.Forms.CheckBox check411Trigger4Seq1;
        public System.Windows.Forms.CheckBox check411Trigger3Seq1;
		/// <summary>
		/// Context menu of the preview wave, with zoom, sequence and trigger navigation.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuPrevWave;
		private System.Windows.Forms.ToolStripMenuItem contextZoomIn;
		private System.Windows.Forms.ToolStripMenuItem contextZoomOut;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem contextNextSeq;
		private System.Windows.Forms.ToolStripMenuItem contextPrevSeq;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem contextNextTrigger;
		private System.Windows.Forms.ToolStripMenuItem contextPrevTrigger;
		/// <summary>
		/// High and low voltage range items of the instrument menu.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuInstrumentVoltRangeHigh;
		private System.Windows.Forms.ToolStripMenuItem menuInstrumentVoltRangeLow;
		/// <summary>
		/// A Windows Forms timer raises Tick on the UI thread. Its handler can use controls
		/// directly, but a long handler blocks the window while it runs.
		/// </summary>
		public System.Windows.Forms.Timer timerMon;
		public System.Windows.Forms.Panel panel413Flat;
		/// <summary>
		/// Interval, UT and duration controls of the 4-13 flat-curve panel.
		/// </summary>
		public System.Windows.Forms.ComboBox combo413FlatInterval;
		public System.Windows.Forms.Label label413FlatHmsInterval;
		public System.Windows.Forms.Label label413FlatInterval;
		public System.Windows.Forms.ComboBox combo413FlatUT;
		public System.Windows.Forms.Label label413FlatUT1;
		public System.Windows.Forms.Label label413FlatUT2;
		public System.Windows.Forms.PictureBox picture413Flat;
		public System.Windows.Forms.ComboBox combo413FlatDuration;
		public System.Windows.Forms.Label label413FlatHmsDuration;
		public System.Windows.Forms.Label label413FaltDuration;
		/// <summary>
		/// Eight radio buttons choose among the 4-13 setting panels.
		/// </summary>
		public System.Windows.Forms.RadioButton radio413FreqSweep1;
        public System.Windows.Forms.RadioButton radio413OverSwing1;
		public System.Windows.Forms.RadioButton radio413FlatCurve1;
		public System.Windows.Forms.RadioButton radio413OddMultiple31;
		public System.Windows.Forms.RadioButton radio413OddNonMultiple31;
        public System.Windows.Forms.CheckBox check413Trigger4Seq1;
        public System.Windows.Forms.CheckBox check413Trigger3Seq1;
		public System.Windows.Forms.CheckBox check413Trigger2Seq1;
		public System.Windows.Forms.CheckBox check413Trigger1Seq1;
		public System.Windows.Forms.ComboBox combo413Repeat;
		public System.Windows.Forms.RadioButton radio413EvenHarmonics1;
		public System.Windows.Forms.RadioButton radio413MeisterCurve1;
		public System.Windows.Forms.RadioButton radio413Interharmonics1;
        /// <summary>
        /// Duration and interval controls and grid of the 4-13 swing panel.
        /// </summary>
        public System.Windows.Forms.Panel panel413Swing;
        public System.Windows.Forms.ComboBox combo413SwingDuration;
        public System.Windows.Forms.Label label413SwingHmsDuration;
        public System.Windows.Forms.Label label413SwingDuration;
        public System.Windows.Forms.ComboBox combo413SwingInterval;
        public System.Windows.Forms.Label label413SwingHmsInterval;
        public System.Windows.Forms.Label label413SwingInterval;
        public System.Windows.Forms.PictureBox picture413Swing;
        public System.Windows.Forms.CheckBox checkSeqEndOutOff;
        public System.Windows.Forms.Panel panelMain;
        public System.Windows.Forms.Label labelBaseUT;
        public System.Windows.Forms.ComboBox comboBaseUT;
        /// <summary>
        /// The 4-13 grids are named Swing, Sweep, OddNonMultiple, OddMultiple, EvenHarmonics,
        /// InterHarm and MeisterCurve, seven in all.
        /// </summary>
        public System.Windows.Forms.DataGridView dataGrid413Swing;
        public System.Windows.Forms.Panel panel413Sweep;
        public System.Windows.Forms.DataGridView dataGrid413Sweep;
        public System.Windows.Forms.PictureBox picture413Sweep;
        public System.Windows.Forms.GroupBox group413Trigger;
        public System.Windows.Forms.Panel panel413OddNonMultiple;
        public System.Windows.Forms.DataGridView dataGrid413OddNonMultiple;
        public System.Windows.Forms.PictureBox picture413OddNonMultiple;
        public System.Windows.Forms.Panel panel413OddMultiple;
        public System.Windows.Forms.DataGridView dataGrid413OddMultiple;
        public System.Windows.Forms.PictureBox picture413OddMultiple;
        public System.Windows.Forms.Panel panel413EvenHarmonics;
        public System.Windows.Forms.DataGridView dataGrid413EvenHarmonics;
        public System.Windows.Forms.PictureBox picture413EvenHarmonics;
        /// <summary>
        /// 4-14 sequence panel, with interval and voltage fluctuation sub-panels chosen by two
        /// radio buttons.
        /// </summary>
        public System.Windows.Forms.Panel panel414Seq1;
        public System.Windows.Forms.Panel panel414Interval1;
        public System.Windows.Forms.ComboBox combo414Interval2;
        public System.Windows.Forms.Label label414Interval22;
        public System.Windows.Forms.ComboBox combo414Interval1;
        public System.Windows.Forms.Label label414Interval12;
        public System.Windows.Forms.ComboBox combo414IntervalUT2;
        public System.Windows.Forms.Label label414Interval21;
        public System.Windows.Forms.Label label414Interval11;
        public System.Windows.Forms.Label label414Interval2Per;
        public System.Windows.Forms.ComboBox combo414IntervalUT1;
        public System.Windows.Forms.Label label414IntervalUT21;
        public System.Windows.Forms.Label label414Interval1Per;
        public System.Windows.Forms.Label label414IntervalUT11;
        public System.Windows.Forms.PictureBox picture414Interval;
        public System.Windows.Forms.Panel panel414Voltage1;
        /// <summary>
        /// Three repetition and delta combo pairs of the 4-14 voltage fluctuation panel.
        /// </summary>
        public System.Windows.Forms.ComboBox combo414VoltageRepetition3;
        public System.Windows.Forms.ComboBox combo414VoltageRepetition1;
        public System.Windows.Forms.Label label414VoltageRepetition32;
        public System.Windows.Forms.Label label414VoltageRepetition12;
        public System.Windows.Forms.ComboBox combo414VoltageRepetition2;
        public System.Windows.Forms.Label label414VoltageRepetition22;
        public System.Windows.Forms.ComboBox combo414VoltageDelta3;
        public System.Windows.Forms.Label label414VoltageDelta32;
        public System.Windows.Forms.Label label414VoltageRepetition31;
        public System.Windows.Forms.ComboBox combo414VoltageDelta2;
        public System.Windows.Forms.Label label414VoltageRepetition11;
        public System.Windows.Forms.Label label414VoltageRepetition21;
        public System.Windows.Forms.Label label414VoltageDelta22;
        public System.Windows.Forms.Label label414VoltageDelta31;
        public System.Windows.Forms.ComboBox combo414VoltageDelta1;
        public System.Windows.Forms.Label label414VoltageDelta21;
        public System.Windows.Forms.Label label414VoltageDelta12;
        public System.Windows.Forms.Label label414VoltageDelta11;
        public System.Windows.Forms.PictureBox picture414Voltage;
        public System.Windows.Forms.RadioButton radio414Interval1;
        public System.Windows.Forms.RadioButton radio414VoltageFluctuation1;
        public System.Windows.Forms.ComboBox combo414Repeat;
        public System.Windows.Forms.Label label414Repeat;
        public System.Windows.Forms.GroupBox group414Trigger;
        public System.Windows.Forms.CheckBox check414Trigger4Seq1;
        public System.Windows.Forms.CheckBox check414Trigger3Seq1;
        public System.Windows.Forms.CheckBox check414Trigger2Seq1;
        public System.Windows.Forms.CheckBox check414Trigger1Seq1;
        /// <summary>
        /// UT combo box and labels of 4-14.
        /// </summary>
        public System.Windows.Forms.ComboBox comboVoltageUT1;
        public System.Windows.Forms.Label labelVoltageUT12;
        public System.Windows.Forms.Label labelVoltageUT11;
        public System.Windows.Forms.Panel panel413InterHarmonics;
        public System.Windows.Forms.DataGridView dataGrid413InterHarm;
        public System.Windows.Forms.PictureBox picture413InterHarmonics;
        public System.Windows.Forms.Panel panel413MeisterCurve;
        public System.Windows.Forms.DataGridView dataGrid413MeisterCurve;
        public System.Windows.Forms.PictureBox picture413MeisterCurve;
        /// <summary>
        /// 4-27 unbalance panel, with levels and angles for Ua, Ub and Uc, duration and interval.
        /// </summary>
        public System.Windows.Forms.Panel panel427Seq1;
        public System.Windows.Forms.Panel panel427Unbalance;
        public System.Windows.Forms.ComboBox combo427UaUbDeg;
        public System.Windows.Forms.Label label427UaUbDeg2;
        public System.Windows.Forms.ComboBox combo427Interval1;
        public System.Windows.Forms.ComboBox combo427UaUcDeg;
        public System.Windows.Forms.Label label427Interval2;
        public System.Windows.Forms.Label label427UaUcDeg2;
        public System.Windows.Forms.ComboBox combo427Duration1;
        public System.Windows.Forms.Label label427Duration2;
        public System.Windows.Forms.ComboBox combo427Uc;
        public System.Windows.Forms.Label label427Uc2;
        public System.Windows.Forms.Label label427Interval1;
        public System.Windows.Forms.ComboBox combo427Ub;
        public System.Windows.Forms.Label label427Duration1;
        public System.Windows.Forms.Label label427Ub2;
        public System.Windows.Forms.Label label427Uc1;
        public System.Windows.Forms.ComboBox combo427Ua;
        public System.Windows.Forms.Label label427Ub1;
        public System.Windows.Forms.Label label427Ua2;
        public System.Windows.Forms.Label label427Ua1;
        public System.Windows.Forms.PictureBox picture427Unbalance;
        public System.Windows.Forms.ComboBox combo427Repeat;
        public System.Windows.Forms.Label label427Repeat;
        /// <summary>
        /// 4-28 variation panel, with frequency, delta and time settings and five trigger check
        /// boxes.
        /// </summary>
        public System.Windows.Forms.Panel panel428Seq1;
        public System.Windows.Forms.Panel panel428Variation;
        public System.Windows.Forms.ComboBox combo428f12;
        public System.Windows.Forms.Label label428f1Sec;
        public System.Windows.Forms.ComboBox combo428f22;
        public System.Windows.Forms.ComboBox combo428f21;
        public System.Windows.Forms.Label label428f2Sec;
        public System.Windows.Forms.Label label428f2Unit;
        public System.Windows.Forms.ComboBox combo428df1;
        public System.Windows.Forms.Label label428dfPer;
        public System.Windows.Forms.ComboBox combo428tp2;
        public System.Windows.Forms.Label label428tp2Sec;
        public System.Windows.Forms.ComboBox combo428tp1;
        public System.Windows.Forms.Label label428f2Title;
        public System.Windows.Forms.Label label428dfTitle;
        public System.Windows.Forms.Label label428tp1Sec;
        public System.Windows.Forms.Label label428tp2Title;
        public System.Windows.Forms.ComboBox combo428f11;
        public System.Windows.Forms.Label label428tp1Title;
        public System.Windows.Forms.Label label428f1Unit;
        public System.Windows.Forms.Label label428f1Title;
        public System.Windows.Forms.PictureBox picture428Variation;
        public System.Windows.Forms.ComboBox combo428Repeat;
        public System.Windows.Forms.Label label428Repeat;
        public System.Windows.Forms.GroupBox group428Trigger;
        public System.Windows.Forms.CheckBox check428Trigger4Seq1;
        public System.Windows.Forms.CheckBox check428Trigger3Seq1;
        public System.Windows.Forms.CheckBox check428Trigger2Seq1;
        public System.Windows.Forms.CheckBox check428Trigger1Seq1;
        public System.Windows.Forms.CheckBox check428Trigger5Seq1;
        public System.Windows.Forms.ComboBox combo428df2;
        public System.Windows.Forms.Label label428dfSec;
        /// <summary>
        /// 4-29 panels for dips, short and variations, chosen by three radio buttons.
        /// </summary>
        public System.Windows.Forms.Panel panel429Seq1;
        public System.Windows.Forms.Panel panel429Dips;
        public System.Windows.Forms.ComboBox combo429dipsInterval;
        public System.Windows.Forms.Label label429dipsInterval2;
        public System.Windows.Forms.ComboBox combo429dipsLevel;
        public System.Windows.Forms.Label label429dipsLevel2;
        public System.Windows.Forms.ComboBox combo429dipsDuration;
        public System.Windows.Forms.Label label429dipsInterval1;
        public System.Windows.Forms.Label label429dipsDuration2;
        public System.Windows.Forms.Label label429dipsLevel1;
        public System.Windows.Forms.ComboBox combo429dipsUT;
        public System.Windows.Forms.Label label429dipsDuration1;
        public System.Windows.Forms.Label label429dipsUT2;
        public System.Windows.Forms.Label label429dipsUT1;
        public System.Windows.Forms.PictureBox picture429Dips;
        public System.Windows.Forms.Panel panel429Short;
        public System.Windows.Forms.ComboBox combo429ShortDuration;
        public System.Windows.Forms.Label label429ShortDuration2;
        public System.Windows.Forms.ComboBox combo429ShortInterval;
        public System.Windows.Forms.Label label429ShortInterval2;
        public System.Windows.Forms.ComboBox combo429ShortImpedance;
        public System.Windows.Forms.Label label429ShortDuration1;
        public System.Windows.Forms.Label label429ShortInterval1;
        public System.Windows.Forms.ComboBox combo429ShortUT;
        public System.Windows.Forms.Label label429ShortUT2;
        public System.Windows.Forms.Label label429ShortUT1;
        public System.Windows.Forms.PictureBox picture429Short;
        public System.Windows.Forms.Panel panel429Variations;
        public System.Windows.Forms.ComboBox combo429VariInterval;
        public System.Windows.Forms.ComboBox combo429VariRed;
        public System.Windows.Forms.Label label429VariInterval2;
        public System.Windows.Forms.Label label429VariRed2;
        public System.Windows.Forms.ComboBox combo429VariInc;
        public System.Windows.Forms.Label label429VariInc2;
        public System.Windows.Forms.ComboBox combo429VariDec;
        public System.Windows.Forms.Label label429VariDec2;
        public System.Windows.Forms.Label label429VariInterval1;
        public System.Windows.Forms.ComboBox combo429VariLevel;
        public System.Windows.Forms.Label label429VariRed1;
        public System.Windows.Forms.Label label429VariInc1;
        public System.Windows.Forms.Label label429VariLevel2;
        public System.Windows.Forms.Label label429VariDec1;
        public System.Windows.Forms.ComboBox combo429VariUT;
        public System.Windows.Forms.Label label429VariLevel1;
        public System.Windows.Forms.Label label429VariUT2;
        public System.Windows.Forms.Label label429VariUT1;
        public System.Windows.Forms.PictureBox picture429Variations;
        public System.Windows.Forms.RadioButton radio429Short;
        public System.Windows.Forms.RadioButton radio429Dips;
        public System.Windows.Forms.RadioButton radio429variations;
        public System.Windows.Forms.ComboBox combo429Repeat;
        public System.Windows.Forms.Label label429Repeat;
        public System.Windows.Forms.GroupBox group429Trigger;
        public System.Windows.Forms.CheckBox check429Trigger4Seq1;
        public System.Windows.Forms.CheckBox check429Trigger3Seq1;
        public System.Windows.Forms.CheckBox check429Trigger2Seq1;
        public System.Windows.Forms.CheckBox check429Trigger1Seq1;
        /// <summary>
        /// 4-17 rectifier panels for single phase and three phase, chosen by two radio buttons.
        /// </summary>
        public System.Windows.Forms.Panel panel417Seq1;
        public System.Windows.Forms.Panel panel417Rectifier3P;
        public System.Windows.Forms.ComboBox combo417Interval3P;
        public System.Windows.Forms.Label label417Interval3P2;
        public System.Windows.Forms.ComboBox combo417Duration3P;
        public System.Windows.Forms.Label label417Duration3P2;
        public System.Windows.Forms.ComboBox combo417Level3P;
        public System.Windows.Forms.Label label417Interval3P1;
        public System.Windows.Forms.Label label417Duration3P1;
        public System.Windows.Forms.Label label417Level3P2;
        public System.Windows.Forms.ComboBox combo417Udc3P;
        public System.Windows.Forms.Label label417Level3P1;
        public System.Windows.Forms.Label label417Udc3P2;
        public System.Windows.Forms.Label label417Udc3P1;
        public System.Windows.Forms.PictureBox picture417Rectifier3P;
        public System.Windows.Forms.Panel panel417Rectifier1P;
        public System.Windows.Forms.Label label417Udc1P2;
        public System.Windows.Forms.Label label417Udc1P1;
        public System.Windows.Forms.ComboBox combo417Interval1P;
        public System.Windows.Forms.Label label417Interval1P2;
        public System.Windows.Forms.ComboBox combo417Duration1P;
        public System.Windows.Forms.Label label417Duration1P2;
        public System.Windows.Forms.ComboBox combo417Level1P;
        public System.Windows.Forms.Label label417Level1P2;
        public System.Windows.Forms.Label label417Interval1P1;
        public System.Windows.Forms.Label label417Duration1P1;
        public System.Windows.Forms.Label label417Level1P1;
        public System.Windows.Forms.PictureBox picture417Rectifier1P;
        public System.Windows.Forms.RadioButton radio417Rectifier3P;
        public System.Windows.Forms.RadioButton radio417Rectifier1P;
        public System.Windows.Forms.ComboBox combo417Repeat;
        public System.Windows.Forms.Label label417Repeat;
        public System.Windows.Forms.GroupBox group417Trigger;
        public System.Windows.Forms.CheckBox check417Trigger4Seq1;
        public System.Windows.Forms.CheckBox check417Trigger3Seq1;
        public System.Windows.Forms.CheckBox check417Trigger2Seq1;
        public System.Windows.Forms.CheckBox check417Trigger1Seq1;
        public System.Windows.Forms.ComboBox combo417Udc1P;
        /// <summary>
        /// 4-34 panels for voltage, short and dips, chosen by three radio buttons.
        /// </summary>
        public System.Windows.Forms.Panel panel434Seq1;
        public System.Windows.Forms.Panel panel434Volt;
        public System.Windows.Forms.ComboBox combo434VoltInterval;
        public System.Windows.Forms.ComboBox combo434VoltReduced;
        public System.Windows.Forms.Label label434VoltInterval2;
        public System.Windows.Forms.Label label434VoltReduced2;
        public System.Windows.Forms.ComboBox combo434VoltRise;
        public System.Windows.Forms.Label label434VoltRise2;
        public System.Windows.Forms.ComboBox combo434VoltFall;
        public System.Windows.Forms.Label label434VoltFall2;
        public System.Windows.Forms.Label label434VoltInterval1;
        public System.Windows.Forms.ComboBox combo434VoltLevel;
        public System.Windows.Forms.Label label434VoltReduced1;
        public System.Windows.Forms.Label label434VoltRise1;
        public System.Windows.Forms.Label label434VoltLevel2;
        public System.Windows.Forms.Label label434VoltFall1;
        public System.Windows.Forms.ComboBox combo434VoltUT;
        public System.Windows.Forms.Label label434VariLevel;
        public System.Windows.Forms.Label label434VoltUT2;
        public System.Windows.Forms.Label label434VoltUT1;
        public System.Windows.Forms.PictureBox picture434Volt;
        public System.Windows.Forms.Panel panel434Short;
        public System.Windows.Forms.ComboBox combo434ShortCycle;
        public System.Windows.Forms.Label label434ShortCycle2;
        public System.Windows.Forms.ComboBox combo434ShortInterval;
        public System.Windows.Forms.Label label434ShortInterval2;
        public System.Windows.Forms.ComboBox combo434ShortAngle;
        public System.Windows.Forms.Label label434ShortCycle1;
        public System.Windows.Forms.Label label434ShortInterval1;
        public System.Windows.Forms.Label label434ShortAngle2;
        public System.Windows.Forms.ComboBox combo434ShortUT;
        public System.Windows.Forms.Label label434ShortAngle1;
        public System.Windows.Forms.Label label434ShortUT2;
        public System.Windows.Forms.Label label434ShortUT1;
        public System.Windows.Forms.PictureBox picture434Short;
        public System.Windows.Forms.Panel panel434Dips;
        public System.Windows.Forms.ComboBox combo434DipsCycle;
        public System.Windows.Forms.Label label434DipsCycle2;
        public System.Windows.Forms.ComboBox combo434DipsInterval;
        public System.Windows.Forms.Label label434DipsInterval2;
        public System.Windows.Forms.ComboBox combo434DipsLevel;
        public System.Windows.Forms.Label label434DipsLevel2;
        public System.Windows.Forms.ComboBox combo434DipsAngle;
        public System.Windows.Forms.Label label434DipsCycle1;
        public System.Windows.Forms.Label label434DipsInterval1;
        public System.Windows.Forms.Label label434DipsAngle2;
        public System.Windows.Forms.Label label434DipsLevel1;
        public System.Windows.Forms.ComboBox combo434DipsUT;
        public System.Windows.Forms.Label label434DipsAngle1;
        public System.Windows.Forms.Label label434DipsUT2;
        public System.Windows.Forms.Label label434DipsUT1;
        public System.Windows.Forms.PictureBox picture434Dips;
        public System.Windows.Forms.RadioButton radio434Short;
        public System.Windows.Forms.RadioButton radio434Dips;
        public System.Windows.Forms.RadioButton radio434Voltage;
        public System.Windows.Forms.ComboBox combo434Repeat;
        public System.Windows.Forms.Label label434Repeat;
        public System.Windows.Forms.GroupBox group434Trigger;
        public System.Windows.Forms.CheckBox check434Trigger4Seq1;
        public System.Windows.Forms.CheckBox check434Trigger3Seq1;
        public System.Windows.Forms.CheckBox check434Trigger2Seq1;
        public System.Windows.Forms.CheckBox check434Trigger1Seq1;
        /// <summary>
        /// Recent-file entries 1 to 8, following entry 0 above.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuFileRecentHistory1;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecentHistory2;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecentHistory3;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecentHistory4;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecentHistory5;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecentHistory6;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecentHistory7;
        private System.Windows.Forms.ToolStripMenuItem menuFileRecentHistory8;
        /// <summary>
        /// Edit menu levels 7 and 8 for each of the three classes.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuEditClass1Level7;
        private System.Windows.Forms.ToolStripMenuItem menuEditClass1Level8;
        private System.Windows.Forms.ToolStripMenuItem menuEditClass2Level7;
        private System.Windows.Forms.ToolStripMenuItem menuEditClass2Level8;
        private System.Windows.Forms.ToolStripMenuItem menuEditClass3Level7;
        private System.Windows.Forms.ToolStripMenuItem menuEditClass3Level8;
        /// <summary>
        /// Grid columns in groups. Each group begins with a DataGridViewCheckBoxColumn followed by
        /// text or combo box columns.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column18;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column19;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column20;
        /// <summary>
        /// In this group the combo box columns are named dataGridViewTextBoxColumn2 to 4, with
        /// Column21 after them.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column21;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn20;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn21;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn22;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn18;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column22;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn3;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewTextBoxColumn9;
        /// <summary>
        /// Image list for the square-root-of-two display.
        /// </summary>
        private System.Windows.Forms.ImageList imageSqrt2;
        public System.Windows.Forms.Label label413Repeat;
		/// <summary>
		/// The 4-27 trigger group has two check boxes, unlike the four of most other groups.
		/// </summary>
		public System.Windows.Forms.GroupBox group427Trigger;
		public System.Windows.Forms.CheckBox check427Trigger2;
		public System.Windows.Forms.CheckBox check427Trigger1;
		/// <summary>
		/// Left-side sequence panels, one per test type, eight in all.
		/// </summary>
		public System.Windows.Forms.Panel panel411SeqLeft;
        public System.Windows.Forms.Panel panel413SeqLeft;
		public System.Windows.Forms.Panel panel414SeqLeft;
		public System.Windows.Forms.Panel panel427SeqLeft;
		public System.Windows.Forms.Panel panel428SeqLeft;
		public System.Windows.Forms.Panel panel429SeqLeft;
		public System.Windows.Forms.Panel panel417SeqLeft;
		public System.Windows.Forms.Panel panel434SeqLeft;
		public System.Windows.Forms.Label label429ShortImpedance;
		/// <summary>
		/// Menu command that clears an instrument alarm.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuInstrumentAlarmClear;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		public System.Windows.Forms.Label labelRemain;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem menuFileResultFileOptions;
        /// <summary>
        /// Save dialog used for result files.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveResultFileDialog;
        /// <summary>
        /// Ten sequence tab pages. Their count matches the ten checkSeq boxes and the ten aCheckSeq
        /// entries.
        /// </summary>
        public System.Windows.Forms.TabPage IecSeq1;
        public System.Windows.Forms.TabPage IecSeq2;
        public System.Windows.Forms.TabPage IecSeq3;
        public System.Windows.Forms.TabPage IecSeq4;
        public System.Windows.Forms.TabPage IecSeq5;
        public System.Windows.Forms.TabPage IecSeq6;
        public System.Windows.Forms.TabPage IecSeq7;
        public System.Windows.Forms.TabPage IecSeq8;
        public System.Windows.Forms.TabPage IecSeq9;
        public System.Windows.Forms.TabPage IecSeq10;
        /// <summary>
        /// Buttons that clear or set all sequence check boxes.
        /// </summary>
        private System.Windows.Forms.Button buttonUnCheckAll;
        private System.Windows.Forms.Button buttonCheckAll;
        private System.Windows.Forms.ImageList imageCheck;
        /// <summary>
        /// DoWork of a BackgroundWorker runs on a thread pool thread, so controls must not be
        /// touched there. ProgressChanged and RunWorkerCompleted come back on the UI thread when
        /// the worker was started from it. RunWorkerAsync throws InvalidOperationException while
        /// the worker is still busy.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundSend;
        private System.ComponentModel.BackgroundWorker backgroundNext;
        public System.Windows.Forms.Label label413Sweep2;
        public System.Windows.Forms.Label label413MeisterCurve2;
        public System.Windows.Forms.Label label413InterHarmonics2;
        /// <summary>
        /// Indicator images, including those for the output mode and the phase system.
        /// </summary>
        public System.Windows.Forms.ImageList imageIndicate50;
        private System.Windows.Forms.Label indicatorOutMode;
        private System.Windows.Forms.Panel panelRemain;
        public System.Windows.Forms.Label labelInterSend;
        /// <summary>
        /// Split container of the wave display.
        /// </summary>
        public System.Windows.Forms.SplitContainer splitWave;
        /// <summary>
        /// 4-11 phase selection. It has phase-voltage check boxes for Ua, Ub and Uc, and
        /// line-voltage radio buttons for Uab, Ubc and Uca, chosen by the phase and line radio
        /// buttons. The 4-34 group below mirrors it.
        /// </summary>
        public System.Windows.Forms.GroupBox group411PhaseSelect;
        public System.Windows.Forms.CheckBox check411PhaseSelectUc;
        public System.Windows.Forms.CheckBox check411PhaseSelectUb;
        public System.Windows.Forms.CheckBox check411PhaseSelectUa;
        public System.Windows.Forms.RadioButton radio411LineVolt;
        public System.Windows.Forms.RadioButton radio411PhaseVolt;
        public System.Windows.Forms.Panel panel411LineVoltSelect;
        public System.Windows.Forms.RadioButton radio411PhaseSelectUca;
        public System.Windows.Forms.RadioButton radio411PhaseSelectUbc;
        public System.Windows.Forms.RadioButton radio411PhaseSelectUab;
        private System.Windows.Forms.Label indicatorMethod;
        public System.Windows.Forms.GroupBox group434PhaseSelect;
        public System.Windows.Forms.Panel panel434LineVoltSelect;
        public System.Windows.Forms.RadioButton radio434PhaseSelectUca;
        public System.Windows.Forms.RadioButton radio434PhaseSelectUbc;
        public System.Windows.Forms.RadioButton radio434PhaseSelectUab;
        public System.Windows.Forms.CheckBox check434PhaseSelectUc;
        public System.Windows.Forms.CheckBox check434PhaseSelectUb;
        public System.Windows.Forms.CheckBox check434PhaseSelectUa;
        public System.Windows.Forms.RadioButton radio434LineVolt;
        public System.Windows.Forms.RadioButton radio434PhaseVolt;
        /// <summary>
        /// Angle labels of the 4-27 panel.
        /// </summary>
        public System.Windows.Forms.Label label427AngleAb;
        public System.Windows.Forms.Label label427AngleAc;
        private System.Windows.Forms.ImageList imageIndicatePhaseSystem;
        private System.Windows.Forms.Panel panelBase;
        private System.Windows.Forms.Splitter splitterMain;
        private System.Windows.Forms.StatusStrip statusBar;
        /// <summary>
        /// Buttons that set or clear all 4-13 triggers.
        /// </summary>
        private System.Windows.Forms.Button button413AllTrgChk;
        private System.Windows.Forms.Button button413AllTrgUnChk;
        public System.Windows.Forms.GroupBox group413AllTrigger;
        private System.Windows.Forms.GroupBox groupAllSeqTab;
        public System.Windows.Forms.Label label411DipsWaitPhaseAngle;
        public System.Windows.Forms.Label label411ShortWaitPhaseAngle;
        public System.Windows.Forms.Label label434ShortWaitPhaseAngle;
        public System.Windows.Forms.Label label434DipsWaitPhaseAngle;
        /// <summary>
        /// Menu command that opens the limit settings.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuInstrumentSettingLimit;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        public System.Windows.Forms.Label label414Interval2;
        public System.Windows.Forms.Label label414Interval1;
        /// <summary>
        /// Copy buttons of the 4-11 and 4-34 phase selection.
        /// </summary>
        public System.Windows.Forms.Button button411PheseSelectCopy;
        public System.Windows.Forms.Button button434PheseSelectCopy;
        private System.Windows.Forms.Panel panelDispPhaseCheckBoxBase;
        private System.Windows.Forms.ToolTip toolTipPreView;
        /// <summary>
        /// Start and end phase combo boxes of the 4-27 reference phase, with radio buttons for Ua,
        /// Ub and Uc.
        /// </summary>
        public System.Windows.Forms.ComboBox combo427RefStartPhase;
        public System.Windows.Forms.ComboBox combo427RefEndPhase;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton4;
        public System.Windows.Forms.GroupBox group427RefPhase;
        public System.Windows.Forms.RadioButton radio427RefPhaseUc;
        public System.Windows.Forms.RadioButton radio427RefPhaseUb;
        public System.Windows.Forms.RadioButton radio427RefPhaseUa;
        public System.Windows.Forms.Label label427RefStartPhaseDeg;
        public System.Windows.Forms.Label label427RefEndPhaseDeg;
        public System.Windows.Forms.Label label427RefEndPhase;
        public System.Windows.Forms.Label label427RefStartPhase;
        /// <summary>
        /// Unit and line-voltage labels of the 4-11 and 4-34 settings.
        /// </summary>
        public System.Windows.Forms.Label label411Dips_sec;
        public System.Windows.Forms.Label label411DipsUt_LineVolt;
        public System.Windows.Forms.Label label434Dips_sec;
        public System.Windows.Forms.Label label434DipsUt_LineVolt;
        public System.Windows.Forms.Label label434Short_sec;
        public System.Windows.Forms.Label label434ShortUt_LineVolt;
        public System.Windows.Forms.Label label434VariUt_LineVolt;
        public System.Windows.Forms.Label label411VariUt_LineVolt;
        public System.Windows.Forms.Label label411Short_sec;
        public System.Windows.Forms.Label label411ShortUt_LineVolt;
        /// <summary>
        /// Picture box of the running wave.
        /// </summary>
        public System.Windows.Forms.PictureBox pictureRunWave;
        private System.Windows.Forms.Panel panelProgress;
		/// <summary>
		/// Display check boxes for phases A, B and C.
		/// </summary>
		public System.Windows.Forms.CheckBox checkDispC;
		public System.Windows.Forms.CheckBox checkDispB;
		public System.Windows.Forms.CheckBox checkDispA;
        private System.Windows.Forms.Label labelMonRepeatAllDivLine;
        private System.Windows.Forms.Label labelMonRepeatAllTitle;
        /// <summary>
        /// Monitor panel showing the current and maximum values of the whole-sequence repeat count.
        /// </summary>
        public System.Windows.Forms.Panel panelMonRepeatAll;
        public System.Windows.Forms.Label labelMonRepeatAllNum;
        public System.Windows.Forms.Label labelMonRepeatAllMax;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Progress pictures for sending and execution.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureSendProgress;
        private System.Windows.Forms.PictureBox pictureExecProgress;
        #endregion
        /// <summary>
        /// Wave picture box, declared outside the designer region.
        /// </summary>
        public System.Windows.Forms.PictureBox pictureWave;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        /// <summary>
        /// Option menu item for showing messages.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuOptionMessageShow;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column23;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column14;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column15;
        /// <summary>
        /// Label for the DSI and IT01 state.
        /// </summary>
        private System.Windows.Forms.Label labelDsiIt;
        public System.Windows.Forms.Label labelWaveLine;
        public System.Windows.Forms.Label label411DipsAngleAB_Line;
        public System.Windows.Forms.Label label411ShortAngleAB_Line;
        public System.Windows.Forms.Label label434ShortAngleAB_Line;
        public System.Windows.Forms.Label label434DipsAngleAB_Line;
        /// <summary>
        /// Response indicator and its image list.
        /// </summary>
        private System.Windows.Forms.Label indicatorResponse;
        private System.Windows.Forms.ImageList imageIndicateResponse;
        /// <summary>
        /// Output mode menu with AC, DC and AC/DC items, named like the indicator codes indiAcMode,
        /// indiDcMode and indiAcDcMode (5 to 7).
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuInstrumentOutputMode;
        private System.Windows.Forms.ToolStripMenuItem menuInstrumentAcMode;
        private System.Windows.Forms.ToolStripMenuItem menuInstrumentDcMode;
        private System.Windows.Forms.ToolStripMenuItem menuInstrumentAcDcMode;
        /// <summary>
        /// Alarm indicator, named like indicator code indiAlarm (8).
        /// </summary>
        private System.Windows.Forms.Label indicatorAlarm;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem19;
        private System.Windows.Forms.ToolStripMenuItem menuOptionResponse;
        private System.Windows.Forms.ToolStripSeparator toolSeparatorAlarmClear;
        /// <summary>
        /// Toolbar button and separator for clearing an alarm.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolButtonAlarmClear;
        /// <summary>
        /// Sixteen text columns: Column1 to Column13 and Column24 to Column26.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column24;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column25;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column26;

        /// <summary>
        /// Grid editing state. lastRow and lastCol start at -1, which is not a valid index of a
        /// DataGridView data row or column, so no cell has been recorded yet.
        /// </summary>
        public bool bCellEditing = false;
        public int lastRow = -1;
        public int lastCol = -1;
        public bool bNotEnter = false;
        public bool bEdit = false;
        public bool bOverRange = false;
        /// <summary>
        /// Flag that cancels a grid update, false at start.
        /// </summary>
        public bool isDatagridUpdateCansel = false;
    }
}
