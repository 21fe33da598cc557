/*
 * Copies the settings of the selected tab for the selected test type into ClipCond, which holds
 * one entry per test type, and then marks that entry as filled. SeqTabCopy gets the test type from
 * getSelectedLargeBtn() and the tab index from gSelectTab. It then assigns each field of that
 * tab's TTestCond entry to the matching ClipCond member. After the copy it sets ClipCond.bReady at
 * the index equal to the test-type constant, which is the only marker written here. The ClipCond
 * entries and flags of other test types are left untouched.
 */
using System.Windows.Forms;
using Ivi.Visa.Interop;
using System.Xml.XPath;

namespace Talvabex
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        #region 성능평가 & TaboPrint관련

        /// <summary>
        /// Takes no arguments and returns nothing; all input comes from form state. Two
        /// preconditions apply. gSelectTab must be a valid index into the chosen TTestCond array,
        /// and every ClipCond array must be at least as long as the loops below write. Otherwise an
        /// IndexOutOfRangeException is thrown part way through, which leaves some fields copied and
        /// bReady not set.
        /// </summary>
        private void SeqTabCopy()
        {
            // The switch compares this value against the test-type constants, and the same
            // constant later indexes ClipCond.bReady, so every constant must lie within that
            // array's bounds.
            int cmd= getSelectedLargeBtn(); 
            int tab;

            // Read once, so every field in a case comes from the same tab. For example, with
            // gSelectTab at 2, each read below uses index 2 of the TTestCond arrays.
            tab=gSelectTab; 

            // A value that matches none of the cases copies nothing and leaves every bReady flag
            // as it was.
            switch(cmd)
            {
                 
                case IEC61000411:

                    // ClipCond.VoltDips is a single entry with no tab index, so a new copy
                    // overwrites any earlier one, whichever tab that came from.
                    ClipCond.VoltDips.nOption= TTestCond.VoltDips[tab].nOption;
                    ClipCond.VoltDips.dUT= TTestCond.VoltDips[tab].dUT;
                    ClipCond.VoltDips.dLevel= TTestCond.VoltDips[tab].dLevel;   
                    ClipCond.VoltDips.nAngle= TTestCond.VoltDips[tab].nAngle;
                    ClipCond.VoltDips.dCycle= TTestCond.VoltDips[tab].dCycle;
                    ClipCond.VoltDips.dDips= TTestCond.VoltDips[tab].dDips;
                    ClipCond.VoltDips.dFall= TTestCond.VoltDips[tab].dFall;
                    ClipCond.VoltDips.dReduced= TTestCond.VoltDips[tab].dReduced;
                    ClipCond.VoltDips.dRise = TTestCond.VoltDips[tab].dRise;
                    ClipCond.VoltDips.dInterval= TTestCond.VoltDips[tab].dInterval;
                    ClipCond.VoltDips.nRepeat= TTestCond.VoltDips[tab].nRepeat;             
                    // The pMethod flags are assigned member by member into ClipCond's existing
                    // pMethod; pMethod itself is not replaced.
                    ClipCond.VoltDips.pMethod.bLine = TTestCond.VoltDips[tab].pMethod.bLine;
                    ClipCond.VoltDips.pMethod.bUa= TTestCond.VoltDips[tab].pMethod.bUa;
                    ClipCond.VoltDips.pMethod.bUb= TTestCond.VoltDips[tab].pMethod.bUb; 
                    ClipCond.VoltDips.pMethod.bUc= TTestCond.VoltDips[tab].pMethod.bUc;  
                    ClipCond.VoltDips.pMethod.bUab= TTestCond.VoltDips[tab].pMethod.bUab; 
                    ClipCond.VoltDips.pMethod.bUbc= TTestCond.VoltDips[tab].pMethod.bUbc; 
                    ClipCond.VoltDips.pMethod.bUca= TTestCond.VoltDips[tab].pMethod.bUca; 

                    // Indices 0 through 4 inclusive, five trigger flags. The same 0-to-4 loop
                    // copies the trigger flags of VoltDips, FlatCurve, VoltFluct, Ripple,
                    // FreqVari, DcVoltDips and VoltDips16A; the IEC61000427 case copies none.
                    for(int i=0; i<=4; i++)
                    {
                        ClipCond.VoltDips.bTrg[i]= TTestCond.VoltDips[tab].bTrg[i];   
                    }

                    // Set only after every field above has been written, so the flag is raised
                    // only when the whole copy finished without an exception.
                    ClipCond.bReady[IEC61000411]=true;

                    break;

                case IEC61000413:

                    // This case copies FlatCurve and seven more tables (OverSwing, FreqSweepGrid,
                    // OddNon3xHarm, Odd3xHarm, EvenHarm, InterHarmGrid, MeisterGrid). All of them
                    // share the single flag bReady[IEC61000413].
                    ClipCond.FlatCurve.nOption= TTestCond.FlatCurve[tab].nOption; 
                    ClipCond.FlatCurve.dUT= TTestCond.FlatCurve[tab].dUT; 
                    ClipCond.FlatCurve.dFlat= TTestCond.FlatCurve[tab].dFlat;
                    ClipCond.FlatCurve.dDuration= TTestCond.FlatCurve[tab].dDuration;
                    ClipCond.FlatCurve.dInterval= TTestCond.FlatCurve[tab].dInterval;
                    ClipCond.FlatCurve.nRepeat= TTestCond.FlatCurve[tab].nRepeat;

                    for(int i=0; i<=4; i++)
                    {
                        ClipCond.FlatCurve.bTrg[i]= TTestCond.FlatCurve[tab].bTrg[i];        
                    }

                    // Rows 0 through 24, 25 in all. Each row's harmonic number, level, angle,
                    // duration, interval, cell text and trigger flag are copied in the same pass.
                    // Here bTrg has one flag per row, not the five-entry trigger array of
                    // FlatCurve.
                    for (int i = 0; i <= 24; i++)
                    {
                        ClipCond.OverSwing.nHarm[i] = TTestCond.OverSwing[tab].nHarm[i];
                        ClipCond.OverSwing.dLevel[i] = TTestCond.OverSwing[tab].dLevel[i];
                        ClipCond.OverSwing.nAngle[i] = TTestCond.OverSwing[tab].nAngle[i];
                        ClipCond.OverSwing.dDuration[i] = TTestCond.OverSwing[tab].dDuration[i];
                        ClipCond.OverSwing.dInterval[i] = TTestCond.OverSwing[tab].dInterval[i];
                        ClipCond.OverSwing.sCellText[i] = TTestCond.OverSwing[tab].sCellText[i];
                        ClipCond.OverSwing.bTrg[i] = TTestCond.OverSwing[tab].bTrg[i];
                    }

                    // The loop is written with < 5 rather than <= 4, but it covers the same five
                    // rows, 0 through 4. Each row copies its frequency, level, angle, time step,
                    // interval, duration and trigger flag.
                    for (int i = 0; i < 5; i++)
                    {
                        ClipCond.FreqSweepGrid.df[i] = TTestCond.FreqSweepGrid[tab].df[i];
                        ClipCond.FreqSweepGrid.dLevel[i] = TTestCond.FreqSweepGrid[tab].dLevel[i];
                        ClipCond.FreqSweepGrid.dAngle[i] = TTestCond.FreqSweepGrid[tab].dAngle[i];
                        ClipCond.FreqSweepGrid.dTimeStep[i] = TTestCond.FreqSweepGrid[tab].dTimeStep[i];
                        ClipCond.FreqSweepGrid.dInterval[i] = TTestCond.FreqSweepGrid[tab].dInterval[i];
                        ClipCond.FreqSweepGrid.dDuration[i] = TTestCond.FreqSweepGrid[tab].dDuration[i];
                        ClipCond.FreqSweepGrid.bTrg[i] = TTestCond.FreqSweepGrid[tab].bTrg[i];
                    }

                    // Same 25-row layout and bound as OverSwing, applied to OddNon3xHarm.
                    for (int i = 0; i <= 24; i++)
                    {
                        ClipCond.OddNon3xHarm.nHarm[i] = TTestCond.OddNon3xHarm[tab].nHarm[i];
                        ClipCond.OddNon3xHarm.dLevel[i] = TTestCond.OddNon3xHarm[tab].dLevel[i];
                        ClipCond.OddNon3xHarm.nAngle[i] = TTestCond.OddNon3xHarm[tab].nAngle[i];
                        ClipCond.OddNon3xHarm.dDuration[i] = TTestCond.OddNon3xHarm[tab].dDuration[i];
                        ClipCond.OddNon3xHarm.dInterval[i] = TTestCond.OddNon3xHarm[tab].dInterval[i];
                        ClipCond.OddNon3xHarm.sCellText[i] = TTestCond.OddNon3xHarm[tab].sCellText[i];
                        ClipCond.OddNon3xHarm.bTrg[i] = TTestCond.OddNon3xHarm[tab].bTrg[i];
                    }

                    // Same 25-row pattern again, applied to Odd3xHarm.
                    for (int i = 0; i <= 24; i++)
                    {
                        ClipCond.Odd3xHarm.nHarm[i] = TTestCond.Odd3xHarm[tab].nHarm[i];
                        ClipCond.Odd3xHarm.dLevel[i] = TTestCond.Odd3xHarm[tab].dLevel[i];
                        ClipCond.Odd3xHarm.nAngle[i] = TTestCond.Odd3xHarm[tab].nAngle[i];
                        ClipCond.Odd3xHarm.dDuration[i] = TTestCond.Odd3xHarm[tab].dDuration[i];
                        ClipCond.Odd3xHarm.dInterval[i] = TTestCond.Odd3xHarm[tab].dInterval[i];
                        ClipCond.Odd3xHarm.sCellText[i] = TTestCond.Odd3xHarm[tab].sCellText[i];
                        ClipCond.Odd3xHarm.bTrg[i] = TTestCond.Odd3xHarm[tab].bTrg[i];
                    }

                    // Same 25-row pattern, applied to EvenHarm. This is the last of the four
                    // harmonic tables.
                    for (int i = 0; i <= 24; i++)
                    {
                        ClipCond.EvenHarm.nHarm[i] = TTestCond.EvenHarm[tab].nHarm[i];
                        ClipCond.EvenHarm.dLevel[i] = TTestCond.EvenHarm[tab].dLevel[i];
                        ClipCond.EvenHarm.nAngle[i] = TTestCond.EvenHarm[tab].nAngle[i];
                        ClipCond.EvenHarm.dDuration[i] = TTestCond.EvenHarm[tab].dDuration[i];
                        ClipCond.EvenHarm.dInterval[i] = TTestCond.EvenHarm[tab].dInterval[i];
                        ClipCond.EvenHarm.sCellText[i] = TTestCond.EvenHarm[tab].sCellText[i];
                        ClipCond.EvenHarm.bTrg[i] = TTestCond.EvenHarm[tab].bTrg[i];
                    }

                    // Same seven columns and five rows as FreqSweepGrid, applied to InterHarmGrid.
                    for (int i = 0; i < 5; i++)
                    {
                        ClipCond.InterHarmGrid.df[i] = TTestCond.InterHarmGrid[tab].df[i];
                        ClipCond.InterHarmGrid.dLevel[i] = TTestCond.InterHarmGrid[tab].dLevel[i];
                        ClipCond.InterHarmGrid.dAngle[i] = TTestCond.InterHarmGrid[tab].dAngle[i];
                        ClipCond.InterHarmGrid.dTimeStep[i] = TTestCond.InterHarmGrid[tab].dTimeStep[i];
                        ClipCond.InterHarmGrid.dInterval[i] = TTestCond.InterHarmGrid[tab].dInterval[i];
                        ClipCond.InterHarmGrid.dDuration[i] = TTestCond.InterHarmGrid[tab].dDuration[i];
                        ClipCond.InterHarmGrid.bTrg[i] = TTestCond.InterHarmGrid[tab].bTrg[i];
                    }

                    // Only rows 0 through 3 are copied here, one fewer than the other two grids.
                    // Any element of ClipCond.MeisterGrid past index 3 keeps whatever value it
                    // held before.
                    for (int i = 0; i < 4; i++)
                    {
                        ClipCond.MeisterGrid.df[i] = TTestCond.MeisterGrid[tab].df[i];
                        ClipCond.MeisterGrid.dLevel[i] = TTestCond.MeisterGrid[tab].dLevel[i];
                        ClipCond.MeisterGrid.dAngle[i] = TTestCond.MeisterGrid[tab].dAngle[i];
                        ClipCond.MeisterGrid.dTimeStep[i] = TTestCond.MeisterGrid[tab].dTimeStep[i];
                        ClipCond.MeisterGrid.dInterval[i] = TTestCond.MeisterGrid[tab].dInterval[i];
                        ClipCond.MeisterGrid.dDuration[i] = TTestCond.MeisterGrid[tab].dDuration[i];
                        ClipCond.MeisterGrid.bTrg[i] = TTestCond.MeisterGrid[tab].bTrg[i];
                    }

                    // One flag covers FlatCurve and all seven tables copied above; no flag is set
                    // for the individual tables.
                    ClipCond.bReady[IEC61000413]=true;
                    break;

                case IEC61000414:

                    // VoltFluct has no dUT. It carries three delta and three repetition values but
                    // only two intervals and two dUtPerIntvl values, so the numbered fields do not
                    // pair one to one.
                    ClipCond.VoltFluct.nOption = TTestCond.VoltFluct[tab].nOption;
                    ClipCond.VoltFluct.dUtPer = TTestCond.VoltFluct[tab].dUtPer;
                    ClipCond.VoltFluct.dUtPerIntvl1 = TTestCond.VoltFluct[tab].dUtPerIntvl1;
                    ClipCond.VoltFluct.dUtPerIntvl2 = TTestCond.VoltFluct[tab].dUtPerIntvl2;
                    ClipCond.VoltFluct.dDelta1 = TTestCond.VoltFluct[tab].dDelta1;
                    ClipCond.VoltFluct.dDelta2 = TTestCond.VoltFluct[tab].dDelta2;
                    ClipCond.VoltFluct.dDelta3 = TTestCond.VoltFluct[tab].dDelta3;
                    ClipCond.VoltFluct.dRepetition1 = TTestCond.VoltFluct[tab].dRepetition1;
                    ClipCond.VoltFluct.dRepetition2 = TTestCond.VoltFluct[tab].dRepetition2;
                    ClipCond.VoltFluct.dRepetition3 = TTestCond.VoltFluct[tab].dRepetition3;
                    ClipCond.VoltFluct.dInterval1 = TTestCond.VoltFluct[tab].dInterval1;
                    ClipCond.VoltFluct.dInterval2 = TTestCond.VoltFluct[tab].dInterval2;
                    ClipCond.VoltFluct.nRepeat = TTestCond.VoltFluct[tab].nRepeat;

                    // Same five trigger flags as the other scalar-style cases.
                    for(int i=0; i<=4; i++)
                    {
                        ClipCond.VoltFluct.bTrg[i] = TTestCond.VoltFluct[tab].bTrg[i];
                    }

                    // Marks the IEC61000414 entry as filled; the entries for other test types are
                    // unchanged.
                    ClipCond.bReady[IEC61000414]=true;

                    break;

                case IEC61000417:
                
                    // Example: with the IEC61000417 button selected and gSelectTab at 2,
                    // ClipCond.Ripple receives the six scalars and five trigger flags of
                    // TTestCond.Ripple[2], and bReady[IEC61000417] becomes true. ClipCond.VoltDips
                    // and the other entries keep what they held.
                    ClipCond.Ripple.nOption= TTestCond.Ripple[tab].nOption;
                    ClipCond.Ripple.dUT= TTestCond.Ripple[tab].dUT;
                    ClipCond.Ripple.dLevel= TTestCond.Ripple[tab].dLevel;                 
                    ClipCond.Ripple.dDuration= TTestCond.Ripple[tab].dDuration;
                    ClipCond.Ripple.dInterval= TTestCond.Ripple[tab].dInterval;
                    ClipCond.Ripple.nRepeat= TTestCond.Ripple[tab].nRepeat;         

                    // Trigger flags 0 through 4, as in the other scalar-style cases.
                    for(int i=0; i<=4; i++)
                    {
                        ClipCond.Ripple.bTrg[i]=TTestCond.Ripple[tab].bTrg[i];
                    }

                    // Raised only after the scalars and trigger flags above were all copied.
                    ClipCond.bReady[IEC61000417]=true;

                    break;

                case IEC61000427:
                    
                    // This case has no loop. Unbalance holds three phase voltages, two angles and
                    // the timing values, and it has no nOption and no bTrg array.
                    ClipCond.Unbalance.dUa= TTestCond.Unbalance[tab].dUa;
                    ClipCond.Unbalance.dUb= TTestCond.Unbalance[tab].dUb;
                    ClipCond.Unbalance.dUc= TTestCond.Unbalance[tab].dUc;  
                    ClipCond.Unbalance.nAngleAB= TTestCond.Unbalance[tab].nAngleAB;
                    ClipCond.Unbalance.nAngleAC= TTestCond.Unbalance[tab].nAngleAC;
                    ClipCond.Unbalance.dDuration= TTestCond.Unbalance[tab].dDuration;
                    ClipCond.Unbalance.dInterval= TTestCond.Unbalance[tab].dInterval;
                    ClipCond.Unbalance.nRepeat= TTestCond.Unbalance[tab].nRepeat;
                    // The fields named after the reference-phase radio buttons and the start and
                    // end phase combos are copied along with the numeric settings.
                    ClipCond.Unbalance.radio427RefPhaseUa = TTestCond.Unbalance[tab].radio427RefPhaseUa;
                    ClipCond.Unbalance.radio427RefPhaseUb = TTestCond.Unbalance[tab].radio427RefPhaseUb;
                    ClipCond.Unbalance.radio427RefPhaseUc = TTestCond.Unbalance[tab].radio427RefPhaseUc;
                    ClipCond.Unbalance.combo427RefStartPhase = TTestCond.Unbalance[tab].combo427RefStartPhase;
                    ClipCond.Unbalance.combo427RefEndPhase = TTestCond.Unbalance[tab].combo427RefEndPhase;

                    // Same flag pattern as the other cases, even though no trigger flags were
                    // copied here.
                    ClipCond.bReady[IEC61000427]=true;

                    break;

                case IEC61000428:
                    
                    // FreqVari has no nOption or dUT. Nine scalars are copied, then the same five
                    // trigger flags.
                    ClipCond.FreqVari.dFreq1= TTestCond.FreqVari[tab].dFreq1;     
                    ClipCond.FreqVari.dF1Time= TTestCond.FreqVari[tab].dF1Time;      
                    ClipCond.FreqVari.dTp1= TTestCond.FreqVari[tab].dTp1;        
                    ClipCond.FreqVari.dDeltaF= TTestCond.FreqVari[tab].dDeltaF;    
                    ClipCond.FreqVari.dDuration= TTestCond.FreqVari[tab].dDuration;   
                    ClipCond.FreqVari.dTp2= TTestCond.FreqVari[tab].dTp2;        
                    ClipCond.FreqVari.dFreq2= TTestCond.FreqVari[tab].dFreq2;      
                    ClipCond.FreqVari.dF2Time= TTestCond.FreqVari[tab].dF2Time;   
                    ClipCond.FreqVari.nRepeat= TTestCond.FreqVari[tab].nRepeat;    

                    // Trigger flags 0 through 4.
                    for(int i=0; i<=4; i++)
                    {
                        ClipCond.FreqVari.bTrg[i] = TTestCond.FreqVari[tab].bTrg[i];
                    }

                    // Marks the IEC61000428 entry as filled.
                    ClipCond.bReady[IEC61000428]=true;

                    break;

                case IEC61000429:

                    // DcVoltDips has the same overall shape as VoltDips. It uses nImpedance and
                    // the dDecreasing, dReduced and dIncreasing values, and it copies no nAngle or
                    // pMethod.
                    ClipCond.DcVoltDips.nOption= TTestCond.DcVoltDips[tab].nOption;
                    ClipCond.DcVoltDips.dUT= TTestCond.DcVoltDips[tab].dUT;
                    ClipCond.DcVoltDips.dLevel= TTestCond.DcVoltDips[tab].dLevel;                 
                    ClipCond.DcVoltDips.nImpedance= TTestCond.DcVoltDips[tab].nImpedance;
                    ClipCond.DcVoltDips.dDecreasing= TTestCond.DcVoltDips[tab].dDecreasing;
                    ClipCond.DcVoltDips.dReduced= TTestCond.DcVoltDips[tab].dReduced;
                    ClipCond.DcVoltDips.dIncreasing= TTestCond.DcVoltDips[tab].dIncreasing;
                    ClipCond.DcVoltDips.dInterval= TTestCond.DcVoltDips[tab].dInterval;
                    ClipCond.DcVoltDips.nRepeat= TTestCond.DcVoltDips[tab].nRepeat;             

                    // Trigger flags 0 through 4, copied after the scalars.
                    for(int i=0; i<=4; i++)
                    {
                        ClipCond.DcVoltDips.bTrg[i]= TTestCond.DcVoltDips[tab].bTrg[i];   
                    }

                    // Marks the IEC61000429 entry as filled.
                    ClipCond.bReady[IEC61000429]=true;

                    break;

                case IEC61000434:

                    // VoltDips16A copies the same fields as the IEC61000411 case except dCycle,
                    // which is not copied in this case.
                    ClipCond.VoltDips16A.nOption= TTestCond.VoltDips16A[tab].nOption;
                    ClipCond.VoltDips16A.dUT= TTestCond.VoltDips16A[tab].dUT;
                    ClipCond.VoltDips16A.dLevel= TTestCond.VoltDips16A[tab].dLevel;   
                    ClipCond.VoltDips16A.nAngle= TTestCond.VoltDips16A[tab].nAngle;
                    ClipCond.VoltDips16A.dDips= TTestCond.VoltDips16A[tab].dDips;
                    ClipCond.VoltDips16A.dFall= TTestCond.VoltDips16A[tab].dFall;
                    ClipCond.VoltDips16A.dReduced= TTestCond.VoltDips16A[tab].dReduced;
                    ClipCond.VoltDips16A.dRise = TTestCond.VoltDips16A[tab].dRise;
                    ClipCond.VoltDips16A.dInterval= TTestCond.VoltDips16A[tab].dInterval;
                    ClipCond.VoltDips16A.nRepeat= TTestCond.VoltDips16A[tab].nRepeat;             
                    // As with VoltDips, the pMethod members are assigned one by one into
                    // ClipCond's existing pMethod.
                    ClipCond.VoltDips16A.pMethod.bLine = TTestCond.VoltDips16A[tab].pMethod.bLine;
                    ClipCond.VoltDips16A.pMethod.bUa= TTestCond.VoltDips16A[tab].pMethod.bUa;
                    ClipCond.VoltDips16A.pMethod.bUb= TTestCond.VoltDips16A[tab].pMethod.bUb; 
                    ClipCond.VoltDips16A.pMethod.bUc= TTestCond.VoltDips16A[tab].pMethod.bUc;  
                    ClipCond.VoltDips16A.pMethod.bUab= TTestCond.VoltDips16A[tab].pMethod.bUab; 
                    ClipCond.VoltDips16A.pMethod.bUbc= TTestCond.VoltDips16A[tab].pMethod.bUbc; 
                    ClipCond.VoltDips16A.pMethod.bUca= TTestCond.VoltDips16A[tab].pMethod.bUca; 
                                
                    // Trigger flags 0 through 4.
                    for(int i=0; i<=4; i++)
                    {
                        ClipCond.VoltDips16A.bTrg[i]= TTestCond.VoltDips16A[tab].bTrg[i];   
                    }

                    // Marks the IEC61000434 entry as filled. This is the last case; leaving the
                    // switch ends the method without touching any other state.
                    ClipCond.bReady[IEC61000434]=true;

                    break;
            }

        }

        #endregion
    }
}
