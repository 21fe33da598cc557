/*
 * Edits an instrument's output limits and protection levels, reached through mm.io, and keeps one
 * set of values for each wiring method (1P2W, 1P3W, 3P). On load, the dialog asks the instrument
 * for each setting's allowed range and applies it to the spin boxes. It then fills lmt from the
 * current user's registry, falling back to the instrument's present settings when a key or value
 * is missing or unreadable, and shows lmt in the boxes. OK copies all three tabs back into lmt,
 * saves them to the registry and sends the active wiring method's entry to the instrument,
 * choosing commands by output mode. With mm.bSimulation set, the instrument and registry reads are
 * skipped, but the registry write on OK still runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Talvabex
{
	/// <summary>
	/// buttonOK and buttonCancel carry DialogResult values, so either button closes the form when
	/// it is shown with ShowDialog.
	/// </summary>
	public class FormSettingLimits : System.Windows.Forms.Form
	{
		/// <summary>
		/// One full set of limits. The same type holds both actual settings (lmt, limit) and range
		/// bounds (limMax, limMin), so each field means either a value or a bound depending on
		/// which instance holds it.
		/// </summary>
		public class climit
		{
			/// <summary>
			/// The Ac voltage fields map to VOLT:LIM and VOLT:LIM:LOW, and the Dc voltage fields
			/// map to VOLT:OFFS:LIM and VOLT:OFFS:LIM:LOW.
			/// </summary>
			public double dVoltAcUpp;
			public double dVoltAcLow;
			public double dVoltDcUpp;
			public double dVoltDcLow;
			/// <summary>
			/// dCurrAc goes out as CURR and dCurrDc as CURR:OFFS.
			/// </summary>
			public double dCurrAc;
			public double dCurrDc;
			/// <summary>
			/// The peak fields map to CURR:PEAK (P) and CURR:PEAK:LOW (N), and they are sent in
			/// every output mode.
			/// </summary>
			public double dCurrPeakP;
			public double dCurrPeakN;
			/// <summary>
			/// This is the only whole-number setting: getLimitRange fixes its range to 0..10, and
			/// it is stored and sent with format f0.
			/// </summary>
			public int nCurrTrip;
			/// <summary>
			/// Protection levels map to VOLT:PROT:LEV (AC) and VOLT:OFFS:PROT:LEV (DC), with the
			/// plain form for Ovp and the :LOW form for Uvp.
			/// </summary>
			public double dProtOvpAc;
			public double dProtOvpDc;
			public double dProtUvpAc;
			public double dProtUvpDc;
		}
		public const int U = 0;
		public const int V = 1;
		public const int W = 2;
		/// <summary>
		/// Wiring method codes. mm.gWiringMethod holds one of them and is used directly as the
		/// index into lmt, wm and the tabs of tabLimit, so all of these must stay in the order
		/// 1P2W, 1P3W, 3P.
		/// </summary>
		public const int meth_1P2W = 0;
		public const int meth_1P3W = 1;
		public const int meth_3P = 2;

		/// <summary>
		/// Settings per wiring method, indexed by the meth_* codes. getLimitPcr can make all three
		/// slots refer to one shared object, while buttonOK replaces each slot with a new object.
		/// </summary>
		public FormSettingLimits.climit[] lmt = new FormSettingLimits.climit[3];
		/// <summary>
		/// This is the entry last sent to the instrument, assigned by setLimitPcr.
		/// </summary>
		public FormSettingLimits.climit limit = new FormSettingLimits.climit();

		/// <summary>
		/// Bounds queried from the instrument by getLimitRange. They serve both as spin-box Maximum
		/// and Minimum and as the bounds passed to utl.MinMaxDbl and MinMaxInt when registry values
		/// are read.
		/// </summary>
		public FormSettingLimits.climit limMax = new FormSettingLimits.climit();
		public FormSettingLimits.climit limMin = new FormSettingLimits.climit();
		/// <summary>
		/// The owning main form. It supplies the io link, the simulation flag, the wiring method,
		/// the output mode, the model name and the registry root used throughout.
		/// </summary>
		private FormMain mm;
		private Utils utl;
		/// <summary>
		/// Display text for labelMeth, indexed by gWiringMethod.
		/// </summary>
		private string[] wm = new string[]
		{
			"1P2W",
			"1P3W",
			"3P"
		};
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numAcVoltLimitUpp1P2W;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numAcVoltLimitLow1P2W;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown numCurrLimitPeakN1P2W;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.NumericUpDown numCurrLimitPeakP1P2W;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.NumericUpDown numAcCurrLimit1P2W;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.NumericUpDown numProtAcUVP1P2W;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.NumericUpDown numProtAcOVP1P2W;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.NumericUpDown numCurrLimitTripTime1P2W;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label labelOutMode;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label labelMeth;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label labelModel;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown numDcVoltLimitLow1P2W;
		private System.Windows.Forms.NumericUpDown numDcVoltLimitUpp1P2W;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown numDcCurrLimit1P2W;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.NumericUpDown numProtDcUVP1P2W;
		private System.Windows.Forms.NumericUpDown numProtDcOVP1P2W;
		private System.Windows.Forms.Panel panelTabBase;
		private System.Windows.Forms.TabControl tabLimit;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.NumericUpDown numDcVoltLimitLow1P3W;
		private System.Windows.Forms.NumericUpDown numAcVoltLimitLow1P3W;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.NumericUpDown numDcVoltLimitUpp1P3W;
		private System.Windows.Forms.NumericUpDown numAcVoltLimitUpp1P3W;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.NumericUpDown numCurrLimitPeakN1P3W;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.NumericUpDown numCurrLimitPeakP1P3W;
		private System.Windows.Forms.NumericUpDown numCurrLimitTripTime1P3W;
		private System.Windows.Forms.NumericUpDown numDcCurrLimit1P3W;
		private System.Windows.Forms.NumericUpDown numAcCurrLimit1P3W;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label labelDcVoltLimitLow3PV;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label labelDcVoltLimitUpp3PV;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.NumericUpDown numDcVoltLimitLow3P;
		private System.Windows.Forms.NumericUpDown numAcVoltLimitLow3P;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.NumericUpDown numDcVoltLimitUpp3P;
		private System.Windows.Forms.NumericUpDown numAcVoltLimitUpp3P;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.NumericUpDown numCurrLimitPeakN3P;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.Label labelDcCurrLimit3PA;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.NumericUpDown numCurrLimitPeakP3P;
		private System.Windows.Forms.NumericUpDown numCurrLimitTripTime3P;
		private System.Windows.Forms.NumericUpDown numDcCurrLimit3P;
		private System.Windows.Forms.NumericUpDown numAcCurrLimit3P;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.NumericUpDown numProtDcUVP1P3W;
		private System.Windows.Forms.NumericUpDown numProtAcUVP1P3W;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.NumericUpDown numProtDcOVP1P3W;
		private System.Windows.Forms.NumericUpDown numProtAcOVP1P3W;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Label labelProtDcUVP3PV;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label labelProtDcOVP3PV;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.NumericUpDown numProtDcUVP3P;
		private System.Windows.Forms.NumericUpDown numProtAcUVP3P;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.NumericUpDown numProtDcOVP3P;
		private System.Windows.Forms.NumericUpDown numProtAcOVP3P;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.Label label67;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Label label72;
		private System.Windows.Forms.Label label70;
		private System.Windows.Forms.Label label71;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.Label label76;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.Label label73;
		private System.Windows.Forms.Label label77;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.Label label79;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.Label labelDcVoltLimitLow3P;
		private System.Windows.Forms.Label labelDcVoltLimitUpp3P;
		private System.Windows.Forms.Label label83;
		private System.Windows.Forms.Label label84;
		private System.Windows.Forms.Label label90;
		private System.Windows.Forms.Label label89;
		private System.Windows.Forms.Label label88;
		private System.Windows.Forms.Label label87;
		private System.Windows.Forms.Label label86;
		private System.Windows.Forms.Label label85;
		private System.Windows.Forms.Label labelProtDcUVP3P;
		private System.Windows.Forms.Label labelProtDcOVP3P;
		private System.Windows.Forms.Label label92;
		private System.Windows.Forms.Label label91;
		private System.Windows.Forms.Label labelDcCurrLimit3P;
		private System.Windows.Forms.Label label95;
		private System.Windows.Forms.ImageList imagePlusMinus;
		/// <summary>
		/// Registry strings are written and parsed with the invariant culture, so a saved value
		/// reads back the same under any user locale.
		/// </summary>
		private CultureInfo invCulture = CultureInfo.InvariantCulture;
		/// <summary>
		/// Instrument commands are formatted with en-US so the decimal separator is a period. For
		/// example, 230.5 goes out as 230.5 even where the user's culture would write 230,5.
		/// </summary>
		private CultureInfo usCulture = new CultureInfo("en-US");

		/// <summary>
		/// Each of these arrays gathers the three per-tab controls for one setting, indexed by
		/// wiring method, so loops can treat the tabs alike. The constructor fills them.
		/// </summary>
		private NumericUpDown[] numAcVoltLimitUpp = new NumericUpDown[3];

		private NumericUpDown[] numAcVoltLimitLow = new NumericUpDown[3];

		private NumericUpDown[] numAcCurrLimit = new NumericUpDown[3];

		private NumericUpDown[] numCurrLimitPeakP = new NumericUpDown[3];

		private NumericUpDown[] numCurrLimitPeakN = new NumericUpDown[3];

		private NumericUpDown[] numCurrLimitTripTime = new NumericUpDown[3];

		private NumericUpDown[] numProtAcOVP = new NumericUpDown[3];

		private NumericUpDown[] numProtAcUVP = new NumericUpDown[3];

		private NumericUpDown[] numDcVoltLimitUpp = new NumericUpDown[3];

		private NumericUpDown[] numDcVoltLimitLow = new NumericUpDown[3];

		private NumericUpDown[] numDcCurrLimit = new NumericUpDown[3];

		private NumericUpDown[] numProtDcOVP = new NumericUpDown[3];

		private NumericUpDown[] numProtDcUVP = new NumericUpDown[3];

		private string[] AcVoltLimitUpp = new string[]
		{
			"",
			"",
			""
		};

		private string[] AcVoltLimitLow = new string[]
		{
			"",
			"",
			""
		};

		private string[] AcCurrLimit = new string[]
		{
			"",
			"",
			""
		};

		private string[] CurrLimitPeakP = new string[]
		{
			"",
			"",
			""
		};

		private string[] CurrLimitPeakN = new string[]
		{
			"",
			"",
			""
		};

		private string[] CurrLimitTripTime = new string[]
		{
			"",
			"",
			""
		};

		private string[] ProtAcOVP = new string[]
		{
			"",
			"",
			""
		};

		private string[] ProtAcUVP = new string[]
		{
			"",
			"",
			""
		};

		private string[] DcVoltLimitUpp = new string[]
		{
			"",
			"",
			""
		};

		private string[] DcVoltLimitLow = new string[]
		{
			"",
			"",
			""
		};

		private string[] DcCurrLimit = new string[]
		{
			"",
			"",
			""
		};

		private string[] ProtDcOVP = new string[]
		{
			"",
			"",
			""
		};

		private string[] ProtDcUVP = new string[]
		{
			"",
			"",
			""
		};

		/// <summary>
		/// fmMain must be a FormMain, or the cast throws InvalidCastException. InitializeComponent
		/// must run before the array filling below, because until then the control fields are null.
		/// </summary>
		public FormSettingLimits(System.Windows.Forms.Form fmMain)
		{
			this.mm = (FormMain)fmMain;
			this.utl = new Utils(this.mm);
			this.InitializeComponent();
			// Creates fresh zeroed entries so later code can write fields of lmt[i] without null
			// checks. In simulation they stay zero, because readLimitReg returns early.
			for (int i = 0; i < this.lmt.Length; i++)
			{
				this.lmt[i] = new FormSettingLimits.climit();
			}
			this.limit = new FormSettingLimits.climit();
			this.limMax = new FormSettingLimits.climit();
			this.limMin = new FormSettingLimits.climit();
			
			// The slot order matches meth_1P2W, meth_1P3W, meth_3P.
			this.numAcVoltLimitUpp[0] = this.numAcVoltLimitUpp1P2W;
			this.numAcVoltLimitUpp[1] = this.numAcVoltLimitUpp1P3W;
			this.numAcVoltLimitUpp[2] = this.numAcVoltLimitUpp3P;
			this.numAcVoltLimitLow[0] = this.numAcVoltLimitLow1P2W;
			this.numAcVoltLimitLow[1] = this.numAcVoltLimitLow1P3W;
			this.numAcVoltLimitLow[2] = this.numAcVoltLimitLow3P;
			this.numAcCurrLimit[0] = this.numAcCurrLimit1P2W;
			this.numAcCurrLimit[1] = this.numAcCurrLimit1P3W;
			this.numAcCurrLimit[2] = this.numAcCurrLimit3P;
			this.numCurrLimitPeakP[0] = this.numCurrLimitPeakP1P2W;
			this.numCurrLimitPeakP[1] = this.numCurrLimitPeakP1P3W;
			this.numCurrLimitPeakP[2] = this.numCurrLimitPeakP3P;
			this.numCurrLimitPeakN[0] = this.numCurrLimitPeakN1P2W;
			this.numCurrLimitPeakN[1] = this.numCurrLimitPeakN1P3W;
			this.numCurrLimitPeakN[2] = this.numCurrLimitPeakN3P;
			this.numCurrLimitTripTime[0] = this.numCurrLimitTripTime1P2W;
			this.numCurrLimitTripTime[1] = this.numCurrLimitTripTime1P3W;
			this.numCurrLimitTripTime[2] = this.numCurrLimitTripTime3P;
			this.numProtAcOVP[0] = this.numProtAcOVP1P2W;
			this.numProtAcOVP[1] = this.numProtAcOVP1P3W;
			this.numProtAcOVP[2] = this.numProtAcOVP3P;
			this.numProtAcUVP[0] = this.numProtAcUVP1P2W;
			this.numProtAcUVP[1] = this.numProtAcUVP1P3W;
			this.numProtAcUVP[2] = this.numProtAcUVP3P;
			this.numDcVoltLimitUpp[0] = this.numDcVoltLimitUpp1P2W;
			this.numDcVoltLimitUpp[1] = this.numDcVoltLimitUpp1P3W;
			this.numDcVoltLimitUpp[2] = this.numDcVoltLimitUpp3P;
			this.numDcVoltLimitLow[0] = this.numDcVoltLimitLow1P2W;
			this.numDcVoltLimitLow[1] = this.numDcVoltLimitLow1P3W;
			this.numDcVoltLimitLow[2] = this.numDcVoltLimitLow3P;
			this.numDcCurrLimit[0] = this.numDcCurrLimit1P2W;
			this.numDcCurrLimit[1] = this.numDcCurrLimit1P3W;
			this.numDcCurrLimit[2] = this.numDcCurrLimit3P;
			this.numProtDcOVP[0] = this.numProtDcOVP1P2W;
			this.numProtDcOVP[1] = this.numProtDcOVP1P3W;
			this.numProtDcOVP[2] = this.numProtDcOVP3P;
			this.numProtDcUVP[0] = this.numProtDcUVP1P2W;
			this.numProtDcUVP[1] = this.numProtDcUVP1P3W;
			this.numProtDcUVP[2] = this.numProtDcUVP3P;
			// The 3P tab hides every DC control along with its labels. The hidden boxes still take
			// part in all loops, so their values are still loaded, read back and saved.
			this.numDcVoltLimitUpp3P.Visible = false;
			this.labelDcVoltLimitUpp3P.Visible = false;
			this.labelDcVoltLimitUpp3PV.Visible = false;
			this.numDcVoltLimitLow3P.Visible = false;
			this.labelDcVoltLimitLow3P.Visible = false;
			this.labelDcVoltLimitLow3PV.Visible = false;
			this.numDcCurrLimit3P.Visible = false;
			this.labelDcCurrLimit3P.Visible = false;
			this.labelDcCurrLimit3PA.Visible = false;
			this.numProtDcOVP3P.Visible = false;
			this.labelProtDcOVP3P.Visible = false;
			this.labelProtDcOVP3PV.Visible = false;
			this.numProtDcUVP3P.Visible = false;
			this.labelProtDcUVP3P.Visible = false;
			this.labelProtDcUVP3PV.Visible = false;
		}

		/// <summary>
		/// Order matters here: initNumBox sets each box's range before loadLimitValue assigns
		/// values, and readLimitReg fills lmt in between. A wiring method code outside 0..2 makes
		/// the wm lookup throw.
		/// </summary>
		private void FormSettingLimits_Load(object sender, System.EventArgs e)
		{
			this.initNumBox();
			this.labelModel.Text = this.mm.pcrName;
			this.labelMeth.Text = this.wm[this.mm.gWiringMethod];
			this.labelOutMode.Text = this.mm.outMode;
			// Opens on the tab of the active wiring method.
			this.tabLimit.SelectedIndex = this.mm.gWiringMethod;
			this.readLimitReg();
			this.loadLimitValue();
		}
		/// <summary>
		/// Reads every tab, not only the active one, into new climit objects, which ends any
		/// sharing left by getLimitPcr. It then saves all three to the registry and sends only the
		/// active method's entry to the instrument. The button's DialogResult closes the dialog
		/// after this handler returns.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i <= 2; i++)
			{
				this.lmt[i] = new FormSettingLimits.climit();
				this.lmt[i].dVoltAcUpp = (double)this.numAcVoltLimitUpp[i].Value;
				this.lmt[i].dVoltAcLow = (double)this.numAcVoltLimitLow[i].Value;
				this.lmt[i].dVoltDcUpp = (double)this.numDcVoltLimitUpp[i].Value;
				this.lmt[i].dVoltDcLow = (double)this.numDcVoltLimitLow[i].Value;
				this.lmt[i].dProtOvpAc = (double)this.numProtAcOVP[i].Value;
				this.lmt[i].dProtUvpAc = (double)this.numProtAcUVP[i].Value;
				this.lmt[i].dProtOvpDc = (double)this.numProtDcOVP[i].Value;
				this.lmt[i].dProtUvpDc = (double)this.numProtDcUVP[i].Value;
				this.lmt[i].dCurrAc = (double)this.numAcCurrLimit[i].Value;
				this.lmt[i].dCurrDc = (double)this.numDcCurrLimit[i].Value;
				this.lmt[i].dCurrPeakP = (double)this.numCurrLimitPeakP[i].Value;
				this.lmt[i].dCurrPeakN = (double)this.numCurrLimitPeakN[i].Value;
				// The decimal-to-int cast drops any fraction toward zero, so 3.9 would become 3.
				this.lmt[i].nCurrTrip = (int)this.numCurrLimitTripTime[i].Value;
			}
			this.writeLimitReg();
			this.setLimitPcr();
		}

		/// <summary>
		/// In simulation, the design-time ranges set in InitializeComponent stay in place.
		/// Otherwise, each setting's range comes from the instrument and is applied to the same box
		/// on all three tabs. When a new Maximum is below a box's current Value, NumericUpDown
		/// lowers Value to that Maximum.
		/// </summary>
		private void initNumBox()
		{
			if (this.mm.bSimulation)
			{
				return;
			}
			this.getLimitRange();
			for (int i = 0; i < 3; i++)
			{
				this.numAcVoltLimitUpp[i].Maximum = (decimal)this.limMax.dVoltAcUpp;
				this.numAcVoltLimitUpp[i].Minimum = (decimal)this.limMin.dVoltAcUpp;
				this.numAcVoltLimitLow[i].Maximum = (decimal)this.limMax.dVoltAcLow;
				this.numAcVoltLimitLow[i].Minimum = (decimal)this.limMin.dVoltAcLow;
				this.numDcVoltLimitUpp[i].Maximum = (decimal)this.limMax.dVoltDcUpp;
				this.numDcVoltLimitUpp[i].Minimum = (decimal)this.limMin.dVoltDcUpp;
				this.numDcVoltLimitLow[i].Maximum = (decimal)this.limMax.dVoltDcLow;
				this.numDcVoltLimitLow[i].Minimum = (decimal)this.limMin.dVoltDcLow;
				this.numAcCurrLimit[i].Maximum = (decimal)this.limMax.dCurrAc;
				this.numAcCurrLimit[i].Minimum = (decimal)this.limMin.dCurrAc;
				this.numDcCurrLimit[i].Maximum = (decimal)this.limMax.dCurrDc;
				this.numDcCurrLimit[i].Minimum = (decimal)this.limMin.dCurrDc;
				this.numCurrLimitPeakP[i].Maximum = (decimal)this.limMax.dCurrPeakP;
				this.numCurrLimitPeakP[i].Minimum = (decimal)this.limMin.dCurrPeakP;
				this.numCurrLimitPeakN[i].Maximum = (decimal)this.limMax.dCurrPeakN;
				this.numCurrLimitPeakN[i].Minimum = (decimal)this.limMin.dCurrPeakN;
				// The trip time bounds are the fixed 0 and 10 from getLimitRange, not instrument
				// answers.
				this.numCurrLimitTripTime[i].Maximum = (decimal)this.limMax.nCurrTrip;
				this.numCurrLimitTripTime[i].Minimum = (decimal)this.limMin.nCurrTrip;
				this.numProtAcOVP[i].Maximum = (decimal)this.limMax.dProtOvpAc;
				this.numProtAcOVP[i].Minimum = (decimal)this.limMin.dProtOvpAc;
				this.numProtAcUVP[i].Maximum = (decimal)this.limMax.dProtUvpAc;
				this.numProtAcUVP[i].Minimum = (decimal)this.limMin.dProtUvpAc;
				this.numProtDcOVP[i].Maximum = (decimal)this.limMax.dProtOvpDc;
				this.numProtDcOVP[i].Minimum = (decimal)this.limMin.dProtOvpDc;
				this.numProtDcUVP[i].Maximum = (decimal)this.limMax.dProtUvpDc;
				this.numProtDcUVP[i].Minimum = (decimal)this.limMin.dProtUvpDc;
			}
		}
		/// <summary>
		/// Queries MAX and MIN for each setting and stores them in limMax and limMin. During load
		/// it runs twice, once from initNumBox and once from readLimitReg, so the instrument is
		/// queried twice each time the dialog opens. mm.io.err is called after each of the three
		/// groups: voltage limits, current limits and protection levels.
		/// </summary>
		public void getLimitRange()
		{
			if (this.mm.bSimulation)
			{
				return;
			}
			this.limMax.dVoltAcUpp = this.mm.io.dWrPcr("VOLT:LIM:UPP? MAX");
			this.limMin.dVoltAcUpp = this.mm.io.dWrPcr("VOLT:LIM:UPP? MIN");
			this.limMax.dVoltAcLow = this.mm.io.dWrPcr("VOLT:LIM:LOW? MAX");
			this.limMin.dVoltAcLow = this.mm.io.dWrPcr("VOLT:LIM:LOW? MIN");
			this.limMax.dVoltDcUpp = this.mm.io.dWrPcr("VOLT:OFFS:LIM:UPP? MAX");
			this.limMin.dVoltDcUpp = this.mm.io.dWrPcr("VOLT:OFFS:LIM:UPP? MIN");
			this.limMax.dVoltDcLow = this.mm.io.dWrPcr("VOLT:OFFS:LIM:LOW? MAX");
			this.limMin.dVoltDcLow = this.mm.io.dWrPcr("VOLT:OFFS:LIM:LOW? MIN");
			this.mm.io.err();
			// Current queries pass a second argument to dWrPcr that is the opposite word to the
			// query's own MAX or MIN; voltage queries pass none.
			this.limMax.dCurrAc = this.mm.io.dWrPcr("CURR? MAX", "min");
			this.limMin.dCurrAc = this.mm.io.dWrPcr("CURR? MIN", "max");
			this.limMax.dCurrDc = this.mm.io.dWrPcr("CURR:OFFS? MAX", "min");
			this.limMin.dCurrDc = this.mm.io.dWrPcr("CURR:OFFS? MIN", "max");
			this.limMax.dCurrPeakP = this.mm.io.dWrPcr("CURR:PEAK:UPP? MAX", "min");
			this.limMin.dCurrPeakP = this.mm.io.dWrPcr("CURR:PEAK:UPP? MIN", "max");
			this.limMax.dCurrPeakN = this.mm.io.dWrPcr("CURR:PEAK:LOW? MAX", "min");
			this.limMin.dCurrPeakN = this.mm.io.dWrPcr("CURR:PEAK:LOW? MIN", "max");
			// The trip time range is set here in code rather than queried.
			this.limMax.nCurrTrip = 10;
			this.limMin.nCurrTrip = 0;
			this.mm.io.err();
			this.limMax.dProtOvpAc = this.mm.io.dWrPcr("VOLT:PROT:LEV:UPP? MAX");
			this.limMin.dProtOvpAc = this.mm.io.dWrPcr("VOLT:PROT:LEV:UPP? MIN");
			this.limMax.dProtUvpAc = this.mm.io.dWrPcr("VOLT:PROT:LEV:LOW? MAX");
			this.limMin.dProtUvpAc = this.mm.io.dWrPcr("VOLT:PROT:LEV:LOW? MIN");
			this.limMax.dProtOvpDc = this.mm.io.dWrPcr("VOLT:OFFS:PROT:LEV:UPP? MAX");
			this.limMin.dProtOvpDc = this.mm.io.dWrPcr("VOLT:OFFS:PROT:LEV:UPP? MIN");
			this.limMax.dProtUvpDc = this.mm.io.dWrPcr("VOLT:OFFS:PROT:LEV:LOW? MAX");
			this.limMin.dProtUvpDc = this.mm.io.dWrPcr("VOLT:OFFS:PROT:LEV:LOW? MIN");
			this.mm.io.err();
		}
		/// <summary>
		/// Reads the instrument's present settings into the active method's entry only, then makes
		/// the other two slots refer to that same object. Right after this call, all three tabs
		/// therefore show identical values, and a change made through any slot appears in all three
		/// until buttonOK replaces them. readLimitReg uses it as the fallback when the registry
		/// cannot supply a full set.
		/// </summary>
		public void getLimitPcr()
		{
			if (this.mm.bSimulation)
			{
				return;
			}
			int gWiringMethod = this.mm.gWiringMethod;
			this.lmt[gWiringMethod].dVoltAcUpp = this.mm.io.dWrPcr("VOLT:LIM?");
			this.lmt[gWiringMethod].dVoltAcLow = this.mm.io.dWrPcr("VOLT:LIM:LOW?");
			this.lmt[gWiringMethod].dVoltDcUpp = this.mm.io.dWrPcr("VOLT:OFFS:LIM?");
			this.lmt[gWiringMethod].dVoltDcLow = this.mm.io.dWrPcr("VOLT:OFFS:LIM:LOW?");
			this.lmt[gWiringMethod].dCurrAc = this.mm.io.dWrPcr("CURR?", "min");
			this.lmt[gWiringMethod].dCurrDc = this.mm.io.dWrPcr("CURR:OFFS?", "min");
			this.lmt[gWiringMethod].dCurrPeakP = this.mm.io.dWrPcr("CURR:PEAK?", "min");
			this.lmt[gWiringMethod].dCurrPeakN = this.mm.io.dWrPcr("CURR:PEAK:LOW?", "min");
			// Trip time is read through iWrPcr to fill the int field; every other setting goes
			// through dWrPcr as a double.
			this.lmt[gWiringMethod].nCurrTrip = this.mm.io.iWrPcr("CURR:PROT:TRIP:TIME?");
			this.lmt[gWiringMethod].dProtOvpAc = this.mm.io.dWrPcr("VOLT:PROT:LEV?");
			this.lmt[gWiringMethod].dProtOvpDc = this.mm.io.dWrPcr("VOLT:OFFS:PROT:LEV?");
			this.lmt[gWiringMethod].dProtUvpAc = this.mm.io.dWrPcr("VOLT:PROT:LEV:LOW?");
			this.lmt[gWiringMethod].dProtUvpDc = this.mm.io.dWrPcr("VOLT:OFFS:PROT:LEV:LOW?");
			this.mm.io.err();
			// For example, with gWiringMethod 1 (1P3W), lmt[0] and lmt[2] become the same
			// reference as lmt[1].
			if (gWiringMethod == meth_1P2W)
			{
				this.lmt[1] = this.lmt[0];
				this.lmt[2] = this.lmt[0];
			}
			if (gWiringMethod == meth_1P3W)
			{
				this.lmt[0] = this.lmt[1];
				this.lmt[2] = this.lmt[1];
			}
			if (gWiringMethod == meth_3P)
			{
				this.lmt[0] = this.lmt[2];
				this.lmt[1] = this.lmt[2];
			}
		}
		/// <summary>
		/// Sends only the active method's entry, choosing the settings by mm.outMode. Volts go out
		/// with one decimal and currents with two; for example, dCurrDc 5.5 gives "CURR:OFFS 5.50".
		/// After the mode blocks, limit is pointed at the same object as lmt[gWiringMethod], so
		/// later edits to either are seen through both.
		/// </summary>
		public void setLimitPcr()
		{
			if (this.mm.bSimulation)
			{
				return;
			}
			int gWiringMethod = this.mm.gWiringMethod;
			// The string comparisons are exact and case-sensitive. An outMode other than "AC",
			// "ACDC" or "DC" skips all three blocks, leaving only the err call and the limit
			// assignment.
			if (this.mm.outMode == "AC")
			{
				this.mm.io.wtPcr("VOLT:LIM " + this.lmt[gWiringMethod].dVoltAcUpp.ToString("f1", this.usCulture));
				this.mm.io.wtPcr("VOLT:LIM:LOW " + this.lmt[gWiringMethod].dVoltAcLow.ToString("f1", this.usCulture));
				this.mm.io.wtPcr("CURR " + this.lmt[gWiringMethod].dCurrAc.ToString("f2", this.usCulture));
				this.mm.io.wtPcr("CURR:PEAK " + this.lmt[gWiringMethod].dCurrPeakP.ToString("f2", this.usCulture));
				this.mm.io.wtPcr("CURR:PEAK:LOW " + this.lmt[gWiringMethod].dCurrPeakN.ToString("f2", this.usCulture));
				// For an int, format f0 gives the plain whole number; for example, 3 becomes "3".
				this.mm.io.wtPcr("CURR:PROT:TRIP:TIME " + this.lmt[gWiringMethod].nCurrTrip.ToString("f0", this.usCulture));
				this.mm.io.wtPcr("VOLT:PROT:LEV " + this.lmt[gWiringMethod].dProtOvpAc.ToString("f1", this.usCulture));
				this.mm.io.wtPcr("VOLT:PROT:LEV:LOW " + this.lmt[gWiringMethod].dProtUvpAc.ToString("f1", this.usCulture));
			}
			// ACDC sends both voltage windows but only the DC current limit and the DC protection
			// levels. dCurrAc and the AC protection levels are not sent in this mode.
			if (this.mm.outMode == "ACDC")
			{
				this.mm.io.wtPcr("VOLT:LIM " + this.lmt[gWiringMethod].dVoltAcUpp.ToString("f1", this.usCulture));
				this.mm.io.wtPcr("VOLT:LIM:LOW " + this.lmt[gWiringMethod].dVoltAcLow.ToString("f1", this.usCulture));
				this.mm.io.wtPcr("VOLT:OFFS:LIM " + this.lmt[gWiringMethod].dVoltDcUpp.ToString("f1", this.usCulture));
				this.mm.io.wtPcr("VOLT:OFFS:LIM:LOW " + this.lmt[gWiringMethod].dVoltDcLow.ToString("f1", this.usCulture));
				this.mm.io.wtPcr("CURR:OFFS " + this.lmt[gWiringMethod].dCurrDc.ToString("f2", this.usCulture));
				this.mm.io.wtPcr("CURR:PEAK " + this.lmt[gWiringMethod].dCurrPeakP.ToString("f2", this.usCulture));
				this.mm.io.wtPcr("CURR:PEAK:LOW " + this.lmt[gWiringMethod].dCurrPeakN.ToString("f2", this.usCulture));
				this.mm.io.wtPcr("CURR:PROT:TRIP:TIME " + this.lmt[gWiringMethod].nCurrTrip.ToString("f0", this.usCulture));
				this.mm.io.wtPcr("VOLT:OFFS:PROT:LEV " + this.lmt[gWiringMethod].dProtOvpDc.ToString("f1", this.usCulture));
				this.mm.io.wtPcr("VOLT:OFFS:PROT:LEV:LOW " + this.lmt[gWiringMethod].dProtUvpDc.ToString("f1", this.usCulture));
			}
			// DC sends only the offset (DC) forms of the voltage, current and protection settings,
			// together with the peak currents and trip time.
			if (this.mm.outMode == "DC")
			{
				this.mm.io.wtPcr("VOLT:OFFS:LIM " + this.lmt[gWiringMethod].dVoltDcUpp.ToString("f1", this.usCulture));
				this.mm.io.wtPcr("VOLT:OFFS:LIM:LOW " + this.lmt[gWiringMethod].dVoltDcLow.ToString("f1", this.usCulture));
				this.mm.io.wtPcr("CURR:OFFS " + this.lmt[gWiringMethod].dCurrDc.ToString("f2", this.usCulture));
				this.mm.io.wtPcr("CURR:PEAK " + this.lmt[gWiringMethod].dCurrPeakP.ToString("f2", this.usCulture));
				this.mm.io.wtPcr("CURR:PEAK:LOW " + this.lmt[gWiringMethod].dCurrPeakN.ToString("f2", this.usCulture));
				this.mm.io.wtPcr("CURR:PROT:TRIP:TIME " + this.lmt[gWiringMethod].nCurrTrip.ToString("f0", this.usCulture));
				this.mm.io.wtPcr("VOLT:OFFS:PROT:LEV " + this.lmt[gWiringMethod].dProtOvpDc.ToString("f1", this.usCulture));
				this.mm.io.wtPcr("VOLT:OFFS:PROT:LEV:LOW " + this.lmt[gWiringMethod].dProtUvpDc.ToString("f1", this.usCulture));
			}
			this.mm.io.err();
			this.limit = this.lmt[gWiringMethod];
		}
		/// <summary>
		/// Loads all three entries from HKEY_CURRENT_USER under mm.g_sRegKey, in Limits\_1P2W,
		/// _1P3W and _3P. Each value is passed with the instrument's bounds to utl.MinMaxDbl or
		/// MinMaxInt, so getLimitRange runs first to make limMin and limMax current. In simulation
		/// it does nothing, leaving lmt at the zeros set by the constructor.
		/// </summary>
		public void readLimitReg()
		{
			string[] keyPaths = new string[3];
			Microsoft.Win32.RegistryKey[] keys = new Microsoft.Win32.RegistryKey[3];
			if (this.mm.bSimulation)
			{
				return;
			}
			this.getLimitRange();
			keyPaths[0] = this.mm.g_sRegKey + "\\Limits\\_1P2W";
			keyPaths[1] = this.mm.g_sRegKey + "\\Limits\\_1P3W";
			keyPaths[2] = this.mm.g_sRegKey + "\\Limits\\_3P";
			try
			{
				for (int i = 0; i <= 2; i++)
				{
					keys[i] = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPaths[i]);
					if (keys[i] == null)
					{
						// A missing key for any method abandons the registry for all of them.
						// getLimitPcr overwrites the active slot and makes every slot share it, so
						// entries already read from earlier keys are discarded. For example, if
						// _1P2W exists but _1P3W does not, the loop reads i=0, then falls back at
						// i=1 and stops.
						this.getLimitPcr();
						break;
					}
					// GetValue returns null for an absent value name, and double.Parse then
					// throws. Non-numeric text also throws, and so does a value stored as
					// something other than a string, through the cast. All of these land in the
					// catch below, which also falls back to getLimitPcr.
					double dVoltAcUpp = double.Parse((string)keys[i].GetValue("AcVoltLimitUpp"), this.invCulture);
					double dVoltAcLow = double.Parse((string)keys[i].GetValue("AcVoltLimitLow"), this.invCulture);
					double dCurrAc = double.Parse((string)keys[i].GetValue("AcCurrLimit"), this.invCulture);
					double dCurrPeakP = double.Parse((string)keys[i].GetValue("CurrLimitPeakP"), this.invCulture);
					double dCurrPeakN = double.Parse((string)keys[i].GetValue("CurrLimitPeakN"), this.invCulture);
					// Trip time was saved with format f0, so it parses as an int; text with a
					// decimal point, such as "3.0", would throw here.
					int nCurrTrip = int.Parse((string)keys[i].GetValue("CurrLimitTripTime"), this.invCulture);
					double dProtOvpAc = double.Parse((string)keys[i].GetValue("ProtAcOVP"), this.invCulture);
					double dProtUvpAc = double.Parse((string)keys[i].GetValue("ProtAcUVP"), this.invCulture);
					double dVoltDcUpp = double.Parse((string)keys[i].GetValue("DcVoltLimitUpp"), this.invCulture);
					double dVoltDcLow = double.Parse((string)keys[i].GetValue("DcVoltLimitLow"), this.invCulture);
					double dCurrDc = double.Parse((string)keys[i].GetValue("DcCurrLimit"), this.invCulture);
					double dProtOvpDc = double.Parse((string)keys[i].GetValue("ProtDcOVP"), this.invCulture);
					double dProtUvpDc = double.Parse((string)keys[i].GetValue("ProtDcUVP"), this.invCulture);
					// Every value is parsed into locals before any field is stored, so a failing
					// value leaves this slot's fields untouched until the fallback replaces all
					// slots.
					this.lmt[i].dVoltAcUpp = this.utl.MinMaxDbl(dVoltAcUpp, this.limMin.dVoltAcUpp, this.limMax.dVoltAcUpp);
					this.lmt[i].dVoltAcLow = this.utl.MinMaxDbl(dVoltAcLow, this.limMin.dVoltAcLow, this.limMax.dVoltAcLow);
					this.lmt[i].dCurrAc = this.utl.MinMaxDbl(dCurrAc, this.limMin.dCurrAc, this.limMax.dCurrAc);
					this.lmt[i].dCurrPeakP = this.utl.MinMaxDbl(dCurrPeakP, this.limMin.dCurrPeakP, this.limMax.dCurrPeakP);
					this.lmt[i].dCurrPeakN = this.utl.MinMaxDbl(dCurrPeakN, this.limMin.dCurrPeakN, this.limMax.dCurrPeakN);
					this.lmt[i].nCurrTrip = this.utl.MinMaxInt(nCurrTrip, this.limMin.nCurrTrip, this.limMax.nCurrTrip);
					this.lmt[i].dProtOvpAc = this.utl.MinMaxDbl(dProtOvpAc, this.limMin.dProtOvpAc, this.limMax.dProtOvpAc);
					this.lmt[i].dProtUvpAc = this.utl.MinMaxDbl(dProtUvpAc, this.limMin.dProtUvpAc, this.limMax.dProtUvpAc);
					this.lmt[i].dVoltDcUpp = this.utl.MinMaxDbl(dVoltDcUpp, this.limMin.dVoltDcUpp, this.limMax.dVoltDcUpp);
					this.lmt[i].dVoltDcLow = this.utl.MinMaxDbl(dVoltDcLow, this.limMin.dVoltDcLow, this.limMax.dVoltDcLow);
					this.lmt[i].dCurrDc = this.utl.MinMaxDbl(dCurrDc, this.limMin.dCurrDc, this.limMax.dCurrDc);
					this.lmt[i].dProtOvpDc = this.utl.MinMaxDbl(dProtOvpDc, this.limMin.dProtOvpDc, this.limMax.dProtOvpDc);
					this.lmt[i].dProtUvpDc = this.utl.MinMaxDbl(dProtUvpDc, this.limMin.dProtUvpDc, this.limMax.dProtUvpDc);
					keys[i].Close();
				}
			}
			catch
			{
				this.getLimitPcr();
			}
		}
		/// <summary>
		/// Saves all three entries under the same keys that readLimitReg uses, creating any key
		/// that is missing. Values are stored as invariant-culture strings, with f1 for volts, f2
		/// for currents and f0 for trip time; for example, 230 becomes "230.0" and 5.5 becomes
		/// "5.50". It runs even in simulation, and the empty catch ignores write errors.
		/// </summary>
		public void writeLimitReg()
		{
			string[] keyPaths = new string[3];
			Microsoft.Win32.RegistryKey[] keys = new Microsoft.Win32.RegistryKey[3];
			keyPaths[0] = this.mm.g_sRegKey + "\\Limits\\_1P2W";
			keyPaths[1] = this.mm.g_sRegKey + "\\Limits\\_1P3W";
			keyPaths[2] = this.mm.g_sRegKey + "\\Limits\\_3P";
			try
			{
				for (int i = 0; i <= 2; i++)
				{
					keys[i] = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyPaths[i]);
					// These value names must match the ones readLimitReg reads. Renaming one side
					// alone makes every later load fall back to the instrument.
					keys[i].SetValue("AcVoltLimitUpp", this.lmt[i].dVoltAcUpp.ToString("f1", this.invCulture));
					keys[i].SetValue("AcVoltLimitLow", this.lmt[i].dVoltAcLow.ToString("f1", this.invCulture));
					keys[i].SetValue("AcCurrLimit", this.lmt[i].dCurrAc.ToString("f2", this.invCulture));
					keys[i].SetValue("CurrLimitPeakP", this.lmt[i].dCurrPeakP.ToString("f2", this.invCulture));
					keys[i].SetValue("CurrLimitPeakN", this.lmt[i].dCurrPeakN.ToString("f2", this.invCulture));
					keys[i].SetValue("CurrLimitTripTime", this.lmt[i].nCurrTrip.ToString("f0", this.invCulture));
					keys[i].SetValue("ProtAcOVP", this.lmt[i].dProtOvpAc.ToString("f1", this.invCulture));
					keys[i].SetValue("ProtAcUVP", this.lmt[i].dProtUvpAc.ToString("f1", this.invCulture));
					keys[i].SetValue("DcVoltLimitUpp", this.lmt[i].dVoltDcUpp.ToString("f1", this.invCulture));
					keys[i].SetValue("DcVoltLimitLow", this.lmt[i].dVoltDcLow.ToString("f1", this.invCulture));
					keys[i].SetValue("DcCurrLimit", this.lmt[i].dCurrDc.ToString("f2", this.invCulture));
					keys[i].SetValue("ProtDcOVP", this.lmt[i].dProtOvpDc.ToString("f1", this.invCulture));
					keys[i].SetValue("ProtDcUVP", this.lmt[i].dProtUvpDc.ToString("f1", this.invCulture));
				}
			}
			catch
			{
			}
			finally
			{
				// Closes the three keys opened in the loop above.
				keys[0].Close();
				keys[1].Close();
				keys[2].Close();
			}
		}
		/// <summary>
		/// Copies lmt into the boxes of all three tabs. Each double is formatted with f1 or f2 in
		/// the current culture and parsed back with that same culture, so the separator agrees. For
		/// example, 12.3456 becomes "12.35" (or "12,35") and then 12.35m, matching the boxes'
		/// DecimalPlaces. A value outside a box's Minimum..Maximum makes NumericUpDown throw
		/// ArgumentOutOfRangeException. The catch then ends the whole loop, so that box and every
		/// box after it in loop order keep their previous values.
		/// </summary>
		private void loadLimitValue()
		{
			CultureInfo currentCulture = CultureInfo.CurrentCulture;
			try
			{
				for (int i = 0; i < 3; i++)
				{
					// The first of two assignments that each box on this and the following lines
					// receives from the same field; the result is the same either way.
					this.numAcVoltLimitUpp[i].Value = decimal.Parse(this.lmt[i].dVoltAcUpp.ToString("f1"), currentCulture);
					this.numDcVoltLimitUpp[i].Value = decimal.Parse(this.lmt[i].dVoltDcUpp.ToString("f1"), currentCulture);
					this.numAcVoltLimitUpp[i].Value = decimal.Parse(this.lmt[i].dVoltAcUpp.ToString("f1"), currentCulture);
					this.numAcVoltLimitLow[i].Value = decimal.Parse(this.lmt[i].dVoltAcLow.ToString("f1"), currentCulture);
					this.numDcVoltLimitUpp[i].Value = decimal.Parse(this.lmt[i].dVoltDcUpp.ToString("f1"), currentCulture);
					this.numDcVoltLimitLow[i].Value = decimal.Parse(this.lmt[i].dVoltDcLow.ToString("f1"), currentCulture);
					this.numProtAcOVP[i].Value = decimal.Parse(this.lmt[i].dProtOvpAc.ToString("f1"), currentCulture);
					this.numProtAcUVP[i].Value = decimal.Parse(this.lmt[i].dProtUvpAc.ToString("f1"), currentCulture);
					this.numProtDcOVP[i].Value = decimal.Parse(this.lmt[i].dProtOvpDc.ToString("f1"), currentCulture);
					this.numProtDcUVP[i].Value = decimal.Parse(this.lmt[i].dProtUvpDc.ToString("f1"), currentCulture);

					// Current values are rounded to two places to match the current boxes'
					// DecimalPlaces of 2.
					this.numAcCurrLimit[i].Value = decimal.Parse(this.lmt[i].dCurrAc.ToString("f2"), currentCulture);
					this.numDcCurrLimit[i].Value = decimal.Parse(this.lmt[i].dCurrDc.ToString("f2"), currentCulture);
					this.numCurrLimitPeakP[i].Value = decimal.Parse(this.lmt[i].dCurrPeakP.ToString("f2"), currentCulture);
					this.numCurrLimitPeakN[i].Value = decimal.Parse(this.lmt[i].dCurrPeakN.ToString("f2"), currentCulture);
					this.numCurrLimitTripTime[i].Value = decimal.Parse(this.lmt[i].nCurrTrip.ToString("f0"), currentCulture);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Releases the components container, which holds imagePlusMinus, before the base form
		/// disposes its child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the three tabs, one per wiring method, each with three group boxes of spin boxes
		/// and labels, and loads text and layout from the form's resources. The Maximum and Minimum
		/// set here are only starting ranges; initNumBox replaces them with instrument values
		/// unless in simulation. It also wires buttonOK's Click to buttonOK_Click and the form's
		/// Load event to FormSettingLimits_Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettingLimits));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label72 = new System.Windows.Forms.Label();
			this.label70 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label71 = new System.Windows.Forms.Label();
			this.label69 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.numDcVoltLimitLow1P2W = new System.Windows.Forms.NumericUpDown();
			this.numAcVoltLimitLow1P2W = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.numDcVoltLimitUpp1P2W = new System.Windows.Forms.NumericUpDown();
			this.numAcVoltLimitUpp1P2W = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label68 = new System.Windows.Forms.Label();
			this.label67 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.numCurrLimitPeakN1P2W = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.imagePlusMinus = new System.Windows.Forms.ImageList(this.components);
			this.label27 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.numCurrLimitPeakP1P2W = new System.Windows.Forms.NumericUpDown();
			this.numCurrLimitTripTime1P2W = new System.Windows.Forms.NumericUpDown();
			this.numDcCurrLimit1P2W = new System.Windows.Forms.NumericUpDown();
			this.numAcCurrLimit1P2W = new System.Windows.Forms.NumericUpDown();
			this.label14 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label76 = new System.Windows.Forms.Label();
			this.label74 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label75 = new System.Windows.Forms.Label();
			this.label73 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.numProtDcUVP1P2W = new System.Windows.Forms.NumericUpDown();
			this.numProtAcUVP1P2W = new System.Windows.Forms.NumericUpDown();
			this.label23 = new System.Windows.Forms.Label();
			this.numProtDcOVP1P2W = new System.Windows.Forms.NumericUpDown();
			this.numProtAcOVP1P2W = new System.Windows.Forms.NumericUpDown();
			this.label24 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelOutMode = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.labelMeth = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.labelModel = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.panelTabBase = new System.Windows.Forms.Panel();
			this.tabLimit = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label77 = new System.Windows.Forms.Label();
			this.label78 = new System.Windows.Forms.Label();
			this.label79 = new System.Windows.Forms.Label();
			this.label80 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.numDcVoltLimitLow1P3W = new System.Windows.Forms.NumericUpDown();
			this.numAcVoltLimitLow1P3W = new System.Windows.Forms.NumericUpDown();
			this.label25 = new System.Windows.Forms.Label();
			this.numDcVoltLimitUpp1P3W = new System.Windows.Forms.NumericUpDown();
			this.numAcVoltLimitUpp1P3W = new System.Windows.Forms.NumericUpDown();
			this.label26 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label37 = new System.Windows.Forms.Label();
			this.label90 = new System.Windows.Forms.Label();
			this.numCurrLimitPeakN1P3W = new System.Windows.Forms.NumericUpDown();
			this.label38 = new System.Windows.Forms.Label();
			this.label89 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.numCurrLimitPeakP1P3W = new System.Windows.Forms.NumericUpDown();
			this.numCurrLimitTripTime1P3W = new System.Windows.Forms.NumericUpDown();
			this.numDcCurrLimit1P3W = new System.Windows.Forms.NumericUpDown();
			this.numAcCurrLimit1P3W = new System.Windows.Forms.NumericUpDown();
			this.label44 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label88 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label87 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label86 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.label85 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.numProtDcUVP1P3W = new System.Windows.Forms.NumericUpDown();
			this.numProtAcUVP1P3W = new System.Windows.Forms.NumericUpDown();
			this.label35 = new System.Windows.Forms.Label();
			this.numProtDcOVP1P3W = new System.Windows.Forms.NumericUpDown();
			this.numProtAcOVP1P3W = new System.Windows.Forms.NumericUpDown();
			this.label36 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.labelDcVoltLimitLow3P = new System.Windows.Forms.Label();
			this.labelDcVoltLimitUpp3P = new System.Windows.Forms.Label();
			this.label83 = new System.Windows.Forms.Label();
			this.label84 = new System.Windows.Forms.Label();
			this.labelDcVoltLimitLow3PV = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.labelDcVoltLimitUpp3PV = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.numDcVoltLimitLow3P = new System.Windows.Forms.NumericUpDown();
			this.numAcVoltLimitLow3P = new System.Windows.Forms.NumericUpDown();
			this.label50 = new System.Windows.Forms.Label();
			this.numDcVoltLimitUpp3P = new System.Windows.Forms.NumericUpDown();
			this.numAcVoltLimitUpp3P = new System.Windows.Forms.NumericUpDown();
			this.label51 = new System.Windows.Forms.Label();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.labelProtDcUVP3P = new System.Windows.Forms.Label();
			this.labelProtDcUVP3PV = new System.Windows.Forms.Label();
			this.labelProtDcOVP3P = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.label92 = new System.Windows.Forms.Label();
			this.labelProtDcOVP3PV = new System.Windows.Forms.Label();
			this.label91 = new System.Windows.Forms.Label();
			this.label55 = new System.Windows.Forms.Label();
			this.numProtDcUVP3P = new System.Windows.Forms.NumericUpDown();
			this.numProtAcUVP3P = new System.Windows.Forms.NumericUpDown();
			this.label56 = new System.Windows.Forms.Label();
			this.numProtDcOVP3P = new System.Windows.Forms.NumericUpDown();
			this.numProtAcOVP3P = new System.Windows.Forms.NumericUpDown();
			this.label57 = new System.Windows.Forms.Label();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.label58 = new System.Windows.Forms.Label();
			this.labelDcCurrLimit3P = new System.Windows.Forms.Label();
			this.numCurrLimitPeakN3P = new System.Windows.Forms.NumericUpDown();
			this.label59 = new System.Windows.Forms.Label();
			this.label95 = new System.Windows.Forms.Label();
			this.label60 = new System.Windows.Forms.Label();
			this.label61 = new System.Windows.Forms.Label();
			this.labelDcCurrLimit3PA = new System.Windows.Forms.Label();
			this.label63 = new System.Windows.Forms.Label();
			this.label64 = new System.Windows.Forms.Label();
			this.numCurrLimitPeakP3P = new System.Windows.Forms.NumericUpDown();
			this.numCurrLimitTripTime3P = new System.Windows.Forms.NumericUpDown();
			this.numDcCurrLimit3P = new System.Windows.Forms.NumericUpDown();
			this.numAcCurrLimit3P = new System.Windows.Forms.NumericUpDown();
			this.label65 = new System.Windows.Forms.Label();
			this.label66 = new System.Windows.Forms.Label();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDcVoltLimitLow1P2W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcVoltLimitLow1P2W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numDcVoltLimitUpp1P2W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcVoltLimitUpp1P2W)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitPeakN1P2W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitPeakP1P2W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitTripTime1P2W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numDcCurrLimit1P2W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcCurrLimit1P2W)).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numProtDcUVP1P2W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtAcUVP1P2W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtDcOVP1P2W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtAcOVP1P2W)).BeginInit();
			this.panel1.SuspendLayout();
			this.panelTabBase.SuspendLayout();
			this.tabLimit.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDcVoltLimitLow1P3W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcVoltLimitLow1P3W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numDcVoltLimitUpp1P3W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcVoltLimitUpp1P3W)).BeginInit();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitPeakN1P3W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitPeakP1P3W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitTripTime1P3W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numDcCurrLimit1P3W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcCurrLimit1P3W)).BeginInit();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numProtDcUVP1P3W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtAcUVP1P3W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtDcOVP1P3W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtAcOVP1P3W)).BeginInit();
			this.tabPage3.SuspendLayout();
			this.groupBox7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDcVoltLimitLow3P)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcVoltLimitLow3P)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numDcVoltLimitUpp3P)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcVoltLimitUpp3P)).BeginInit();
			this.groupBox8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numProtDcUVP3P)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtAcUVP3P)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtDcOVP3P)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtAcOVP3P)).BeginInit();
			this.groupBox9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitPeakN3P)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitPeakP3P)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitTripTime3P)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numDcCurrLimit3P)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcCurrLimit3P)).BeginInit();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label72);
			this.groupBox2.Controls.Add(this.label70);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label71);
			this.groupBox2.Controls.Add(this.label69);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.numDcVoltLimitLow1P2W);
			this.groupBox2.Controls.Add(this.numAcVoltLimitLow1P2W);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.numDcVoltLimitUpp1P2W);
			this.groupBox2.Controls.Add(this.numAcVoltLimitUpp1P2W);
			this.groupBox2.Controls.Add(this.label1);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// label72
			// 
			resources.ApplyResources(this.label72, "label72");
			this.label72.Name = "label72";
			// 
			// label70
			// 
			resources.ApplyResources(this.label70, "label70");
			this.label70.Name = "label70";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label71
			// 
			resources.ApplyResources(this.label71, "label71");
			this.label71.Name = "label71";
			// 
			// label69
			// 
			resources.ApplyResources(this.label69, "label69");
			this.label69.Name = "label69";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// numDcVoltLimitLow1P2W
			// 
			this.numDcVoltLimitLow1P2W.DecimalPlaces = 1;
			this.numDcVoltLimitLow1P2W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numDcVoltLimitLow1P2W, "numDcVoltLimitLow1P2W");
			this.numDcVoltLimitLow1P2W.Maximum = new decimal(new int[] {
            4310,
            0,
            0,
            65536});
			this.numDcVoltLimitLow1P2W.Minimum = new decimal(new int[] {
            4310,
            0,
            0,
            -2147418112});
			this.numDcVoltLimitLow1P2W.Name = "numDcVoltLimitLow1P2W";
			// 
			// numAcVoltLimitLow1P2W
			// 
			this.numAcVoltLimitLow1P2W.DecimalPlaces = 1;
			this.numAcVoltLimitLow1P2W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numAcVoltLimitLow1P2W, "numAcVoltLimitLow1P2W");
			this.numAcVoltLimitLow1P2W.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numAcVoltLimitLow1P2W.Name = "numAcVoltLimitLow1P2W";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// numDcVoltLimitUpp1P2W
			// 
			this.numDcVoltLimitUpp1P2W.DecimalPlaces = 1;
			this.numDcVoltLimitUpp1P2W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numDcVoltLimitUpp1P2W, "numDcVoltLimitUpp1P2W");
			this.numDcVoltLimitUpp1P2W.Maximum = new decimal(new int[] {
            4310,
            0,
            0,
            65536});
			this.numDcVoltLimitUpp1P2W.Minimum = new decimal(new int[] {
            4310,
            0,
            0,
            -2147418112});
			this.numDcVoltLimitUpp1P2W.Name = "numDcVoltLimitUpp1P2W";
			// 
			// numAcVoltLimitUpp1P2W
			// 
			this.numAcVoltLimitUpp1P2W.DecimalPlaces = 1;
			this.numAcVoltLimitUpp1P2W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numAcVoltLimitUpp1P2W, "numAcVoltLimitUpp1P2W");
			this.numAcVoltLimitUpp1P2W.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numAcVoltLimitUpp1P2W.Name = "numAcVoltLimitUpp1P2W";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label68);
			this.groupBox1.Controls.Add(this.label67);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.numCurrLimitPeakN1P2W);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.label27);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.numCurrLimitPeakP1P2W);
			this.groupBox1.Controls.Add(this.numCurrLimitTripTime1P2W);
			this.groupBox1.Controls.Add(this.numDcCurrLimit1P2W);
			this.groupBox1.Controls.Add(this.numAcCurrLimit1P2W);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.label16);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// label68
			// 
			resources.ApplyResources(this.label68, "label68");
			this.label68.Name = "label68";
			// 
			// label67
			// 
			resources.ApplyResources(this.label67, "label67");
			this.label67.Name = "label67";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// numCurrLimitPeakN1P2W
			// 
			this.numCurrLimitPeakN1P2W.DecimalPlaces = 2;
			this.numCurrLimitPeakN1P2W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numCurrLimitPeakN1P2W, "numCurrLimitPeakN1P2W");
			this.numCurrLimitPeakN1P2W.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numCurrLimitPeakN1P2W.Name = "numCurrLimitPeakN1P2W";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.ImageList = this.imagePlusMinus;
			this.label13.Name = "label13";
			// 
			// imagePlusMinus
			// 
			this.imagePlusMinus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagePlusMinus.ImageStream")));
			this.imagePlusMinus.TransparentColor = System.Drawing.Color.Magenta;
			this.imagePlusMinus.Images.SetKeyName(0, "Plus16.bmp");
			this.imagePlusMinus.Images.SetKeyName(1, "Minus16.bmp");
			// 
			// label27
			// 
			resources.ApplyResources(this.label27, "label27");
			this.label27.Name = "label27";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.ImageList = this.imagePlusMinus;
			this.label15.Name = "label15";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// numCurrLimitPeakP1P2W
			// 
			this.numCurrLimitPeakP1P2W.DecimalPlaces = 2;
			this.numCurrLimitPeakP1P2W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numCurrLimitPeakP1P2W, "numCurrLimitPeakP1P2W");
			this.numCurrLimitPeakP1P2W.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numCurrLimitPeakP1P2W.Name = "numCurrLimitPeakP1P2W";
			// 
			// numCurrLimitTripTime1P2W
			// 
			resources.ApplyResources(this.numCurrLimitTripTime1P2W, "numCurrLimitTripTime1P2W");
			this.numCurrLimitTripTime1P2W.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numCurrLimitTripTime1P2W.Name = "numCurrLimitTripTime1P2W";
			// 
			// numDcCurrLimit1P2W
			// 
			this.numDcCurrLimit1P2W.DecimalPlaces = 2;
			this.numDcCurrLimit1P2W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numDcCurrLimit1P2W, "numDcCurrLimit1P2W");
			this.numDcCurrLimit1P2W.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numDcCurrLimit1P2W.Name = "numDcCurrLimit1P2W";
			// 
			// numAcCurrLimit1P2W
			// 
			this.numAcCurrLimit1P2W.DecimalPlaces = 2;
			this.numAcCurrLimit1P2W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numAcCurrLimit1P2W, "numAcCurrLimit1P2W");
			this.numAcCurrLimit1P2W.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numAcCurrLimit1P2W.Name = "numAcCurrLimit1P2W";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label76);
			this.groupBox3.Controls.Add(this.label74);
			this.groupBox3.Controls.Add(this.label21);
			this.groupBox3.Controls.Add(this.label75);
			this.groupBox3.Controls.Add(this.label73);
			this.groupBox3.Controls.Add(this.label19);
			this.groupBox3.Controls.Add(this.label18);
			this.groupBox3.Controls.Add(this.label20);
			this.groupBox3.Controls.Add(this.numProtDcUVP1P2W);
			this.groupBox3.Controls.Add(this.numProtAcUVP1P2W);
			this.groupBox3.Controls.Add(this.label23);
			this.groupBox3.Controls.Add(this.numProtDcOVP1P2W);
			this.groupBox3.Controls.Add(this.numProtAcOVP1P2W);
			this.groupBox3.Controls.Add(this.label24);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// label76
			// 
			resources.ApplyResources(this.label76, "label76");
			this.label76.Name = "label76";
			// 
			// label74
			// 
			resources.ApplyResources(this.label74, "label74");
			this.label74.Name = "label74";
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// label75
			// 
			resources.ApplyResources(this.label75, "label75");
			this.label75.Name = "label75";
			// 
			// label73
			// 
			resources.ApplyResources(this.label73, "label73");
			this.label73.Name = "label73";
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// numProtDcUVP1P2W
			// 
			this.numProtDcUVP1P2W.DecimalPlaces = 1;
			this.numProtDcUVP1P2W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numProtDcUVP1P2W, "numProtDcUVP1P2W");
			this.numProtDcUVP1P2W.Maximum = new decimal(new int[] {
            4741,
            0,
            0,
            65536});
			this.numProtDcUVP1P2W.Minimum = new decimal(new int[] {
            4741,
            0,
            0,
            -2147418112});
			this.numProtDcUVP1P2W.Name = "numProtDcUVP1P2W";
			// 
			// numProtAcUVP1P2W
			// 
			this.numProtAcUVP1P2W.DecimalPlaces = 1;
			this.numProtAcUVP1P2W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numProtAcUVP1P2W, "numProtAcUVP1P2W");
			this.numProtAcUVP1P2W.Maximum = new decimal(new int[] {
            3350,
            0,
            0,
            65536});
			this.numProtAcUVP1P2W.Name = "numProtAcUVP1P2W";
			// 
			// label23
			// 
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			// 
			// numProtDcOVP1P2W
			// 
			this.numProtDcOVP1P2W.DecimalPlaces = 1;
			this.numProtDcOVP1P2W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numProtDcOVP1P2W, "numProtDcOVP1P2W");
			this.numProtDcOVP1P2W.Maximum = new decimal(new int[] {
            4741,
            0,
            0,
            65536});
			this.numProtDcOVP1P2W.Minimum = new decimal(new int[] {
            4741,
            0,
            0,
            -2147418112});
			this.numProtDcOVP1P2W.Name = "numProtDcOVP1P2W";
			// 
			// numProtAcOVP1P2W
			// 
			this.numProtAcOVP1P2W.DecimalPlaces = 1;
			this.numProtAcOVP1P2W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numProtAcOVP1P2W, "numProtAcOVP1P2W");
			this.numProtAcOVP1P2W.Maximum = new decimal(new int[] {
            3350,
            0,
            0,
            65536});
			this.numProtAcOVP1P2W.Name = "numProtAcOVP1P2W";
			// 
			// label24
			// 
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.labelOutMode);
			this.panel1.Controls.Add(this.label33);
			this.panel1.Controls.Add(this.labelMeth);
			this.panel1.Controls.Add(this.label32);
			this.panel1.Controls.Add(this.labelModel);
			this.panel1.Controls.Add(this.label31);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// labelOutMode
			// 
			this.labelOutMode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelOutMode.Cursor = System.Windows.Forms.Cursors.No;
			resources.ApplyResources(this.labelOutMode, "labelOutMode");
			this.labelOutMode.Name = "labelOutMode";
			// 
			// label33
			// 
			resources.ApplyResources(this.label33, "label33");
			this.label33.Cursor = System.Windows.Forms.Cursors.No;
			this.label33.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
			this.label33.Name = "label33";
			// 
			// labelMeth
			// 
			this.labelMeth.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelMeth.Cursor = System.Windows.Forms.Cursors.No;
			resources.ApplyResources(this.labelMeth, "labelMeth");
			this.labelMeth.Name = "labelMeth";
			// 
			// label32
			// 
			resources.ApplyResources(this.label32, "label32");
			this.label32.Cursor = System.Windows.Forms.Cursors.No;
			this.label32.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
			this.label32.Name = "label32";
			// 
			// labelModel
			// 
			this.labelModel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelModel.Cursor = System.Windows.Forms.Cursors.No;
			resources.ApplyResources(this.labelModel, "labelModel");
			this.labelModel.Name = "labelModel";
			// 
			// label31
			// 
			resources.ApplyResources(this.label31, "label31");
			this.label31.Cursor = System.Windows.Forms.Cursors.No;
			this.label31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
			this.label31.Name = "label31";
			// 
			// panelTabBase
			// 
			this.panelTabBase.Controls.Add(this.tabLimit);
			resources.ApplyResources(this.panelTabBase, "panelTabBase");
			this.panelTabBase.Name = "panelTabBase";
			// 
			// tabLimit
			// 
			this.tabLimit.Controls.Add(this.tabPage1);
			this.tabLimit.Controls.Add(this.tabPage2);
			this.tabLimit.Controls.Add(this.tabPage3);
			resources.ApplyResources(this.tabLimit, "tabLimit");
			this.tabLimit.Name = "tabLimit";
			this.tabLimit.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Controls.Add(this.groupBox3);
			this.tabPage1.Controls.Add(this.groupBox1);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox4);
			this.tabPage2.Controls.Add(this.groupBox6);
			this.tabPage2.Controls.Add(this.groupBox5);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label77);
			this.groupBox4.Controls.Add(this.label78);
			this.groupBox4.Controls.Add(this.label79);
			this.groupBox4.Controls.Add(this.label80);
			this.groupBox4.Controls.Add(this.label7);
			this.groupBox4.Controls.Add(this.label10);
			this.groupBox4.Controls.Add(this.label17);
			this.groupBox4.Controls.Add(this.label22);
			this.groupBox4.Controls.Add(this.numDcVoltLimitLow1P3W);
			this.groupBox4.Controls.Add(this.numAcVoltLimitLow1P3W);
			this.groupBox4.Controls.Add(this.label25);
			this.groupBox4.Controls.Add(this.numDcVoltLimitUpp1P3W);
			this.groupBox4.Controls.Add(this.numAcVoltLimitUpp1P3W);
			this.groupBox4.Controls.Add(this.label26);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// label77
			// 
			resources.ApplyResources(this.label77, "label77");
			this.label77.Name = "label77";
			// 
			// label78
			// 
			resources.ApplyResources(this.label78, "label78");
			this.label78.Name = "label78";
			// 
			// label79
			// 
			resources.ApplyResources(this.label79, "label79");
			this.label79.Name = "label79";
			// 
			// label80
			// 
			resources.ApplyResources(this.label80, "label80");
			this.label80.Name = "label80";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// numDcVoltLimitLow1P3W
			// 
			this.numDcVoltLimitLow1P3W.DecimalPlaces = 1;
			this.numDcVoltLimitLow1P3W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numDcVoltLimitLow1P3W, "numDcVoltLimitLow1P3W");
			this.numDcVoltLimitLow1P3W.Maximum = new decimal(new int[] {
            4310,
            0,
            0,
            65536});
			this.numDcVoltLimitLow1P3W.Minimum = new decimal(new int[] {
            4310,
            0,
            0,
            -2147418112});
			this.numDcVoltLimitLow1P3W.Name = "numDcVoltLimitLow1P3W";
			// 
			// numAcVoltLimitLow1P3W
			// 
			this.numAcVoltLimitLow1P3W.DecimalPlaces = 1;
			this.numAcVoltLimitLow1P3W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numAcVoltLimitLow1P3W, "numAcVoltLimitLow1P3W");
			this.numAcVoltLimitLow1P3W.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numAcVoltLimitLow1P3W.Name = "numAcVoltLimitLow1P3W";
			// 
			// label25
			// 
			resources.ApplyResources(this.label25, "label25");
			this.label25.Name = "label25";
			// 
			// numDcVoltLimitUpp1P3W
			// 
			this.numDcVoltLimitUpp1P3W.DecimalPlaces = 1;
			this.numDcVoltLimitUpp1P3W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numDcVoltLimitUpp1P3W, "numDcVoltLimitUpp1P3W");
			this.numDcVoltLimitUpp1P3W.Maximum = new decimal(new int[] {
            4310,
            0,
            0,
            65536});
			this.numDcVoltLimitUpp1P3W.Minimum = new decimal(new int[] {
            4310,
            0,
            0,
            -2147418112});
			this.numDcVoltLimitUpp1P3W.Name = "numDcVoltLimitUpp1P3W";
			// 
			// numAcVoltLimitUpp1P3W
			// 
			this.numAcVoltLimitUpp1P3W.DecimalPlaces = 1;
			this.numAcVoltLimitUpp1P3W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numAcVoltLimitUpp1P3W, "numAcVoltLimitUpp1P3W");
			this.numAcVoltLimitUpp1P3W.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numAcVoltLimitUpp1P3W.Name = "numAcVoltLimitUpp1P3W";
			// 
			// label26
			// 
			resources.ApplyResources(this.label26, "label26");
			this.label26.Name = "label26";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label37);
			this.groupBox6.Controls.Add(this.label90);
			this.groupBox6.Controls.Add(this.numCurrLimitPeakN1P3W);
			this.groupBox6.Controls.Add(this.label38);
			this.groupBox6.Controls.Add(this.label89);
			this.groupBox6.Controls.Add(this.label39);
			this.groupBox6.Controls.Add(this.label40);
			this.groupBox6.Controls.Add(this.label41);
			this.groupBox6.Controls.Add(this.label42);
			this.groupBox6.Controls.Add(this.label43);
			this.groupBox6.Controls.Add(this.numCurrLimitPeakP1P3W);
			this.groupBox6.Controls.Add(this.numCurrLimitTripTime1P3W);
			this.groupBox6.Controls.Add(this.numDcCurrLimit1P3W);
			this.groupBox6.Controls.Add(this.numAcCurrLimit1P3W);
			this.groupBox6.Controls.Add(this.label44);
			this.groupBox6.Controls.Add(this.label45);
			resources.ApplyResources(this.groupBox6, "groupBox6");
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.TabStop = false;
			// 
			// label37
			// 
			resources.ApplyResources(this.label37, "label37");
			this.label37.Name = "label37";
			// 
			// label90
			// 
			resources.ApplyResources(this.label90, "label90");
			this.label90.Name = "label90";
			// 
			// numCurrLimitPeakN1P3W
			// 
			this.numCurrLimitPeakN1P3W.DecimalPlaces = 2;
			this.numCurrLimitPeakN1P3W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numCurrLimitPeakN1P3W, "numCurrLimitPeakN1P3W");
			this.numCurrLimitPeakN1P3W.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numCurrLimitPeakN1P3W.Name = "numCurrLimitPeakN1P3W";
			// 
			// label38
			// 
			resources.ApplyResources(this.label38, "label38");
			this.label38.ImageList = this.imagePlusMinus;
			this.label38.Name = "label38";
			// 
			// label89
			// 
			resources.ApplyResources(this.label89, "label89");
			this.label89.Name = "label89";
			// 
			// label39
			// 
			resources.ApplyResources(this.label39, "label39");
			this.label39.Name = "label39";
			// 
			// label40
			// 
			resources.ApplyResources(this.label40, "label40");
			this.label40.ImageList = this.imagePlusMinus;
			this.label40.Name = "label40";
			// 
			// label41
			// 
			resources.ApplyResources(this.label41, "label41");
			this.label41.Name = "label41";
			// 
			// label42
			// 
			resources.ApplyResources(this.label42, "label42");
			this.label42.Name = "label42";
			// 
			// label43
			// 
			resources.ApplyResources(this.label43, "label43");
			this.label43.Name = "label43";
			// 
			// numCurrLimitPeakP1P3W
			// 
			this.numCurrLimitPeakP1P3W.DecimalPlaces = 2;
			this.numCurrLimitPeakP1P3W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numCurrLimitPeakP1P3W, "numCurrLimitPeakP1P3W");
			this.numCurrLimitPeakP1P3W.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numCurrLimitPeakP1P3W.Name = "numCurrLimitPeakP1P3W";
			// 
			// numCurrLimitTripTime1P3W
			// 
			resources.ApplyResources(this.numCurrLimitTripTime1P3W, "numCurrLimitTripTime1P3W");
			this.numCurrLimitTripTime1P3W.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numCurrLimitTripTime1P3W.Name = "numCurrLimitTripTime1P3W";
			// 
			// numDcCurrLimit1P3W
			// 
			this.numDcCurrLimit1P3W.DecimalPlaces = 2;
			this.numDcCurrLimit1P3W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numDcCurrLimit1P3W, "numDcCurrLimit1P3W");
			this.numDcCurrLimit1P3W.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numDcCurrLimit1P3W.Name = "numDcCurrLimit1P3W";
			// 
			// numAcCurrLimit1P3W
			// 
			this.numAcCurrLimit1P3W.DecimalPlaces = 2;
			this.numAcCurrLimit1P3W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numAcCurrLimit1P3W, "numAcCurrLimit1P3W");
			this.numAcCurrLimit1P3W.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numAcCurrLimit1P3W.Name = "numAcCurrLimit1P3W";
			// 
			// label44
			// 
			resources.ApplyResources(this.label44, "label44");
			this.label44.Name = "label44";
			// 
			// label45
			// 
			resources.ApplyResources(this.label45, "label45");
			this.label45.Name = "label45";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.label88);
			this.groupBox5.Controls.Add(this.label28);
			this.groupBox5.Controls.Add(this.label87);
			this.groupBox5.Controls.Add(this.label29);
			this.groupBox5.Controls.Add(this.label86);
			this.groupBox5.Controls.Add(this.label30);
			this.groupBox5.Controls.Add(this.label85);
			this.groupBox5.Controls.Add(this.label34);
			this.groupBox5.Controls.Add(this.numProtDcUVP1P3W);
			this.groupBox5.Controls.Add(this.numProtAcUVP1P3W);
			this.groupBox5.Controls.Add(this.label35);
			this.groupBox5.Controls.Add(this.numProtDcOVP1P3W);
			this.groupBox5.Controls.Add(this.numProtAcOVP1P3W);
			this.groupBox5.Controls.Add(this.label36);
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// label88
			// 
			resources.ApplyResources(this.label88, "label88");
			this.label88.Name = "label88";
			// 
			// label28
			// 
			resources.ApplyResources(this.label28, "label28");
			this.label28.Name = "label28";
			// 
			// label87
			// 
			resources.ApplyResources(this.label87, "label87");
			this.label87.Name = "label87";
			// 
			// label29
			// 
			resources.ApplyResources(this.label29, "label29");
			this.label29.Name = "label29";
			// 
			// label86
			// 
			resources.ApplyResources(this.label86, "label86");
			this.label86.Name = "label86";
			// 
			// label30
			// 
			resources.ApplyResources(this.label30, "label30");
			this.label30.Name = "label30";
			// 
			// label85
			// 
			resources.ApplyResources(this.label85, "label85");
			this.label85.Name = "label85";
			// 
			// label34
			// 
			resources.ApplyResources(this.label34, "label34");
			this.label34.Name = "label34";
			// 
			// numProtDcUVP1P3W
			// 
			this.numProtDcUVP1P3W.DecimalPlaces = 1;
			this.numProtDcUVP1P3W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numProtDcUVP1P3W, "numProtDcUVP1P3W");
			this.numProtDcUVP1P3W.Maximum = new decimal(new int[] {
            4741,
            0,
            0,
            65536});
			this.numProtDcUVP1P3W.Minimum = new decimal(new int[] {
            4741,
            0,
            0,
            -2147418112});
			this.numProtDcUVP1P3W.Name = "numProtDcUVP1P3W";
			// 
			// numProtAcUVP1P3W
			// 
			this.numProtAcUVP1P3W.DecimalPlaces = 1;
			this.numProtAcUVP1P3W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numProtAcUVP1P3W, "numProtAcUVP1P3W");
			this.numProtAcUVP1P3W.Maximum = new decimal(new int[] {
            3350,
            0,
            0,
            65536});
			this.numProtAcUVP1P3W.Name = "numProtAcUVP1P3W";
			// 
			// label35
			// 
			resources.ApplyResources(this.label35, "label35");
			this.label35.Name = "label35";
			// 
			// numProtDcOVP1P3W
			// 
			this.numProtDcOVP1P3W.DecimalPlaces = 1;
			this.numProtDcOVP1P3W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numProtDcOVP1P3W, "numProtDcOVP1P3W");
			this.numProtDcOVP1P3W.Maximum = new decimal(new int[] {
            4741,
            0,
            0,
            65536});
			this.numProtDcOVP1P3W.Minimum = new decimal(new int[] {
            4741,
            0,
            0,
            -2147418112});
			this.numProtDcOVP1P3W.Name = "numProtDcOVP1P3W";
			// 
			// numProtAcOVP1P3W
			// 
			this.numProtAcOVP1P3W.DecimalPlaces = 1;
			this.numProtAcOVP1P3W.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numProtAcOVP1P3W, "numProtAcOVP1P3W");
			this.numProtAcOVP1P3W.Maximum = new decimal(new int[] {
            3350,
            0,
            0,
            65536});
			this.numProtAcOVP1P3W.Name = "numProtAcOVP1P3W";
			// 
			// label36
			// 
			resources.ApplyResources(this.label36, "label36");
			this.label36.Name = "label36";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.groupBox7);
			this.tabPage3.Controls.Add(this.groupBox8);
			this.tabPage3.Controls.Add(this.groupBox9);
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.labelDcVoltLimitLow3P);
			this.groupBox7.Controls.Add(this.labelDcVoltLimitUpp3P);
			this.groupBox7.Controls.Add(this.label83);
			this.groupBox7.Controls.Add(this.label84);
			this.groupBox7.Controls.Add(this.labelDcVoltLimitLow3PV);
			this.groupBox7.Controls.Add(this.label47);
			this.groupBox7.Controls.Add(this.labelDcVoltLimitUpp3PV);
			this.groupBox7.Controls.Add(this.label49);
			this.groupBox7.Controls.Add(this.numDcVoltLimitLow3P);
			this.groupBox7.Controls.Add(this.numAcVoltLimitLow3P);
			this.groupBox7.Controls.Add(this.label50);
			this.groupBox7.Controls.Add(this.numDcVoltLimitUpp3P);
			this.groupBox7.Controls.Add(this.numAcVoltLimitUpp3P);
			this.groupBox7.Controls.Add(this.label51);
			resources.ApplyResources(this.groupBox7, "groupBox7");
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.TabStop = false;
			// 
			// labelDcVoltLimitLow3P
			// 
			resources.ApplyResources(this.labelDcVoltLimitLow3P, "labelDcVoltLimitLow3P");
			this.labelDcVoltLimitLow3P.Name = "labelDcVoltLimitLow3P";
			// 
			// labelDcVoltLimitUpp3P
			// 
			resources.ApplyResources(this.labelDcVoltLimitUpp3P, "labelDcVoltLimitUpp3P");
			this.labelDcVoltLimitUpp3P.Name = "labelDcVoltLimitUpp3P";
			// 
			// label83
			// 
			resources.ApplyResources(this.label83, "label83");
			this.label83.Name = "label83";
			// 
			// label84
			// 
			resources.ApplyResources(this.label84, "label84");
			this.label84.Name = "label84";
			// 
			// labelDcVoltLimitLow3PV
			// 
			resources.ApplyResources(this.labelDcVoltLimitLow3PV, "labelDcVoltLimitLow3PV");
			this.labelDcVoltLimitLow3PV.Name = "labelDcVoltLimitLow3PV";
			// 
			// label47
			// 
			resources.ApplyResources(this.label47, "label47");
			this.label47.Name = "label47";
			// 
			// labelDcVoltLimitUpp3PV
			// 
			resources.ApplyResources(this.labelDcVoltLimitUpp3PV, "labelDcVoltLimitUpp3PV");
			this.labelDcVoltLimitUpp3PV.Name = "labelDcVoltLimitUpp3PV";
			// 
			// label49
			// 
			resources.ApplyResources(this.label49, "label49");
			this.label49.Name = "label49";
			// 
			// numDcVoltLimitLow3P
			// 
			this.numDcVoltLimitLow3P.DecimalPlaces = 1;
			this.numDcVoltLimitLow3P.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numDcVoltLimitLow3P, "numDcVoltLimitLow3P");
			this.numDcVoltLimitLow3P.Maximum = new decimal(new int[] {
            4310,
            0,
            0,
            65536});
			this.numDcVoltLimitLow3P.Minimum = new decimal(new int[] {
            4310,
            0,
            0,
            -2147418112});
			this.numDcVoltLimitLow3P.Name = "numDcVoltLimitLow3P";
			// 
			// numAcVoltLimitLow3P
			// 
			this.numAcVoltLimitLow3P.DecimalPlaces = 1;
			this.numAcVoltLimitLow3P.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numAcVoltLimitLow3P, "numAcVoltLimitLow3P");
			this.numAcVoltLimitLow3P.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numAcVoltLimitLow3P.Name = "numAcVoltLimitLow3P";
			// 
			// label50
			// 
			resources.ApplyResources(this.label50, "label50");
			this.label50.Name = "label50";
			// 
			// numDcVoltLimitUpp3P
			// 
			this.numDcVoltLimitUpp3P.DecimalPlaces = 1;
			this.numDcVoltLimitUpp3P.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numDcVoltLimitUpp3P, "numDcVoltLimitUpp3P");
			this.numDcVoltLimitUpp3P.Maximum = new decimal(new int[] {
            4310,
            0,
            0,
            65536});
			this.numDcVoltLimitUpp3P.Minimum = new decimal(new int[] {
            4310,
            0,
            0,
            -2147418112});
			this.numDcVoltLimitUpp3P.Name = "numDcVoltLimitUpp3P";
			// 
			// numAcVoltLimitUpp3P
			// 
			this.numAcVoltLimitUpp3P.DecimalPlaces = 1;
			this.numAcVoltLimitUpp3P.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numAcVoltLimitUpp3P, "numAcVoltLimitUpp3P");
			this.numAcVoltLimitUpp3P.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numAcVoltLimitUpp3P.Name = "numAcVoltLimitUpp3P";
			// 
			// label51
			// 
			resources.ApplyResources(this.label51, "label51");
			this.label51.Name = "label51";
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.labelProtDcUVP3P);
			this.groupBox8.Controls.Add(this.labelProtDcUVP3PV);
			this.groupBox8.Controls.Add(this.labelProtDcOVP3P);
			this.groupBox8.Controls.Add(this.label53);
			this.groupBox8.Controls.Add(this.label92);
			this.groupBox8.Controls.Add(this.labelProtDcOVP3PV);
			this.groupBox8.Controls.Add(this.label91);
			this.groupBox8.Controls.Add(this.label55);
			this.groupBox8.Controls.Add(this.numProtDcUVP3P);
			this.groupBox8.Controls.Add(this.numProtAcUVP3P);
			this.groupBox8.Controls.Add(this.label56);
			this.groupBox8.Controls.Add(this.numProtDcOVP3P);
			this.groupBox8.Controls.Add(this.numProtAcOVP3P);
			this.groupBox8.Controls.Add(this.label57);
			resources.ApplyResources(this.groupBox8, "groupBox8");
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.TabStop = false;
			// 
			// labelProtDcUVP3P
			// 
			resources.ApplyResources(this.labelProtDcUVP3P, "labelProtDcUVP3P");
			this.labelProtDcUVP3P.Name = "labelProtDcUVP3P";
			// 
			// labelProtDcUVP3PV
			// 
			resources.ApplyResources(this.labelProtDcUVP3PV, "labelProtDcUVP3PV");
			this.labelProtDcUVP3PV.Name = "labelProtDcUVP3PV";
			// 
			// labelProtDcOVP3P
			// 
			resources.ApplyResources(this.labelProtDcOVP3P, "labelProtDcOVP3P");
			this.labelProtDcOVP3P.Name = "labelProtDcOVP3P";
			// 
			// label53
			// 
			resources.ApplyResources(this.label53, "label53");
			this.label53.Name = "label53";
			// 
			// label92
			// 
			resources.ApplyResources(this.label92, "label92");
			this.label92.Name = "label92";
			// 
			// labelProtDcOVP3PV
			// 
			resources.ApplyResources(this.labelProtDcOVP3PV, "labelProtDcOVP3PV");
			this.labelProtDcOVP3PV.Name = "labelProtDcOVP3PV";
			// 
			// label91
			// 
			resources.ApplyResources(this.label91, "label91");
			this.label91.Name = "label91";
			// 
			// label55
			// 
			resources.ApplyResources(this.label55, "label55");
			this.label55.Name = "label55";
			// 
			// numProtDcUVP3P
			// 
			this.numProtDcUVP3P.DecimalPlaces = 1;
			this.numProtDcUVP3P.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numProtDcUVP3P, "numProtDcUVP3P");
			this.numProtDcUVP3P.Maximum = new decimal(new int[] {
            4741,
            0,
            0,
            65536});
			this.numProtDcUVP3P.Minimum = new decimal(new int[] {
            4741,
            0,
            0,
            -2147418112});
			this.numProtDcUVP3P.Name = "numProtDcUVP3P";
			// 
			// numProtAcUVP3P
			// 
			this.numProtAcUVP3P.DecimalPlaces = 1;
			this.numProtAcUVP3P.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numProtAcUVP3P, "numProtAcUVP3P");
			this.numProtAcUVP3P.Maximum = new decimal(new int[] {
            3350,
            0,
            0,
            65536});
			this.numProtAcUVP3P.Name = "numProtAcUVP3P";
			// 
			// label56
			// 
			resources.ApplyResources(this.label56, "label56");
			this.label56.Name = "label56";
			// 
			// numProtDcOVP3P
			// 
			this.numProtDcOVP3P.DecimalPlaces = 1;
			this.numProtDcOVP3P.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numProtDcOVP3P, "numProtDcOVP3P");
			this.numProtDcOVP3P.Maximum = new decimal(new int[] {
            4741,
            0,
            0,
            65536});
			this.numProtDcOVP3P.Minimum = new decimal(new int[] {
            4741,
            0,
            0,
            -2147418112});
			this.numProtDcOVP3P.Name = "numProtDcOVP3P";
			// 
			// numProtAcOVP3P
			// 
			this.numProtAcOVP3P.DecimalPlaces = 1;
			this.numProtAcOVP3P.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numProtAcOVP3P, "numProtAcOVP3P");
			this.numProtAcOVP3P.Maximum = new decimal(new int[] {
            3350,
            0,
            0,
            65536});
			this.numProtAcOVP3P.Name = "numProtAcOVP3P";
			// 
			// label57
			// 
			resources.ApplyResources(this.label57, "label57");
			this.label57.Name = "label57";
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.label58);
			this.groupBox9.Controls.Add(this.labelDcCurrLimit3P);
			this.groupBox9.Controls.Add(this.numCurrLimitPeakN3P);
			this.groupBox9.Controls.Add(this.label59);
			this.groupBox9.Controls.Add(this.label95);
			this.groupBox9.Controls.Add(this.label60);
			this.groupBox9.Controls.Add(this.label61);
			this.groupBox9.Controls.Add(this.labelDcCurrLimit3PA);
			this.groupBox9.Controls.Add(this.label63);
			this.groupBox9.Controls.Add(this.label64);
			this.groupBox9.Controls.Add(this.numCurrLimitPeakP3P);
			this.groupBox9.Controls.Add(this.numCurrLimitTripTime3P);
			this.groupBox9.Controls.Add(this.numDcCurrLimit3P);
			this.groupBox9.Controls.Add(this.numAcCurrLimit3P);
			this.groupBox9.Controls.Add(this.label65);
			this.groupBox9.Controls.Add(this.label66);
			resources.ApplyResources(this.groupBox9, "groupBox9");
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.TabStop = false;
			// 
			// label58
			// 
			resources.ApplyResources(this.label58, "label58");
			this.label58.Name = "label58";
			// 
			// labelDcCurrLimit3P
			// 
			resources.ApplyResources(this.labelDcCurrLimit3P, "labelDcCurrLimit3P");
			this.labelDcCurrLimit3P.Name = "labelDcCurrLimit3P";
			// 
			// numCurrLimitPeakN3P
			// 
			this.numCurrLimitPeakN3P.DecimalPlaces = 2;
			this.numCurrLimitPeakN3P.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numCurrLimitPeakN3P, "numCurrLimitPeakN3P");
			this.numCurrLimitPeakN3P.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numCurrLimitPeakN3P.Name = "numCurrLimitPeakN3P";
			// 
			// label59
			// 
			resources.ApplyResources(this.label59, "label59");
			this.label59.ImageList = this.imagePlusMinus;
			this.label59.Name = "label59";
			// 
			// label95
			// 
			resources.ApplyResources(this.label95, "label95");
			this.label95.Name = "label95";
			// 
			// label60
			// 
			resources.ApplyResources(this.label60, "label60");
			this.label60.Name = "label60";
			// 
			// label61
			// 
			resources.ApplyResources(this.label61, "label61");
			this.label61.ImageList = this.imagePlusMinus;
			this.label61.Name = "label61";
			// 
			// labelDcCurrLimit3PA
			// 
			resources.ApplyResources(this.labelDcCurrLimit3PA, "labelDcCurrLimit3PA");
			this.labelDcCurrLimit3PA.Name = "labelDcCurrLimit3PA";
			// 
			// label63
			// 
			resources.ApplyResources(this.label63, "label63");
			this.label63.Name = "label63";
			// 
			// label64
			// 
			resources.ApplyResources(this.label64, "label64");
			this.label64.Name = "label64";
			// 
			// numCurrLimitPeakP3P
			// 
			this.numCurrLimitPeakP3P.DecimalPlaces = 2;
			this.numCurrLimitPeakP3P.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numCurrLimitPeakP3P, "numCurrLimitPeakP3P");
			this.numCurrLimitPeakP3P.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numCurrLimitPeakP3P.Name = "numCurrLimitPeakP3P";
			// 
			// numCurrLimitTripTime3P
			// 
			resources.ApplyResources(this.numCurrLimitTripTime3P, "numCurrLimitTripTime3P");
			this.numCurrLimitTripTime3P.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numCurrLimitTripTime3P.Name = "numCurrLimitTripTime3P";
			// 
			// numDcCurrLimit3P
			// 
			this.numDcCurrLimit3P.DecimalPlaces = 2;
			this.numDcCurrLimit3P.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numDcCurrLimit3P, "numDcCurrLimit3P");
			this.numDcCurrLimit3P.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numDcCurrLimit3P.Name = "numDcCurrLimit3P";
			// 
			// numAcCurrLimit3P
			// 
			this.numAcCurrLimit3P.DecimalPlaces = 2;
			this.numAcCurrLimit3P.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numAcCurrLimit3P, "numAcCurrLimit3P");
			this.numAcCurrLimit3P.Maximum = new decimal(new int[] {
            3050,
            0,
            0,
            65536});
			this.numAcCurrLimit3P.Name = "numAcCurrLimit3P";
			// 
			// label65
			// 
			resources.ApplyResources(this.label65, "label65");
			this.label65.Name = "label65";
			// 
			// label66
			// 
			resources.ApplyResources(this.label66, "label66");
			this.label66.Name = "label66";
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.buttonOK);
			this.panelBottom.Controls.Add(this.buttonCancel);
			resources.ApplyResources(this.panelBottom, "panelBottom");
			this.panelBottom.Name = "panelBottom";
			// 
			// FormSettingLimits
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelTabBase);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSettingLimits";
			this.Load += new System.EventHandler(this.FormSettingLimits_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDcVoltLimitLow1P2W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcVoltLimitLow1P2W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numDcVoltLimitUpp1P2W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcVoltLimitUpp1P2W)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitPeakN1P2W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitPeakP1P2W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitTripTime1P2W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numDcCurrLimit1P2W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcCurrLimit1P2W)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numProtDcUVP1P2W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtAcUVP1P2W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtDcOVP1P2W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtAcOVP1P2W)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panelTabBase.ResumeLayout(false);
			this.tabLimit.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDcVoltLimitLow1P3W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcVoltLimitLow1P3W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numDcVoltLimitUpp1P3W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcVoltLimitUpp1P3W)).EndInit();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitPeakN1P3W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitPeakP1P3W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitTripTime1P3W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numDcCurrLimit1P3W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcCurrLimit1P3W)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numProtDcUVP1P3W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtAcUVP1P3W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtDcOVP1P3W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtAcOVP1P3W)).EndInit();
			this.tabPage3.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDcVoltLimitLow3P)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcVoltLimitLow3P)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numDcVoltLimitUpp3P)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcVoltLimitUpp3P)).EndInit();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numProtDcUVP3P)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtAcUVP3P)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtDcOVP3P)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numProtAcOVP3P)).EndInit();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitPeakN3P)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitPeakP3P)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCurrLimitTripTime3P)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numDcCurrLimit3P)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numAcCurrLimit3P)).EndInit();
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
