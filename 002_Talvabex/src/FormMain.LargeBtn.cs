/*
 * Switches the form between test standards when a large standard button is chosen, and keeps the
 * form's controls in line with output mode, wiring method and run state. clickLargeBtn reads the
 * chosen standard and test item and, while output is on, may show dialogs that let the user
 * cancel, turn output off, or also change the instrument's response setting. It then records the
 * standard in lastStd, loads its test conditions, draws its tab page once, and puts the external
 * unit into or out of standby. enableControl works out from shared fields such as bOut,
 * gWiringMethod and outMode which buttons, labels, tool buttons and menus are usable.
 * initTabIec61000 lays out the sequence page, and DrawTabControl redraws the checked standard's
 * page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Talvabex
{
	/// <summary>
	/// FormMain の概要の説明です。
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form
	{
		// This function should be called when "wiring method" is changed.
		// It changes the test labels based on the new wiring method.
		public void clickLargeBtn()
		{
			// An exception anywhere in this block is caught and dropped, so the rest of the switch
			// is skipped but tabSeq is still refreshed below. The early return on Cancel also
			// skips that refresh.
			try
			{
				//離すまで問題ないのですが、次に100%を表示するとエラーとなります。
				//When we have a separated problem, but if they do not appear then 100% error occurs.
				exPer = 0;
				sePer = 0;
				// Both percentages are zeroed before changeGridResult, so the result grid for the
				// new standard starts from 0.
				changeGridResult();

				dt.initTabPage();

				int std = 0;
				int tItem = 0;

				// The chosen standard and test item come back through the ref arguments. std is
				// compared with lastStd below to find which transition is taking place.
				GetLargeBtnType(ref std, ref tItem);

				DialogResult iRetRes = DialogResult.None;
				string sWarnMsg = "";
				bool bDispWarn = false;

				// While bLoad is set, warnings show only if dispOption.bWarnAppStart is on; at any
				// other time they always show.
				if(bLoad)
				{
					if(dispOption.bWarnAppStart)
						bDispWarn = true;
				}
				else
				{
					bDispWarn = true;
				}

				// The voltage is read only while output is on. In AC mode the result of the query
				// is not kept, so test stays 0 and the check below cannot pass. In ACDC mode the
				// AC query is sent first, then the READ:VOLT? value is used.
				if(bOut)
				{
					double test = 0;

					if(outMode == "AC")
						io.dWrPcr("READ:VOLT:AC?");

					if(outMode == "ACDC")
					{
						io.dWrPcr("READ:VOLT:AC?");
						test = io.dWrPcr("READ:VOLT?");
					}

					if(outMode == "DC")
						test = io.dWrPcr("READ:VOLT?");

					// Math.Abs makes a negative DC reading count by its size.
					test = Math.Abs(test);

					// For example, a DC reading of -5.0 becomes 5.0, which is more than 1.0.
					// Choosing 411 with the DSI used and connected then shows the notice and turns
					// output off.
					if(std == IEC61000411 && bDsiUsed && bConnectDsi && test > 1.0)
					{
						sWarnMsg = String.Format(uni.warnOtherTo411Dsi,"\r\n");

						using (FormDialog dialog = new FormDialog("Information",sWarnMsg, 0, getCenter()))
						{
							dialog.ShowDialog();

							OutpOff();
						}
					}
				}

				// getRegResponse refreshes gResponse. Its s_429 and s_Exc strings are compared
				// below with pcrType, the response the instrument reports.
				respon.getRegResponse();
				string sRegType = respon.gResponse.s_429;
				string pcrType = respon.getPcrResponse();
				string cngURType ="";

				/////////////////////////////////////////////////////////////////////////////////////////
				if(bOut && bDispWarn != false)
				{

					// iRetRes holds only the result of the last dialog shown, and stays None if
					// none appears. Going from 417 to 429 does not match this test, because it
					// excludes std 429, so that move is handled only by the 429 block below. If
					// output is on but bDispWarn is false, neither this branch nor the one for
					// output off runs, so no response change is made.
					if(std == IEC61000417 && lastStd != IEC61000417)
					{
						sWarnMsg = String.Format(uni.infoOtherTo417,"\r\n");
						using (FormDialog dialog = new FormDialog("Information",sWarnMsg,2,getCenter()))
						{
							iRetRes = dialog.ShowDialog();
						}
					}
					else 
						if(std != IEC61000417 && lastStd == IEC61000417 && std != IEC61000429)
					{
						sWarnMsg = String.Format(uni.info417ToOther,"\r\n");
						using (FormDialog dialog = new FormDialog("Information",sWarnMsg,2,getCenter()))
						{
							iRetRes = dialog.ShowDialog();
						}
					}

					// Entering 429: if the registered 429 response contains MED and the
					// instrument's does not, a dialog of type 3 appears, and Yes selects MED.
					// Otherwise a plain output dialog appears.
					if(std == IEC61000429 && lastStd != IEC61000429)
					{
						sRegType = respon.gResponse.s_429;
						if(sRegType.Contains("MED") && (!((string)pcrType).Contains("MED")))
						{
							sWarnMsg = String.Format(uni.infoResponseOtherTo429,"\r\n");
							using (FormDialog dialog = new FormDialog("Information",sWarnMsg,3,getCenter()))
							{
								iRetRes = dialog.ShowDialog();
							}
							if(iRetRes == DialogResult.Yes)
								cngURType = "MED";
						}
						else
						{
							sWarnMsg = String.Format(uni.infoOutputOtherTo429,"\r\n");
							using (FormDialog dialog = new FormDialog("Information",sWarnMsg,2,getCenter()))
							{
								iRetRes = dialog.ShowDialog();
							}
						}

					}
					else
						if(std != IEC61000429 && lastStd == IEC61000429)
					{
						// Leaving 429: the registered s_Exc response is checked against the
						// instrument. For example, s_Exc "SLOW" with pcrType "FAST" is a mismatch,
						// so the dialog offers to switch to SLOW.
						sRegType = respon.gResponse.s_Exc;
						if((sRegType.Contains("SLOW") && (!((string)pcrType).Contains("SLOW")) ) || (sRegType.Contains("MED") && (!((string)pcrType).Contains("MED")) ))
						{
							sWarnMsg = String.Format(uni.infoResponse429ToOther,sRegType,"\r\n");
							using (FormDialog dialog = new FormDialog("Information",sWarnMsg,3,getCenter()))
							{
								iRetRes = dialog.ShowDialog();
							}
							if(iRetRes == DialogResult.Yes)
								cngURType = sRegType;
						}
							// 電圧変動と切り替える場合は、Headingが変わるので、メッセージを２つ出さなくてよい
						else 
							if(std != IEC61000417 && std != IEC61000429){
							sWarnMsg = String.Format(uni.infoOutput429ToOther,"\r\n");
							using (FormDialog dialog = new FormDialog("Information",sWarnMsg,2,getCenter()))
							{
								iRetRes = dialog.ShowDialog();
							}
						}
					}
				
					if(iRetRes == DialogResult.Yes)
					{
						// Output is turned off before the response setting is written. The 200 ms
						// pause comes between those two steps.
						OutpOff();

						if(cngURType.Length > 0)
						{
							Thread.Sleep(200);
							respon.setPcrResponse(cngURType);

							// The Contains checks run in the order SLOW, MED, FAST, so if a string
							// matched more than one, the last match would decide gPcrResponse.
							if(cngURType.Contains("SLOW"))
							{
								gPcrResponse = PcrResponseVal.SLOW;
							}

							if(cngURType.Contains("MED"))
							{
								gPcrResponse = PcrResponseVal.MED;
							}

							if(cngURType.Contains("FAST"))
							{
								gPcrResponse = PcrResponseVal.FAST;
							}
						}
					}
					else if(iRetRes == DialogResult.Cancel)
					{
						// Cancel reselects the button for lastStd and returns before lastStd
						// changes, so the previous standard stays in effect. A lastStd that
						// matches no case selects nothing.
						switch(lastStd)
						{
							case IEC61000411:
								LargeBtn411.Select();
								break;
							case IEC61000413:
								LargeBtn413.Select();
								break;
							case IEC61000414:
								LargeBtn414.Select();
								break;
							case IEC61000417:
								LargeBtn417.Select();
								break;
							case IEC61000427:
								LargeBtn427.Select();
								break;
							case IEC61000428:
								LargeBtn428.Select();
								break;
							case IEC61000429:
								LargeBtn429.Select();
								break;
							case IEC61000434:
								LargeBtn434.Select();
								break;
						}
						return;
					}
				}
				else if(!bOut)
				{
					// With output off no dialog appears; a response mismatch is corrected straight
					// away. A negative lastStd is treated like leaving 429.
					cngURType = "";

					if(std == IEC61000429 && lastStd != IEC61000429)
					{
						sRegType = respon.gResponse.s_429;

						if(sRegType.Contains("MED") && (!pcrType.Contains("MED")))
						{
							cngURType = "MED";
						}
					}
					else
					{
						if(std != IEC61000429 
							&& (lastStd == IEC61000429 || lastStd < 0))
						{
							sRegType = respon.gResponse.s_Exc;
							if((sRegType.Contains("SLOW") && (!((string)pcrType).Contains("SLOW")) ) || (sRegType.Contains("MED") && (!((string)pcrType).Contains("MED")) ))
							{
								cngURType = sRegType;
							}
						}

					}
					if(cngURType.Length > 0)
					{
						respon.setPcrResponse(cngURType);

						if(cngURType.Contains("SLOW"))
						{
							gPcrResponse = PcrResponseVal.SLOW;
						}

						if(cngURType.Contains("MED"))
						{
							gPcrResponse = PcrResponseVal.MED;
						}

						if(cngURType.Contains("FAST"))
						{
							gPcrResponse = PcrResponseVal.FAST;
						}
					}
				}



				// lastStd is updated only after the confirmation step has passed, so the next call
				// compares against the standard actually in effect.
				lastStd=std;

				InitSrqTriggerCnt();	//2005/08.02 トリガ要求回数初期化

				setSeqChecked(std);  //2005/07/27　シーケンスのチェック

				// Loads the test conditions for the new standard and test item into the form.
				wi.setTestCond(std, tItem);


				// Select moves focus to the first checked button in fixed order, whatever the
				// standard's value was.
				if(LargeBtn411.Checked)
					LargeBtn411.Select();
				else
					if(LargeBtn413.Checked)
					LargeBtn413.Select();
				else
					if(LargeBtn414.Checked)
					LargeBtn414.Select();
				else
					if(LargeBtn417.Checked)
					LargeBtn417.Select();
				else
					if(LargeBtn427.Checked)
					LargeBtn427.Select();
				else
					if(LargeBtn428.Checked)
					LargeBtn428.Select();
				else
					if(LargeBtn429.Checked)
					LargeBtn429.Select();
				else
					if(LargeBtn434.Checked)
					LargeBtn434.Select();


				//2005/07/31
				if(std == IEC61000411)
				{
					// The index follows button order: 411=0, 413=1, 414=2, 417=3, 427=4, 428=5,
					// 429=6, 434=7. A std outside these leaves the checkbox as it was.
					checkSeqEndOutOff.Checked = TTestCond.bSeqEndOutOff[0];
				}
				else if(std == IEC61000413)
				{
					checkSeqEndOutOff.Checked = TTestCond.bSeqEndOutOff[1];
				}
				else if(std == IEC61000414)
				{
					checkSeqEndOutOff.Checked = TTestCond.bSeqEndOutOff[2];
				}
				else if(std == IEC61000417)
				{
					checkSeqEndOutOff.Checked = TTestCond.bSeqEndOutOff[3];
				}
				else if(std == IEC61000427)
				{
					checkSeqEndOutOff.Checked = TTestCond.bSeqEndOutOff[4];
				}
				else if(std == IEC61000428)
				{
					checkSeqEndOutOff.Checked = TTestCond.bSeqEndOutOff[5];
				}
				else if(std == IEC61000429)
				{
					checkSeqEndOutOff.Checked = TTestCond.bSeqEndOutOff[6];
				}
				else if(std == IEC61000434)
				{
					checkSeqEndOutOff.Checked = TTestCond.bSeqEndOutOff[7];
				}


				// Each disp flag lets a standard's page be drawn only on its first selection. The
				// flag is cleared after drawing, so later selections keep the page as it is.
				// DrawTabControl ignores these flags.
				if(LargeBtn411.Checked && disp411)
				{	dt.draw4_11();	disp411 = false;	}
				else if(LargeBtn413.Checked && disp413)
				{	dt.draw4_13();	disp413 = false;	}
				else if(LargeBtn414.Checked && disp414)
				{	dt.draw4_14();	disp414 = false;	}
				else if(LargeBtn417.Checked && disp417)
				{	dt.draw4_17();	disp417 = false;	}
				else if(LargeBtn427.Checked && disp427)
				{	dt.draw4_27();	disp427 = false;	}
				else if(LargeBtn428.Checked && disp428)
				{	dt.draw4_28();	disp428 = false;	}
				else if(LargeBtn429.Checked && disp429)
				{	dt.draw4_29();	disp429 = false;	}
				else if(LargeBtn434.Checked && disp434)
				{	dt.draw4_34();	disp434 = false;	}

				setComboBoxWidth();
				dt.set413InterVisible();

				ClearClassMenuCheck();

				// With 411 chosen, the DSI is put in standby. If the IT01 is used instead, output
				// is turned off first when it is on, and the IT01 is then put in standby.
				// bIt01Standby records that state so that leaving 411 only releases it when
				// needed.
				if(LargeBtn411.Checked)
				{
					if(bDsiUsed)
					{
						io.wtDsiStandby(true);
					}
					else if(bIt01Used)
					{
						if(bOut)
						{
							disableUpdate();

							// The warning appears while output is still on. OutpOff follows only
							// after the dialog closes. Updates are suspended around the dialog and
							// the form is repainted afterwards.
							sWarnMsg = String.Format(uni.infoOutOff_DSI,modelNameIt01U,"\r\n");

							FormDialog dialog = new FormDialog("Warning",sWarnMsg,0,getCenter());
							try
							{
								dialog.ShowDialog();
							}
							finally
							{
								if(dialog != null)
									dialog.Dispose();
							}
							enableUpdate();
							this.Refresh();

							OutpOff();
							io.wtItStandby(true);
							bIt01Standby = true;
						}
						else
						{
							io.wtItStandby(true);
							bIt01Standby = true;
						}
					}

					setTabPanel(gSelectTab);
				}
				else //出力をオフにして差し替え
				{
					// For any other standard, standby is released. The DSI is released only when
					// bDsiStandby says it is in standby; this method never sets that flag itself.
					if(bDsiUsed && bDsiStandby)
					{
						io.wtDsiStandby(false);
					}
					if(bIt01Used && bIt01Standby)
					{
						if(bOut)
						{
							sWarnMsg = String.Format(uni.infoOutOff_DSI,modelNameIt01U,"\r\n");

							FormDialog dialog = new FormDialog("Warning",sWarnMsg,0,getCenter());
							try
							{
								dialog.ShowDialog();
							}
							finally
							{
								if(dialog != null)
									dialog.Dispose();
							}
							OutpOff();
							io.wtItStandby(false);
							bIt01Standby = false;
						}
						else
						{
							io.wtItStandby(false);
							bIt01Standby = false;
						}
					}

				}

			}
			catch
			{}
			// Runs after the try, so it takes place even when an exception was swallowed. It does
			// not run after the Cancel return.
			tabSeq.Refresh();
		}

		public void initTabIec61000() //2005/07/31
		{
			//init TAB Page
			//chk Sequence
			CheckBox[] check = new CheckBox[10];
			// Array order sets vertical order: checkSeq1 is at the top.
			check[0] = checkSeq1;
			check[1] = checkSeq2;
			check[2] = checkSeq3;
			check[3] = checkSeq4;
			check[4] = checkSeq5;
			check[5] = checkSeq6;
			check[6] = checkSeq7;
			check[7] = checkSeq8;
			check[8] = checkSeq9;
			check[9] = checkSeq10;

			// The ten checkboxes sit at x=15, 17 px apart, at y = 0, 17, ..., 153; the loop leaves
			// y at 170.
			int x=15,y=0;
			int comboX = x + 90, comboYdif = y - 4;

			for(int i = 0; i < 10; i ++)
			{
				check[i].Location = new Point(x,y);
				y += 17;
			}

			// groupSeqEnd goes at y=175. The first label row then starts 8 px below the group's
			// bottom edge.
			y += 5;
			groupSeqEnd.Location = new Point(2,y);

			y += 8 + groupSeqEnd.Height;

			// Labels sit at x=5 and combos at x=105, drawn 4 px higher than their label. Each row
			// is 25 px below the one before.
			x = 5;
			comboYdif = y - 4;
			labelBaseUT.Location = new Point(x,y);
			comboBaseUT.Location = new Point(comboX,comboYdif);
			y += 25;

			comboYdif = y - 4;
			labelBaseFreq.Location = new Point(x,y);
			comboBaseFreq.Location = new Point(comboX,comboYdif);
			y += 25;
		
			comboYdif = y - 4;
			labelRepeatAll.Location = new Point(x,y);
			comboRepeatAll.Location = new Point(comboX,comboYdif);
		}

		public void enableControl()
		{
			// Uses the field bOut; the overload below takes the output state as an argument.
			enableControl(bOut);
		}

		// Based on the connection method, DC mode may become disabled.
		// It also looks at the run state, so it may set the run/output toolbuttons and menu buttons.

		public void enableControl(bool bOut)
		{
			// The bOut parameter hides the field, so the output rules below use the value passed
			// in.
			try{
				if( isTestStoped )
				{
					panelDispPhaseCheckBoxBase.Visible = (gWiringMethod == meth_3P);
				}

				string outMode = getOutMode();

				// outMode is read again here rather than taken from the field.
				bool bAOM = outMode == "AC";
				bool bDOM = outMode == "DC";
				bool bAODOM = outMode == "ACDC";

				//select standard radio button
				LargeBtn411.Enabled = bAOM ? true : bAODOM;
				// AC enables every button but 417 and 429. DC enables only 429. ACDC enables all
				// of them. 427 is decided only by the wiring check below.
				LargeBtn413.Enabled = bAOM ? true : bAODOM;
				LargeBtn414.Enabled = bAOM ? true : bAODOM;
				LargeBtn417.Enabled = bAODOM;
				LargeBtn428.Enabled = bAOM ? true : bAODOM;
				LargeBtn429.Enabled = bDOM ? true : bAODOM;
				LargeBtn434.Enabled = bAOM ? true : bAODOM;

				if(gWiringMethod == meth_3P)
				{
					// 3P wiring overrides the table above: only AC mode enables anything, and 417
					// and 429 are always off.
					LargeBtn411.Enabled = bAOM;
					LargeBtn413.Enabled = bAOM;
					LargeBtn414.Enabled = bAOM;
					LargeBtn417.Enabled = false;
					LargeBtn427.Enabled = bAOM;
					LargeBtn428.Enabled = bAOM;
					LargeBtn429.Enabled = false;
					LargeBtn434.Enabled = bAOM;
				}
				else
				{
					LargeBtn427.Enabled = false;
				}

				bool phaseCheckBoxes = false;

				int tabIndex = tabSeq.SelectedIndex;
				// bntIndex is used both as a case value against the standard constants and as an
				// index into btnArray at the end. tabIndex indexes the standard's per-tab
				// conditions.
				int bntIndex = getSelectedLargeBtn();

				// Sets phaseCheckBoxes
				// uses bntIndex, tabIndex, and gWiringMethod
				switch(bntIndex)
				{
					case IEC61000411:
						phaseCheckBoxes = TTestCond.VoltDips[tabIndex].pMethod.bLine;
						break;
					case IEC61000434:
						phaseCheckBoxes = TTestCond.VoltDips16A[tabIndex].pMethod.bLine;
						break;
					default:
						phaseCheckBoxes = false;
						break;
				}
				// Sets tooltips on the phase display checkboxes
				// based on whether line or phase should be displayed.
				// Also sets the little "Phase" or "Line" text to the left of the checkboxes.
				if( phaseCheckBoxes == true )
				{
					toolTipPreView.SetToolTip(this.checkDispA, uni.toolTipAB);
					toolTipPreView.SetToolTip(this.checkDispB, uni.toolTipBC);
					toolTipPreView.SetToolTip(this.checkDispC, uni.toolTipCA);
					labelWaveLine.Text = uni.Line;
				}
				else
				{
					toolTipPreView.SetToolTip(this.checkDispA, uni.toolTipA);
					toolTipPreView.SetToolTip(this.checkDispB, uni.toolTipB);
					toolTipPreView.SetToolTip(this.checkDispC, uni.toolTipC);
					labelWaveLine.Text = uni.Phase;
				}

				// Display T1/T2 and T3 when the method is 3W-Delta.
				if (gWiringMethod == meth_3P)
				{
					// Same value as worked out above. Under 3P the line-voltage and AB-angle
					// labels appear only when the tab's condition is line-based.
					switch(bntIndex)
					{
						case IEC61000411:
							phaseCheckBoxes = TTestCond.VoltDips[tabIndex].pMethod.bLine;
							break;
						case IEC61000434:
							phaseCheckBoxes = TTestCond.VoltDips16A[tabIndex].pMethod.bLine;
							break;
						default:
							phaseCheckBoxes = false;
							break;
					}

					label411DipsUt_LineVolt.Visible = phaseCheckBoxes;
					label411ShortUt_LineVolt.Visible = phaseCheckBoxes;
					label411VariUt_LineVolt.Visible = phaseCheckBoxes;
					label434DipsUt_LineVolt.Visible = phaseCheckBoxes;
					label434ShortUt_LineVolt.Visible = phaseCheckBoxes;
					label434VariUt_LineVolt.Visible = phaseCheckBoxes;

					label411DipsAngleAB_Line.Visible = phaseCheckBoxes;
					label411ShortAngleAB_Line.Visible = phaseCheckBoxes;
					label434DipsAngleAB_Line.Visible = phaseCheckBoxes;
					label434ShortAngleAB_Line.Visible = phaseCheckBoxes;

				}
				else if (gWiringMethod == meth_1P3W)
				{
					// 1P3W always shows the line-voltage labels and never the angle labels.
					label411DipsUt_LineVolt.Visible = true;
					label411ShortUt_LineVolt.Visible = true;
					label411VariUt_LineVolt.Visible = true;
					label434DipsUt_LineVolt.Visible = true;
					label434ShortUt_LineVolt.Visible = true;
					label434VariUt_LineVolt.Visible = true;

					label411DipsAngleAB_Line.Visible = false;
					label411ShortAngleAB_Line.Visible = false;
					label434DipsAngleAB_Line.Visible = false;
					label434ShortAngleAB_Line.Visible = false;
				}
				else
				{
					label411DipsUt_LineVolt.Visible = false;
					label411ShortUt_LineVolt.Visible = false;
					label411VariUt_LineVolt.Visible = false;
					label434DipsUt_LineVolt.Visible = false;
					label434ShortUt_LineVolt.Visible = false;
					label434VariUt_LineVolt.Visible = false;

					label411DipsAngleAB_Line.Visible = false;
					label411ShortAngleAB_Line.Visible = false;
					label434DipsAngleAB_Line.Visible = false;
					label434ShortAngleAB_Line.Visible = false;
				}

				// This ImageIndex is based on the wiring mode which has an icon.
				int imgIndex = 0;
				// Wiring values not listed here leave the icon at index 0. Each property is
				// written only when it differs, as throughout this method.
				switch(gWiringMethod)
				{
					case meth_1P2W:
						imgIndex = 0;
						break;
					case meth_1P3W:
						imgIndex = 1;
						break;
					case meth_3P:
						imgIndex = 2;
						break;
				}
				if (indicatorMethod.ImageIndex != imgIndex) {
					indicatorMethod.ImageIndex = imgIndex;
				}

				// Setting various attributes of the preview pane
				if(this.pictureRunWave.Visible) //発生/回復電圧が表示中  "Generation / recovery voltage is displayed"
				{
					if(this.toolButtonZoomIn.Enabled)
						this.toolButtonZoomIn.Enabled = false;

					if(this.toolButtonZoomOut.Enabled)
						this.toolButtonZoomOut.Enabled = false;
				}
				else
				{
					// Zoom in needs a ratio above 0 and zoom out a ratio below 8. At ratio 0 only
					// zoom out is usable, and at 8 only zoom in.
					if(this.toolButtonZoomIn.Enabled != gPreViewRatio > 0) this.toolButtonZoomIn.Enabled = gPreViewRatio > 0;
				
					if(this.toolButtonZoomOut.Enabled != gPreViewRatio < 8) this.toolButtonZoomOut.Enabled = gPreViewRatio < 8;
				}

				////////////////////////////////////////////
				/////// Everything below here is for controlling 
				/////// the tools and menu that execute operations.
				////////////////////////////////////////////

				// Skipping a chunk of stuff for when bSimulation is true.
				if(this.bSimulation) 
				{ 
					// In simulation the DSI and IT01 flags come straight from the I/O settings.
					// The method then returns before any tool or menu state is changed.
					bDsiUsed = io.checkUseDsiIt.Checked && io.radioDsi.Checked;
					bIt01Used = io.checkUseDsiIt.Checked && io.radioIt01.Checked;
					dispDsiItModeltoLargBtn(); 
					return; 
				}

				// Another chunk of stuff related below to bSimulation
				bool bEnable = true; //True if control is allowed.
				// bEnable is false while a run is active or data is being sent.
				if(bRun() || bSend)  //IF waveform is 
				{
					bEnable = false;
				}


				// Now we control the whole shebang for the situation where it isn't a simulation.
				if (panelSeqAll.Enabled != bEnable) panelSeqAll.Enabled = bEnable;
				if (panelLargeBtnBase.Enabled != bEnable) panelLargeBtnBase.Enabled = bEnable;
				if (toolButtonOpen.Enabled != bEnable) this.toolButtonOpen.Enabled = bEnable;
				if (toolButtonRun.Enabled != bEnable) toolButtonRun.Enabled = bEnable;
				if (toolButtonOutput.Enabled != bEnable) toolButtonOutput.Enabled = bEnable;
				if (toolButtonRange.Enabled != bEnable) toolButtonRange.Enabled = bEnable;
				if (menuFileNew.Enabled != bEnable) menuFileNew.Enabled = bEnable;
				if (menuFileOpen.Enabled != bEnable) menuFileOpen.Enabled = bEnable;
				if (menuFileSaveAsTestResult.Enabled != bEnable) menuFileSaveAsTestResult.Enabled = bEnable;
				if (menuFileRecentFiles.Enabled != bEnable) menuFileRecentFiles.Enabled = bEnable;
				if (menuEditCopy.Enabled != bEnable) menuEditCopy.Enabled = bEnable;
				if (menuEditPaste.Enabled != bEnable) menuEditPaste.Enabled = bEnable;
				if (menuEditCopyNext.Enabled != bEnable) menuEditCopyNext.Enabled = bEnable;

				if (menuInstrumentRun.Enabled != bEnable) menuInstrumentRun.Enabled =bEnable;
				if (menuInstrumentOutput.Enabled != bEnable) menuInstrumentOutput.Enabled =bEnable;
				if (menuInstrumentVoltRange.Enabled != bEnable) menuInstrumentVoltRange.Enabled = bEnable;
				if (menuInstrumentVoltRangeHigh.Enabled != bEnable) menuInstrumentVoltRangeHigh.Enabled = bEnable;
				if (menuInstrumentVoltRangeLow.Enabled != bEnable) menuInstrumentVoltRangeLow.Enabled = bEnable;
				if (menuInstrumentOutputMode.Enabled != bEnable) menuInstrumentOutputMode.Enabled = bEnable;
				if (menuInstrumentAcMode.Enabled != bEnable) menuInstrumentAcMode.Enabled =bEnable;
				if (menuInstrumentDcMode.Enabled != bEnable) menuInstrumentDcMode.Enabled = bEnable;
				if (menuInstrumentAcDcMode.Enabled != bEnable) menuInstrumentAcDcMode.Enabled = bEnable;
				if (menuInstrumentSettingLimit.Enabled != bEnable) menuInstrumentSettingLimit.Enabled =bEnable;
				if (menuOptionFactoryDefault.Enabled != bEnable) menuOptionFactoryDefault.Enabled = bEnable;

				// This is where the ten tab pages are toggled on or off.
				for(int i = 0; i < 10; i++)
				{
					// Exactly the first ten pages are toggled, so tabSeq must have at least ten.
					tabSeq.TabPages[i].Enabled = bEnable;
				}

				if(bRun() || bSend) 
				{ 
					// The class menus are only disabled here; this method never enables them
					// again.
					if(menuEditClass1.Enabled) menuEditClass1.Enabled = false;
					if(menuEditClass2.Enabled) menuEditClass2.Enabled = false;
					if(menuEditClass3.Enabled) menuEditClass3.Enabled = false;
				}

				// The end of stuff related to bEnable at this point.
				// Now we start using variables related to bOut

				bool bOutOff = !bOut;
				// With output on, bOutOff is false, so a control that is enabled is turned off.
				// With output off, a control that is disabled takes bEnable and one that is
				// enabled stays enabled. For example, output on with bEnable true disables the
				// range button.
				if (toolButtonRange.Enabled != bOutOff) toolButtonRange.Enabled = !bOutOff ? false : bEnable;

				if (menuInstrumentVoltRange.Enabled != bOutOff) menuInstrumentVoltRange.Enabled = !bOutOff ? false : bEnable;
				if (menuInstrumentVoltRangeHigh.Enabled != bOutOff) menuInstrumentVoltRangeHigh.Enabled = !bOutOff ? false : bEnable;
				if (menuInstrumentVoltRangeLow.Enabled != bOutOff) menuInstrumentVoltRangeLow.Enabled = !bOutOff ? false : bEnable;
				if (menuInstrumentOutputMode.Enabled != bOutOff) menuInstrumentOutputMode.Enabled = !bOutOff ? false :bEnable;
				if (menuInstrumentAcMode.Enabled != bOutOff) menuInstrumentAcMode.Enabled = !bOutOff ? false :bEnable;
				if (menuInstrumentDcMode.Enabled != bOutOff) menuInstrumentDcMode.Enabled = !bOutOff ? false :bEnable;
				if (menuInstrumentAcDcMode.Enabled != bOutOff) menuInstrumentAcDcMode.Enabled = !bOutOff ? false :bEnable;
				if (menuInstrumentIoConfig.Enabled != bEnable) menuInstrumentIoConfig.Enabled = bEnable;

				//遮断				Blocking

				if(gWiringMethod == meth_3P)
				{
					// 3P wiring blocks the DC and ACDC menus, and in DC or ACDC mode also blocks
					// run and output. 1P3W blocks only the ACDC menu, and run and output only in
					// ACDC mode.
					menuInstrumentDcMode.Enabled = false;
					menuInstrumentAcDcMode.Enabled = false;

					if( outMode == "DC" || outMode == "ACDC")
					{
						if(this.toolButtonRun.Enabled) this.toolButtonRun.Enabled = false;
						if(this.toolButtonOutput.Enabled) this.toolButtonOutput.Enabled = false;
						if(this.menuInstrumentRun.Enabled) this.menuInstrumentRun.Enabled = false;
						if(this.menuInstrumentOutput.Enabled) this.menuInstrumentOutput.Enabled = false;
					}
				}
				else if(gWiringMethod == meth_1P3W)
				{
					menuInstrumentAcDcMode.Enabled = false;

					if(outMode == "ACDC")
					{
						if(this.toolButtonRun.Enabled) this.toolButtonRun.Enabled = false;
						if(this.toolButtonOutput.Enabled) this.toolButtonOutput.Enabled = false;
						if(this.menuInstrumentRun.Enabled) this.menuInstrumentRun.Enabled = false;
						if(this.menuInstrumentOutput.Enabled) this.menuInstrumentOutput.Enabled = false;
					}
				}

				// This lets you run or output the test if you've selected an enabled radio button.
				RadioButton[] btnArray = new RadioButton[8];
				btnArray[0] = LargeBtn411;
				btnArray[1] = LargeBtn413;
				btnArray[2] = LargeBtn414;
				btnArray[3] = LargeBtn417;
				btnArray[4] = LargeBtn427;
				btnArray[5] = LargeBtn428;
				btnArray[6] = LargeBtn429;
				btnArray[7] = LargeBtn434;

				// The run controls take the selected button's enabled state, replacing whatever
				// the blocks above set for them.
				this.toolButtonRun.Enabled = btnArray[bntIndex].Enabled;
				this.menuInstrumentRun.Enabled = btnArray[bntIndex].Enabled;
				
				dispDsiItModeltoLargBtn();
			}
			catch{}
		}

		public void DrawTabControl() 
		{ 
			// Redraws the checked standard's page every time, regardless of the disp flags used in
			// clickLargeBtn.
			if(this.LargeBtn411.Checked)
				dt.draw4_11();
			else if(this.LargeBtn413.Checked)
				dt.draw4_13();
			else if(this.LargeBtn414.Checked)
				dt.draw4_14();
			else if(this.LargeBtn417.Checked)
				dt.draw4_17();
			else if(this.LargeBtn427.Checked)
				dt.draw4_27();
			else if(this.LargeBtn428.Checked)
				dt.draw4_28();
			else if(this.LargeBtn429.Checked)
				dt.draw4_29();
			else if(this.LargeBtn434.Checked)
				dt.draw4_34();
		}
	}
}
