/*
 * Builds and starts a test run on a background worker, branching on the first checked of
 * LargeBtn411, 413, 414, 417, 427, 428, 429 and 434. Most branches call a progEdit method to get a
 * start and end step, then write a loop count, the step range and "PROG:STAT RUN" through
 * io.wtPcr. With LargeBtn411 and bDsiUsed or bIt01Used set, makeDsiDINT/wtDsiDINT or
 * makeItDINT/wtItDINT format DINT lines per sequence instead, and these are passed to io.wtDsi or
 * io.wtIt01 and logged with setExecList. The methods share form state: last, stepDsiIt, sePer
 * progress, the exec list, lossRunTime and nRunTime. backgroundSend.CancellationPending is polled
 * between sends, and the run ends by reading io.err and setting last.State.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;

namespace Talvabex
{
	/// <summary>
	/// FormMain
	/// </summary>

	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// last.State is set to 1 first and becomes 2 only at the end when io.err reports 0.
		/// Cancellation sets e.Cancel and returns before that check, as does an empty step range,
		/// so last.State stays 1 in both cases. If no LargeBtn is checked, nothing is started, but
		/// the error check still runs.
		/// </summary>
		public void progRun(DoWorkEventArgs e)
		{
			// nLoop is never changed here, so the LargeBtn413 branch always reads FlatCurve[0] and
			// calls setInterHarmGain(0, 1).
			int nLoop = 0;
			last.State = 1;
			last.Step = -1;
			last.Loop = 0;
			last.Seq = 0;
			lastHarm = "";

			calcSeqNum();
			finalStep = 0;
			waveBankZero();

			// The SSUP value is 0 when LargeBtn429 is checked and 1 otherwise, and it is written
			// only when dPcrVer exceeds 4.49. The LargeBtn429 branch writes 1 again on its early
			// exits.
			if (LargeBtn429.Checked)
			{
				if (dPcrVer > 4.49)
				{
					io.wtPcr("SYST:CONF:SSUP 0");
				}
			}
			else
			{
				if (dPcrVer > 4.49)
				{
					io.wtPcr("SYST:CONF:SSUP 1");
				}
			}

			if (bDsiUsed && !LargeBtn411.Checked)
			{
				io.wtDsiStandby(false);
			}

			// The 411 run has three paths: DSI when bDsiUsed is set, else IT when bIt01Used is
			// set, else a stored step program built by progEdit411.
			if (LargeBtn411.Checked)
			{
				if (bDsiUsed)
				{
					// bSendDsi is true only while DINT lines are being sent; it is cleared on
					// cancel and after the start.
					bSendDsi = true;
					int tStrt = getNowTime();
					// The nominal frequency picks 50 or 60. For example, 50.0 and 54.9 give "FREQ
					// 50", while 55.0 and 59.9 give "FREQ 60".
					if (TTestCond.dNomFreq[0] < 55.0)
					{
						io.wtPcr("FREQ 50");
						io.wtDsiFreq(50);
					}
					else
					{
						io.wtPcr("FREQ 60");
						io.wtDsiFreq(60);
					}

					// i becomes the first checked sequence. If none is checked, i stays 0, so
					// sequence 0 still decides the standby state, voltage and start.
					int i = 0;
					for (int x = 0; x < 10; x++)
					{
						if (aCheckSeq[x])
						{
							i = x;
							break;
						}
					}
					double freq = TTestCond.dNomFreq[0];

					initExecList();
					// Dips and Short put standby on. Variation turns it off and draws 20 percent
					// progress. Any other option leaves standby as set earlier.
					if (TTestCond.VoltDips[i].nOption == (int)(e411.Dips) ||
						TTestCond.VoltDips[i].nOption == (int)(e411.Short))
					{
						io.wtDsiStandby(true);
					}
					if (TTestCond.VoltDips[i].nOption == (int)(e411.Variation))
					{
						io.wtDsiStandby(false);//DSI2
						sePer = (float)20.0;
						drawSendProgress(sePer);
					}
					// "DCLR" is written before any DINT line is built in the loop below.
					io.wtDsi("DCLR");

					bVariRun = false;
					bVariEnd = false;
					// Every checked sequence gets makeDsiDINT in index order. Cancellation is
					// polled only before checked sequences, and it also clears bSendDsi.
					for (int x = 0; x < 10; x++)
					{
						if (aCheckSeq[x])
						{
							if (backgroundSend.CancellationPending)
							{
								bSendDsi = false;
								e.Cancel = true;
								return;
							}
							makeDsiDINT(x);
						}
					}
					// The voltage comes from the first checked sequence's dUT with one decimal
					// under usCulture, so 230 gives "VOLT 230.0".
					io.wtPcr(string.Format("VOLT {0}", TTestCond.VoltDips[i].dUT.ToString("f1", usCulture)));
					OutpOn();

					// makeDsiDINT does not advance stepDsiIt, so the lines built above carry the
					// value it had before this reset.
					stepDsiIt = 0;
					io.errDsi();

					// exec.Loop starts at 1 because the loop counter starts at 0. The repeat count
					// is the sequence's nRepeat, unlike the fixed 3 on the IT path.
					gLoopCntDsiIt = 0;
					lastPos = 0;
					gRepeatDsiIt = TTestCond.VoltDips[i].nRepeat;
					gRunSeqDsiIt = i; // DSI1,DSI2
					exec.Loop = gLoopCntDsiIt + 1;
					DsiItReStartTime = getNowTime(); // msec
					// Only Dips and Short call dsiLineVoltControl and wtDsiStart. Variation runs
					// variRun and marks bVariRun. Other options start nothing.
					if (TTestCond.VoltDips[i].nOption == (int)(e411.Dips) ||
						TTestCond.VoltDips[i].nOption == (int)(e411.Short))
					{
						io.dsiLineVoltControl(i);
						io.wtDsiStart(i);
					}
					else if(TTestCond.VoltDips[i].nOption == (int)(e411.Variation))
					{
						variRun(i); // DSI2
						bVariRun = true;
						sePer = (float)100.0;
						drawSendProgress(sePer);
					}
					// The worker pauses 500 ms after the start, before startRunTime is taken and
					// lossRunTime is reset.
					Thread.Sleep(500);

					startRunTime = getNowTime();
					lossRunTime = 0;

					gLastSeq = -1;
					bSendDsi = false;
				}
				else if (bIt01Used)
				{
					int itStrt = getNowTime();

					if (TTestCond.dNomFreq[0] < 55.0)
					{
						io.wtPcr("FREQ 50");
						io.wtItFreq(50);
					}
					else
					{
						io.wtPcr("FREQ 60");
						io.wtItFreq(60);
					}
					double freq = TTestCond.dNomFreq[0];

					initExecList();
					bool bTabRpt = false;
					// Only the first checked sequence is used. If its option is neither 0 nor 1,
					// the loop breaks with nothing started. Otherwise one start is issued and the
					// loop also breaks. Cancellation is polled at every index, including unchecked
					// ones.
					for (int x = 0; x < 10; x++)
					{
						if (backgroundSend.CancellationPending)
						{
							e.Cancel = true;
							return;
						}
						if (aCheckSeq[x])
						{
							if (TTestCond.VoltDips[x].nOption != 0 && TTestCond.VoltDips[x].nOption != 1)
							{
								break;
							}
							else
							{
								io.wtPcr(string.Format("VOLT {0}", TTestCond.VoltDips[x].dUT.ToString("f1", usCulture)));
								OutpOn();
								stepDsiIt = 0;
								bTabRpt = false;
								// bTabRpt is false here, so makeItDINT also builds the log line
								// and advances stepDsiIt.
								makeItDINT(x, bTabRpt);

								gLoopCntDsiIt = 0;
								lastPos = 0;
								gRepeatDsiIt = 3;
								gRunSeqDsiIt = x; // IT1
								exec.Loop = gLoopCntDsiIt + 1;
								DsiItReStartTime = getNowTime(); // msec
								io.wtItStart();

								Thread.Sleep(500);
								break;
							}
						}
					}
					// The IT send time is added to lossRunTime. A cancelled return skips this.
					lossRunTime += getElapse(itStrt);
				}
				else
				{
					// progEdit411 leaves both steps at 0 when the program is not in a STOP state,
					// so the check below returns without writing RUN.
					progEdit411(out startStep, out finalStep, e);
					if (backgroundSend.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					if (startStep < 1 && finalStep < 1)
					{
						return;
					}

					// Each branch reads its own nRepeatAll slot, from 0 for LargeBtn411 up to 7
					// for LargeBtn434.
					io.wtPcr(string.Format("PROG:LOOP {0}", TTestCond.nRepeatAll[0]));
					io.wtPcr(string.Format("PROG:STEP:STAR {0}", startStep));
					io.wtPcr(string.Format("PROG:STEP:END {0}",   finalStep));

					io.wtPcr("PROG:STAT RUN");
				}
				// nRunTime is set after all three 411 paths, including an IT pass that started
				// nothing.
				nRunTime = getNowTime();
			}
			else if (this.LargeBtn413.Checked)
			{
				progEdit413(out startStep, out finalStep, e);
				if (backgroundSend.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				if (startStep < 1 && finalStep < 1)
				{
					return;
				}

				this.setInterHarmGain(nLoop, 1);

				int tStrt = getNowTime();
				// FlatCurve options 2, 6 and 7 force a loop count of 1 and set bRunInterHarm.
				// Other options use nRepeatAll[1] and draw progress 1 before RUN.
				if (TTestCond.FlatCurve[nLoop].nOption == 2 ||
					TTestCond.FlatCurve[nLoop].nOption == 6 ||
					TTestCond.FlatCurve[nLoop].nOption == 7)
				{
					io.wtPcr("PROG:LOOP 1");
					io.wtPcr(string.Format("PROG:STEP:STAR {0}", startStep));
					io.wtPcr(string.Format("PROG:STEP:END {0}", finalStep));
					io.wtPcr("PROG:STAT RUN");
					bRunInterHarm = true;
				}
				else
				{
					io.wtPcr(string.Format("PROG:LOOP {0}",  TTestCond.nRepeatAll[1]));
					io.wtPcr(string.Format("PROG:STEP:STAR {0}", startStep));
					io.wtPcr(string.Format("PROG:STEP:END {0}", finalStep));
					drawSendProgress((float)1);
					io.wtPcr("PROG:STAT RUN");
				}

				nRunTime = getNowTime();
				// Of the program branches, only this one and the 411 IT path add their send time
				// to lossRunTime here.
				lossRunTime += getElapse(tStrt);
			}
			else if (LargeBtn414.Checked)
			{
				progEdit414(out startStep, out finalStep, e);
				if (backgroundSend.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				if (startStep < 1 && finalStep < 1)
				{
					return;
				}

				io.wtPcr(string.Format("PROG:LOOP {0}", TTestCond.nRepeatAll[2]));
				io.wtPcr(string.Format("PROG:STEP:STAR {0}", startStep));
				io.wtPcr(string.Format("PROG:STEP:END {0}", finalStep));
				io.wtPcr("PROG:STAT RUN");
				nRunTime = getNowTime();
			}
			else if (LargeBtn417.Checked)
			{
				progEdit417(out startStep, out finalStep, e);
				if (backgroundSend.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				if (startStep < 1 && finalStep < 1)
				{
					return;
				}
				// Only this branch clamps the start. Start 0 with end 5 sends "PROG:STEP:STAR 1",
				// but start 0 with end 1 keeps 0.
				if (startStep < 1 && finalStep > 1)
				{
					startStep = 1;
				}

				io.wtPcr(string.Format("PROG:LOOP {0}", TTestCond.nRepeatAll[3]));
				io.wtPcr(string.Format("PROG:STEP:STAR {0}", startStep));
				io.wtPcr(string.Format("PROG:STEP:END {0}",  finalStep));
				io.wtPcr("PROG:STAT RUN");
				nRunTime = getNowTime();
			}
			else if (LargeBtn427.Checked)
			{
				progEdit427(out startStep, out finalStep, e);
				if (backgroundSend.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				if (startStep < 1 && finalStep < 1)
				{
					return;
				}
				
				io.wtPcr(string.Format("PROG:LOOP {0}", TTestCond.nRepeatAll[4]));
				io.wtPcr(string.Format("PROG:STEP:STAR {0}", startStep));
				io.wtPcr(string.Format("PROG:STEP:END {0}", finalStep));
				io.wtPcr("PROG:STAT RUN");
				nRunTime = getNowTime();
			}
			else if (LargeBtn428.Checked)
			{
				progEdit428(out startStep, out finalStep, e);
				if (backgroundSend.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				if (startStep < 1 && finalStep < 1)
				{
					return;
				}

				io.wtPcr(string.Format("PROG:LOOP {0}", TTestCond.nRepeatAll[5]));
				io.wtPcr(string.Format("PROG:STEP:STAR {0}", startStep));
				io.wtPcr(string.Format("PROG:STEP:END {0}", finalStep));
				io.wtPcr("PROG:STAT RUN");
				nRunTime = getNowTime();
			}
			else if (LargeBtn429.Checked)
			{
				progEdit429(out startStep, out finalStep, e);
				if (backgroundSend.CancellationPending)
				{
					e.Cancel = true;
					// SSUP is written back to 1 so that a cancelled or empty LargeBtn429 run does
					// not keep the 0 written at the start.
					if (dPcrVer > 4.49)
					{
						io.wtPcr("SYST:CONF:SSUP 1");
					}
					return;
				}
				if (startStep < 1 && finalStep < 1)
				{
					if (dPcrVer > 4.49)
					{
						io.wtPcr("SYST:CONF:SSUP 1");
					}
					return;
				}

				io.wtPcr(string.Format("PROG:LOOP {0}", TTestCond.nRepeatAll[6]));
				io.wtPcr(string.Format("PROG:STEP:STAR {0}", startStep));
				io.wtPcr(string.Format("PROG:STEP:END {0}", finalStep));
				io.wtPcr("PROG:STAT RUN");
				nRunTime = getNowTime();
			}
			else if (LargeBtn434.Checked)
			{
				progEdit434(out startStep, out finalStep, e);
				if (backgroundSend.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				if (startStep < 1 && finalStep < 1)
				{
					return;
				}

				io.wtPcr(string.Format("PROG:LOOP {0}", TTestCond.nRepeatAll[7]));
				io.wtPcr(string.Format("PROG:STEP:STAR {0}", startStep));
				io.wtPcr(string.Format("PROG:STEP:END {0}", finalStep));
				io.wtPcr("PROG:STAT RUN");
				nRunTime = getNowTime();
			}
			// io.err is read once, after whichever branch ran. A nonzero result shows a modal
			// warning: bLimitOver picks warnOverLimit, otherwise warnInvalidValue is used.
			// last.State stays 1 in both cases.
			int iErr = io.err();
			bRunError = (iErr != 0);
			if (bRunError)
			{
				string strmesg = "";
				if (bLimitOver)
				{
					strmesg = uni.warnOverLimit;
					dlg = new FormDialog("Warning", strmesg, (int)FormDialog.dlgBtn.OK, getCenter());
					dlg.ShowDialog();
					last.State = 1;
					return;
				}

				strmesg = uni.warnInvalidValue;
				dlg = new FormDialog("Warning", strmesg, (int)FormDialog.dlgBtn.OK, getCenter());
				dlg.ShowDialog();
				last.State = 1;
				return;
			}

			// This is reached only when io.err returned 0.
			last.State = 2;
			return;
		}

		/// <summary>
		/// Option 2 returns before anything is sent or logged. Option 0 logs dLevel, and option 1
		/// or any other value logs a level of 0; wtItDINT works out its own level from the struct.
		/// With bTabRpt true the method only sends, and skips the log line and the step counter.
		/// Otherwise the line is stored by table index, and last.Step records the step before
		/// stepDsiIt advances.
		/// </summary>
		public void    makeItDINT(int tab, bool bTabRpt)
		{
			if (TTestCond.VoltDips[tab].nOption == 2) // vari-phase is not supported
			{
				return;
			}

			double freq = TTestCond.dNomFreq[0];
			double level = 0;
			switch (TTestCond.VoltDips[tab].nOption)
			{
			case 0:
				level = TTestCond.VoltDips[tab].dLevel;
				break;
			case 1:
				level = 0;
				break;
			}
			wtItDINT(TTestCond.VoltDips[tab], freq);
			if (bTabRpt)
			{
				return;
			}
			string str = "";

			PMeth pm = TTestCond.VoltDips[tab].pMethod;
			string strPhase = getPhaseSelect(pm);

			if (gWiringMethod == meth_3P)
			{
				// Three-phase wiring adds the phase selection, giving 11 fields instead of 10.
				// These ToString calls use the current culture, unlike the usCulture command text.
				str = string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:{10}",
					stepDsiIt, // step number
					tab+1, // 1~10
					TTestCond.VoltDips[tab].nOption, // 0,1,2
					strPhase,
					TTestCond.VoltDips[tab].dUT.ToString("f1"), // 0.1~1200.0
					level.ToString("f1"), // 0.0~2200.0
					TTestCond.VoltDips[tab].nAngle, // 0~359,(Nan:NA)
					TTestCond.VoltDips[tab].dFall.ToString("f3"), // 0.001~60.000 s/cy
					TTestCond.VoltDips[tab].dDips.ToString("f1")+" cy", // 0.5~1200.0
					TTestCond.VoltDips[tab].dRise.ToString("f3"), // 0.001~60.000 s/cy
					TTestCond.VoltDips[tab].dInterval.ToString("f3")); // 0.005~1200.000 s
			}
			else
			{
				str = string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}",
					stepDsiIt, // step number
					tab+1, // 1~10
					TTestCond.VoltDips[tab].nOption, // 0,1,2
					TTestCond.VoltDips[tab].dUT.ToString("f1"), // 0.1~1200.0
					level.ToString("f1"), // 0.0~2200.0
					TTestCond.VoltDips[tab].nAngle, // 0~359,(Nan:NA)
					TTestCond.VoltDips[tab].dFall.ToString("f3"), // 0.001~60.000 s/cy
					TTestCond.VoltDips[tab].dDips.ToString("f1")+" cy", // 0.5~1200.0
					TTestCond.VoltDips[tab].dRise.ToString("f3"), // 0.001~60.000 s/cy
					TTestCond.VoltDips[tab].dInterval.ToString("f3")); // 0.005~1200.000 s
			}
			setExecList(tab, str); // IT1
			last.Step = stepDsiIt;
			++stepDsiIt;
		}

		/// <summary>
		/// Dips logs dLevel with dDips in cycles, so 10 gives "10.0 cy". Short logs level "0.0".
		/// Variation logs dReduced in seconds, so 1.5 gives "1.500 s". Any other option leaves both
		/// texts empty.
		/// </summary>
		public void    makeDsiDINT(int tab)
		{
			double iFreq = TTestCond.dNomFreq[0];
			string level = "";
			string Ut = "";
			switch (TTestCond.VoltDips[tab].nOption)
			{
			case (int)(e411.Dips):
				level = TTestCond.VoltDips[tab].dLevel.ToString("f1");
				Ut = TTestCond.VoltDips[tab].dDips.ToString("f1") + " cy";
				break;
			case (int)(e411.Short):
				level = "0.0";
				Ut = TTestCond.VoltDips[tab].dDips.ToString("f1") + " cy";
				break;
			case (int)(e411.Variation):
				level = TTestCond.VoltDips[tab].dLevel.ToString("f1");
				Ut = TTestCond.VoltDips[tab].dReduced.ToString("f3") + " s";
				break;
			}

			// Only option values 0 and 1 write a DINT line. Other options produce just the log
			// entry. Unlike makeItDINT, stepDsiIt and last.Step are not changed.
			if (TTestCond.VoltDips[tab].nOption == 0 || TTestCond.VoltDips[tab].nOption == 1)
			{
				wtDsiDINT(tab);
			}

			// display string for log
			string strDips = "";
			PMeth pm = TTestCond.VoltDips[tab].pMethod;
			string strPhase = getPhaseSelect(pm);
			if (gWiringMethod == meth_3P)
			{
				strDips = string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:{10}",
					stepDsiIt, // step number
					tab+1, // 1~10
					TTestCond.VoltDips[tab].nOption, // 0,1,2
					strPhase,
					TTestCond.VoltDips[tab].dUT.ToString("f1"), //0.0~1200.0
					level, // 0.0~2200.0
					TTestCond.VoltDips[tab].nAngle, // 0~359
					TTestCond.VoltDips[tab].dFall.ToString("f3"),
					Ut, // 0.5~1200.0
					TTestCond.VoltDips[tab].dRise.ToString("f3"),
					TTestCond.VoltDips[tab].dInterval.ToString("f3"));
			}
			else
			{
				strDips = string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}",
					stepDsiIt, // step number
					tab+1, // 1~10
					TTestCond.VoltDips[tab].nOption, // 0,1,2
					TTestCond.VoltDips[tab].dUT.ToString("f1"), //0.0~1200.0
					level, // 0.0~2200.0
					TTestCond.VoltDips[tab].nAngle, // 0~359
					TTestCond.VoltDips[tab].dFall.ToString("f3"),
					Ut, // 0.5~1200.0
					TTestCond.VoltDips[tab].dRise.ToString("f3"),
					TTestCond.VoltDips[tab].dInterval.ToString("f3"));
			}
			setExecList(tab, strDips); // DSI1, DSI2
		}

	    /// <summary>
	    /// The method returns when bDsiUsed is false, after reading the sequence. When bLine is
	    /// set, the line-to-line flags replace the phase flags for everything below.
	    /// </summary>
	    public void wtDsiDINT(int seq)
		{
			structTTestCond_4_11 cond = TTestCond.VoltDips[seq];
			string strDips = cond.dDips.ToString("f1", usCulture);

			double iFreq = TTestCond.dNomFreq[0];
			if (!bDsiUsed)
			{
				return;
			}

			bool bUa = cond.pMethod.bUa;
			bool bUb = cond.pMethod.bUb;
			bool bUc = cond.pMethod.bUc;
			if (cond.pMethod.bLine)
			{
				bUa = cond.pMethod.bUab;
				bUb = cond.pMethod.bUbc;
				bUc = cond.pMethod.bUca;
			}

		    int Mem = 0;
			// Three-phase Mem is chosen by the first match in this order: all three flags give 6,
			// a+b gives 3, b+c gives 4, c+a gives 5, a single flag gives 0, 1 or 2, and no flag
			// leaves 0. Short then forces 6.
			if (gWiringMethod == meth_3P)
			{
				if (bUa && bUb != false && bUc != false){
					Mem = 6;
				}
				else if (bUa && bUb != false) {
					Mem = 3;
				}
				else if (bUb && bUc != false) {
					Mem = 4;
				}
				else if (bUc && bUa != false) {
					Mem = 5;
				}
				else if (bUa) {
					Mem = 0;
				}
				else if (bUb) {
					Mem = 1;
				}
				else if (bUc) {
					Mem = 2;
				}
				if (cond.nOption == (int)e411.Short){
					Mem = 6;
				}
			}
			else if (gWiringMethod == meth_1P3W){ // 2 wire
				Mem = 3;
			}
			else{ // 1 wire
				Mem = 0;
			}

			// nPer defaults to 100 and takes the percent of the last set flag in Ua, Ub, Uc order.
			// For example, bUa and bUc both set give nPerUc.
			int nPer = 100;
			// Only cmd[seq] is filled. seq must be 0 to 9, or the index throws
			// IndexOutOfRangeException.
			string[] cmd = new string[10] {"", "", "", "", "", "", "", "", "", ""};
			Dips3P d3p = getDips3p(cond, bDsiUsed);

			if (bUa)
			{
				nPer = d3p.nPerUa;
			}

			if (bUb)
			{
				nPer = d3p.nPerUb;
			}

			if (bUc)
			{
				nPer = d3p.nPerUc;
			}

			// Mem,%,Dips,Angle,trigOut,TrigIn,interval,repeat
			cmd[seq] = string.Format("DINT {0},{1},{2},{3},{4},{5},{6},{7},{8}",
				seq+1, Mem, nPer, strDips,
				cond.nAngle, btoi(cond.bTrg[0]),
				btoi(cond.bTrg[1]), cond.dInterval.ToString(usCulture), cond.nRepeat);
			// The line starts with seq+1, so seq 2 is sent as entry 3. It is followed by Mem,
			// nPer, the dips text, the angle, two trigger flags as btoi values, the interval under
			// usCulture and nRepeat.
			io.wtDsi(cmd[seq]);

			// Progress is drawn as seq/10 (seq 4 gives 0.4) and then immediately as 100.
			sePer = (float)seq / (float)10.0;
			drawSendProgress(sePer);

			sePer = (float)100.0;
			drawSendProgress(sePer);
		}

		/// <summary>
		/// The method returns unless bIt01Used is set. Three DINT lines, numbered 1 to 3, are built
		/// per unit. Short sends a level of 0 whatever dLevel holds.
		/// </summary>
		public void    wtItDINT(structTTestCond_4_11 cond, double dFreq)
		{
			int idChs = 0;
			int maxChs = 3;

			Dips3P d3p;
			string strDips = "";
			double level = cond.dLevel;

			if (!bIt01Used)
			{
				return; // for IT and IT2
			}

			maxChs = 3;
			strDips = cond.dDips.ToString("f1", usCulture);
			if (cond.nOption == (int)e411.Short)
			{
				level = 0;
			}

			// The unused arrays stay empty strings. For 2-wire, unit 1 is sent dint2, which is a
			// copy of dint1 outside the 6-wire path.
			string[] dint1 = new string[3] {"", "", ""};
			string[] dint2 = new string[3] {"", "", ""};
			string[] dint3 = new string[3] {"", "", ""};

			// With three-phase wiring, units 0, 1 and 2 get nPerUa, nPerUb and nPerUc from
			// getDips3p. Otherwise the level is formatted with usCulture.
			if (gWiringMethod == meth_3P)
			{
				d3p = getDips3p(cond, bIt01Used);
				for (idChs = 0; idChs < maxChs; idChs++) // 0,1,2
				{
					dint1[idChs] = string.Format("DINT {0}, {1}, {2}, {3}, {4}, {5}, {6}",
						idChs+1, // 01~16
						d3p.nPerUa, // 0.0~200.0
						strDips, // 0.0~1200.0
						cond.nAngle,
						btoi(cond.bTrg[0]), // out=1,none=0
						btoi(cond.bTrg[1]),
						cond.dInterval.ToString(usCulture)); // 0.005~3600.000 s

					dint2[idChs] = string.Format("DINT {0}, {1}, {2}, {3}, {4}, {5}, {6}",
						idChs+1, // 01~16
						d3p.nPerUb, // 0.0~200.0
						strDips, // 0.0~1200.0
						cond.nAngle,
						btoi(cond.bTrg[0]), // out=1,none=0
						btoi(cond.bTrg[1]),
						cond.dInterval.ToString(usCulture)); // 0.005~3600.000 s

					dint3[idChs] = string.Format("DINT {0}, {1}, {2}, {3}, {4}, {5}, {6}",
						idChs+1, // 01~16
						d3p.nPerUc, // 0.0~200.0
						strDips, // 0.0~1200.0
						cond.nAngle,
						btoi(cond.bTrg[0]), // out=1,none=0
						btoi(cond.bTrg[1]),
						cond.dInterval.ToString(usCulture)); // 0.005~3600.000 s
				}

			}
			else
			{
				for (idChs = 0; idChs < maxChs; idChs++) // 0,1,2
				{
					dint1[idChs] = string.Format("DINT {0}, {1}, {2}, {3}, {4}, {5}, {6}",
						idChs+1, // 01~16
						level.ToString(usCulture), // 0.0~1200.0 !!!
						strDips, // 0.0~1200.0
						cond.nAngle,
						btoi(cond.bTrg[0]), // out=1,none=0
						btoi(cond.bTrg[1]),
						cond.dInterval.ToString(usCulture)); // 0.005~3600.000 s
					dint2[idChs] = dint1[idChs];
				}
			}

			// For each line index, units are written from highest to lowest: 2, 1, 0 for
			// three-phase, 1, 0 for meth_1P3W, and only 0 otherwise. Progress runs 0, 0.333, 0.667
			// and then 100.
			for (idChs = 0; idChs < maxChs; idChs++)
			{
			    if (gWiringMethod == meth_3P)
                {
					io.wtIt01(2, dint3[idChs]);
					io.wtIt01(1, dint2[idChs]);
					io.wtIt01(0, dint1[idChs]);
				}
				else if (gWiringMethod == meth_1P3W)
				{
					io.wtIt01(1, dint2[idChs]);
					io.wtIt01(0, dint1[idChs]);
				}
				else
				{
					io.wtIt01(0, dint1[idChs]);
				}

				sePer = (float)idChs / (float)maxChs;
				drawSendProgress(sePer);
			}
			sePer = (float)100.0;
			drawSendProgress(sePer);
		}

		/// <summary>
		/// When the "PROG:EXEC?" reply lacks "STOP", a warning is shown and both steps stay 0,
		/// which the caller treats as nothing to run.
		/// </summary>
		public void    progEdit411(out int startStep, out int endStep, DoWorkEventArgs e)
		{
			int step = 0;
			startStep = step;
			endStep = 0;
			int totnStart = -1; // total ViTest LOOP number
			bool bVariLine = false;

			int tStrt = getNowTime();
			dispSend();
			string strState = io.sWrPcr("PROG:EXEC?");
			if (strState.IndexOf("STOP") < 0)
			{
			    string strmesg = uni.warnRunning + "     "; // add "     " at the end
				dlg = new FormDialog("Warning", strmesg, (int)FormDialog.dlgBtn.OK, getCenter());
				dlg.ShowDialog();
				return;
			}

			initProg();
			initRepeat();
			initExecList();

			// Search first target VD LOOP & set first step
			int i = 0;
			for(; i < 10; i++)
			{
				// Step 0 is built from the first checked sequence with one output period minus
				// 0.0002 s. At 50 Hz that is 0.02 - 0.0002 = 0.0198 s; at 60 Hz it is about
				// 0.01647 s.
				if (aCheckSeq[i] && totnStart < 0) // start step is checked
				{
					totnStart = i;
					double freq = TTestCond.dNomFreq[0];
					double acv  = TTestCond.VoltDips[i].dUT;
					firstStep.bFreqRamp = 0;
					firstStep.dFreq = freq;
					firstStep.bAcvRamp = 0;
					firstStep.dAcv  = acv;
					firstStep.bDcvRamp = 0;
					firstStep.dDcv  = 0;
					firstStep.dTime = 1 / freq - 0.0002;
					firstStep.nBank = 0;
					firstStep.bStatusOut = 0;
					firstStep.bTrigOut = 0;
					firstStep.bTrigIn = 0;
					firstStep.bOut = 1;
					firstStep.bStartPhaseEnable = 1;
					firstStep.nStartPhase = 0;
					firstStep.bStartPhasePriority = 0;
					firstStep.bEndPhaseEnable = 0;
					firstStep.nEndPhase = 0;
					firstStep.nAngleAB = 120;
					firstStep.nAngleAC = 240;
					firstStep.dLevelUa = acv;
					firstStep.dLevelUb = acv;
					firstStep.dLevelUc = acv;
					startStep = step;
					++step;
					break;
				}
			}

			// Sequence steps start at 1, after the first step. Each editor advances endStep
			// through ref, and the next sequence begins at endStep + 1, so a Dips block ending at
			// 5 makes the next start at 6.
			int startTotStep = step;
			int repStep = 0;

			// Search target VD LOOP
			for (i = totnStart; i < 10; i++)
			{
				if (aCheckSeq[i])
				{
					int option = TTestCond.VoltDips[i].nOption;
					switch (option)
					{
					case (int)e411.Dips:
						progEdit411Dips(i, startTotStep, ref endStep, ref repStep);
						break;
					case (int)e411.Short:
						progEdit411Short(i, startTotStep, ref endStep, ref repStep);
						break;
					case (int)e411.Variation:
						// vari-phase
						if (gWiringMethod == meth_3P && TTestCond.VoltDips[i].pMethod.bLine)
						{
							// bVariLine stays true for the rest of this call, so every later step
							// uses createProgCmdVari in place of the UV/UW phase commands.
							bVariLine = true;
							progEditVariLine(0, i, startTotStep, ref endStep, ref repStep);
						}
						else
						{
							progEdit411VariPhase(i, startTotStep, ref endStep, ref repStep);
						}
						break;
					default:
						break;
					}
					startTotStep = endStep + 1;
				}
			}

			// edit steps
			string wrStr = "";
			int tab = 0;
			string strDips = "";

			// "PROG:CLE" is written before any step edit and after the step tables are filled.
			io.wtPcr("PROG:CLE");

			getLimitValue();

			seqCmp = 0;

			// For each sequence from totnStart, every step from startStep to endStep is visited,
			// unchecked sequences included. Only the first sequence's first step uses firstStep;
			// all others come from mTab.
			for(i = totnStart; i < 10; i++)
			{
				tab = startStep;
				for(; tab <= endStep; tab++)
				{
					if (backgroundSend.CancellationPending)
					{
						e.Cancel = true;
						return;
					}

					Prog tempP;
					if (i == totnStart && tab == startStep) // first step
					{
						tempP = firstStep;
					}
					else
					{
						tempP = mTab[i].prog[tab];
					}

					if (tempP.bOut >= 0) // not jump step
					{
                        wrStr = createProgCmd("PROG:EDIT", tempP, tab); // send step frequency,voltage,timer...
                        io.wtPcr(wrStr);

                        wrStr = createProgCmd("PROG:EDIT:PHAS:STAR", tempP, tab); // send step phase for 1wire mode
                        io.wtPcr(wrStr);

                        wrStr = createProgCmd("PROG:EDIT:PHAS:STOP", tempP, tab); // send step phase for 1wire mode
                        io.wtPcr(wrStr);

                        if (gWiringMethod == meth_3P) // 6wire mode
                        {
							if (bVariLine) // vari-phase line to line
							{
								wrStr = createProgCmdVari(tempP, tab);
								// createProgCmdVari returns several commands joined by ';'. Each
								// part is written as its own io.wtPcr call.
								string[] scpis = wrStr.Split(';');
								for (int ii = 0; ii < scpis.Length; ii++)
								{
									io.wtPcr(scpis[ii]);
								}
							}
							else // normal line to line
							{
								wrStr = createProgCmd("PROG:EDIT:PHAS:UV", tempP, tab); // send step phase for 6 wire mode
								io.wtPcr(wrStr);

								wrStr = createProgCmd("PROG:EDIT:PHAS:UW", tempP, tab); // send step phase for 6 wire mode
								io.wtPcr(wrStr);
							}

							wrStr = createProgCmd("PROG:EDIT:VOLT1", tempP, tab); // send step dips amplitude
							io.wtPcr(wrStr);

							wrStr = createProgCmd("PROG:EDIT:VOLT2", tempP, tab);
							io.wtPcr(wrStr);

							wrStr = createProgCmd("PROG:EDIT:VOLT3", tempP, tab);
							io.wtPcr(wrStr);
						}

                        // err check
                        if ((startStep+tab+1) % 10 < 1)
						{
							bErr = (io.err() != 0);
						}

						double freq = TTestCond.dNomFreq[0];
						// Options 0 and 1 show cycles and option 2 shows seconds. Any other option
						// reuses the previous strDips.
						switch (TTestCond.VoltDips[i].nOption)
						{
						case 0:
							strDips = TTestCond.VoltDips[i].dDips.ToString("f1") + " cy";
							break;
						case 1:
							strDips = TTestCond.VoltDips[i].dDips.ToString("f1") + " cy";
							break;
						case 2:
							strDips = TTestCond.VoltDips[i].dReduced.ToString("f3") + " s";
							break;
						}
                        
				        // display string
				        string strWrite = "";
						PMeth pm = TTestCond.VoltDips[i].pMethod;
						string strPhase = getPhaseSelect(pm);
						if (gWiringMethod == meth_3P)
						{
							strWrite = string.Format(
								"{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:{10}",
								tab, // 0~
								i+1, // no 1~10
								TTestCond.VoltDips[i].nOption, // option=0,1,2
								strPhase,
								TTestCond.VoltDips[i].dUT.ToString("f1"), // Toff=0.0~1200.0
								TTestCond.VoltDips[i].dLevel.ToString("f1"), // level=0.0~2200.0
								TTestCond.VoltDips[i].nAngle, // 0~359,Nan:NA
								TTestCond.VoltDips[i].dFall.ToString("f3"), // 0.001~60.000 s/cy
								strDips, // 0.000s~1200.000s
								TTestCond.VoltDips[i].dRise.ToString("f3"), // 0.001~60.000 s/cy
								TTestCond.VoltDips[i].dInterval.ToString("f3")); // 0.005~1200.000 s
						}
						else
						{
							strWrite = string.Format(
								"{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}",
								tab, // 0~
								i+1, // no 1~10
								TTestCond.VoltDips[i].nOption, // option=0,1,2
								TTestCond.VoltDips[i].dUT.ToString("f1"), // Toff=0.0~1200.0
								TTestCond.VoltDips[i].dLevel.ToString("f1"), // level=0.0~2200.0
								TTestCond.VoltDips[i].nAngle, // 0~359,Nan:NA
								TTestCond.VoltDips[i].dFall.ToString("f3"), // 0.001~60.000 s/cy
								strDips, // 0.000s~1200.000s
								TTestCond.VoltDips[i].dRise.ToString("f3"), // 0.001~60.000 s/cy
								TTestCond.VoltDips[i].dInterval.ToString("f3")); // 0.005~1200.000 s
						}
						setExecList(strWrite);
					}
				}

				// Progress advances once per checked sequence, and the flag is true only for the
				// first.
				if (aCheckSeq[i])
				{
					updateProgressBar(i == totnStart);
				}
			}
			
			// edit jump section
            tab = 0;
			// The jump table is read until an entry with a negative from. Entries with num below 1
			// are skipped.
			for(; tab < jump.Length; tab++)
			{
			    if (jump[tab].from < 0)
				{
					break;
				}
				if (jump[tab].num >= 1)
				{
					wrStr = string.Format("PROG:EDIT:JUMP {0},{1},{2},{3}",
						(jump[tab].from),
						1, // default jump step number
						(jump[tab].dest),
						(jump[tab].num));
					io.wtPcr(wrStr);
				}
			}

			// Only the final io.err result is kept in bErr; the periodic check above is
			// overwritten. The edit time is added to lossRunTime, but early returns skip this.
			bErr = (io.err() != 0);
			lossRunTime += getElapse(tStrt);
		}
	}
}
