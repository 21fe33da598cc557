/*
 * Builds instrument program steps and resets the waveform bank through `io`, and works out how
 * long the checked test sequences run. It also draws the run's progress, both as a filled bar and
 * as a vertical line over the running waveform. `getTotalTime` totals per-sequence durations for
 * whichever standard button is checked. `getRemain` turns that total and the running elapse into
 * seconds left, and stores a clamped percentage in `exPer`. `drawProgress` and `moveProgressLine`
 * later read `exPer`, so `getRemain` should run before them for a current value. Instrument state
 * is cached in `outpBank` and `outMode`, and `gLastSeq`/`lastPos` carry the progress line's
 * position from one paint to the next.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Media;
using System.IO;	//For File Input - Output
using System.Drawing.Drawing2D;
using Ivi.Visa.Interop;

namespace Talvabex
{
	public partial class FormMain : Form
	{


		//Wiring
		public int gWiringMethod;

		//Bank
		public int outpBank = -1;

		/// <summary>
		/// Cached reply of the `OUTP:COUP?` query; `getOutMode` fills it only while it is null or
		/// empty.
		/// </summary>
		public string outMode;

		//WavePen
		public Pen[] penWaveUa = new Pen[11];
		/// <summary>
		/// Pen used by `moveProgressLine` to draw the progress line.
		/// </summary>
		public Pen penWavePr;

		/// <summary>
		/// Writes one 15 ms nominal-voltage, nominal-frequency step into `mTab[0].prog` and sends
		/// it with phase 0 at start and stop. It then adds a jump that repeats the step for the
		/// interval set for the harmonic order band of `dOrder`. `endStep` returns the index of the
		/// step written.
		/// </summary>
		public void interProgEdit413Interval(double dOrder, ref int endStep)
		{
			int i = 0;
			String rt = "";
			int ncmd;
			int ns;
			// A positive endStep continues after the last written step. Zero or less starts at
			// step 0: no earlier block ends at step 0, as interProgEdit413 writes either no step or
			// at least two.
			if (endStep > 0) ns = endStep + 1;
			else ns = 0;
			ncmd = ns;
			// Nominal values come from index 1 of the test conditions; the step row is always
			// `mTab[0]`, since `i` stays 0.
			double freq = TTestCond.dNomFreq[1];
			double volt = TTestCond.dNomVolt[1];
			mTab[i].prog[ns].bFreqRamp = 0;
			mTab[i].prog[ns].dFreq = freq;
			mTab[i].prog[ns].bAcvRamp = 0;
			mTab[i].prog[ns].dAcv = volt;
			mTab[i].prog[ns].bDcvRamp = 0;
			mTab[i].prog[ns].dDcv = 0;
			mTab[i].prog[ns].dTime = 15e-3;
			mTab[i].prog[ns].nBank = 0;
			mTab[i].prog[ns].bStatusOut = 0;
			mTab[i].prog[ns].bTrigOut = 0;
			mTab[i].prog[ns].bTrigIn = 0;
			mTab[i].prog[ns].bOut = 1;
			mTab[i].prog[ns].bStartPhaseEnable = 1;
			mTab[i].prog[ns].nStartPhase = 0;
			mTab[i].prog[ns].bStartPhasePriority = 0;
			mTab[i].prog[ns].bEndPhaseEnable = 1;
			mTab[i].prog[ns].nEndPhase = 0;
			// The step is sent first, then its start- and stop-phase settings for the same index
			// `ns`. `io.err()` is checked only after all three commands.
			rt = createProgCmd("PROG:EDIT", mTab[i].prog[ns], ns);
			io.wtPcr(rt);
			rt = String.Format("PROG:EDIT:PHAS:STAR {0},1,0,0", ns);
			io.wtPcr(rt);
			rt = String.Format("PROG:EDIT:PHAS:STOP {0},0,0", ns);
			io.wtPcr(rt);
			io.err();
			ns += 1;
			// After the increment `ns - 1` is the step just written, so a caller passing `endStep`
			// back in appends after it.
			endStep = ns - 1;
			double dInt = 0;
			// Order bands: below 2, 2 to under 10, 10 to under 20, 20 to under 30, and 30 to under
			// 40.1 each pick one grid interval. Any higher order leaves `dInt` at 0.
			if (dOrder < 2)
			{
				dInt = TTestCond.InterHarmGrid[i].dInterval[0];
			}
			else if (dOrder < 10)
			{
				dInt = TTestCond.InterHarmGrid[i].dInterval[1];
			}
			else if (dOrder < 20)
			{
				dInt = TTestCond.InterHarmGrid[i].dInterval[2];
			}
			else if (dOrder < 30)
			{
				dInt = TTestCond.InterHarmGrid[i].dInterval[3];
			}
			else if (dOrder < 40.1)
			{
				dInt = TTestCond.InterHarmGrid[i].dInterval[4];
			}
			// Interval divided by the period gives whole cycles, and adding 0.99 before truncation
			// rounds most fractions up. Example: 1 s at 50 Hz gives 50.99, so `nJump` is 50. With
			// `dInt` 0, `nJump` is 0 and no jump is sent.
			int nJump = (int)((dInt / (1 / freq)) + 0.99);
			if (nJump > 0)
			{
				// Source and target are the same step (`ns - 1` equals `ncmd`), so the jump
				// repeats that one step; the count sent is `nJump - 1`.
				rt = String.Format("PROG:EDIT:JUMP {0},1,{1},{2}", ns - 1, ncmd, nJump - 1);
				io.wtPcr(rt);
			}
			io.err();
		}
	

		/// <summary>
		/// Selects waveform bank 0 with the sine generator turned off, and for three-phase wiring
		/// restores 120° and 240° phase offsets. It does nothing in DC coupling or while a run or
		/// send is in progress. `bBusy` is held for the duration and then restored.
		/// </summary>
		public void waveBankZero()
		{
			if (getOutMode() == "DC")
				return;
			if ((bRun() || bSend))
				return;
			bool old_bBusy = this.bBusy;
			if (!old_bBusy)
				this.bBusy = true;
			// -1 marks the bank as unknown, so the instrument is queried only when no value is
			// cached.
			if (outpBank < 0)
				outpBank = io.iWrPcr("WAVE:BANK?");
			try
			{
				io.err();
				// With output on and bank 0 already selected, the code first enables sine, moves
				// to bank 1, waits 20 ms and disables sine. The later `WAVE:BANK 0` is therefore a
				// change of bank, not a reselection.
				if (bOut && outpBank == 0)
				{
					io.wtPcr("WAVE:GEN:SIN 1");
					io.wtPcr("WAVE:BANK 1");
					Thread.Sleep(20);
					io.wtPcr("WAVE:GEN:SIN 0");
				}
				else
				{
					io.wtPcr("WAVE:GEN:SIN 0");
				}
				io.err();
				io.wtPcr("WAVE:BANK 0");
				io.err();
				// Only three-phase wiring gets its U-V and U-W phase offsets reinitialised to 120
				// and 240.
				if (gWiringMethod == meth_3P)
				{
					io.wtPcr("SYST:CONF:PHAS:UOFF:INIT");
					io.wtPcr("SYST:CONF:PHAS:UV 120");
					io.wtPcr("SYST:CONF:PHAS:UW 240");
				}
				io.err();
				// Re-reads the bank so the cache matches the instrument. Any exception in the
				// `try` block is swallowed, leaving the previous cached value.
				outpBank = io.iWrPcr("WAVE:BANK?");
				io.err();
			}
			catch { }
			finally
			{
				this.bBusy = old_bBusy;
			}
		}

		/// <summary>
		/// Returns the coupling reply, querying the instrument once and reusing the cached string
		/// afterwards.
		/// </summary>
		public string getOutMode()
		{
			if (string.IsNullOrEmpty(outMode))
				outMode = io.sWrPcr("OUTP:COUP?");
			return outMode;
		}

		/// <summary>
		/// Sends the range command and keeps the two range menu items mutually checked.
		/// `gVoltageRange` receives 200 here and 100 in `setRangeLow`, not the 300 or 150 that is
		/// sent.
		/// </summary>
		public void setRangeHigh()
		{
			io.wtPcr("VOLT:RANGE 300");
			menuInstrumentVoltRangeHigh.Checked = true;
			menuInstrumentVoltRangeLow.Checked = false;
			gVoltageRange = 200;
		}
		public void setRangeLow()
		{
			io.wtPcr("VOLT:RANGE 150");
			menuInstrumentVoltRangeHigh.Checked = false;
			menuInstrumentVoltRangeLow.Checked = true;
			gVoltageRange = 100;
		}

		/// <summary>
		/// Sequence index last seen by `moveProgressLine` in DSI/IT01 mode; -1 means none has been
		/// seen yet in this run.
		/// </summary>
		public int gLastSeq = -1;

		#region getset totaltime, remain
		/// <summary>
		/// `mTab` holds program rows per sequence. In `inter`, the first entry with a negative
		/// `dTime` ends the list for the time sums.
		/// </summary>
		public seqProg[] mTab = new seqProg[10];
		public interHa[] inter = new interHa[400];

		/// <summary>
		/// Total seconds for the checked sequences (`aCheckSeq[0..9]`) of whichever standard button
		/// is checked first in this order. Each branch multiplies by its own `nRepeatAll` index,
		/// except the 413 branch, which does so only for some options. Returns 0 when no button is
		/// checked.
		/// </summary>
		public double getTotalTime()
		{
			double rt = 0;
			double s;
			int k;
			if (LargeBtn411.Checked)
			{
				double freq = TTestCond.dNomFreq[0];
				for (int ia = 0; ia < 10; ia++)
					if (aCheckSeq[ia])
					{
						double EndAngle = ((double)TTestCond.VoltDips[ia].nAngle) / 360;
						int np = TTestCond.VoltDips[ia].nRepeat;
						switch ((DipOption)TTestCond.VoltDips[ia].nOption)
						{
							case DipOption.Cyc:
								// End angle, dip length and interval are all in cycles, rounded up
								// to whole cycles per repeat. Example at 50 Hz: angle 90 gives
								// 0.25, `dDips` 0.5 and a 1 s interval gives 50. `s` is 50.75, `k`
								// is 51, and 3 repeats give 153 cycles, or 3.06 s.
								s = EndAngle + TTestCond.VoltDips[ia].dDips + TTestCond.VoltDips[ia].dInterval * freq;
								k = (int)(Math.Ceiling(s) + 0.0001);
								k *= np;
								rt += k / freq;
								break;
							case DipOption.Cont:
								s = EndAngle + TTestCond.VoltDips[ia].dDips + TTestCond.VoltDips[ia].dInterval * freq;
								k = (int)(Math.Ceiling(s) + 0.0001);
								k *= np;
								rt += k / freq;
								break;
							case DipOption.CycCont:
								// Fall, reduced, rise and interval times in seconds are converted
								// to cycles. Rounding up happens once, after multiplying by the
								// repeat count, not per repeat.
								s = TTestCond.VoltDips[ia].dFall * freq;
								s += TTestCond.VoltDips[ia].dReduced * freq;
								s += TTestCond.VoltDips[ia].dRise * freq;
								s += TTestCond.VoltDips[ia].dInterval * freq;
								k = (int)(Math.Ceiling(s * np) + 0.0001);
								rt += k / freq;
								break;
						}
					}
				rt *= TTestCond.nRepeatAll[0];
			}
			else if (LargeBtn413.Checked)//Harmonics and Interharmonics
			{
				for (int ia = 0; ia < 10; ia++)
				{
					if (aCheckSeq[ia])
					{
						switch ((DipOption)TTestCond.FlatCurve[ia].nOption)
						{
							case DipOption.ConstantHarm:
								{
									// Constant-harmonic options add (duration + interval) × repeat
									// for the sequence.
									rt += TTestCond.FlatCurve[ia].dDuration * TTestCond.FlatCurve[ia].nRepeat;
									rt += TTestCond.FlatCurve[ia].dInterval * TTestCond.FlatCurve[ia].nRepeat;
									break;
								}
							case DipOption.ConstantHHi:
								{
									rt += TTestCond.FlatCurve[ia].dDuration * TTestCond.FlatCurve[ia].nRepeat;
									rt += TTestCond.FlatCurve[ia].dInterval * TTestCond.FlatCurve[ia].nRepeat;
									break;
								}
							case DipOption.Odd:
								{
									// Only entries whose duration and interval are both positive
									// count toward the total.
									for (int j = 0; j < TTestCond.OddNon3xHarm[ia].dDuration.Length; j++)
									{
										if (TTestCond.OddNon3xHarm[ia].dDuration[j] > 0 && TTestCond.OddNon3xHarm[ia].dInterval[j] > 0)
										{
											rt += TTestCond.OddNon3xHarm[ia].dDuration[j];
											rt += TTestCond.OddNon3xHarm[ia].dInterval[j];
										}
									}
									break;
								}
							case DipOption.OddX3:
								{
									for (int j = 0; j < TTestCond.Odd3xHarm[ia].dDuration.Length; j++)
									{
										if (TTestCond.Odd3xHarm[ia].dDuration[j] > 0 && TTestCond.Odd3xHarm[ia].dInterval[j] > 0)
										{
											rt += TTestCond.Odd3xHarm[ia].dDuration[j];
											rt += TTestCond.Odd3xHarm[ia].dInterval[j];
										}
									}
									break;
								}
							case DipOption.Even:
								{
									for (int j = 0; j < TTestCond.EvenHarm[ia].dDuration.Length; j++)
									{
										if (TTestCond.EvenHarm[ia].dDuration[j] > 0 && TTestCond.EvenHarm[ia].dInterval[j] > 0)
										{
											rt += TTestCond.EvenHarm[ia].dDuration[j];
											rt += TTestCond.EvenHarm[ia].dInterval[j];
										}
									}
									break;
								}
							case DipOption.IHaEven:
								{
									// Interharmonic options sum the shared `inter` list up to its
									// terminator, once for every checked sequence. Only `IHaInt`
									// adds the pause `dIntv` as well.
									for (k = 0; k < inter.Length; k++)
									{
										if (inter[k].dTime < 0)
											break;
										rt += inter[k].dTime;
									}
									break;
								}
							case DipOption.IHaInt:
								{
									for (k = 0; k < inter.Length; k++)
									{
										if (inter[k].dTime < 0)
											break;
										rt += inter[k].dTime;
										rt += inter[k].dIntv;
									}
									break;
								}
							case DipOption.IHaCont:
								{
									for (k = 0; k < inter.Length; k++)
									{
										if (inter[k].dTime < 0)
											break;
										rt += inter[k].dTime;
									}
									break;
								}
						}
					}
				}
				// The overall repeat applies only when sequence 0 uses one of the five
				// non-interharmonic options, as in `getSetTime()`.
				switch ((DipOption)TTestCond.FlatCurve[0].nOption)
				{
					case DipOption.ConstantHarm:
					case DipOption.ConstantHHi:
					case DipOption.Odd:
					case DipOption.OddX3:
					case DipOption.Even:
						rt *= TTestCond.nRepeatAll[1];
						break;
				}
			}
			else if (LargeBtn414.Checked)
			{
				double freq = TTestCond.dNomFreq[2];
				for (int ia = 0; ia < 10; ia++)
					if (aCheckSeq[ia])
					{
						switch ((DipOption)TTestCond.VoltFluct[ia].nOption)
						{
							case DipOption.CyclicVarServey:
								rt += TTestCond.VoltFluct[ia].dRepetition1 * TTestCond.VoltFluct[ia].nRepeat;
								rt += TTestCond.VoltFluct[ia].dRepetition2 * TTestCond.VoltFluct[ia].nRepeat;
								rt += TTestCond.VoltFluct[ia].dRepetition3 * TTestCond.VoltFluct[ia].nRepeat;
								break;
							case DipOption.FlickerSweep:
								rt += TTestCond.VoltFluct[ia].dInterval1 * TTestCond.VoltFluct[ia].nRepeat;
								rt += TTestCond.VoltFluct[ia].dInterval2 * TTestCond.VoltFluct[ia].nRepeat;
								break;
						}
					}
				rt *= TTestCond.nRepeatAll[2];
			}
			else if (LargeBtn417.Checked) // Var Harmonics
			{
				for (int ia = 0; ia < 10; ia++)
					if (aCheckSeq[ia])
					{
						rt += TTestCond.Ripple[ia].dDuration * TTestCond.Ripple[ia].nRepeat;
						rt += TTestCond.Ripple[ia].dInterval * TTestCond.Ripple[ia].nRepeat;
					}
				rt *= TTestCond.nRepeatAll[3];
			}
			else if (LargeBtn427.Checked)
			{
				double freq = TTestCond.dNomFreq[4];
				double freqtime = 1 / freq;
				for (int ia = 0; ia < 10; ia++)
					if (aCheckSeq[ia])
					{
						// Each time gains its remainder modulo the period. Example at 50 Hz: 0.045
						// s gives remainder 0.005, so 0.05 s is counted.
						double aa = TTestCond.Unbalance[ia].dDuration % freqtime;
						double bb = TTestCond.Unbalance[ia].dInterval % freqtime;
						rt += (TTestCond.Unbalance[ia].dDuration + aa) * TTestCond.Unbalance[ia].nRepeat;
						rt += (TTestCond.Unbalance[ia].dInterval + bb) * TTestCond.Unbalance[ia].nRepeat;
					}
				rt *= TTestCond.nRepeatAll[4];
			}
			else if (LargeBtn428.Checked)
			{
				for (int ia = 0; ia < 10; ia++)
					if (aCheckSeq[ia])
					{
						rt += TTestCond.FreqVari[ia].dF1Time * TTestCond.FreqVari[ia].nRepeat;
						rt += TTestCond.FreqVari[ia].dTp1 * TTestCond.FreqVari[ia].nRepeat;
						rt += TTestCond.FreqVari[ia].dDuration * TTestCond.FreqVari[ia].nRepeat;
						rt += TTestCond.FreqVari[ia].dTp2 * TTestCond.FreqVari[ia].nRepeat;
						rt += TTestCond.FreqVari[ia].dF2Time * TTestCond.FreqVari[ia].nRepeat;
					}
				rt *= TTestCond.nRepeatAll[5];
			}
			else if (LargeBtn429.Checked)
			{
				// DC dip options not listed here add nothing to the total.
				for (int ia = 0; ia < 10; ia++)
					if (aCheckSeq[ia])
						switch ((DipOption)TTestCond.DcVoltDips[ia].nOption)
						{
							case DipOption.FallRiseCont:
								rt += TTestCond.DcVoltDips[ia].dReduced * TTestCond.DcVoltDips[ia].nRepeat;
								rt += TTestCond.DcVoltDips[ia].dInterval * TTestCond.DcVoltDips[ia].nRepeat;
								break;
							case DipOption.ContinuousSteps:
								rt += TTestCond.DcVoltDips[ia].dReduced * TTestCond.DcVoltDips[ia].nRepeat;
								rt += TTestCond.DcVoltDips[ia].dInterval * TTestCond.DcVoltDips[ia].nRepeat;
								break;
							case DipOption.Decre_ConReduce_Incre_Int_Repeat:
								rt += TTestCond.DcVoltDips[ia].dDecreasing * TTestCond.DcVoltDips[ia].nRepeat;
								rt += TTestCond.DcVoltDips[ia].dReduced * TTestCond.DcVoltDips[ia].nRepeat;
								rt += TTestCond.DcVoltDips[ia].dIncreasing * TTestCond.DcVoltDips[ia].nRepeat;
								rt += TTestCond.DcVoltDips[ia].dInterval * TTestCond.DcVoltDips[ia].nRepeat;
								break;
						}
				rt *= TTestCond.nRepeatAll[6];
			}
			else if (LargeBtn434.Checked)
			{
				double freq = TTestCond.dNomFreq[7];
				for (int ia = 0; ia < 10; ia++)
					if (aCheckSeq[ia])
					{
						int np = TTestCond.VoltDips16A[ia].nRepeat;
						switch ((DipOption)TTestCond.VoltDips16A[ia].nOption)
						{
							case DipOption.Cyc:
							case DipOption.Cont:
								// Same cycle rounding as the 411 branch, applied to the 16 A dip
								// table at nominal frequency index 7.
								double EndAngle = ((double)TTestCond.VoltDips16A[ia].nAngle) / 360;
								s = EndAngle + TTestCond.VoltDips16A[ia].dDips + TTestCond.VoltDips16A[ia].dInterval * freq;
								k = (int)(Math.Ceiling(s) + 0.0001);
								k *= np;
								rt += k / freq;
								break;
							case DipOption.CycCont:
								s = TTestCond.VoltDips16A[ia].dFall * freq;
								s += TTestCond.VoltDips16A[ia].dReduced * freq;
								s += TTestCond.VoltDips16A[ia].dRise * freq;
								s += TTestCond.VoltDips16A[ia].dInterval * freq;
								k = (int)(Math.Ceiling(s * np) + 0.0001);
								rt += k / freq;
								break;
						}
					}
				rt *= TTestCond.nRepeatAll[7];
			}
			return rt;
		}

		/// <summary>
		/// Returns whole seconds left, truncated and possibly negative once the run overruns. It
		/// stores the elapsed percentage in `exPer`, clamped to 99.9 while `bRun` is true so that
		/// 100 appears only after the run. Example: total 200 s and 50 s elapsed return 150 and set
		/// `exPer` to 25.
		/// </summary>
		public int getRemain(Boolean bRun)
		{
			if (startRunTime < 1)
				return 0;
			if (getTotalTime() < 1)
				return 0;
			double elapse = getRunningElapse();
			double setTime = getTotalTime();
			int rt = (int)(setTime - elapse);
			double per = (elapse * 100) / setTime;
			if (per < 0)
				per = 0;
			if (bRun)
			{
				if (per > 99.9)
					per = 99.9;
			}
			else
			{
				if (per > 100)
					per = 100;
			}
			exPer = per;
			return rt;
		}

		/// <summary>
		/// Redraws the bar at the last stored percentage.
		/// </summary>
		public void drawProgress()
		{
			drawProgress(exPer);
		}
		/// <summary>
		/// Fills the progress picture up to `per` percent of its width with a vertical
		/// light-to-blue gradient. It then masks the four corners and outlines the bar with
		/// chamfered edges. At or above 99.9 % it shows zero time remaining, unless the finish text
		/// is already shown.
		/// </summary>
		public void drawProgress(double per)
		{
			if (WindowState == FormWindowState.Minimized)
				return;
			int w = pictureExecProgress.Width - 1;
			int h = pictureExecProgress.Height - 1;
			Graphics g = pictureExecProgress.CreateGraphics();
			if (w < 0) return;
			//Board Board
			Point[] bg1 = new Point[]  { new Point(0, 1),  new Point(0, 0), new Point(1, 0)};
			// Each small polyline is painted in the control colour over one corner, so the bar
			// appears rounded.
			Point[] bg2 = new Point[]  { new Point(0, h - 1), new Point(0, h), new Point(1, h)};
			Point[] bg3 = new Point[]  { new Point(w - 1, 0), new Point(w, 0), new Point(w, 1)};
			Point[] bg4 = new Point[]  { new Point(w - 1, h), new Point(w, h), new Point(w, h  - 1)};
			// Octagon with 2-pixel chamfers at the corners, drawn as the grey border.
			Point[] bg5 = new Point[]  { new Point(2, 0), new Point(w - 2, 0), new Point(w, 2), new Point(w, h - 2),
                                       new Point(w - 2, h), new Point(2, h),   new Point(0, h - 2), new Point(0, 2) };
			// Fill width in pixels; example: `w` 199 and `per` 50 give 99.5.
			float p = (float)(per * w / 100);
			Color cLeft = Color.FromArgb(220, 225, 245);
			Color cRight = Color.FromArgb(3, 15, 231);
			
			if (per > 0)
			{
				LinearGradientBrush myGBrush = new LinearGradientBrush(g.VisibleClipBounds, cLeft, cRight, LinearGradientMode.Vertical);
				g.FillRectangle(myGBrush, new RectangleF(1, 1, p, h - 1));
				myGBrush.Dispose();
			}
			g.DrawLines(SystemPens.Control, bg1);
			g.DrawLines(SystemPens.Control, bg2);
			g.DrawLines(SystemPens.Control, bg3);
			g.DrawLines(SystemPens.Control, bg4);
			Pen pn_rd1 = new Pen(Color.FromArgb(178, 178, 178), 1);
			g.DrawPolygon(pn_rd1, bg5);
			g.Dispose();
			// The finish text is left as it is; otherwise the label shows the remain prefix with
			// 00:00.
			if (per > 99.9 && labelRemain.Text != uni.stateFinish)
				labelRemain.Text = uni.Remain + " " + "00:00";
			exPer = per;
		}
		#endregion
		/// <summary>
		/// Paints the vertical progress line on `pictureRunWave` from the time into the current
		/// loop. Later overrides win: overrun, `exPer` limits and the one-shot `bTurn` flag. In 411
		/// with DSI or IT01, the line is held inside the running sequence's span; in 413
		/// interharmonic modes it follows `exPer`.
		/// </summary>
		public void moveProgressLine(PictureBox pic, PaintEventArgs pe)
		{
			int elapse = getElapse(startRunTime);
			double runelapse = getRunningElapse();
			double oneRepeat = getOneRepeatTime();
			Boolean isLast = false;
			if (LargeBtn411.Checked)
			{
				if (bDsiUsed || bIt01Used)
				{
					if (runelapse > oneRepeat * exec.Loop)
						isLast = true;
				}
			}

			// Time into the current repetition, with `exec.Loop` counted from 1. Example:
			// `oneRepeat` 10 s, `Loop` 3 and 24 s running give 4 s, so 40 %.
			double elapse2 = runelapse - oneRepeat * (exec.Loop - 1);
			double per = 0;
			if (bRun())
			{
				per = (elapse2 / oneRepeat) * 100;
			}
			else if (bSend)
			{
				per = 0;
			}
			else
			{
				// When neither running nor sending, the line goes to the end only if the label
				// shows the remain or finish text, and otherwise stays at 0.
				if (labelRemain.Text.Contains(uni.Remain))
				{
					per = 100;
				}
				if (labelRemain.Text.Contains(uni.stateFinish))
				{
					per = 100;
				}
			}
			if (per < 0)
				per = 0;
			if (per > 100)
				per = 100;
			if (isLast)
				per = 100;
			if (exPer < 0)
			{
				per = 0;
			}
			if (exPer > 99.9)
			{
				per = 100;
			}
			// `bTurn` forces one paint at the end position and is cleared, so it affects a single
			// paint only.
			if (bTurn)
			{
				bTurn = false;
				per = 100;
			}

			int ss = getRealSeq();
			double endPos = 0;
			double prevEnd = 0;
			double d0 = getWaveProgressZeroX();
			double dd = getWaveProgressMaxX() - getWaveProgressZeroX();
			// Maps percent onto the span from 20 to width − 40. Example: width 540 gives `dd` 480,
			// so 40 % is x = 212.
			double xPos = d0 + (dd * per) / 100;

			if (LargeBtn411.Checked)
			{
				if (bDsiUsed || bIt01Used)
				{
					// `endPos` is the x where sequence `gRunSeqDsiIt - 1` ends and `prevEnd` is
					// where `gRunSeqDsiIt` ends; together they bound the running sequence.
					endPos = getSeqEndProgress(gRunSeqDsiIt - 1);
					prevEnd = getSeqEndProgress(gRunSeqDsiIt);
					// On a change of sequence the line jumps to the start of the new span. Except
					// for the first change after a reset of `gLastSeq` to -1, `lossRunTime`
					// becomes `elapse` minus the time that position stands for, in the same units
					// as `elapse`, with seconds × 1000.
					if (gLastSeq != gRunSeqDsiIt)
					{
						if (gLastSeq < 0)
						{
							gLastSeq = gRunSeqDsiIt;
							xPos = d0;
						}
						else
						{
							gLastSeq = gRunSeqDsiIt;
							xPos = endPos;

							double dPos, dTime, nLossTime;
							dPos = (xPos - d0) * 100 / dd;
							dTime = dPos * oneRepeat / 100;
							nLossTime = dTime + oneRepeat * (exec.Loop - 1);
							lossRunTime = elapse - (int)(nLossTime * 1000);
						}
					}
					if (xPos < endPos)
						xPos = endPos;
					if (xPos >= prevEnd)
						xPos = prevEnd;
					// Backward moves smaller than 10 px are ignored and the line stays at
					// `lastPos`; any forward move, or a larger backward move, becomes the new
					// `lastPos`.
					if ((xPos < lastPos) && (xPos > (lastPos - 10)))
					{
						xPos = lastPos;
					}
					else
					{
						lastPos = xPos;
					}
				}
			}
			if (LargeBtn413.Checked)
			{
				if (TTestCond.FlatCurve[0].nOption == (int)DipOption.IHaEven
					|| TTestCond.FlatCurve[0].nOption == (int)DipOption.IHaCont
					|| TTestCond.FlatCurve[0].nOption == (int)DipOption.IHaInt
					)
				{
					per = exPer;
					xPos = d0 + (dd * exPer) / 100;
				}
			}
			// At exactly 100 % the line moves one pixel right.
			if ((int)per == 100)
				xPos++;
			Graphics g = pe.Graphics;
			Pen p = new Pen(Color.Aqua, penWaveUa[0].Width);
			p = penWavePr;
			float ypos1 = (float)(10);
			float ypos2 = (float)(pictureRunWave.Height - 10);
			g.DrawLine(p, (float)xPos, (float)ypos1, (float)xPos, (float)ypos2);
		}



		/// <summary>
		/// Always returns 20, the left end of the progress-line span.
		/// </summary>
		public double getWaveProgressZeroX()
		{
			PictureBox p = pictureRunWave;
			double xPos0;
			Size si = p.ClientSize;
			int picWidth = si.Width;
			int picHigh = p.ClientSize.Height;
			xPos0 = 20;
			return xPos0;
		}
		/// <summary>
		/// Right end of the span, 40 px in from the client width.
		/// </summary>
		public double getWaveProgressMaxX()
		{
			PictureBox p = pictureRunWave;
			double picWidth;
			double xPos1;
			Size si = p.ClientSize;
			picWidth = si.Width;
			int picHigh = p.ClientSize.Height;
			xPos1 = picWidth - 40;
			return xPos1;
		}
	
		/// <summary>
		/// X position where sequence `untilSeq` ends: the left edge plus the share of one-repeat
		/// time used by checked sequences up to it. Example: times 2, 3 and 5 s with `dw` 480 put
		/// the end of sequence 1 at 20 + 480 × 5/10 = 260. A negative index returns the left edge.
		/// </summary>
		public double getSeqEndProgress(int untilSeq)
		{
			double rs = getWaveProgressZeroX();
			double dw = getWaveProgressMaxX() - getWaveProgressZeroX();
			int sel = getSelectedLargeBtn();
			if (untilSeq < 0) return rs;
			int i;
			double total = getOneRepeatTime();

			double total1 = 0;
			for (i = 0; i <= untilSeq; i++)
				if (aCheckSeq[i])
				{
					total1 += getSetTime(sel, i);
				}
			rs += (dw * total1) / total;
			int seqMax = 0;
			for (i = 0; i < 10; i++)
				if (aCheckSeq[i])
					seqMax = i;
			// The last checked sequence snaps to the right edge while the picture is visible, so
			// the final span reaches the end of the line.
			if ((untilSeq == seqMax) && pictureRunWave.Visible)
				rs = getWaveProgressMaxX();
			return rs;
		}


		/// <summary>
		/// Set time for the selected standard, including its overall repeat. For 413 the repeat is
		/// applied only to the same five options as in `getTotalTime`.
		/// </summary>
		public double getSetTime()
		{
			int std = getSelectedLargeBtn();
			double total = getSetTime(std);
			if (std == IEC61000413)
			{
				switch (TTestCond.FlatCurve[0].nOption)
				{

					case (int)DipOption.ConstantHarm:
					case (int)DipOption.ConstantHHi:
					case (int)DipOption.Odd:
					case (int)DipOption.OddX3:
					case (int)DipOption.Even:
						total *= TTestCond.nRepeatAll[std];
						break;
				}
			}
			else
				total *= TTestCond.nRepeatAll[std];
			return total;
		}
		/// <summary>
		/// Per-repeat total: the sum of `getSetTime(std, i)` over the checked sequences, with no
		/// overall repeat.
		/// </summary>
		public double getSetTime(int std)
		{
			double total = 0;
			for (int i = 0; i < 10; i++)
				if (aCheckSeq[i])
				{
					total += getSetTime(std, i);
				}
			return total;
		}
    }

}
