/*
 * Computes run times, remaining-time text, output on/off control, end-of-test handling and setting
 * checks for the test sequences of the selected standard, all on shared FormMain state. getSetTime
 * turns one sequence's conditions from TTestCond into seconds, getRunningElapse and getElapse
 * measure elapsed time from tick counts, and setRemain formats a seconds count for the display.
 * bRun decides whether a test is running, and bOutp, procTestEnd and procDsiError all depend on
 * its answer. procTestEnd builds the end message, chooses whether output goes off through OutpOff
 * or back on through OutpTurnOn, and re-enables the controls. The LargeBtn4xx check boxes select
 * which standard's branch and bSeqEndOutOff entry apply, and bBusy, bSend, pcrAlm and dsiAlm carry
 * state between these calls.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

using Sys = System.Windows.Forms;

namespace Talvabex
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		#region Progress bar
		// リピート時間の取得 （１反復を秒数で返します）
		public double getSetTime(int std, int seq)
		{
			// Returns 0 when the sequence is not enabled in aCheckSeq, so getCheckSeq must have
			// filled aCheckSeq first; otherwise sums the segment times of the branch for std and
			// the sequence's option, mostly as a time multiplied by the repeat count, and an
			// unmatched std or option also gives 0.
			int e;
			double d, t;
			int n, r;
			double f, g;
			int p, h;
			double m, c, b;
			double v = 0;

			if (aCheckSeq[seq] == false)
				return v;

			if (std == IEC61000411)
			{
				f = TTestCond.dNomFreq[0];		// 公称周波数
				r = TTestCond.VoltDips[seq].nRepeat;	// リピート回数
				int opt = TTestCond.VoltDips[seq].nOption;

				switch (opt)
				{
					case 0:				// 位相シフト
						// Angle as a fraction of 360, plus dip cycles, plus the interval converted
						// to cycles, rounded up to whole cycles before repeating; e.g. 90, 0.5
						// cycles and 1 s at 50 gives 0.25 + 0.5 + 50 = 50.75, ceiling 51, times 3
						// repeats is 153 cycles, and 153 / 50 = 3.06 s.
						d = (TTestCond.VoltDips[seq].nAngle / 360.0);
						d += TTestCond.VoltDips[seq].dDips;
						d += TTestCond.VoltDips[seq].dInterval * f;
						// The 0.0001 is added after Math.Ceiling, so the cast truncates an already
						// whole value; n stays an int and n / f is floating division because f is
						// double.
						n = (int)(Math.Ceiling(d) + 0.0001);
						n = n * r;
						v += n / f;
						break;

					case 1:				// ブレーク
						// Same arithmetic as option 0.
						d = (TTestCond.VoltDips[seq].nAngle / 360.0);
						d += TTestCond.VoltDips[seq].dDips;
						d += TTestCond.VoltDips[seq].dInterval * f;
						n = (int)(Math.Ceiling(d) + 0.0001);
						n = n * r;
						v += n / f;
						break;

					case 2:				// ノーマル
						// Each time is converted to cycles and rounding up happens once on the
						// total multiplied by the repeat count, not per repeat; e.g. fall 0,
						// reduced 0.5 s, rise 0 and interval 1 s at 50 give 75 cycles, times 3 is
						// 225, so 4.5 s.
						d = TTestCond.VoltDips[seq].dFall * f;
						d += TTestCond.VoltDips[seq].dReduced * f;
						d += TTestCond.VoltDips[seq].dRise * f;
						d += TTestCond.VoltDips[seq].dInterval * f;
						n = (int)(Math.Ceiling(d * r) + 0.0001);
						v += n / f;
						break;
				}
			}
			else if (std == IEC61000413)
			{
				int opt = TTestCond.FlatCurve[seq].nOption;
				switch (opt)
				{
					case 0:	// シングルステップ
					case 1:	// マルチステップ
						// Single and multi step both use duration plus interval per repeat.
						v += TTestCond.FlatCurve[seq].dDuration * TTestCond.FlatCurve[seq].nRepeat;
						v += TTestCond.FlatCurve[seq].dInterval * TTestCond.FlatCurve[seq].nRepeat;
						break;

					case 3:
						// Options 3, 4 and 5 have no repeat count; each table entry adds its
						// duration and interval only when both are positive, so an entry with
						// either time at zero or below is skipped while later entries are still
						// counted.
						for (e = 0; e < TTestCond.OddNon3xHarm[seq].dDuration.Length; e++)
						{
							if ((Double)TTestCond.OddNon3xHarm[seq].dDuration[e] > 0 && (Double)TTestCond.OddNon3xHarm[seq].dInterval[e] > 0)
							{
								v += TTestCond.OddNon3xHarm[seq].dDuration[e];
								v += TTestCond.OddNon3xHarm[seq].dInterval[e];
							}
						}
						break;

					case 4:
						for (e = 0; e < TTestCond.Odd3xHarm[seq].dDuration.Length; e++)
						{
							if ((Double)TTestCond.Odd3xHarm[seq].dDuration[e] > 0 && (Double)TTestCond.Odd3xHarm[seq].dInterval[e] > 0)
							{
								v += TTestCond.Odd3xHarm[seq].dDuration[e];
								v += TTestCond.Odd3xHarm[seq].dInterval[e];
							}
						}
						break;

					case 5:	// 偶数

						for (e = 0; e < TTestCond.EvenHarm[seq].dDuration.Length; e++)
						{
							if ((Double)TTestCond.EvenHarm[seq].dDuration[e] > 0 && (Double)TTestCond.EvenHarm[seq].dInterval[e] > 0)
							{
								v += TTestCond.EvenHarm[seq].dDuration[e];
								v += TTestCond.EvenHarm[seq].dInterval[e];
							}
						}
						break;

					case 2:	// 干渉波形
					case 7:
						// Options 2 and 7 read the shared inter array, not the per-sequence
						// conditions, so seq does not change the result; summing stops at the
						// first negative dTime.
						for (p = 0; p < inter.Length; p++)
						{
							if (inter[p].dTime < 0)
								break;
							v += inter[p].dTime;
						}
						break;

					case 6:
						// Same walk as options 2 and 7, but each entry's dIntv is added as well.
						for (h = 0; h < inter.Length; h++)
						{
							if (inter[h].dTime < 0)
								break;
							v += inter[h].dTime;
							v += inter[h].dIntv;
						}
						break;

				}
			}
			else if (std == IEC61000414)
			{
				m = TTestCond.dNomFreq[2];

				int opt = TTestCond.VoltFluct[seq].nOption;
				switch (opt)
				{
					case 0:		// Sine Type
						// Sine type adds three repetition times and square type two interval
						// times, each multiplied by nRepeat.
						v += TTestCond.VoltFluct[seq].dRepetition1 * TTestCond.VoltFluct[seq].nRepeat;
						v += TTestCond.VoltFluct[seq].dRepetition2 * TTestCond.VoltFluct[seq].nRepeat;
						v += TTestCond.VoltFluct[seq].dRepetition3 * TTestCond.VoltFluct[seq].nRepeat;
						break;

					case 1:	// Square Type
						v += TTestCond.VoltFluct[seq].dInterval1 * TTestCond.VoltFluct[seq].nRepeat;
						v += TTestCond.VoltFluct[seq].dInterval2 * TTestCond.VoltFluct[seq].nRepeat;
						break;
				}
			}
			else if (std == IEC61000417)
			{
				v += TTestCond.Ripple[seq].dDuration * TTestCond.Ripple[seq].nRepeat;
				v += TTestCond.Ripple[seq].dInterval * TTestCond.Ripple[seq].nRepeat;
			}
			else if (std == IEC61000427)
			{
				// b is the reciprocal of this dNomFreq entry; the remainder of duration and of
				// interval modulo b is added to each before multiplying by nRepeat, e.g. 0.25 s
				// with 50 gives b = 0.02, remainder about 0.01, so about 0.26 s per repeat.
				c = TTestCond.dNomFreq[4];
				b = 1.0 / c;
				f = TTestCond.Unbalance[seq].dDuration % b;	// 余り
				g = TTestCond.Unbalance[seq].dInterval % b;	// 余り
				v += (TTestCond.Unbalance[seq].dDuration + f) * TTestCond.Unbalance[seq].nRepeat;
				v += (TTestCond.Unbalance[seq].dInterval + g) * TTestCond.Unbalance[seq].nRepeat;
			}
			else if (std == IEC61000428)
			{
				// Sum of the five segment times, each multiplied by nRepeat, with no rounding.
				v += TTestCond.FreqVari[seq].dF1Time * TTestCond.FreqVari[seq].nRepeat;
				v += TTestCond.FreqVari[seq].dTp1 * TTestCond.FreqVari[seq].nRepeat;
				v += TTestCond.FreqVari[seq].dDuration * TTestCond.FreqVari[seq].nRepeat;
				v += TTestCond.FreqVari[seq].dTp2 * TTestCond.FreqVari[seq].nRepeat;
				v += TTestCond.FreqVari[seq].dF2Time * TTestCond.FreqVari[seq].nRepeat;
			}
			else if (std == IEC61000429)
			{
				int opt = TTestCond.DcVoltDips[seq].nOption;
				switch (opt)
				{
					case 0:	// ステップ or ブレーク
						// Options 0 and 1 use the same reduced-plus-interval time; option 2 also
						// adds the decreasing and increasing times.
						v += TTestCond.DcVoltDips[seq].dReduced * TTestCond.DcVoltDips[seq].nRepeat;
						v += TTestCond.DcVoltDips[seq].dInterval * TTestCond.DcVoltDips[seq].nRepeat;
						break;

					case 1:	// アップ＆ダウン
						v += TTestCond.DcVoltDips[seq].dReduced * TTestCond.DcVoltDips[seq].nRepeat;
						v += TTestCond.DcVoltDips[seq].dInterval * TTestCond.DcVoltDips[seq].nRepeat;
						break;

					case 2:	// ノーマル
						v += TTestCond.DcVoltDips[seq].dDecreasing * TTestCond.DcVoltDips[seq].nRepeat;
						v += TTestCond.DcVoltDips[seq].dReduced * TTestCond.DcVoltDips[seq].nRepeat;
						v += TTestCond.DcVoltDips[seq].dIncreasing * TTestCond.DcVoltDips[seq].nRepeat;
						v += TTestCond.DcVoltDips[seq].dInterval * TTestCond.DcVoltDips[seq].nRepeat;
						break;
				}
			}
			else if (std == IEC61000434)
			{
				t = TTestCond.dNomFreq[7];

				int opt = TTestCond.VoltDips16A[seq].nOption;
				switch (opt)
				{
					case 0:	// 位相角ジャンプ
						// Options 0 and 1 divide dDips by t, read from dNomFreq at index 7, while
						// dInterval is added as it stands; option 2 adds four stored times.
						v += TTestCond.VoltDips16A[seq].dDips / t * TTestCond.VoltDips16A[seq].nRepeat;
						v += TTestCond.VoltDips16A[seq].dInterval * TTestCond.VoltDips16A[seq].nRepeat;
						break;

					case 1:	// ブレーク
						v += TTestCond.VoltDips16A[seq].dDips / t * TTestCond.VoltDips16A[seq].nRepeat;
						v += TTestCond.VoltDips16A[seq].dInterval * TTestCond.VoltDips16A[seq].nRepeat;
						break;

					case 2:	// ノーマル
						v += TTestCond.VoltDips16A[seq].dFall * TTestCond.VoltDips16A[seq].nRepeat;
						v += TTestCond.VoltDips16A[seq].dReduced * TTestCond.VoltDips16A[seq].nRepeat;
						v += TTestCond.VoltDips16A[seq].dRise * TTestCond.VoltDips16A[seq].nRepeat;
						v += TTestCond.VoltDips16A[seq].dInterval * TTestCond.VoltDips16A[seq].nRepeat;
						break;
				}
			}

			return v;
		}

		// 実行中の経過時間の取得 （秒数で返します）
		public double getRunningElapse()
		{
			// All three branches take the milliseconds since startRunTime less lossRunTime and
			// convert them to seconds; only the last branch, used outside the LargeBtn413 option 6
			// case and the LargeBtn411 case with bDsiUsed or bIt01Used, subtracts one more second,
			// so its result can be below zero early in a run.
			double ret = 0.0;

			if ((LargeBtn413.Checked) && (TTestCond.FlatCurve[0].nOption == 6))
			{
				ret = (getElapse(startRunTime) - lossRunTime) / 1000.0;	// Plug&Play
			}
			else
			{
				if ((LargeBtn411.Checked) && (bDsiUsed || bIt01Used))
				{
					ret = (getElapse(startRunTime) - lossRunTime) / 1000.0;	// DSI or IT/PCR
				}
				else
				{
					ret = (getElapse(startRunTime) - lossRunTime) / 1000.0;
					ret--;
				}
			}

			return ret;
		}

		// 残り時間の表示
		public string setRemain(int remain)
		{
			int h, m, s;
			int w;
			string disp = "";

			// Negative input is clamped to zero and shows 00:00; hours appear only from 3600 s up,
			// e.g. 3725 shows 1:02:05 and 125 shows 02:05.
			w = remain;
			if (w < 0)
				w = 0;

			h = w / 3600;
			m = (w % 3600) / 60;
			s = w % 60;

			if (h > 0)
				disp = string.Format("{0}:{1:00}:{2:00}", h, m, s);
			else
				disp = string.Format("{0:00}:{1:00}", m, s);

			return disp;
		}

		/// <summary>
		/// Running means bRunInterHarm or bWaitNext is set or exec is in SeqRun, and for
		/// LargeBtn411 with bDsiUsed also bit 0x0002 of DsiStb; a running state clears bSend as a
		/// side effect, so any call here can end the sending state set by dispSend.
		/// </summary>
		public bool bRun()
		{
			bool bcheck = (bRunInterHarm || bWaitNext || (Int32)exec.State == (Int32)eProg.SeqRun);
			if ((LargeBtn411.Checked) && (bDsiUsed) && (DsiStb & 0x0002) > 0)
			{
				bcheck = true;
			}
			if (bcheck)
				bSend = false;
			return bcheck;
		}

		/// <summary>
		/// While a test runs the output is reported as on without a query; otherwise the answer to
		/// OUTP? decides.
		/// </summary>
		public bool bOutp()
		{
			bool out1;
			if (bRun())
			{
				out1 = true;
			}
			else
			{
				out1 = io.bWrPcr("OUTP?");
			}
			return out1;
		}

		/// <summary>
		/// Resets limitOverMsgTime, turns phase output on and clears the wave bank in AC and ACDC
		/// modes, then sets the first voltage and frequency; the output is switched on only when
		/// setVolt returns false, and that same value is returned.
		/// </summary>
		public bool OutpTurnOn()
		{
			bool ret;
			string out1 = getOutMode();
			bool isAC = out1 == "AC";
			bool isDC = out1 == "DC";
			bool isAC_DC = out1 == "ACDC";
			limitOverMsgTime = 0;

			if (isAC || isAC_DC)
			{
				io.wtPcr("OUTP:PHAS:ON 1");
				waveBankZero();
			}

			ret = setVolt(getFirstVoltage());
			setFreq(getFirstFrequency());

			if (!ret)
				OutpOn();

			return ret;
		}

		/// <summary>
		/// The 50 ms pause comes before reading the output state back into bOut through bOutp,
		/// which reports on without a query while a test runs.
		/// </summary>
		public void OutpOn()
		{
			io.wtPcr("OUTP 1");
			Thread.Sleep(50);
			bOut = bOutp();
		}

		/// <summary>
		/// bBusy is forced true for the duration and restored to its earlier value in finally, so a
		/// caller that already held it keeps it; any exception from the commands is swallowed and
		/// bOut may then keep its old value.
		/// </summary>
		public void OutpOff()
		{
			bool w;

			w = bBusy;
			if (w == false)
				bBusy = true;

			try
			{
				string cmd;
				bool isAC, isDC, isAC_DC;

				cmd = getOutMode();
				isAC = (cmd == "AC");
				isDC = (cmd == "DC");
				isAC_DC = (cmd == "ACDC");

				// In DC and ACDC modes the offset voltage is set to 0 before the output goes off.
				if (isAC_DC || isDC)
					io.wtPcr("VOLT:OFFS 0");
				io.wtPcr("OUTP 0");
				Thread.Sleep(50);
				bOut = bOutp();
			}
			catch { }
			finally
			{
				bBusy = w;
			}
		}

		/// <summary>
		/// Does nothing while bBusy is set; otherwise marks sending, shows the send state text and
		/// refreshes which controls are enabled.
		/// </summary>
		public void dispSend()
		{
			if (bBusy)
				return;

			bSend = true;
			labelRemain.Text = uni.stateSend;
			enableControl();
		}

		/// <summary>
		/// Returns at once while bRun reports a run, so it has to be called again once the run
		/// stops; only a call that finds nShowEndMsg at 0 goes past the counter check and picks the
		/// message, the output action and the dialog.
		/// </summary>
		public void procTestEnd()
		{
			string s = "";
			int i, p;

			if (bRun())
				return;

			if (LargeBtn411.Checked)
			{
				if (bDsiUsed || bIt01Used) // DSI62A Control dll code
				{
					if (exec.State == (int)eProg.Abort)
						labelRemain.Text = uni.stateStop;
					if (exec.State == (int)eProg.SeqEnd)
						labelRemain.Text = uni.stateFinish;
				}
			}

			// dsiAlm is kept only for LargeBtn411 with bDsiUsed; in every other case it is cleared
			// so no DSI message follows.
			if (!(LargeBtn411.Checked && bDsiUsed))
				dsiAlm = 0;

			nShowEndMsg++;
			if (nShowEndMsg > 1)
				return;

			if (dPcrVer > 4.49)	// 4.50以降
				io.wtPcr("SYST:CONF:SSUP 1");

			// A stored pcrAlm is kept; only when it is below 1 is the condition register read
			// again and masked with the same mask as getAlarm.
			if (pcrAlm < 1)
			{
				pcrAlm = io.iWrPcr("STAT:QUES:COND?");
				pcrAlm &= 0x0F5F; // 0000 1111 0101 1111
			}

			// Message priority: instrument alarm, then dsiAlm (no text yet), stop, abort, run
			// error (no text), and only a normal end fills the progress bar to 100 and uses the
			// end text.
			if (pcrAlm > 0)
			{
				s = "ALARM : " + getAlarmString() + "\r\n\r\n" + uni.infoTestEnd;
			}
			else if (dsiAlm > 0)
			{
				s = "";
			}
			else if (bStopClicked)
			{
				s = uni.infoTestStop;
			}
			else if (bAbortClicked)
			{
				s = uni.infoTestAbort;
			}
			else if (bRunError)
			{
				s = "";
			}
			else
			{
				drawProgress(100.0);
				s = uni.infoTestEnd;
			}

			// For LargeBtn411 with bDsiUsed, dsiAlm values 6, 7 and 8 replace the message with the
			// ErrorDsiCable, ErrorDsiOther or ErrorDsiOHP text, and any positive dsiAlm appends
			// the stop text.
			if (LargeBtn411.Checked && bDsiUsed)
			{
				if (dsiAlm == 6) { s = string.Format(uni.ErrorDsiCable, modelNameDsi); }
				if (dsiAlm == 7) { s = string.Format(uni.ErrorDsiOther, modelNameDsi); }
				if (dsiAlm == 8) { s = string.Format(uni.ErrorDsiOHP, modelNameDsi); }
				if (dsiAlm > 0)
				{
					s += "\r\n";
					s += uni.infoTestStop;
				}
			}

			// Exact equality means this runs only for a plain normal end; when the result grid has
			// fewer than two rows and its fourth column is empty, ResultDisp(0) is called once if
			// any of the first ten sequences is enabled.
			if (s == uni.infoTestEnd)
			{
				if (gridResult.RowCount < 2)
				{
					string el = "";
					if (gridResult[3, 0].Value != null)
						el = gridResult[3, 0].Value.ToString();

					if (string.IsNullOrEmpty(el))
					{
						for (i = 0; i < 10; i++)
						{
							if (aCheckSeq[i])
							{
								ResultDisp(0);
								break;
							}
						}
					}
				}
				// When fewer result rows exist than getCalcResultNum expects, not counting one
				// grid row, the short-test warning is appended, and for LargeBtn413 only in
				// options 0 and 1.
				p = getCalcResultNum();
				if ((gridResult.RowCount - 1) < p)
				{
					if ((LargeBtn411.Checked) || (LargeBtn414.Checked) || (LargeBtn417.Checked) ||
						(LargeBtn427.Checked) || (LargeBtn428.Checked) || (LargeBtn429.Checked) ||
						(LargeBtn434.Checked))
					{
						s += "\r\n" + "\r\n" + uni.warnShortTest;
					}
					else if (LargeBtn413.Checked)
					{
						if ((TTestCond.FlatCurve[0].nOption == 0) || (TTestCond.FlatCurve[0].nOption == 1))
							s += "\r\n" + "\r\n" + uni.warnShortTest;
					}
				}
			}

			bool out1 = false;

			// Picks the end-of-sequence output-off setting for the checked standard button; if
			// several were checked, the last test that matches wins.
			if (LargeBtn411.Checked)
				out1 = TTestCond.bSeqEndOutOff[0];
			if (LargeBtn413.Checked)
				out1 = TTestCond.bSeqEndOutOff[1];
			if (LargeBtn414.Checked)
				out1 = TTestCond.bSeqEndOutOff[2];
			if (LargeBtn417.Checked)
				out1 = TTestCond.bSeqEndOutOff[3];
			if (LargeBtn427.Checked)
				out1 = TTestCond.bSeqEndOutOff[4];
			if (LargeBtn428.Checked)
				out1 = TTestCond.bSeqEndOutOff[5];
			if (LargeBtn429.Checked)
				out1 = TTestCond.bSeqEndOutOff[6];
			if (LargeBtn434.Checked)
				out1 = TTestCond.bSeqEndOutOff[7];

			// A run error forces out1 false, zeroes sePer and redraws the send bar empty; an abort
			// then still turns the output off and clears bAbortClicked, and bStopClicked is
			// cleared either way.
			if (bRunError)
			{
				out1 = false;
				sePer = 0;
				drawSendProgress();
			}

			bStopClicked = false;
			if (bAbortClicked)
			{
				bAbortClicked = false;
				out1 = true;
			}

			// When out1 is set the output goes off both here, before the dialog, and again after
			// it.
			if (out1)
			{
				OutpOff();
				io.err();
			}

			// pcrAlm and dsiAlm messages show as warnings, dsiAlm being cleared after its dialog;
			// otherwise a normal end repaints pictureRunWave and sets the repeat counter to its
			// maximum, and any nonempty text shows as information.
			if (pcrAlm > 0)
			{
				using (FormDialog dlg = new FormDialog("Warning", s, 0, getCenter()))
				{
					dlg.ShowDialog();
				}
			}
			else if (dsiAlm > 0)
			{
				using (FormDialog dlg = new FormDialog("Warning", s, 0, getCenter()))
				{
					dlg.ShowDialog();
					dsiAlm = 0;
				}
			}
			else
			{
				if (s.Contains(uni.infoTestEnd))
				{
					pictureRunWave.Refresh();
					labelMonRepeatAllNum.Text = labelMonRepeatAllMax.Text;
				}

				if (s.Length > 0)
				{
					using (FormDialog dlg = new FormDialog("Information", s, 0, getCenter()))
					{
						dlg.ShowDialog();
					}
				}
			}

			// When the output stays on, OutpTurnOn applies the first voltage and frequency again,
			// except for LargeBtn417 and LargeBtn429, which are left as they are.
			if (out1)
			{
				OutpOff();
				io.err();
			}
			else if ((LargeBtn417.Checked == false) && (LargeBtn429.Checked == false))
			{
				OutpTurnOn();
			}

			bSend = false;
			bSendInter = false;
			bNextInter = false;

			// End, stop, abort or a run error shows the preview and sets isTestStoped, and for
			// LargeBtn411 with bDsiUsed signals ready through io; an empty message without a run
			// error skips this.
			if (s.Contains(uni.infoTestEnd) || s.Contains(uni.infoTestStop) || s.Contains(uni.infoTestAbort) || bRunError)
			{
				showPreview();
				isTestStoped = true;
				if (LargeBtn411.Checked && bDsiUsed)
					io.wtDsiReady();
			}

			enableControl();
			this.Refresh();
			labelInterSend.Text = "";
			// bBusy is cleared at the end whoever set it.
			if (bBusy)
				bBusy = false;
		}

		/// <summary>
		/// Acts only for LargeBtn411 with bDsiUsed or bIt01Used when exec reports CableErr,
		/// OtherErr or OhpErr; during a run or with a pending dsiAlm it records the state in
		/// dsiAlm, sends an abort and leaves the message to procTestEnd.
		/// </summary>
		public void procDsiError()
		{
			string s = "";

			if (LargeBtn411.Checked)
			{
				if (bDsiUsed || bIt01Used)
				{
					if (exec.State == (int)eProg.CableErr ||
						exec.State == (int)eProg.OtherErr ||
						exec.State == (int)eProg.OhpErr)
					{
						if (bRun() || (dsiAlm > 0))
						{
							dsiAlm = (Int32)exec.State;
							io.wtDsiAbort();
							return;
						}

						// When no run is active, it shows the stop state and a warning built from
						// the error text plus the close question.
						labelRemain.Text = uni.stateStop;
						if (exec.State == (int)eProg.CableErr)
						{
							s = string.Format(uni.ErrorDsiCable, modelNameDsi);
						}
						if (exec.State == (int)eProg.OtherErr)
						{
							s = string.Format(uni.ErrorDsiOther, modelNameDsi);
						}
						if (exec.State == (int)eProg.OhpErr)
						{
							s = string.Format(uni.ErrorDsiOHP, modelNameDsi);
						}
						s += "\r\n";
						s += uni.quesDravanix2Close;

						// bDialog keeps a second call from opening another dialog; Yes closes the
						// form, No puts io in standby, and any other result leaves bDialog set, so
						// later calls show no dialog.
						if (!bDialog)
						{
							bDialog = true;
							using (dlg = new FormDialog("Warning", s, 2, getCenter()))
							{
								Sys::DialogResult r = dlg.ShowDialog();

								if (r == Sys::DialogResult.Yes)
								{
									bDialog = false;
									Close();
								}
								else if (r == Sys::DialogResult.No)
								{
									io.wtDsiStandby(true);
									bDialog = false;
								}
							}
						}
					}
				}
			}
		}
		#endregion

		#region Global
		// 実行シーケンス数の取得
		public int getCheckSeq()
		{
			// With LargeBtn413 and option 2 to 7 in the first FlatCurve entry, only the first
			// sequence may run; the other nine are stored false even if checked.
			bool b = true;

			// Plug&Play
			if (LargeBtn413.Checked)
			{
				if (TTestCond.FlatCurve[0].nOption == 2 ||
					TTestCond.FlatCurve[0].nOption == 3 ||
					TTestCond.FlatCurve[0].nOption == 4 ||
					TTestCond.FlatCurve[0].nOption == 5 ||
					TTestCond.FlatCurve[0].nOption == 6 ||
					TTestCond.FlatCurve[0].nOption == 7)
				{
					b = false;
				}
			}

			aCheckSeq[0] = checkSeq1.Checked;
			aCheckSeq[1] = (checkSeq2.Checked) ? b : false;
			aCheckSeq[2] = (checkSeq3.Checked) ? b : false;
			aCheckSeq[3] = (checkSeq4.Checked) ? b : false;
			aCheckSeq[4] = (checkSeq5.Checked) ? b : false;
			aCheckSeq[5] = (checkSeq6.Checked) ? b : false;
			aCheckSeq[6] = (checkSeq7.Checked) ? b : false;
			aCheckSeq[7] = (checkSeq8.Checked) ? b : false;
			aCheckSeq[8] = (checkSeq9.Checked) ? b : false;
			aCheckSeq[9] = (checkSeq10.Checked) ? b : false;

			// The count covers every entry of aCheckSeq, not just the ten set here.
			int result = 0;
			for (int i = 0; i < aCheckSeq.Length; i++)
			{
				if (aCheckSeq[i])
					result++;
			}

			return result;
		}

		// DSI はオプション仕様以外から呼ばれないので、省略してよい
		public bool chkRange411(ref int seq, ref string msg)
		{
			// Returns true and sets msg when a rule fails, codes 1 to 8 picking the message; seq
			// changes only in the per-sequence loop, where it ends at the failing checked sequence
			// or the last checked one examined.
			int ret = 0;
			// The nominal frequency is truncated to an int, so 50.9 counts as 50.
			int f = (int)TTestCond.dNomFreq[0];
			structTTestCond_4_11 cond;
			int lvl, len;
			bool bRet = false;

			// DSI63A + 18 + IT01
			if (!bDsiUsed && gWiringMethod == meth_3P)
			{
				// With meth_3P wiring and no bDsiUsed, checked sequences are counted by
				// pMethod.bLine; having both kinds gives code 8, which also skips the checks
				// below.
				int dcCnt = 0;
				int acCnt = 0;
				for (int i = 0; i < 10; i++)
				{
					cond = TTestCond.VoltDips[i];
					if (cond.bChecked)
					{
						if (cond.pMethod.bLine)
							acCnt++;
						else
							dcCnt++;
					}
				}

				if (dcCnt > 0 && acCnt > 0)
				{
					ret = 8;
				}
			}

			if (bDsiUsed || bIt01Used)
			{
				if (ret < 1)
				{
					// Code 1 when the frequency is not 50 or 60; sequences in option 2 are not
					// checked below.
					if (f != 50 && f != 60)
					{
						ret = 1;
					}
					else
					{
						for (int i = 0; i < 10; i++)
						{
							cond = TTestCond.VoltDips[i];
							if (cond.bChecked)
							{
								seq = i;
								if (cond.nOption != 2)
								{
									if (bIt01Used)
									{
										// For bIt01Used only: code 2 for meth_3P with a bLine
										// sequence in option 1, and code 3 when nRepeat is not a
										// multiple of 3, e.g. 4 repeats.
										if (gWiringMethod == meth_3P && cond.pMethod.bLine && cond.nOption == 1)
										{
											ret = 2;
											break;
										}

										if (cond.nRepeat % 3 > 0)
										{
											ret = 3;
											break;
										}
									}

									// Dips of 1 or more must be whole and at most 300; below 1,
									// the absolute value times ten, truncated, must be 5, so 0.5
									// and 0.55 pass while 0.4 gives code 4.
									if (cond.dDips >= 1)
									{
										// 0.5周限定
										double w = cond.dDips - (int)cond.dDips;
										if (w > 0)
										{
											ret = 4;
											break;
										}
										if ((int)cond.dDips > 300)
										{
											ret = 4;
											break;
										}
									}
									else
									{
										if ((int)Math.Abs(cond.dDips * 10) != 5)
										{
											// OPT-16 DSI64 + PCR-2000
											// 0.5以下は0.5周のみ
											ret = 4;
											break;
										}
									}
									// dLevel is scaled by ten and truncated, and option 1 forces
									// 0; bDsiUsed or SPEC20887 accept 0, 400, 700, 800 and 1000
									// (code 7 otherwise), and bIt01Used accepts the same without
									// 800 (code 5).
									lvl = (int)(cond.dLevel * 10);
									if (cond.nOption == 1)
										lvl = 0;
									if (bDsiUsed || SPEC20887)
									{
										switch (lvl)
										{
											case 0:
											case 400:
											case 700:
											case 800:
											case 1000:
												break;
											default:
												ret = 7;
												break;
										}
									}
									else if (bIt01Used)
									{
										switch (lvl)
										{
											case 0:
											case 400:
											case 700:
											case 1000:
												break;
											default:
												ret = 5;
												break;
										}
									}
									if (ret > 0)
										break;
									// The interval is truncated to whole seconds and must lie in
									// 10 to 100, so 9.9 s fails and 100.5 s passes.
									len = (int)(cond.dInterval * 1000) / 1000;
									if (len < 10 || len > 100)
									{
										ret = 6;
										break;
									}
								}
							}
						}
					}
				}
			}

			if (ret > 0)
				bRet = true;

			switch (ret)
			{
				// OPT-16 DSI64
				case 1:
					msg = uni.warnFreqDsiIt;
					break;
				case 2:
					if (bIt01Used)
						msg = string.Format(uni.warnShortInterLine, "IT01-PCR-L", seq + 1, "\r\n");
					msg += "     ";
					break;
				case 3:
					if (bIt01Used)
						msg = string.Format(uni.warnRepeatIt01, seq + 1);
					break;
				case 4:
					msg = string.Format(uni.warnDipsDsiIt, seq + 1);
					break;

				case 6:
					msg = string.Format(uni.warnIntervalDsiIt, seq + 1);
					break;

				case 5:
					msg = string.Format(uni.warnLevelDsiIt, "40", "70", seq + 1);
					break;

				case 7:
					msg = string.Format(uni.warnLevelDsiIt, "40, 70", "80", seq + 1);
					break;

				// OPT-18 DSI63A
				case 8:
					msg = string.Format(uni.warnPhaseLineIntermingle, "\r\n");
					break;
			}

			return bRet;
		}

		// 干渉波形を取得
		public void getInterWave()
		{
			int i = 0;
			// interWave is reinitialised and filled starting from index 0, then copied field by
			// field into wi.interWave, which must be at least as long.
			initInterHarm(ref interWave);
			setInterHarm(i, ref interWave);
			for (i = 0; i < interWave.Length; i++)
			{
				wi.interWave[i].nOdr10 = interWave[i].nOdr10;
				wi.interWave[i].dOdr = interWave[i].dOdr;
				wi.interWave[i].dF = interWave[i].dF;
				wi.interWave[i].dPer = interWave[i].dPer;
				wi.interWave[i].dTime = interWave[i].dTime;
				wi.interWave[i].dIntv = interWave[i].dIntv;
				wi.interWave[i].bTrg = interWave[i].bTrg;
			}
		}

		// 制限値の取得
		public void getLimitValue()
		{
			// Clears bLimitOver and reads the AC and DC upper and lower voltage limits from the
			// instrument.
			bLimitOver = false;
			dLimitUppAC = io.dWrPcr("VOLT:LIM:UPP?");
			dLimitLowAC = io.dWrPcr("VOLT:LIM:LOW?");
			dLimitUppDC = io.dWrPcr("VOLT:OFFS:LIM:UPP?");
			dLimitLowDC = io.dWrPcr("VOLT:OFFS:LIM:LOW?");
		}

		// アラームの表示
		public void getAlarm()
		{
			// The condition register is masked before use; a nonzero result colours the indicator,
			// sets the alarm image and shows getAlarmString, otherwise the indicator goes back to
			// blank.
			pcrAlm = io.iWrPcr("STAT:QUES:COND?");
			pcrAlm &= 0x0F5F; // 0000 1111 0101 1111
			if (pcrAlm > 0)
			{
				indicatorAlarm.BackColor = System.Drawing.Color.FromArgb(255, 192, 255);
				indicatorAlarm.ImageIndex = indiAlarm;
				indicatorAlarm.Text = getAlarmString();
			}
			else
			{
				indicatorAlarm.BackColor = System.Drawing.SystemColors.Control;
				indicatorAlarm.ImageIndex = indiBlank;
				indicatorAlarm.Text = "";
			}
		}

		// アラーム名称を取得
		public string getAlarmString()
		{
			// Bits are tested from high to low and each match overwrites s, so only the name of
			// the lowest set bit is returned; e.g. 0x12 matches OHP then OC and returns OC.
			string s = "";
			if ((pcrAlm & 0x1000) > 0) s = "CL-RMS";
			if ((pcrAlm & 0x800) > 0) s = "PL";
			if ((pcrAlm & 0x400) > 0) s = "CL-PEAK";
			if ((pcrAlm & 0x200) > 0) s = "OP";
			if ((pcrAlm & 0x100) > 0) s = "CAL";
			if ((pcrAlm & 0x40) > 0) s = "OCP2";
			if ((pcrAlm & 0x10) > 0) s = "OHP";
			if ((pcrAlm & 0x8) > 0) s = "UV";
			if ((pcrAlm & 0x4) > 0) s = "PU";
			if ((pcrAlm & 0x2) > 0) s = "OC";
			if ((pcrAlm & 0x1) > 0) s = "OV";
			return s;
		}

		// 今の時間を返す
		public int getNowTime()
		{
			// Clearing the sign bit keeps the tick count in 0 to Int32.MaxValue, the range
			// getElapse works with.
			return (System.Environment.TickCount & Int32.MaxValue);
		}

		// 経過時間をミリ秒で返す
		public int getElapse(int staTime)
		{
			int r = 0;
			int nowTime = (System.Environment.TickCount & Int32.MaxValue);
			// A smaller current value is treated as one wrap of the masked count; e.g. a start of
			// Int32.MaxValue - 100 and a current value of 50 give 150 ms.
			if (nowTime < staTime)
			{
				r = nowTime + Int32.MaxValue - staTime;
			}
			else
			{
				r = nowTime - staTime;
			}
			return r;
		}

		// コマンドスパイの初期化
		public void initCmdSpy()
		{
			// Clears every slot so addCmd finds them free.
			for (int i = 0; i < cmdSpy.Length; i++)
			{
				cmdSpy[i] = "";
			}
		}

		// スパイしたコマンドの追加
		public void addCmd(string cmd)
		{
			// Stores cmd in the first null or empty slot; when all are used the command is
			// dropped, and a null or empty cmd leaves its slot free for the next call.
			for (int i = 0; i < cmdSpy.Length; i++)
			{
				if (String.IsNullOrEmpty(cmdSpy[i]))
				{
					cmdSpy[i] = cmd;
					break;
				}
			}
		}
		#endregion

		// 試験結果の送信プログレスバーインジケータ
		public void drawSendProgress()
		{
			// Redraws with the stored sePer.
			drawSendProgress(sePer);
		}
		public void drawSendProgress(float per)
		{
			// per is a fraction of the bar from 0 to 1; drawing uses CreateGraphics directly, so
			// the image is not kept across a repaint, and nothing is drawn while minimized.
			if (this.WindowState == Sys.FormWindowState.Minimized)
				return;

			int width = pictureSendProgress.Width - 1;
			int height = pictureSendProgress.Height - 1;
			Graphics g = pictureSendProgress.CreateGraphics();

			// s1 to s4 paint the four corner pixels in the control colour and s5 is an octagon
			// with cut corners, giving the bar rounded ends.
			Point[] s1 = { new Point(0, 1), new Point(0, 0), new Point(1, 0) };
			Point[] s2 = { new Point(0, (height - 1)), new Point(0, height), new Point(1, height) };
			Point[] s3 = { new Point((width - 1), 0), new Point(width, 0), new Point(width, 1) };
			Point[] s4 = { new Point((width - 1), height), new Point(width, height), new Point(width, (height - 1)) };
			Point[] s5 = { new Point(2, 0), new Point((width - 2), 0), new Point(width, 2), new Point(width, (height - 2)),
						   new Point((width - 2), height), new Point(2, height), new Point(0, (height - 2)), new Point(0, 2) };
			// The filled width is per times the inner width, e.g. a 201-pixel control at 0.5 fills
			// 100 pixels; at 0 or below no fill is drawn.
			int i = (int)(per * width);

			if (per > 0)
			{
				Color s = Color.FromArgb(220, 245, 220), h = Color.FromArgb(3, 231, 16);
				LinearGradientBrush l = new LinearGradientBrush(g.VisibleClipBounds, s, h, LinearGradientMode.Vertical);
				g.FillRectangle(l, new Rectangle(1, 1, i, (height - 1)));
				l.Dispose();
			}
			g.DrawLines(SystemPens.Control, s1);
			g.DrawLines(SystemPens.Control, s2);
			g.DrawLines(SystemPens.Control, s3);
			g.DrawLines(SystemPens.Control, s4);
			Pen p = new Pen(Color.FromArgb(178, 178, 178), 1);
			g.DrawPolygon(p, s5);
			g.Dispose();
		}

		#region ?
		/// <summary>
		/// Average time of one repeat: getTotalTime divided by getNRepeatAll.
		/// </summary>
		public double getOneRepeatTime()
		{
			double ret = 0;
			double ss = getFirstFrequency();
			ret = getTotalTime();

			// seconds
			ret = ret / getNRepeatAll();
			return ret;
		}
		#endregion
	}
}
