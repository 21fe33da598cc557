/*
 * Creates the pens for the Ua, Ub and Uc waveform graphs and the progress bar from built-in color
 * tables, then overrides their colors and line width with values stored under the user's registry
 * key. The setTabColors overloads paint the sequence tab icons from the first 10 pens of the
 * arrays they are given, so those arrays must already be filled, as SetPenColor does. The rest
 * declares nested holders for test conditions, sequence programs and groups of form controls. It
 * also declares the enums and constant classes that name test items, dialog buttons, program
 * states and instrument status bits.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Cryptography;//2015.11.29
using System.Text;//2015.11.29

using System.Net.NetworkInformation;
using Ivi.Visa.Interop;
using System.Media;

namespace Talvabex
{
	public partial class FormMain : Form
	{
		////////////////////////////////////////////////////////////////////////
		////波形グラフ設定
		////////////////////////////////////////////////////////////////////////
		private void SetPenColor()
		{
			int i;
			// Entry k of each table is the line color of sequence k+1 for Ua, Ub and Uc
			// respectively. The pen arrays need 11 slots because slot 10 holds the graph
			// background color, read below from the GraphBackColor values.
			uint[] penColorList1 = new uint[]{0xFF1F497D,0xFFF79646,0xFF413D23,0xFF0F243E,0xFF004000,0xFF632423,0xFF4F6128,0xFF3E3151,0xFF205867,0xFF974806};
			uint[] penColorList2 = new uint[]{0xFF0080FF,0xFF0080C0,0xFFB5B500,0xFF0000FF,0xFF008000,0xFF953734,0xFF76933C,0xFF6B538A,0xFF31859B,0xFFE36C09};
			uint[] penColorList3 = new uint[]{0xFFC0504D,0xFF8064A2,0xFFF2ED0D,0xFF8080FF,0xFF00FF00,0xFFD99694,0xFFA4C067,0xFF9A85B6,0xFF4BACC5,0xFFF8A058};
			
			for(i = 0;i < 10;++i)
			{
				penWaveUa[i] = new Pen(Color.FromArgb((int)penColorList1[i]), 2);
				penWaveUb[i] = new Pen(Color.FromArgb((int)penColorList2[i]), 2);
				penWaveUc[i] = new Pen(Color.FromArgb((int)penColorList3[i]), 2);
			}
				i = 10;
				// A constant above int.MaxValue needs unchecked to convert to int. The casts from
				// the uint tables above happen at run time, where the default unchecked context
				// wraps them the same way.
				penWaveUa[i] = new Pen(Color.FromArgb(unchecked((int)0xFFFFFFFF)), 2);
				penWaveUb[i] = new Pen(Color.FromArgb(unchecked((int)0xFFFFFFFF)), 2);
				penWaveUc[i] = new Pen(Color.FromArgb(unchecked((int)0xFFFFFFFF)), 2);

				penWavePr = new Pen(Color.Aqua, 2);

			//2019.10.17 Win10対応
			Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(g_sRegKey);
			try
			{
				//////////色を設定

				//波形グラフペンの色（順番に）
				int color;
				string key;				
				for(i = 0;i < 10;i++)
				{
					key = string.Format("GraphPenColorUaSeq{0}", i+1);
					// Keys count from 1, so i = 0 reads GraphPenColorUaSeq1. The default passed is
					// the pen's current ARGB, so an absent value keeps the table color. A value
					// stored as anything but a DWORD makes the int cast throw.
					color = (int)regKey.GetValue(key, penWaveUa[i].Color.ToArgb());
					penWaveUa[i].Color = Color.FromArgb( color );
					key = string.Format("GraphPenColorUbSeq{0}", i + 1);
					color = (int)regKey.GetValue( key, penWaveUb[i].Color.ToArgb() );
					penWaveUb[i].Color = Color.FromArgb( color );
					key = string.Format("GraphPenColorUcSeq{0}", i + 1);
					color = (int)regKey.GetValue( key, penWaveUc[i].Color.ToArgb() );
					penWaveUc[i].Color = Color.FromArgb( color );
				}
				//背景色
				color = (int)regKey.GetValue( "GraphBackColorUa", penWaveUa[10].Color.ToArgb() );
				penWaveUa[10].Color = Color.FromArgb( color );
				color = (int)regKey.GetValue( "GraphBackColorUb", penWaveUb[10].Color.ToArgb() );
				penWaveUb[10].Color = Color.FromArgb( color );
				color = (int)regKey.GetValue( "GraphBackColorUc", penWaveUc[10].Color.ToArgb() );
				penWaveUc[10].Color = Color.FromArgb( color );

				//プログレスバー
				color = (int)regKey.GetValue( "WaveProgressBar", penWavePr.Color.ToArgb() );
				penWavePr.Color = Color.FromArgb( color );

				//波形グラフの線の太さ
				//ペンの太さを再設定する
				int lineWidth = (int)regKey.GetValue( "GraphPenWidth", 2 );
				// All 11 slots, background included, are replaced by new pens carrying the loaded
				// color and width, while penWavePr is changed in place.
				for( i = 0; i <= 10; i++ )
				{
					penWaveUa[i] = new Pen( penWaveUa[i].Color, lineWidth );
					penWaveUb[i] = new Pen( penWaveUb[i].Color, lineWidth );
					penWaveUc[i] = new Pen( penWaveUc[i].Color, lineWidth );
				}
				penWavePr.Width = lineWidth;

			}catch 
			{
				// Any failure, such as a wrongly typed value, skips the remaining reads. Pens
				// already updated keep their registry color, and the rest keep the table color and
				// width 2.
				;
			}
			finally
			{
				regKey.Close();
			}
		}

		////////////////////////////////////////////////////////////////////////
		////タブ設定（カラー設定時に）
		/// 単相用
		////////////////////////////////////////////////////////////////////////
		private void setTabColors( Pen[] pens )
		{
			int k;
			// Each of the first 10 images becomes a 16x16 icon with one 6-pixel band (rows 5 to
			// 10) in sequence k's pen color. The tab ImageList must already hold 10 images,
			// because the indexer setter replaces an image and throws on an index past the end.
			for(k = 0;k < 10;k++)
			{
				using (Bitmap _bitMap = new Bitmap(16,16))
				using (Graphics _g = Graphics.FromImage(_bitMap))
				using (Brush _br = new SolidBrush( pens[k].Color ))
				{
					_g.FillRectangle(_br, new Rectangle(0,5,16,6));
					this.tabSeq.ImageList.Images[k] = _bitMap;
				}
			}
			// Refresh redraws the tabs so the replaced icons show at once.
			this.tabSeq.Refresh();
		}

		////////////////////////////////////////////////////////////////////////
		////タブ設定（カラー設定時に）
		/// 三相用
		////////////////////////////////////////////////////////////////////////
		private void setTabColors( Pen[] penUa, Pen[] penUb, Pen[] penUc )
		{
			int k;
			// Three 4-pixel bands stack Ua, Ub and Uc at rows 2–5, 6–9 and 10–13 of each 16x16
			// icon, so one tab shows all three phase colors of its sequence.
			for(k = 0;k < 10;k++)
			{
				using (Bitmap _bitMap = new Bitmap(16,16))
				using (Graphics _g = Graphics.FromImage(_bitMap))
				using (Brush _br1 = new SolidBrush( penUa[k].Color ))
				using (Brush _br2 = new SolidBrush( penUb[k].Color ))
				using (Brush _br3 = new SolidBrush( penUc[k].Color ))
				{
					_g.FillRectangle(_br1, new Rectangle(0,2,16,4));
					_g.FillRectangle(_br2, new Rectangle(0,6,16,4));
					_g.FillRectangle(_br3, new Rectangle(0,10,16,4));
					this.tabSeq.ImageList.Images[k] = _bitMap;
				}
			}
			this.tabSeq.Refresh();
		}

		/// <summary>
		/// The two arrays are allocated with 10 entries each at construction, so they start
		/// non-null and filled with zeros.
		/// </summary>
		public class preReadCond
		{
			public double dNomi;
			public double[] dUt = new double[10];
			public double[] dLv = new double[10];
		}

		/// <summary>
		/// Keeps the title label, value combo box and unit label of each parameter together; every
		/// field starts null until assigned.
		/// </summary>
		public class Iec411_Dips
		{
			public Label titleUT;
			public ComboBox valueUT;
			public Label unitUT;
			public Label titleLevel;
			public ComboBox valueLevel;
			public Label unitLevel;
			public Label titleAngle;
			public ComboBox valueAngle;
			public Label unitAngle;
			public Label titleCycle;
			public ComboBox valueCycle;
			public Label unitCycle;
			public Label titleInterval;
			public ComboBox valueInterval;
			public Label unitInterval;
		}

		/// <summary>
		/// Same triplet layout as Iec411_Dips, without the level row.
		/// </summary>
		public class Iec411_Short
		{
			public Label titleUT;
			public ComboBox valueUT;
			public Label unitUT;
			public Label titleAngle;
			public ComboBox valueAngle;
			public Label unitAngle;
			public Label titleCycle;
			public ComboBox valueCycle;
			public Label unitCycle;
			public Label titleInterval;
			public ComboBox valueInterval;
			public Label unitInterval;
		}

		/// <summary>
		/// Same triplet layout, with fall, reduced and rise rows in place of angle and cycle.
		/// </summary>
		public class Iec411_Variation
		{
			public Label titleUT;
			public ComboBox valueUT;
			public Label unitUT;
			public Label titleLevel;
			public ComboBox valueLevel;
			public Label unitLevel;
			public Label titleFall;
			public ComboBox valueFall;
			public Label unitFall;
			public Label titleReduced;
			public ComboBox valueReduced;
			public Label unitReduced;
			public Label titleRise;
			public ComboBox valueRise;
			public Label unitRise;
			public Label titleInterval;
			public ComboBox valueInterval;
			public Label unitInterval;
		}

		/// <summary>
		/// Holds one control group for each e411 item: Dips, Short and Variation.
		/// </summary>
		public class iec411
		{
			public Iec411_Dips Dips;
			public Iec411_Short Short;
			public Iec411_Variation Variation;
		}

		public class seq
		{
			public iec411 Iec411;
		}

		/// <summary>
		/// The b-prefixed ramp, output, trigger and phase fields are ints, whereas bLine and the
		/// phase-selection flags bUa to bUca are bools.
		/// </summary>
		public class Prog
		{
			public int bFreqRamp;
			public double dFreq;
			public int bAcvRamp;
			public double dAcv;
			public int bDcvRamp;
			public double dDcv;
			public double dTime;
			public int nBank;
			public int bStatusOut;
			public int bTrigOut;
			public int bTrigIn;
			public int bOut;
			public int bStartPhaseEnable;
			public int bStartPhasePriority;
			public int nStartPhase;
			public int bEndPhaseEnable;
			public int nEndPhase;
			public int nLoop;
			public double dOrder;
			public double dPer;
			public double dDeg;
			public bool bLine;
			public bool bUa;
			public bool bUb;
			public bool bUc;
			public bool bUab;
			public bool bUbc;
			public bool bUca;
			public int nAngleAB;
			public int nAngleAC;
			public int nShiftA;
			public int nShiftB;
			public int nShiftC;
			public int nTurn;
			public double dLevelUa;
			public double dLevelUb;
			public double dLevelUc;
		}

		public class Dips3P
		{
			public int nAngleAB;
			public int nAngleAC;
			public int nPerUa;
			public int nPerUb;
			public int nPerUc;
			public double dLevelUa;
			public double dLevelUb;
			public double dLevelUc;
		}

		public class progExec
		{
			public int State;
			public double Elapse;
			public int Loop;
			public int Step;
			public int Seq;
		}

		/// <summary>
		/// prog has 600 slots that start null, and each Prog must be created before its fields are
		/// used.
		/// </summary>
		public class seqProg
		{
			public int loopNum;
			public int jumpFrom;
			public int jumpDest;
			public Prog[] prog = new Prog[600];
		}

		public class Jump
		{
			public int from;
			public int dest;
			public int num;
		}

		public class trgpos
		{
			public float x1;
			public float x2;
			public float x3;
			public float x4;
			public float x5;
		}

		public class interHa
		{
			public int nOdr10;
			public double dOdr;
			public double dF;
			public double dPer;
			public double dDeg;
			public double dTime;
			public double dIntv;
			public bool bTrg;
		}

		public class result
		{
			public string item;
			public double dAcv;
			public double dF;
			public double dOdr;
			public double dPer;
			public double dTime;
		}

		public class cmdErr
		{
			public int cnt;
			public int code;
			public string info;
		}

		public class TClipTestCond
		{
			public bool[] bReady;
			public structTTestCond_4_11 VoltDips;
			public structTTestCond_4_13_FlatCurve FlatCurve;
			public structTTestCond_4_13_OverSwing OverSwing;
			public structTTestCond_4_13_InterDatail FreqSweepDatail;
			public structTTestCond_4_13_InterGrid FreqSweepGrid;
			public structTTestCond_4_13_EvenOdd OddNon3xHarm;
			public structTTestCond_4_13_EvenOdd Odd3xHarm;
			public structTTestCond_4_13_EvenOdd EvenHarm;
			public structTTestCond_4_13_InterDatail InterHarmDatail;
			public structTTestCond_4_13_InterGrid InterHarmGrid;
			public structTTestCond_4_13_InterDatail MeisterDatail;
			public structTTestCond_4_13_InterGrid MeisterGrid;
			public structTTestCond_4_14 VoltFluct;
			public structTTestCond_4_17 Ripple;
			public structTTestCond_4_27 Unbalance;
			public structTTestCond_4_28 FreqVari;
			public structTTestCond_4_29 DcVoltDips;
			public structTTestCond_4_34 VoltDips16A;

			/// <summary>
			/// Every condition field gets a fresh instance, so none is null after construction; the
			/// 8 bReady flags start false.
			/// </summary>
			public TClipTestCond()
			{
				bReady = new bool[8];
				VoltDips = new structTTestCond_4_11();
				FlatCurve = new structTTestCond_4_13_FlatCurve();
				OverSwing = new structTTestCond_4_13_OverSwing();
				FreqSweepDatail = new structTTestCond_4_13_InterDatail();
				FreqSweepGrid = new structTTestCond_4_13_InterGrid();
				OddNon3xHarm = new structTTestCond_4_13_EvenOdd();
				Odd3xHarm = new structTTestCond_4_13_EvenOdd();
				EvenHarm = new structTTestCond_4_13_EvenOdd();
				InterHarmDatail = new structTTestCond_4_13_InterDatail();
				InterHarmGrid = new structTTestCond_4_13_InterGrid();
				MeisterDatail = new structTTestCond_4_13_InterDatail();
				MeisterGrid = new structTTestCond_4_13_InterGrid();
				VoltFluct = new structTTestCond_4_14();
				Ripple = new structTTestCond_4_17();
				Unbalance = new structTTestCond_4_27();
				FreqVari = new structTTestCond_4_28();
				DcVoltDips = new structTTestCond_4_29();
				VoltDips16A = new structTTestCond_4_34();
			}
		}

		public class dispOpt
		{
			public bool bChgValAffectOutput;
			public bool bChgValSeqTab;
			public bool bChgValRepeatAll;
			public int nCondFileShowMsg;
			public bool bCondFileOpenMsg;
			public bool bResultFileShowMsg;
			public bool bWarnTestStart;
			public bool bWarnAppStart;
			public bool bWarnAppClose;
			public bool bWarnOutputOn;
			public bool bDispWaveProgress;
		}

		private delegate void Delegate1();
		private delegate void Delegate2(int loopCount);
		private delegate void dlgBankSend(string str);

		public enum LargeBtnType
		{
			LargeBtn_411,
			LargeBtn_413,
			LargeBtn_414,
			LargeBtn_417,
			LargeBtn_427,
			LargeBtn_428,
			LargeBtn_429,
			LargeBtn_434,
		}

		public enum dlgBtn
		{
			OK,
			OKCancel,
			YesNo,
			YesNoCancel,
			none,
		}

		public enum e411
		{
			Dips,
			Short,
			Variation,
		}

		public enum e413
		{
			FlatCurve,
			OverSwing,
			FreqSweep,
			OddNon3x,
			Odd3xHarm,
			EvenHarm,
			InterHarm,
			Meister,
		}

		public enum e414
		{
			Volt,
			Interval,
		}

		public enum e417
		{
			rec1P,
			rec3P,
		}

		public enum e427
		{
			Standard,
		}

		public enum e428
		{
			Standard,
		}

		public enum e429
		{
			Dips,
			Short,
			Variation,
		}

		public enum e434
		{
			Dips,
			Short,
			Variation,
		}

		/// <summary>
		/// Members take 0 (Rsv) to 8 (OhpErr) in declaration order, so inserting one shifts the
		/// value of every member after it.
		/// </summary>
		public enum eProg
		{
			Rsv,
			Ready,
			SeqRun,
			WaitNext,
			SeqEnd,
			Abort,
			CableErr,
			OtherErr,
			OhpErr,
		}

		/// <summary>
		/// Item number (nOption) of a sequence, by test: 4-11/4-34 Cyc, Cont, CycCont; 4-13 the
		/// eight items of e413; 4-14 CyclicVarServey, FlickerSweep; 4-29 the three dip kinds.
		/// </summary>
		public enum DipOption
		{
			Cyc = 0, Cont = 1, CycCont = 2,
			ConstantHarm = 0, ConstantHHi = 1, IHaEven = 2, Odd = 3, OddX3 = 4, Even = 5, IHaInt = 6, IHaCont = 7,
			CyclicVarServey = 0, FlickerSweep = 1,
			FallRiseCont = 0, ContinuousSteps = 1, Decre_ConReduce_Incre_Int_Repeat = 2,
		}

		/// <summary>
		/// 4-13 items (FlatCurve[0].nOption). FREQ, INTER and MEISTER are the grid items of e413;
		/// which of VA, VT, STER, TABLE and TIME takes 0, 1, 3, 4 or 5 is not known.
		/// </summary>
		public static class FLAT
		{
			public static class GRID
			{
				public const int VA = 0, VT = 1, FREQ = 2, STER = 3, TABLE = 4, TIME = 5, INTER = 6, MEISTER = 7;
			}
		}

		/// <summary>
		/// Output voltage range as gVoltageRange holds it.
		/// </summary>
		public static class RANGE
		{
			public const int LOW = 100, HIGH = 200;
		}

		/// <summary>
		/// PCR response, in the order of the imageIndicateResponse images.
		/// </summary>
		public static class PcrResponseVal
		{
			public const int SLOW = 0, MED = 1, FAST = 2;
		}

		public enum PROGRESS
		{
			UPDOWN = 1,
		}

		/// <summary>
		/// DSI status bits (STB?). BEFORE (0x02) is the "running" bit bRun() tests.
		/// </summary>
		public enum DS_STATUS
		{
			/// <summary>
			/// Each value is a single bit, so one status byte can carry several and is tested with
			/// a mask; for example, 0x06 has both BEFORE and READY set.
			/// </summary>
			STANDBY = 0x01, BEFORE = 0x02, READY = 0x04, ENDALARM = 0x08, COMMERR = 0x10, HANDERR = 0x20, SYNERR = 0x40,
		}

		/// <summary>
		/// IT01 status byte (ReadSTB of unit U). Program end reads 0x44 as a whole, idle 0.
		/// </summary>
		public enum IT01_SYS
		{
			/// <summary>
			/// Each member is one bit, so a status byte is tested bit by bit; for example, 0x03
			/// means COND and PREPARE together.
			/// </summary>
			COND = 0x01, PREPARE = 0x02, COMMERR = 0x08, HANDERR = 0x10, SYNERR = 0x20,
		}

		public enum eType
		{
			TXT,
			CHK,
			IMG,
			CMB,
		}
	}
}
