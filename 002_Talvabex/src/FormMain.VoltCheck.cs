/*
 * Sends voltage and frequency commands to the output source through io.wtPcr, with the commands
 * chosen by which LargeBtn test button is checked and by the output mode from getOutMode. It also
 * checks the selected test's condition voltages against fixed ceilings before a run and copies
 * sequence selections between the ten checkSeq boxes and the TTestCond arrays. setVolt and setFreq
 * cache the last value they apply in pcrVolt and pcrFreq. chkVolt and chkLineVolt read aCheckSeq
 * and TTestCond for the test that getSelectedLargeBtn returns. setSeqChecked and getSeqChecked
 * move the same flags in opposite directions, and the ClipCond.bReady flags control whether the
 * Paste menu item is enabled.
 */
using System;
using System.Windows.Forms;


namespace Talvabex
{
	/// <summary>
	/// Dravanix メイン画面
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form
	{

		#region signalLine

		#region voltage

		/// <summary>
		///  電圧を出力する
		/// </summary>
		/// <param name="volt">				電圧値</param>
		public bool setVolt( string volt )
		{
			// In simulation mode nothing is sent, false (not over limit) is returned so no warning
			// appears, and pcrVolt keeps its old value.
			if ( bSimulation )
			{
				return ( false );
			}

			string sMode = getOutMode();
			bool bAC   = ( sMode == "AC" );
			bool bDC   = ( sMode == "DC" );
			bool bACDC = ( sMode == "ACDC" );

			// Parsing uses invCulture, so a value such as "230.5" needs a dot whatever the UI
			// culture is; a malformed string throws before any command goes out.
			double volt_d = double.Parse( volt, invCulture );

			bool bOver = false;
			string OverMsg = "";

			// AC-type tests put the value on the AC amplitude. In ACDC mode the DC offset is
			// zeroed first so that only the AC part remains.
			if ( LargeBtn411.Checked || LargeBtn413.Checked || LargeBtn414.Checked || 
				 LargeBtn427.Checked || LargeBtn428.Checked || LargeBtn434.Checked )
			{
				if ( bACDC )
				{
					io.wtPcr( "VOLT:OFFS 0" );
				}
				// Both bounds are exclusive, so a value exactly equal to dVoltAcLow or dVoltAcUpp
				// passes. For example, with limits 0 and 300, "310" sets bOver and no VOLT command
				// is sent.
				bOver = (lim.limit.dVoltAcUpp < volt_d) || (lim.limit.dVoltAcLow > volt_d);
				if ( bOver )
				{
					// The format arguments are the requested value, the lower limit, the upper
					// limit and a CRLF plus indent for wrapping the message.
					OverMsg = String.Format(uni.warnOutofLimit, volt, lim.limit.dVoltAcLow, lim.limit.dVoltAcUpp, "\r\n    ");
				}
				else
				{
                    io.wtPcr(String.Format("VOLT {0}", volt));
				}
			}

			// The ripple test is handled here only when outpBank is 0. The AC amplitude is forced
			// to 0 and its errors are read, and then any mode other than AC sends the value as a
			// DC offset after a DC limit check.
			if ( LargeBtn417.Checked && outpBank == 0 )
			{
				io.wtPcr( "VOLT 0" );
				io.err();
				if ( !bAC )
				{
					bOver = (lim.limit.dVoltDcUpp < volt_d) || (lim.limit.dVoltDcLow > volt_d);
					if ( bOver )
					{
						OverMsg = String.Format(uni.warnOutofLimit, volt, lim.limit.dVoltDcLow, lim.limit.dVoltDcUpp, "\r\n    ");
					}
					else
					{
						io.wtPcr(String.Format("VOLT:OFFS {0}", volt));
					}
				}
			}

			// For the DC test, ACDC mode zeroes the AC amplitude. The value itself goes to
			// VOLT:OFFS only when the mode is not AC. Each block assigns bOver, so if more than
			// one block runs, the last one decides the result.
			if ( LargeBtn429.Checked )
			{
				if ( bACDC )
				{
					io.wtPcr( "VOLT 0" );
				}
				if ( !bAC )
				{
					bOver = (lim.limit.dVoltDcUpp < volt_d) || (lim.limit.dVoltDcLow > volt_d);
					if ( bOver )
					{
						OverMsg = String.Format(uni.warnOutofLimit, volt, lim.limit.dVoltDcLow, lim.limit.dVoltDcUpp, "\r\n    ");
					}
					else
					{
						io.wtPcr(String.Format("VOLT:OFFS {0}", volt));
					}
				}
			}

			// When over the limit, the warning dialog is not shown while bLoad or bClose is set,
			// and it is shown only when getElapse reports more than 10000 since limitOverMsgTime.
			// Because the time is reset after the dialog closes, the interval counts from when the
			// user dismisses it.
			if ( bOver )
			{
				if ( !bLoad && !bClose && getElapse( limitOverMsgTime ) > 10000 )
				{
					using( dlg = new FormDialog( "Warning", OverMsg, 0, getCenter() ) )
					{
						dlg.ShowDialog();
						limitOverMsgTime = getNowTime();
						// Repaints the form once the modal dialog is gone.
						this.Refresh();
					}
				}
			}
			else
			{
				// When accepted, device errors are read after the commands and the string is
				// cached. A rejected value never reaches pcrVolt, so pcrVolt keeps the last
				// accepted value.
				io.err();
				pcrVolt = volt;
			}

			// True means the value was rejected.
			return ( bOver );
		}

		/// <summary>
		///  電圧を出力する
		/// </summary>
		/// <param name="volt">				電圧値</param>
		public bool setVolt( double volt )
		{
			// The value is formatted with one decimal before the string path parses and checks it;
			// for example, 229.96 becomes "230.0".
			return ( setVolt( volt.ToString( "f1", invCulture ) ) );
		}

		#endregion

		#region frequency

		/// <summary>
		///  周波数を出力する
		/// </summary>
		/// <param name="freq">				周波数値</param>
		public void setFreq( string freq )
		{
			// The comparison is on strings, so "50" and "50.00" count as different. pcrFreq
			// changes only after a FREQ command is sent, so a repeated value is not resent.
			if ( freq == pcrFreq ) return;

			string sMode = getOutMode();
			bool bAC   = ( sMode == "AC" );
			bool bDC   = ( sMode == "DC" );
			bool bACDC = ( sMode == "ACDC" );

			// DC mode sends no frequency and leaves pcrFreq alone, so a later call in an AC mode
			// still sends the same value.
			if ( bDC )
			{
				return;
			}
			
			// Unlike setVolt, this list includes the ripple test but not the DC test
			// (LargeBtn429), so that test never receives FREQ.
			if ( LargeBtn411.Checked || LargeBtn413.Checked || LargeBtn414.Checked || LargeBtn417.Checked || 
				 LargeBtn427.Checked || LargeBtn428.Checked || LargeBtn434.Checked )
			{
                io.wtPcr(String.Format("FREQ {0}", freq));
				io.err();
				pcrFreq = freq;
			}
		}

		/// <summary>
		///  周波数を出力する
		/// </summary>
		/// <param name="freq">				周波数値</param>
		public void setFreq( double freq )
		{
			// Two decimals are used for the string that is compared and sent; for example, 59.999
			// becomes "60.00".
			setFreq( freq.ToString( "f2", invCulture ) );
		}

		#endregion

		#region check condition data

		/// <summary>
		/// Looks for the first voltage of the selected test that exceeds its ceiling. The value is
		/// returned in dMax and the sequence index in tab, which is -1 when the nominal voltage
		/// itself is too high. dMax is ref because it is left unchanged when nothing is over.
		/// </summary>
		public bool chkVolt( ref double dMax, out int tab )
		{
			int nFigTo = getSelectedLargeBtn();
			double dMaxWk;
			int tabWk;
			int i;

			// These are the default ceilings; the block below replaces them when gVoltageRange is
			// 200.
			double  dLimitAC    = 152.5;
			double  dLimitDC    = 215.5;
			bool bOver = false;
			tab = -1;

			// In the 200 range the ceilings become 305 for AC and 431 for DC. Test 411 with
			// bDsiUsed or bIt01Used lowers the AC ceiling to 288, and test 417 raises it to 360.
			if ( gVoltageRange == 200 )
			{
				dLimitAC = 305.0;
				dLimitDC = 431.0;
				if ( nFigTo == IEC61000411 )
				{
					if ( bDsiUsed || bIt01Used )
					{
						dLimitAC = 288.0;
					}
				}
				if ( nFigTo == IEC61000417 )
				{
					dLimitAC = 360.0;
				}
			}

			switch ( nFigTo )
			{
				case IEC61000411:
					// Each of the ten sequences marked in aCheckSeq is checked on dUT first and
					// then, for nOption 0 or 2, on dUT*dLevel/100. For example, dUT 230 with
					// dLevel 140 gives 322, which is over 305, so tab becomes i. The inner break
					// leaves only the for loop.
					for ( i = 0; i < 10; i++ )
					{
						if ( aCheckSeq[i] )
						{
							dMaxWk = TTestCond.VoltDips[i].dUT;
							if ( dMaxWk > dLimitAC )
							{
								dMax   = dMaxWk;
								tab    = i;
								bOver  = true;
								break;
							}
							if ( TTestCond.VoltDips[ i ].nOption == 0 || TTestCond.VoltDips[ i ].nOption == 2 )
							{
								dMaxWk = TTestCond.VoltDips[i].dUT * TTestCond.VoltDips[i].dLevel / 100.0;
								if ( dMaxWk > dLimitAC )
								{
									dMax   = dMaxWk;
									tab    = i;
									bOver  = true;
									break;
								}
							}
						}
					}
					break;
				case IEC61000413:
					// Only the nominal voltage is checked for this test, so tab stays -1.
					dMaxWk = TTestCond.dNomVolt[IEC61000413];
					if ( dMaxWk > dLimitAC )
					{
						dMax  = dMaxWk;
						tab   = -1;
						bOver = true;
					}
					break;				
				case IEC61000414:
					dMaxWk = TTestCond.dNomVolt[IEC61000414];
					if ( dMaxWk > dLimitAC )
					{
						dMax  = dMaxWk;
						tab   = -1;
						bOver = true;
					}
					else
					{
						double d1,d2,d3;
						double dVolt;
						for ( i = 0; i < 10; i++ )
						{
							if ( aCheckSeq[i] )
							{
								// With nOption 0, each of the three deltas is a percent change on
								// top of dUtPer: nominal*dUtPer/100*(1+delta/100). For example,
								// 230 at dUtPer 100 with dDelta1 +10 gives 253, which is over
								// 152.5 but not over 305.
								if ( TTestCond.VoltFluct[ i ].nOption == 0 )
								{
									d1 = ( TTestCond.VoltFluct[i].dDelta1 + 100.0 ) / 100.0;
									d2 = ( TTestCond.VoltFluct[i].dDelta2 + 100.0 ) / 100.0;
									d3 = ( TTestCond.VoltFluct[i].dDelta3 + 100.0 ) / 100.0;
									dVolt = dMaxWk * TTestCond.VoltFluct[i].dUtPer / 100.0 * d1;
									if ( dVolt > dLimitAC )
									{
										dMax  = dVolt;
										tab   = i;
										bOver = true;
										break;
									}
									dVolt = dMaxWk * TTestCond.VoltFluct[i].dUtPer / 100.0 * d2;
									if ( dVolt > dLimitAC )
									{
										dMax  = dVolt;
										tab   = i;
										bOver = true;
										break;
									}
									dVolt = dMaxWk * TTestCond.VoltFluct[i].dUtPer / 100.0 * d3;
									if ( dVolt > dLimitAC )
									{
										dMax  = dVolt;
										tab   = i;
										bOver = true;
										break;
									}
								}
								else
								{
									// Any other option checks the two interval percentages of the
									// nominal voltage instead.
									dVolt = dMaxWk * TTestCond.VoltFluct[i].dUtPerIntvl1 / 100.0;
									if ( dVolt > dLimitAC )
									{
										dMax  = dVolt;
										tab   = i;
										bOver = true;
										break;
									}
									dVolt = dMaxWk * TTestCond.VoltFluct[i].dUtPerIntvl2 / 100.0;
									if ( dVolt > dLimitAC )
									{
										dMax  = dVolt;
										tab   = i;
										bOver = true;
										break;
									}
								}
							}
						}
					}
					break;
				case IEC61000417:
					for ( i = 0; i < 10; i++ )
					{
						if ( aCheckSeq[i] )
						{
							dMaxWk = TTestCond.Ripple[i].dUT;
							if ( dMaxWk > dLimitAC )
							{
								dMax  = dMaxWk;
								tab   = i;
								bOver = true;
								break;
							}
							// The test voltage is raised by half of dLevel percent. For example,
							// dUT 200 with dLevel 10 gives 200*105/100 = 210.
							dMaxWk = TTestCond.Ripple[ i ].dUT * ((double)TTestCond.Ripple[ i ].dLevel / 2.0 + 100.0 ) / 100.0 ;
							if ( dMaxWk > dLimitAC )
							{
								dMax  = dMaxWk;
								tab   = i;
								bOver = true;
								break;
							}
						}
					}
					break;
				case IEC61000427:
					dMaxWk = TTestCond.dNomVolt[IEC61000427];
					if ( dMaxWk > dLimitAC )
					{
						dMax  = dMaxWk;
						tab   = -1;
						bOver = true;
					}
					else
					{
						double d1,d2,d3;
						for ( i = 0; i < 10; i++ )
						{
							if ( aCheckSeq[i] )
							{
								// Each phase is its percentage of the nominal voltage; phases a, b
								// and c are tested in that order, and the first one over the
								// ceiling is reported.
								d1 = dMaxWk * TTestCond.Unbalance[i].dUa / 100.0;
								d2 = dMaxWk * TTestCond.Unbalance[i].dUb / 100.0;
								d3 = dMaxWk * TTestCond.Unbalance[i].dUc / 100.0;
								if ( d1 > dLimitAC )
								{
									dMax  = d1;
									tab   = i;
									bOver = true;
									break;
								}
								if ( d2 > dLimitAC )
								{
									dMax  = d2;
									tab   = i;
									bOver = true;
									break;
								}
								if ( d3 > dLimitAC )
								{
									dMax  = d3;
									tab   = i;
									bOver = true;
									break;
								}

							}
						}
					}
					break;
				case IEC61000428:
					dMaxWk = TTestCond.dNomVolt[IEC61000428];
					if ( dMaxWk > dLimitAC )
					{
						dMax  = dMaxWk;
						tab   = -1;
						bOver = true;
					}
					break;
				case IEC61000429:
					for ( i = 0; i < 10; i++ )
					{
						if ( aCheckSeq[i] )
						{
							// The DC dips test is the only case compared against dLimitDC.
							dMaxWk = TTestCond.DcVoltDips[i].dUT;
							if ( dMaxWk > dLimitDC )
							{
								dMax  = dMaxWk;
								tab   = i;
								bOver = true;
								break;
							}
							if ( TTestCond.DcVoltDips[ i ].nOption == 0 || TTestCond.DcVoltDips[ i ].nOption == 2 )
							{
								dMaxWk = TTestCond.DcVoltDips[i].dUT * TTestCond.DcVoltDips[i].dLevel / 100.0;
								if ( dMaxWk > dLimitDC )
								{
									dMax   = dMaxWk;
									tab    = i;
									bOver  = true;
									break;
								}
							}
						}
					}
					break;
				case IEC61000434:
					for ( i = 0; i < 10; i++ )
					{
						if ( aCheckSeq[i] )
						{
							// This works like test 411 on VoltDips16A, but the bDsiUsed/bIt01Used
							// ceiling of 288 does not apply here.
							dMaxWk = TTestCond.VoltDips16A[i].dUT;
							if ( dMaxWk > dLimitAC )
							{
								dMax   = dMaxWk;
								tab    = i;
								bOver  = true;
								break;
							}
							if ( TTestCond.VoltDips16A[ i ].nOption == 0 || TTestCond.VoltDips16A[ i ].nOption == 2 )
							{
								dMaxWk = TTestCond.VoltDips16A[i].dUT * TTestCond.VoltDips16A[i].dLevel / 100.0;
								if ( dMaxWk > dLimitAC )
								{
									dMax   = dMaxWk;
									tab    = i;
									bOver  = true;
									break;
								}
							}
						}
					}
					break;
			}

			return( bOver );
		}

		/// <summary>
		/// Raises an alert when a marked sequence in three-phase wiring, with the short-circuit
		/// option off and using the line method, has a level above 100 percent. The level goes to
		/// dPer. Only tests 411 and 434 are checked; any other test returns false with tab -1.
		/// </summary>
		public bool chkLineVolt( ref double dPer, out int tab )
		{
			int nFigTo = getSelectedLargeBtn();
			int i;
			double d;

			bool bAlert = false;
			tab = -1;

			switch ( nFigTo )
			{
				case IEC61000411:
					for ( i = 0; i < 10; i++ )
					{
						if ( aCheckSeq[i] )
						{
							d = TTestCond.VoltDips[i].dLevel;
							// Test 411 reads radioShort1 while test 434 reads radio434Short, so
							// each test has its own short-circuit setting.
							if ( gWiringMethod == meth_3P && // three
								 !radioShort1.Checked && // not shortcircuit 
								 TTestCond.VoltDips[i].pMethod.bLine && 
								 d > 100.0 )
							{
								dPer   = d;
								tab    = i;
								bAlert = true;
								break;
							}
						}
					}
					break;
				case IEC61000434:
					for ( i = 0; i < 10; i++ )
					{
						if ( aCheckSeq[i] )
						{
							d = TTestCond.VoltDips16A[i].dLevel;
							if ( gWiringMethod == meth_3P && // three
								 !radio434Short.Checked && // not shortcircuit 
								 TTestCond.VoltDips16A[i].pMethod.bLine && 
								 d > 100.0 )
							{
								dPer   = d;
								tab    = i;
								bAlert = true;
								break;
							}
						}
					}
					break;
			}

			return( bAlert );
		}

		#endregion

		#region manager sequence tab

		/// <summary>
		/// Copies bChecked from the first ten entries of the chosen test's array to checkSeq1
		/// through checkSeq10. A kind that is not listed leaves the boxes unchanged.
		/// </summary>
		public void setSeqChecked( int kind )
		{
			switch ( kind )
			{
				case IEC61000411:
					checkSeq1.Checked  = TTestCond.VoltDips[0].bChecked;
					checkSeq2.Checked  = TTestCond.VoltDips[1].bChecked;
					checkSeq3.Checked  = TTestCond.VoltDips[2].bChecked;
					checkSeq4.Checked  = TTestCond.VoltDips[3].bChecked;
					checkSeq5.Checked  = TTestCond.VoltDips[4].bChecked;
					checkSeq6.Checked  = TTestCond.VoltDips[5].bChecked;
					checkSeq7.Checked  = TTestCond.VoltDips[6].bChecked;
					checkSeq8.Checked  = TTestCond.VoltDips[7].bChecked;
					checkSeq9.Checked  = TTestCond.VoltDips[8].bChecked;
					checkSeq10.Checked = TTestCond.VoltDips[9].bChecked;
					break;
				case IEC61000413:
					checkSeq1.Checked  = TTestCond.FlatCurve[0].bChecked;
					checkSeq2.Checked  = TTestCond.FlatCurve[1].bChecked;
					checkSeq3.Checked  = TTestCond.FlatCurve[2].bChecked;
					checkSeq4.Checked  = TTestCond.FlatCurve[3].bChecked;
					checkSeq5.Checked  = TTestCond.FlatCurve[4].bChecked;
					checkSeq6.Checked  = TTestCond.FlatCurve[5].bChecked;
					checkSeq7.Checked  = TTestCond.FlatCurve[6].bChecked;
					checkSeq8.Checked  = TTestCond.FlatCurve[7].bChecked;
					checkSeq9.Checked  = TTestCond.FlatCurve[8].bChecked;
					checkSeq10.Checked = TTestCond.FlatCurve[9].bChecked;
					break;
				case IEC61000414:
					checkSeq1.Checked  = TTestCond.VoltFluct[0].bChecked;
					checkSeq2.Checked  = TTestCond.VoltFluct[1].bChecked;
					checkSeq3.Checked  = TTestCond.VoltFluct[2].bChecked;
					checkSeq4.Checked  = TTestCond.VoltFluct[3].bChecked;
					checkSeq5.Checked  = TTestCond.VoltFluct[4].bChecked;
					checkSeq6.Checked  = TTestCond.VoltFluct[5].bChecked;
					checkSeq7.Checked  = TTestCond.VoltFluct[6].bChecked;
					checkSeq8.Checked  = TTestCond.VoltFluct[7].bChecked;
					checkSeq9.Checked  = TTestCond.VoltFluct[8].bChecked;
					checkSeq10.Checked = TTestCond.VoltFluct[9].bChecked;
					break;
				case IEC61000417:
					checkSeq1.Checked  = TTestCond.Ripple[0].bChecked;
					checkSeq2.Checked  = TTestCond.Ripple[1].bChecked;
					checkSeq3.Checked  = TTestCond.Ripple[2].bChecked;
					checkSeq4.Checked  = TTestCond.Ripple[3].bChecked;
					checkSeq5.Checked  = TTestCond.Ripple[4].bChecked;
					checkSeq6.Checked  = TTestCond.Ripple[5].bChecked;
					checkSeq7.Checked  = TTestCond.Ripple[6].bChecked;
					checkSeq8.Checked  = TTestCond.Ripple[7].bChecked;
					checkSeq9.Checked  = TTestCond.Ripple[8].bChecked;
					checkSeq10.Checked = TTestCond.Ripple[9].bChecked;
					break;
				case IEC61000427:
					checkSeq1.Checked  = TTestCond.Unbalance[0].bChecked;
					checkSeq2.Checked  = TTestCond.Unbalance[1].bChecked;
					checkSeq3.Checked  = TTestCond.Unbalance[2].bChecked;
					checkSeq4.Checked  = TTestCond.Unbalance[3].bChecked;
					checkSeq5.Checked  = TTestCond.Unbalance[4].bChecked;
					checkSeq6.Checked  = TTestCond.Unbalance[5].bChecked;
					checkSeq7.Checked  = TTestCond.Unbalance[6].bChecked;
					checkSeq8.Checked  = TTestCond.Unbalance[7].bChecked;
					checkSeq9.Checked  = TTestCond.Unbalance[8].bChecked;
					checkSeq10.Checked = TTestCond.Unbalance[9].bChecked;
					break;
				case IEC61000428:
					checkSeq1.Checked  = TTestCond.FreqVari[0].bChecked;
					checkSeq2.Checked  = TTestCond.FreqVari[1].bChecked;
					checkSeq3.Checked  = TTestCond.FreqVari[2].bChecked;
					checkSeq4.Checked  = TTestCond.FreqVari[3].bChecked;
					checkSeq5.Checked  = TTestCond.FreqVari[4].bChecked;
					checkSeq6.Checked  = TTestCond.FreqVari[5].bChecked;
					checkSeq7.Checked  = TTestCond.FreqVari[6].bChecked;
					checkSeq8.Checked  = TTestCond.FreqVari[7].bChecked;
					checkSeq9.Checked  = TTestCond.FreqVari[8].bChecked;
					checkSeq10.Checked = TTestCond.FreqVari[9].bChecked;
					break;
				case IEC61000429:
					checkSeq1.Checked  = TTestCond.DcVoltDips[0].bChecked;
					checkSeq2.Checked  = TTestCond.DcVoltDips[1].bChecked;
					checkSeq3.Checked  = TTestCond.DcVoltDips[2].bChecked;
					checkSeq4.Checked  = TTestCond.DcVoltDips[3].bChecked;
					checkSeq5.Checked  = TTestCond.DcVoltDips[4].bChecked;
					checkSeq6.Checked  = TTestCond.DcVoltDips[5].bChecked;
					checkSeq7.Checked  = TTestCond.DcVoltDips[6].bChecked;
					checkSeq8.Checked  = TTestCond.DcVoltDips[7].bChecked;
					checkSeq9.Checked  = TTestCond.DcVoltDips[8].bChecked;
					checkSeq10.Checked = TTestCond.DcVoltDips[9].bChecked;
					break;
				case IEC61000434:
					checkSeq1.Checked  = TTestCond.VoltDips16A[0].bChecked;
					checkSeq2.Checked  = TTestCond.VoltDips16A[1].bChecked;
					checkSeq3.Checked  = TTestCond.VoltDips16A[2].bChecked;
					checkSeq4.Checked  = TTestCond.VoltDips16A[3].bChecked;
					checkSeq5.Checked  = TTestCond.VoltDips16A[4].bChecked;
					checkSeq6.Checked  = TTestCond.VoltDips16A[5].bChecked;
					checkSeq7.Checked  = TTestCond.VoltDips16A[6].bChecked;
					checkSeq8.Checked  = TTestCond.VoltDips16A[7].bChecked;
					checkSeq9.Checked  = TTestCond.VoltDips16A[8].bChecked;
					checkSeq10.Checked = TTestCond.VoltDips16A[9].bChecked;
					break;
			}
		}

		public void getSeqChecked( int kind )
		{
			// Takes a snapshot of the boxes in order, so bSeq[i] comes from checkSeq(i+1). Each
			// TTestCond array must have at least ten entries, or indexing throws.
			bool[] bSeq = { checkSeq1.Checked,  checkSeq2.Checked,  checkSeq3.Checked,  checkSeq4.Checked,  checkSeq5.Checked,
							checkSeq6.Checked,  checkSeq7.Checked,  checkSeq8.Checked,  checkSeq9.Checked,  checkSeq10.Checked };
			
			int i;

			switch ( kind )
			{
				case IEC61000411:
					for ( i = 0; i < bSeq.Length; i++ )
					{
						TTestCond.VoltDips[i].bChecked = bSeq[i];
					}
					break;
				case IEC61000413:
					for ( i = 0; i < bSeq.Length; i++ )
					{
						TTestCond.FlatCurve[i].bChecked = bSeq[i];
					}
					break;
				case IEC61000414:
					for ( i = 0; i < bSeq.Length; i++ )
					{
						TTestCond.VoltFluct[i].bChecked = bSeq[i];
					}
					break;
				case IEC61000417:
					for ( i = 0; i < bSeq.Length; i++ )
					{
						TTestCond.Ripple[i].bChecked = bSeq[i];
					}
					break;
				case IEC61000427:
					for ( i = 0; i < bSeq.Length; i++ )
					{
						TTestCond.Unbalance[i].bChecked = bSeq[i];
					}
					break;
				case IEC61000428:
					for ( i = 0; i < bSeq.Length; i++ )
					{
						TTestCond.FreqVari[i].bChecked = bSeq[i];
					}
					break;
				case IEC61000429:
					for ( i = 0; i < bSeq.Length; i++ )
					{
						TTestCond.DcVoltDips[i].bChecked = bSeq[i];
					}
					break;
				case IEC61000434:
					for ( i = 0; i < bSeq.Length; i++ )
					{
						TTestCond.VoltDips16A[i].bChecked = bSeq[i];
					}
					break;
			}
		}

		/// <summary>
		/// Clears the paste-ready flag for all eight test kinds, so Paste stays disabled until a
		/// condition is copied again.
		/// </summary>
		private void ClipCondInit()
		{
			ClipCond.bReady[IEC61000411]          = false;
			ClipCond.bReady[IEC61000413]       = false;
			ClipCond.bReady[IEC61000414]           = false;
			ClipCond.bReady[IEC61000417]         = false;
			ClipCond.bReady[IEC61000427]            = false;
			ClipCond.bReady[IEC61000428]  = false;
			ClipCond.bReady[IEC61000429]         = false;
			ClipCond.bReady[IEC61000434]    = false;
		}

		private void SetSeqTabPasteMenuStatus()
		{
			int nFigTo = getSelectedLargeBtn();
			// bReady is indexed by the selected test value, so that value must be a valid index
			// into the flag array.
			menuEditPaste.Enabled = ClipCond.bReady[nFigTo];
		}

		#endregion
		#endregion
	}

}
