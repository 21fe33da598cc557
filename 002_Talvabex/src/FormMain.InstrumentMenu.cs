/*
 * Handles the instrument menu, the test-selection controls and the figure painting for the main
 * form, sending text commands to the instrument through io (wtPcr and wtDsi write, sWrPcr and
 * dWrPcr query). The run handler checks the sequence selection, voltages, coupling mode and phase
 * choice in turn, then configures the instrument and hands the sending to backgroundSend. Most
 * instrument handlers test bSimulation first; in that case they show a warning and at most update
 * the form's own state instead of talking to the instrument. Flags such as bOut, bBusy,
 * bStopClicked, bAbortClicked and pcrAlm are shared between these handlers and code elsewhere in
 * the form. The paint and radio handlers pass a fixed figure index and the control's client
 * rectangle to dt, which does the drawing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Serialization;
using System.Drawing.Printing;

namespace Talvabex
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Starts a test run after a chain of checks. Any failed check shows a dialog and returns
		/// before anything is sent, and sending only begins once backgroundSend is started at the
		/// end. Every exception inside is caught and shown in an error dialog, and a failure partway
		/// otherwise leaves the form as it was at that point.
		/// </summary>
		private void menuInstrumentRun_Click(object sender, EventArgs e)
		{
			// bRunClicked stays true whenever one of the three flags below causes an early return.
			// bNotEnter and bOverRange are reset by that return, so the next click gets past them,
			// while bCellEditing is left as it is. The focus moves to checkSeq1 before any of the
			// flags is read.
			this.bRunClicked = true;
			this.checkSeq1.Focus();
			if (this.bCellEditing)
			{
				return;
			}
			if (this.bNotEnter)
			{
				this.bNotEnter = false;
				return;
			}
			if (this.bOverRange)
			{
				this.bOverRange = false;
				return;
			}
			this.bRunClicked = false;
			try
			{
				// Both progress values and their pictures are reset and redrawn before any check
				// runs, so a run that is then refused still shows zero progress.
				this.exec.Loop = 0;
				this.sePer = 0f;
				this.exPer = 0.0;
				this.drawSendProgress(this.sePer);
				this.drawProgress(this.exPer);
				string text = "";
				this.pictureSendProgress.Refresh();
				this.pictureExecProgress.Refresh();
				this.bWaitNext = false;
				this.gLoopCntDsiIt = 0;
				Thread.Sleep(10);
				// A result below 1 from getCheckSeq means nothing is ticked, and the run stops
				// after the preview is restored.
				int checkedSeqCount = this.getCheckSeq();
				if (checkedSeqCount < 1)
				{
					text = uni.warnChooseSeqTabs + "     ";
					using (FormDialog dialog = new FormDialog("Warning", text, 0, this.getCenter()))
					{
						dialog.ShowDialog();
					}
					this.showPreview();
					return;
				}
				string firstResultItem = "";
				// Column 3 of the first result row decides whether there are results to lose; a
				// null cell counts as empty. The save question is asked only when that cell has
				// text, the results are unsaved and the display option asks for it; any answer
				// other than Yes continues the run without saving.
				if (this.gridResult[3, 0].Value != null)
				{
					firstResultItem = this.gridResult[3, 0].Value.ToString();
				}
				if (!this.bSavedResult && this.dispOption.bResultFileShowMsg && firstResultItem.Length > 0)
				{
					using (this.dlg = new FormDialog("Question", uni.quesSaveResultFile, 2, this.getCenter()))
					{
						DialogResult dialogResult = this.dlg.ShowDialog();
						base.Refresh();
						if (dialogResult == DialogResult.Yes)
						{
							this.saveTestResult();
							this.bSavedResult = true;
						}
					}
				}
				double overVolt = 0.0;
				int overSeq;
				// chkVolt returns true when a voltage is out of range. overSeq below zero means the
				// nominal voltage of the chosen test is at fault, and the label follows the
				// selected test button (the last checked one wins). Otherwise overSeq is the
				// zero-based sequence index, so it is shown plus one, e.g. index 2 becomes
				// "sequence 3". overVolt is the offending voltage, shown with one decimal.
				bool voltOver = this.chkVolt(ref overVolt, out overSeq);
				if (voltOver)
				{
					if (overSeq < 0)
					{
						string arg = "U";
						if (this.LargeBtn413.Checked)
						{
							arg = "U1";
						}
						if (this.LargeBtn414.Checked)
						{
							arg = "Un";
						}
						if (this.LargeBtn427.Checked)
						{
							arg = "UN";
						}
						if (this.LargeBtn428.Checked)
						{
							arg = "UT";
						}
						text = string.Format(uni.warnNomiVoltOver, "\r\n\t", arg, overVolt.ToString("f1"));
					}
					else
					{
						text = string.Format(uni.warnSeqVoltOver, "\r\n\t", overSeq + 1, overVolt.ToString("f1"));
					}
					using (FormDialog dialog = new FormDialog("Warning", text, 0, this.getCenter()))
					{
						dialog.ShowDialog();
					}
					this.showPreview();
					return;
				}
				text = "";
				double overLineVolt = 0.0;
				// Same pattern for line voltage: overSeq is a zero-based sequence index, shown plus
				// one.
				voltOver = this.chkLineVolt(ref overLineVolt, out overSeq);
				if (voltOver)
				{
					text = string.Format(uni.warnLineVoltage, "\r\n\t", overSeq + 1, overLineVolt.ToString("f1"));
					using (FormDialog dialog = new FormDialog("Warning", text, 0, this.getCenter()))
					{
						dialog.ShowDialog();
					}
					this.showPreview();
					return;
				}
				// chkRange411 runs only for the 411 test and writes the warning text itself
				// through the ref argument; a true result stops the run, and enableControl is
				// called as well as showPreview.
				if (this.LargeBtn411.Checked)
				{
					int nSeq = 0;
					text = "";
					if (this.chkRange411(ref nSeq, ref text))
					{
						using (FormDialog dialog = new FormDialog("Warning", text, 0, this.getCenter()))
						{
							dialog.ShowDialog();
						}
						this.enableControl();
						this.showPreview();
						return;
					}
				}
				// The coupling is queried once here and reused for all later mode checks. The
				// reply is compared with the exact strings "AC", "DC" and "ACDC", so any other
				// reply matches none of the branches below. When it is AC and the output is off,
				// two setup commands are sent before the run continues.
				string coupling = this.io.sWrPcr("OUTP:COUP?");
				if (coupling == "AC" && !this.bOut)
				{
					this.io.wtPcr("OUTP:IMP 0");
					this.io.wtPcr("SYST:CONF:SENS:MODE OFF");
				}
				// With bDsiUsed on real hardware and the output off, the user must agree to turn
				// the output on. Cancelling stops the run, and so does a true result from
				// OutpTurnOn.
				if (this.bDsiUsed)
				{
					if (!this.bSimulation && !this.bOut)
					{
						text = string.Format(uni.infoTurnOnOutput, "\r\n");
						using (FormDialog dialog = new FormDialog("Info", text, 1, this.getCenter()))
						{
							DialogResult dialogResult = dialog.ShowDialog();
							if (dialogResult == DialogResult.OK)
							{
								if (this.getCheckSeq() < 1)
								{
									this.showPreview();
								}
								bool outputRefused = this.OutpTurnOn();
								if (outputRefused)
								{
									this.showPreview();
								}
								if (outputRefused)
								{
									return;
								}
							}
							else
							{
								this.showPreview();
								return;
							}
						}
					}
				}
				// The stop and abort flags are cleared here, so a true value at the checks after
				// changeGridResult can only come from a stop or abort set after this point.
				this.commitEdittingComboBox();
				this.bStopClicked = false;
				this.bAbortClicked = false;
				this.nShowEndMsg = 0;
				this.nCngEndText = 0;
				// A positive pcrAlm blocks the run and marks the output as off in the form;
				// menuInstrumentAlarmClear_Click is what resets pcrAlm to 0.
				if (this.pcrAlm > 0)
				{
					this.bOut = false;
					using (FormDialog dialog = new FormDialog("Error", uni.errPcrAlarm, 0, this.getCenter()))
					{
						dialog.ShowDialog();
					}
					this.enableControl();
					return;
				}
				bool isAC = coupling == "AC";
				bool isDC = coupling == "DC";
				bool isAC_DC = coupling == "ACDC";
				// Mode rules: under DC, the 411, 413, 414, 427, 428 and 434 tests ask for AC and
				// 417 asks for AC+DC; under AC, 417 asks for AC+DC and 429 asks for DC. ACDC
				// coupling passes all of these checks.
				if (isDC)
				{
					if (this.LargeBtn411.Checked || this.LargeBtn413.Checked || this.LargeBtn414.Checked || this.LargeBtn427.Checked || this.LargeBtn428.Checked || this.LargeBtn434.Checked)
					{
						text = uni.warnMustAcMode + "     ";
						using (FormDialog dialog = new FormDialog("Warning", text, 0, this.getCenter()))
						{
							dialog.ShowDialog();
						}
						this.enableControl();
						this.showPreview();
						return;
					}
					if (this.LargeBtn417.Checked)
					{
						text = uni.warnMustAcDcMode + "     ";
						using (FormDialog dialog = new FormDialog("Warning", text, 0, this.getCenter()))
						{
							dialog.ShowDialog();
						}
						this.enableControl();
						this.showPreview();
						return;
					}
				}
				else if (isAC)
				{
					if (this.LargeBtn417.Checked)
					{
						text = uni.warnMustAcDcMode + "     ";
						using (FormDialog dialog = new FormDialog("Warning", text, 0, this.getCenter()))
						{
							dialog.ShowDialog();
						}
						this.enableControl();
						this.showPreview();
						return;
					}
					if (this.LargeBtn429.Checked)
					{
						text = uni.warnMustDcMode + "     ";
						using (FormDialog dialog = new FormDialog("Warning", text, 0, this.getCenter()))
						{
							dialog.ShowDialog();
						}
						this.enableControl();
						this.showPreview();
						return;
					}
				}
				// The phase command is sent only for AC or ACDC coupling; DC coupling skips it.
				if (isAC || isAC_DC)
				{
					this.io.wtPcr("OUTP:PHAS:ON 0");
				}
				// For three-phase wiring with the 411 or 434 test, every ticked sequence whose
				// nOption is not 1 must select a phase: a line sequence needs Uab, Ubc or Uca, any
				// other sequence needs Ua, Ub or Uc. The first failing sequence ends its loop, and
				// noPhaseSeq holds its one-based number, e.g. index 4 is reported as 5.
				bool bSeq = false;
				int noPhaseSeq = -1;
				if (this.gWiringMethod == meth_3P)
				{
					if (this.LargeBtn411.Checked)
					{
						for (int i = 0; i < 10; i++)
						{
							if (this.aCheckSeq[i] && TTestCond.VoltDips[i].nOption != 1)
							{
								if (TTestCond.VoltDips[i].pMethod.bLine)
								{
									if (TTestCond.VoltDips[i].pMethod.bUab || TTestCond.VoltDips[i].pMethod.bUbc || TTestCond.VoltDips[i].pMethod.bUca)
									{
										continue;
									}
									bSeq = true;
									noPhaseSeq = i + 1;
									break;
								}
								if (!TTestCond.VoltDips[i].pMethod.bUa && !TTestCond.VoltDips[i].pMethod.bUb && !TTestCond.VoltDips[i].pMethod.bUc)
								{
									bSeq = true;
									noPhaseSeq = i + 1;
									break;
								}
							}
						}
					}
					if (this.LargeBtn434.Checked)
					{
						for (int i = 0; i < 10; i++)
						{
							if (this.aCheckSeq[i] && TTestCond.VoltDips16A[i].nOption != 1)
							{
								if (TTestCond.VoltDips16A[i].pMethod.bLine)
								{
									if (TTestCond.VoltDips16A[i].pMethod.bUab || TTestCond.VoltDips16A[i].pMethod.bUbc || TTestCond.VoltDips16A[i].pMethod.bUca)
									{
										continue;
									}
									bSeq = true;
									noPhaseSeq = i + 1;
									break;
								}
								if (!TTestCond.VoltDips16A[i].pMethod.bUa && !TTestCond.VoltDips16A[i].pMethod.bUb && !TTestCond.VoltDips16A[i].pMethod.bUc)
								{
									bSeq = true;
									noPhaseSeq = i + 1;
									break;
								}
							}
						}
					}
				}
				if (bSeq)
				{
					text = string.Format(uni.warnCheckAnyPhase, noPhaseSeq) + "     ";
					using (FormDialog dialog = new FormDialog("Warning", text, 0, this.getCenter()))
					{
						dialog.ShowDialog();
					}
					this.showPreview();
					return;
				}
				// This confirmation appears only when the display option asks for it; Cancel stops
				// the run before anything is sent.
				if (this.dispOption.bWarnTestStart)
				{
					text = uni.warnSeqStart;
					using (FormDialog dialog = new FormDialog("Warning", text, 1, this.getCenter()))
					{
						DialogResult dialogResult = dialog.ShowDialog();
						if (dialogResult == DialogResult.Cancel)
						{
							this.showPreview();
							return;
						}
					}
				}
				// In simulation the run ends here with a warning, before the send display or the
				// result grids are reset.
				if (this.bSimulation)
				{
					using (FormDialog dialog = new FormDialog("Warning", uni.warnSimulation, 0, this.getCenter()))
					{
						dialog.ShowDialog();
					}
					return;
				}
				// The send display, command log and result grids are set up before the stop and
				// abort checks. Either flag, if set by then, is cleared along with bSend, and the
				// run ends with the preview restored.
				this.dispSend();
				this.initCmdSpy();
				this.initGridResult();
				this.changeGridResult();
				if (this.bStopClicked)
				{
					this.bStopClicked = false;
					this.bSend = false;
					this.showPreview();
					return;
				}
				if (this.bAbortClicked)
				{
					this.bAbortClicked = false;
					this.bSend = false;
					this.showPreview();
					return;
				}
				this.isTestStoped = false;
				this.showWaveProgress();
				if (this.bSimulation)
				{
					this.labelRemain.Text = uni.stateSimTest;
					return;
				}
				this.startRunTime = this.getNowTime();
				this.lossRunTime = 0;
				if (this.pictureRunWave.Visible)
				{
					this.lastPos = 0.0;
				}
				this.sePer = 0f;
				this.exPer = 0.0;
				this.pictureWave_Refresh();
				// The trigger polarity is set and the form is marked busy with the Ready state
				// before the 600 ms pause and the first voltage and frequency are applied.
				this.io.wtPcr("SYST:CONF:TRIG:OUTP:POL NEG");
				this.bBusy = true;
				this.last.State = (int)eProg.Ready;
				Thread.Sleep(600);
				// A true result from setVolt performs a click on the Stop tool button.
				bool voltRefused = this.setVolt(this.getFirstVoltage());
				if (voltRefused)
				{
					this.toolButtonStop.PerformClick();
				}
				this.setFreq(this.getFirstFrequency());
				// Step -1 and a result count of 0 leave the background send to start from the
				// first step with an empty result list.
				this.last.Step = -1;
				this.resultListCount = 0;
				this.startRunTime = this.getNowTime();
				// nRunTime starts 1100 behind startRunTime, e.g. a start time of 50000 gives
				// 48900.
				this.nRunTime = this.startRunTime - 1100;
				this.lossRunTime = 0;
				// Progress reporting is switched on before the worker starts, and 10 is passed as
				// its argument; enableControl then updates the controls while the worker runs.
				this.backgroundSend.WorkerReportsProgress = true;
				this.backgroundSend.RunWorkerAsync(10);
				this.enableControl();
			}
			catch (Exception ex)
			{
				// The run flags and preview are reset only when the worker is not running, so an
				// exception raised after RunWorkerAsync leaves a started send in place; the error
				// dialog is shown in both cases.
				if (!this.backgroundSend.IsBusy)
				{
					this.bBusy = false;
					this.bSend = false;
					this.showPreview();
				}
				using (FormDialog dialog = new FormDialog("Error", ex.Message, 0, this.getCenter()))
				{
					dialog.ShowDialog();
				}
				this.enableControl();
			}
		}
		/// <summary>
		/// In simulation, Stop only shows the warning, restores the preview and clears the
		/// remaining-time label; otherwise procStop does the work.
		/// </summary>
		private void menuInstrumentStop_Click(object sender, EventArgs e)
		{
			if (this.bSimulation)
			{
				using (FormDialog formDialog = new FormDialog("Warning", uni.warnSimulation, 0, this.getCenter()))
				{
					formDialog.ShowDialog();
				}
				this.showPreview();
				this.labelRemain.Text = "";
				base.Refresh();
				return;
			}
			this.procStop();
		}
		private void menuInstrumentPause_Click(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Abort mirrors Stop, ending in procAbort instead of procStop.
		/// </summary>
		private void menuInstrumentAbort_Click(object sender, EventArgs e)
		{
			if (this.bSimulation)
			{
				using (FormDialog formDialog = new FormDialog("Warning", uni.warnSimulation, 0, this.getCenter()))
				{
					formDialog.ShowDialog();
				}
				this.showPreview();
				this.labelRemain.Text = "";
				base.Refresh();
				return;
			}
			this.procAbort();
		}
		/// <summary>
		/// Output acts as a toggle: when bOut is set it turns the output off, otherwise it runs
		/// checks like those of the run handler and then calls OutpTurnOn.
		/// </summary>
		private void menuInstrumentOutput_Click(object sender, EventArgs e)
		{
			if (this.bSimulation)
			{
				using (FormDialog formDialog = new FormDialog("Warning", uni.warnSimulation, 0, this.getCenter()))
				{
					formDialog.ShowDialog();
				}
				base.Refresh();
				return;
			}
			if (this.bOut)
			{
				this.OutpOff();
				return;
			}
			this.bStopClicked = false;
			this.bAbortClicked = false;
			// The mode here comes from getOutMode rather than from a fresh query. In AC mode the
			// two setup commands are sent before the 417 and 429 checks, so they are sent even
			// when a check then refuses.
			string outMode = this.getOutMode();
			bool flag = outMode == "AC";
			bool flag2 = outMode == "DC";
			string text;
			if (flag2)
			{
				if (this.LargeBtn411.Checked || this.LargeBtn413.Checked || this.LargeBtn414.Checked || this.LargeBtn427.Checked || this.LargeBtn428.Checked || this.LargeBtn434.Checked)
				{
					text = uni.warnMustAcMode + "     ";
					using (FormDialog formDialog = new FormDialog("Warning", text, 0, this.getCenter()))
					{
						formDialog.ShowDialog();
					}
					this.enableControl();
					return;
				}
				if (this.LargeBtn417.Checked)
				{
					text = uni.warnMustAcDcMode + "     ";
					using (FormDialog formDialog2 = new FormDialog("Warning", text, 0, this.getCenter()))
					{
						formDialog2.ShowDialog();
					}
					this.enableControl();
					return;
				}
			}
			else if (flag)
			{
				this.io.wtPcr("OUTP:IMP 0");
				this.io.wtPcr("SYST:CONF:SENS:MODE OFF");
				if (this.LargeBtn417.Checked)
				{
					text = uni.warnMustAcDcMode + "     ";
					using (FormDialog formDialog3 = new FormDialog("Warning", text, 0, this.getCenter()))
					{
						formDialog3.ShowDialog();
					}
					this.enableControl();
					return;
				}
				if (this.LargeBtn429.Checked)
				{
					text = uni.warnMustDcMode + "     ";
					using (FormDialog formDialog4 = new FormDialog("Warning", text, 0, this.getCenter()))
					{
						formDialog4.ShowDialog();
					}
					this.enableControl();
					return;
				}
			}
			// A negative first sequence index means no sequence is ticked.
			int firstSeq = this.getFirstSeq();
			if (firstSeq < 0)
			{
				text = uni.warnChooseSeqTabs + "     ";
				using (FormDialog formDialog5 = new FormDialog("Warning", text, 0, this.getCenter()))
				{
					formDialog5.ShowDialog();
				}
				this.showPreview();
				return;
			}
			// When the display option asks for it, Cancel leaves the output off.
			if (this.dispOption.bWarnOutputOn)
			{
				text = uni.warnOutputOffToOn + "     ";
				using (FormDialog formDialog6 = new FormDialog("Warning", text, 1, this.getCenter()))
				{
					DialogResult dialogResult = formDialog6.ShowDialog();
					if (dialogResult == DialogResult.Cancel)
					{
						this.enableControl();
						return;
					}
				}
			}
			// Line or phase voltage is taken from sequence 0 of the 411 conditions, and only under
			// three-phase wiring. With DSI in use and the 411 test chosen, LINEVOLT 1 or 0 is
			// sent, followed by a 50 ms pause before the output is turned on.
			bool bLine = this.gWiringMethod == meth_3P && TTestCond.VoltDips[0].pMethod.bLine;
			if (this.bDsiUsed && this.LargeBtn411.Checked)
			{
				if (bLine)
				{
					this.io.wtDsi("LINEVOLT 1");
				}
				else
				{
					this.io.wtDsi("LINEVOLT 0");
				}
				Thread.Sleep(50);
			}
			this.OutpTurnOn();
		}
		/// <summary>
		/// Toggles the range from the instrument's own reading: a reading below 152.6 selects high
		/// and any other reading selects low, e.g. 100 leads to setRangeHigh and 200 leads to
		/// setRangeLow.
		/// </summary>
		private void menuInstrumentVoltRange_Click(object sender, EventArgs e)
		{
			if (this.bSimulation)
			{
				using (FormDialog formDialog = new FormDialog("Warning", uni.warnSimulation, 0, this.getCenter()))
				{
					formDialog.ShowDialog();
				}
				base.Refresh();
				return;
			}
			double num = this.io.dWrPcr("VOLT:RANG?");
			if (num < 152.6)
			{
				this.setRangeHigh();
				return;
			}
			this.setRangeLow();
		}
		/// <summary>
		/// In simulation only the menu checks, gVoltageRange (200) and the range indicator change;
		/// otherwise setRangeHigh does the work.
		/// </summary>
		private void menuInstrumentVoltRangeHigh_Click(object sender, EventArgs e)
		{
			if (this.bSimulation)
			{
				using (FormDialog formDialog = new FormDialog("Warning", uni.warnSimulation, 0, this.getCenter()))
				{
					formDialog.ShowDialog();
				}
				this.menuInstrumentVoltRangeHigh.Checked = true;
				this.menuInstrumentVoltRangeLow.Checked = false;
				this.gVoltageRange = 200;
				if (this.indicatorRange.ImageIndex != indiRangeH)
				{
					this.indicatorRange.ImageIndex = indiRangeH;
				}
				base.Refresh();
				return;
			}
			this.setRangeHigh();
		}
		/// <summary>
		/// Mirror of the high-range handler, with gVoltageRange set to 100 and the low indicator.
		/// </summary>
		private void menuInstrumentVoltRangeLow_Click(object sender, EventArgs e)
		{
			if (this.bSimulation)
			{
				using (FormDialog formDialog = new FormDialog("Warning", uni.warnSimulation, 0, this.getCenter()))
				{
					formDialog.ShowDialog();
				}
				this.menuInstrumentVoltRangeHigh.Checked = false;
				this.menuInstrumentVoltRangeLow.Checked = true;
				this.gVoltageRange = 100;
				if (this.indicatorRange.ImageIndex != indiRangeL)
				{
					this.indicatorRange.ImageIndex = indiRangeL;
				}
				base.Refresh();
				return;
			}
			this.setRangeLow();
		}
		/// <summary>
		/// The coupling is written and then read back, so outMode holds the instrument's reply
		/// rather than the requested text. The limits are then reapplied through lim.setLimitPcr;
		/// in simulation outMode is only set directly.
		/// </summary>
		private void menuInstrumentAcMode_Click(object sender, EventArgs e)
		{
			if (this.bSimulation)
			{
				using (FormDialog formDialog = new FormDialog("Warning", uni.warnSimulation, 0, this.getCenter()))
				{
					formDialog.ShowDialog();
				}
				this.outMode = "AC";
				this.enableControl();
				base.Refresh();
				return;
			}
			this.io.wtPcr("OUTP:COUP AC");
			this.outMode = this.io.sWrPcr("OUTP:COUP?");
			this.indicatorOutMode.ImageIndex = indiAcMode;
			this.lim.setLimitPcr();
			this.enableControl();
		}
		/// <summary>
		/// Same write, read back and limit sequence as the AC handler, for DC.
		/// </summary>
		private void menuInstrumentDcMode_Click(object sender, EventArgs e)
		{
			if (this.bSimulation)
			{
				using (FormDialog formDialog = new FormDialog("Warning", uni.warnSimulation, 0, this.getCenter()))
				{
					formDialog.ShowDialog();
				}
				this.outMode = "DC";
				this.enableControl();
				base.Refresh();
				return;
			}
			this.io.wtPcr("OUTP:COUP DC");
			this.outMode = this.io.sWrPcr("OUTP:COUP?");
			this.indicatorOutMode.ImageIndex = indiDcMode;
			this.lim.setLimitPcr();
			this.enableControl();
		}
		/// <summary>
		/// Same write, read back and limit sequence as the AC handler, for AC+DC.
		/// </summary>
		private void menuInstrumentAcDcMode_Click(object sender, EventArgs e)
		{
			if (this.bSimulation)
			{
				using (FormDialog formDialog = new FormDialog("Warning", uni.warnSimulation, 0, this.getCenter()))
				{
					formDialog.ShowDialog();
				}
				this.outMode = "ACDC";
				this.enableControl();
				base.Refresh();
				return;
			}
			this.io.wtPcr("OUTP:COUP ACDC");
			this.outMode = this.io.sWrPcr("OUTP:COUP?");
			this.indicatorOutMode.ImageIndex = indiAcDcMode;
			this.lim.setLimitPcr();
			this.enableControl();
		}
		private void menuInstrumentSettingLimit_Click(object sender, EventArgs e)
		{
			if (this.bSimulation)
			{
				using (FormDialog formDialog = new FormDialog("Warning", uni.warnSimulation, 0, this.getCenter()))
				{
					formDialog.ShowDialog();
				}
				base.Refresh();
				return;
			}
			// The DSI standby state is captured before the dialog opens, so the finally block
			// restores exactly what was changed. The watchdog is off and bBusy is true while the
			// limit dialog is open, and both are put back in every outcome. Any exception from the
			// dialog is discarded.
			bool flag = this.bDsiUsed && this.bDsiStandby;
			try
			{
				this.io.pcrWatchDog(false);
				this.bBusy = true;
				if (flag)
				{
					this.io.wtDsiStandby(false);
				}
				this.lim.ShowDialog();
			}
			catch
			{
			}
			finally
			{
				this.bBusy = false;
				this.io.pcrWatchDog(true);
				if (flag)
				{
					this.io.wtDsiStandby(true);
				}
			}
		}
		/// <summary>
		/// Clears the protection state on the instrument, resets the local alarm count, then reads
		/// the output state back into bOut.
		/// </summary>
		private void menuInstrumentAlarmClear_Click(object sender, EventArgs e)
		{
			this.io.wtPcr("OUTP:PROT:CLE");
			this.pcrAlm = 0;
			this.bOut = this.bOutp();
		}
		/// <summary>
		/// Only an OK result matters: lastStd is set to -1 and then clickLargeBtn is called.
		/// </summary>
		private void menuOptionResponse_Click(object sender, EventArgs e)
		{
			DialogResult dialogResult = this.respon.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				this.lastStd = -1;
				this.clickLargeBtn();
			}
		}
		/// <summary>
		/// The item from GetLargeBtnType becomes nOption of the FlatCurve entry at the selected
		/// tab's index and is passed to wi.setTestCond. The wave bank is zeroed before the 4-13
		/// figure and its inter visibility are redrawn, then the result grid and title are updated.
		/// </summary>
		private void radio413_Click(object sender, EventArgs e)
		{
			int std = 0;
			int tItem = 0;
			this.GetLargeBtnType(ref std, ref tItem);
			int selectedIndex = this.tabSeq.SelectedIndex;
			TTestCond.FlatCurve[selectedIndex].nOption = tItem;
			this.wi.setTestCond(std, tItem);
			this.waveBankZero();
			this.dt.draw4_13();
			this.dt.set413InterVisible();
			this.changeGridResult();
			this.setTitle();
		}
		/// <summary>
		/// Each 4-13 picture box has its own handler that passes a fixed index from 0 to 7 to
		/// drawFig4_13; the 4-14, 4-29, 4-17 and 4-34 handlers below follow the same pattern with
		/// their own indexes.
		/// </summary>
		private void picture413_Flat_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_13(e.Graphics, ((PictureBox)sender).ClientRectangle, 0);
		}
		private void picture413_Swing_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_13(e.Graphics, ((PictureBox)sender).ClientRectangle, 1);
		}
		private void picture413_Sweep_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_13(e.Graphics, ((PictureBox)sender).ClientRectangle, 2);
		}
		private void picture413_OddNonMultiple_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_13(e.Graphics, ((PictureBox)sender).ClientRectangle, 3);
		}
		private void picture413_OddMultiple_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_13(e.Graphics, ((PictureBox)sender).ClientRectangle, 4);
		}
		private void picture413_EvenHarmonics_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_13(e.Graphics, ((PictureBox)sender).ClientRectangle, 5);
		}
		private void picture413_InterHarmonics_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_13(e.Graphics, ((PictureBox)sender).ClientRectangle, 6);
		}
		private void picture413_MeisterCurve_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_13(e.Graphics, ((PictureBox)sender).ClientRectangle, 7);
		}
		private void radio414_Click(object sender, EventArgs e)
		{
			this.dt.draw4_14();
			this.changeGridResult();
			this.setTitle();
		}
		private void picture414_Voltage_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_14(e.Graphics, ((PictureBox)sender).ClientRectangle, 0);
		}
		private void picture414_Interval_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_14(e.Graphics, ((PictureBox)sender).ClientRectangle, 1);
		}
		private void picture427_Unbalance_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_27(e.Graphics, ((PictureBox)sender).ClientRectangle);
		}
		/// <summary>
		/// Draws the 4-27 figure straight onto a Graphics from CreateGraphics, outside a Paint
		/// event, then refreshes tabSeq; unlike the other radio handlers it leaves the result grid
		/// and title as they are.
		/// </summary>
		private void radio427_Click(object sender, EventArgs e)
		{
			Graphics graphics = this.picture427Unbalance.CreateGraphics();
			Rectangle clientRectangle = this.picture427Unbalance.ClientRectangle;
			this.dt.drawFig4_27(graphics, clientRectangle);
			this.tabSeq.Refresh();
		}
		private void picture428_Variation_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_28(e.Graphics, ((PictureBox)sender).ClientRectangle);
		}
		private void radio429_Click(object sender, EventArgs e)
		{
			this.dt.draw4_29();
			this.changeGridResult();
			this.setTitle();
		}
		private void picture429_Dips_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_29(e.Graphics, ((PictureBox)sender).ClientRectangle, 0);
		}
		private void picture429_Short_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_29(e.Graphics, ((PictureBox)sender).ClientRectangle, 1);
		}
		private void picture429_variation_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_29(e.Graphics, ((PictureBox)sender).ClientRectangle, 2);
		}
		private void radio417_Click(object sender, EventArgs e)
		{
			this.dt.draw4_17();
			this.changeGridResult();
			this.setTitle();
		}
		private void picture417_1P_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_17(e.Graphics, ((PictureBox)sender).ClientRectangle, 0);
		}
		private void picture417_3P_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_17(e.Graphics, ((PictureBox)sender).ClientRectangle, 1);
		}
		private void radio434_Click(object sender, EventArgs e)
		{
			this.dt.draw4_34();
			this.changeGridResult();
			this.setTitle();
		}
		private void picture434_Dips_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_34(e.Graphics, ((PictureBox)sender).ClientRectangle, 0);
		}
		private void picture434_Short_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_34(e.Graphics, ((PictureBox)sender).ClientRectangle, 1);
		}
		private void picture434_Volt_Paint(object sender, PaintEventArgs e)
		{
			this.dt.drawFig4_34(e.Graphics, ((PictureBox)sender).ClientRectangle, 2);
		}
		/// <summary>
		/// Reads the sequence ticks for the current standard, updates the ticked count and the
		/// title, and refreshes the wave picture last.
		/// </summary>
		private void checkSeq_Click(object sender, EventArgs e)
		{
			int std = 0;
			int tItem = 0;
			this.GetLargeBtnType(ref std, ref tItem);
			this.getSeqChecked(std);
			this.getCheckSeq();
			this.setTitle();
			// 4-28 takes its nominal frequency from the first ticked sequence's dFreq1, or
			// from sequence 0 when none is ticked.
			if (std == IEC61000428)
			{
				int firstSeq = this.getFirstSeq();
				if (firstSeq < 0)
				{
					firstSeq = 0;
				}
				TTestCond.dNomFreq[IEC61000428] = TTestCond.FreqVari[firstSeq].dFreq1;
			}
			this.pictureWave_Refresh();
		}
		/// <summary>
		/// gPreViewRatio is kept between 0 and 8: zoom in lowers it and stops at 0, zoom out raises
		/// it and stops at 8.
		/// </summary>
		private void toolButtonZoomIn_Click(object sender, EventArgs e)
		{
			if (this.gPreViewRatio > 0)
			{
				this.gPreViewRatio--;
			}
			this.enableControl();
			base.Refresh();
		}
		private void toolButtonZoomOut_Click(object sender, EventArgs e)
		{
			if (this.gPreViewRatio < 8)
			{
				this.gPreViewRatio++;
			}
			this.enableControl();
			base.Refresh();
		}
		/// <summary>
		/// The chosen tab index is stored in gSelectTab before the panel is set, the class menu
		/// checks are cleared and the wave scroll position is reset.
		/// </summary>
		private void tabSeq_Selected(object sender, TabControlEventArgs e)
		{
			this.gSelectTab = this.tabSeq.SelectedIndex;
			this.setTabPanel(this.gSelectTab);
			this.ClearClassMenuCheck();
			this.ResetWaveScrollPos();
		}
		private void tabSeq_SelectedIndexChanged(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// bComboRefresh is set before the wave picture is refreshed.
		/// </summary>
		private void ReflashPictureWave()
		{
			this.bComboRefresh = true;
			this.pictureWave_Refresh();
		}
		/// <summary>
		/// Empties TriggerPos; InitSrqTriggerCnt below zeroes the two counters separately.
		/// </summary>
		public void InitSrqTriggerTable()
		{
			this.TriggerPos.Clear();
		}
		public void InitSrqTriggerCnt()
		{
			this.SeqCnt = 0;
			this.TriggerCnt = 0;
		}
		private void pictureWave_Click(object sender, EventArgs e)
		{
			base.Refresh();
		}
		private void menuHelpAbout_Click(object sender, EventArgs e)
		{
			// The About dialog receives this form and is shown modally.
			FormAbout formAbout = new FormAbout(this);
			formAbout.ShowDialog();
		}
	}
}
