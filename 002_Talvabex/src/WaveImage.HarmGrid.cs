/*
 * Seeds default rows for the frequency-sweep, harmonic, interharmonic and Meister test-condition
 * tables held in mm.TTestCond. getHarmWave copies the rows of whichever harmonic DataGridView
 * matches the current FlatCurve option into the harmWave array. It first resets every harmWave
 * slot to -1/false and then fills slots from the front, so slots past the last copied row keep
 * order -1. The partial class also confirms edits to nominal voltage, nominal frequency and the
 * repeat count through chgValDialog, putting the stored value back into the combo box when the
 * user cancels. It also chooses the sequence index that drawing starts from.
 */
using System.Windows.Forms;

namespace Talvabex {
    partial class WaveImage {

        /// <summary>
        /// Holds one harmonic row as getHarmWave reads it. bTrg comes from grid column 0, and dOdr,
        /// dPer, dDeg, dTime and dIntv come from columns 1 to 5 in that order. In this file nOdr10
        /// is only ever reset to -1, and dF is neither reset nor filled.
        /// </summary>
        public class interHa{
                        public int nOdr10;
                        public double dOdr;
                        public double dF;
                        public double dPer;
                        public double dDeg;
                        public double dTime;
                        public double dIntv;
                        public bool   bTrg;
        }

        public enum e411 : int { Dips, Short, Variation }
        /// <summary>
        /// Members are integer-backed from 0, so OddNon3x, Odd3xHarm and EvenHarm are 3, 4 and 5.
        /// getHarmWave compares FlatCurve[0].nOption against these values, so inserting or
        /// reordering members here changes which grid it reads.
        /// </summary>
        public enum e413 : int { FlatCurve,OverSwing,FreqSweep,OddNon3x, Odd3xHarm, EvenHarm, InterHarm, Meister }
        public enum e414 : int { Volt, Interval }
        public enum e417 : int { rec1P, rec3P }
        public enum e427 : int { Standard }
        public enum e428 : int { Standard}
        public enum e429 : int { Dips, Short, Variation }
        public enum e434 : int { Dips, Short, Variation }
 
        /// <summary>
        /// Writes the same defaults into entries 0 to 9 of each table, replacing whatever those
        /// entries held before. Each entry's arrays must already exist with enough slots: 5 for
        /// FreqSweepGrid and InterHarmGrid, 14 for OddNon3xHarm, 9 for Odd3xHarm, 24 for EvenHarm
        /// and 4 for MeisterGrid. Otherwise an IndexOutOfRangeException or NullReferenceException
        /// stops the seeding partway, leaving later tables untouched.
        /// </summary>
        public void setGridInitData() {
            int i = 0;
            // Each of the ten FreqSweepGrid entries gets five steps, each holding df, dLevel,
            // dTimeStep and a trigger flag, with every trigger off. Sweep steps carry no angle,
            // duration or interval fields, unlike the harmonic tables below.
            for (i = 0; i < 10; i++) {
                mm.TTestCond.FreqSweepGrid[i].df[0]                 = 0.1 ;
                mm.TTestCond.FreqSweepGrid[i].dLevel[0]             = 2.0 ;
                mm.TTestCond.FreqSweepGrid[i].dTimeStep[0]          = 300 ;
                mm.TTestCond.FreqSweepGrid[i].bTrg[0]               = false ;
                mm.TTestCond.FreqSweepGrid[i].df[1]                 = 0.2 ;
                mm.TTestCond.FreqSweepGrid[i].dLevel[1]             = 5.0 ;
                mm.TTestCond.FreqSweepGrid[i].dTimeStep[1]          = 150 ;
                mm.TTestCond.FreqSweepGrid[i].bTrg[1]               = false ;
                mm.TTestCond.FreqSweepGrid[i].df[2]                 = 0.2 ;
                mm.TTestCond.FreqSweepGrid[i].dLevel[2]             = 4 ;
                mm.TTestCond.FreqSweepGrid[i].dTimeStep[2]          = 150 ;
                mm.TTestCond.FreqSweepGrid[i].bTrg[2]               = false ;
                mm.TTestCond.FreqSweepGrid[i].df[3]                 = 0.5 ;
                mm.TTestCond.FreqSweepGrid[i].dLevel[3]             = 2.0 ;
                mm.TTestCond.FreqSweepGrid[i].dTimeStep[3]          = 150 ;
                mm.TTestCond.FreqSweepGrid[i].bTrg[3]               = false ;
                mm.TTestCond.FreqSweepGrid[i].df[4]                 = 0.5 ;
                mm.TTestCond.FreqSweepGrid[i].dLevel[4]             = 2.0 ;
                mm.TTestCond.FreqSweepGrid[i].dTimeStep[4]          = 150 ;
                mm.TTestCond.FreqSweepGrid[i].bTrg[4]               = false ;
            }
            // OddNon3xHarm gets 14 rows. Orders 5 and 7 each appear twice, once at angle 0 and
            // once at 180. The orders 11 to 37 appear once each at angle 0, with levels falling
            // from 4.5 to 1.5 as the order rises. Every row uses duration 5, interval 1 and
            // trigger off.
            for (i = 0; i < 10; i++) {
                mm.TTestCond.OddNon3xHarm[i].nHarm[0]               = 5   ;
                mm.TTestCond.OddNon3xHarm[i].dLevel[0]              = 4.5 ;
                mm.TTestCond.OddNon3xHarm[i].nAngle[0]              = 0     ;
                mm.TTestCond.OddNon3xHarm[i].dDuration[0]           = 5   ;
                mm.TTestCond.OddNon3xHarm[i].dInterval[0]           = 1   ;
                mm.TTestCond.OddNon3xHarm[i].bTrg[0]                = false ;
                mm.TTestCond.OddNon3xHarm[i].nHarm[1]               = 5   ;
                mm.TTestCond.OddNon3xHarm[i].dLevel[1]              = 4.5 ;
                mm.TTestCond.OddNon3xHarm[i].nAngle[1]              = 180     ;
                mm.TTestCond.OddNon3xHarm[i].dDuration[1]           = 5   ;
                mm.TTestCond.OddNon3xHarm[i].dInterval[1]           = 1   ;
                mm.TTestCond.OddNon3xHarm[i].bTrg[1]                = false ;
                mm.TTestCond.OddNon3xHarm[i].nHarm[2]               = 7   ;
                mm.TTestCond.OddNon3xHarm[i].dLevel[2]              = 4.5 ;
                mm.TTestCond.OddNon3xHarm[i].nAngle[2]              = 0     ;
                mm.TTestCond.OddNon3xHarm[i].dDuration[2]           = 5   ;
                mm.TTestCond.OddNon3xHarm[i].dInterval[2]           = 1   ;
                mm.TTestCond.OddNon3xHarm[i].bTrg[2]                = false ;
                mm.TTestCond.OddNon3xHarm[i].nHarm[3]               = 7   ;
                mm.TTestCond.OddNon3xHarm[i].dLevel[3]              = 4.5 ;
                mm.TTestCond.OddNon3xHarm[i].nAngle[3]              = 180     ;
                mm.TTestCond.OddNon3xHarm[i].dDuration[3]           = 5   ;
                mm.TTestCond.OddNon3xHarm[i].dInterval[3]           = 1   ;
                mm.TTestCond.OddNon3xHarm[i].bTrg[3]                = false ;
                mm.TTestCond.OddNon3xHarm[i].nHarm[4]               = 11  ;
                mm.TTestCond.OddNon3xHarm[i].dLevel[4]              = 4.5 ;
                mm.TTestCond.OddNon3xHarm[i].nAngle[4]              = 0     ;
                mm.TTestCond.OddNon3xHarm[i].dDuration[4]           = 5   ;
                mm.TTestCond.OddNon3xHarm[i].dInterval[4]           = 1   ;
                mm.TTestCond.OddNon3xHarm[i].bTrg[4]                = false ;
                mm.TTestCond.OddNon3xHarm[i].nHarm[5]               = 13  ;
                mm.TTestCond.OddNon3xHarm[i].dLevel[5]              = 4   ;
                mm.TTestCond.OddNon3xHarm[i].nAngle[5]              = 0     ;
                mm.TTestCond.OddNon3xHarm[i].dDuration[5]           = 5   ;
                mm.TTestCond.OddNon3xHarm[i].dInterval[5]           = 1   ;
                mm.TTestCond.OddNon3xHarm[i].bTrg[5]                = false ;
                mm.TTestCond.OddNon3xHarm[i].nHarm[6]               = 17  ;
                mm.TTestCond.OddNon3xHarm[i].dLevel[6]              = 3   ;
                mm.TTestCond.OddNon3xHarm[i].nAngle[6]              = 0     ;
                mm.TTestCond.OddNon3xHarm[i].dDuration[6]           = 5   ;
                mm.TTestCond.OddNon3xHarm[i].dInterval[6]           = 1   ;
                mm.TTestCond.OddNon3xHarm[i].bTrg[6]                = false ;
                mm.TTestCond.OddNon3xHarm[i].nHarm[7]               = 19  ;
                mm.TTestCond.OddNon3xHarm[i].dLevel[7]              = 2   ;
                mm.TTestCond.OddNon3xHarm[i].nAngle[7]              = 0     ;
                mm.TTestCond.OddNon3xHarm[i].dDuration[7]           = 5   ;
                mm.TTestCond.OddNon3xHarm[i].dInterval[7]           = 1   ;
                mm.TTestCond.OddNon3xHarm[i].bTrg[7]                = false ;
                mm.TTestCond.OddNon3xHarm[i].nHarm[8]               = 23  ;
                mm.TTestCond.OddNon3xHarm[i].dLevel[8]              = 2   ;
                mm.TTestCond.OddNon3xHarm[i].nAngle[8]              = 0     ;
                mm.TTestCond.OddNon3xHarm[i].dDuration[8]           = 5   ;
                mm.TTestCond.OddNon3xHarm[i].dInterval[8]           = 1   ;
                mm.TTestCond.OddNon3xHarm[i].bTrg[8]                = false ;
                mm.TTestCond.OddNon3xHarm[i].nHarm[9]               = 25  ;
                mm.TTestCond.OddNon3xHarm[i].dLevel[9]              = 2   ;
                mm.TTestCond.OddNon3xHarm[i].nAngle[9]              = 0     ;
                mm.TTestCond.OddNon3xHarm[i].dDuration[9]           = 5   ;
                mm.TTestCond.OddNon3xHarm[i].dInterval[9]           = 1   ;
                mm.TTestCond.OddNon3xHarm[i].bTrg[9]                = false ;
                mm.TTestCond.OddNon3xHarm[i].nHarm[10]              = 29  ;
                mm.TTestCond.OddNon3xHarm[i].dLevel[10]             = 1.5 ;
                mm.TTestCond.OddNon3xHarm[i].nAngle[10]             = 0     ;
                mm.TTestCond.OddNon3xHarm[i].dDuration[10]          = 5   ;
                mm.TTestCond.OddNon3xHarm[i].dInterval[10]          = 1   ;
                mm.TTestCond.OddNon3xHarm[i].bTrg[10]               = false ;
                mm.TTestCond.OddNon3xHarm[i].nHarm[11]              = 31  ;
                mm.TTestCond.OddNon3xHarm[i].dLevel[11]             = 1.5 ;
                mm.TTestCond.OddNon3xHarm[i].nAngle[11]             = 0     ;
                mm.TTestCond.OddNon3xHarm[i].dDuration[11]          = 5   ;
                mm.TTestCond.OddNon3xHarm[i].dInterval[11]          = 1   ;
                mm.TTestCond.OddNon3xHarm[i].bTrg[11]               = false ;
                mm.TTestCond.OddNon3xHarm[i].nHarm[12]              = 35  ;
                mm.TTestCond.OddNon3xHarm[i].dLevel[12]             = 1.5 ;
                mm.TTestCond.OddNon3xHarm[i].nAngle[12]             = 0     ;
                mm.TTestCond.OddNon3xHarm[i].dDuration[12]          = 5   ;
                mm.TTestCond.OddNon3xHarm[i].dInterval[12]          = 1   ;
                mm.TTestCond.OddNon3xHarm[i].bTrg[12]               = false ;
                mm.TTestCond.OddNon3xHarm[i].nHarm[13]              = 37  ;
                mm.TTestCond.OddNon3xHarm[i].dLevel[13]             = 1.5   ;
                mm.TTestCond.OddNon3xHarm[i].nAngle[13]             = 0     ;
                mm.TTestCond.OddNon3xHarm[i].dDuration[13]          = 5   ;
                mm.TTestCond.OddNon3xHarm[i].dInterval[13]          = 1   ;
                mm.TTestCond.OddNon3xHarm[i].bTrg[13]               = false ;
            }
            // Odd3xHarm gets 9 rows. Orders 3 and 9 each appear at angle 0 and 180, then 15, 21,
            // 27, 33 and 39 follow once each at angle 0. All rows share duration 5, interval 1 and
            // trigger off.
            for (i = 0; i < 10; i++) {
                mm.TTestCond.Odd3xHarm[i].nHarm[0]                  = 3   ;
                mm.TTestCond.Odd3xHarm[i].dLevel[0]                 = 4.5 ;
                mm.TTestCond.Odd3xHarm[i].nAngle[0]                 = 0     ;
                mm.TTestCond.Odd3xHarm[i].dDuration[0]              = 5   ;
                mm.TTestCond.Odd3xHarm[i].dInterval[0]              = 1   ;
                mm.TTestCond.Odd3xHarm[i].bTrg[0]                   = false ;
                mm.TTestCond.Odd3xHarm[i].nHarm[1]                  = 3   ;
                mm.TTestCond.Odd3xHarm[i].dLevel[1]                 = 4.5 ;
                mm.TTestCond.Odd3xHarm[i].nAngle[1]                 = 180     ;
                mm.TTestCond.Odd3xHarm[i].dDuration[1]              = 5   ;
                mm.TTestCond.Odd3xHarm[i].dInterval[1]              = 1   ;
                mm.TTestCond.Odd3xHarm[i].bTrg[1]                   = false ;
                mm.TTestCond.Odd3xHarm[i].nHarm[2]                  = 9   ;
                mm.TTestCond.Odd3xHarm[i].dLevel[2]                 = 2   ;
                mm.TTestCond.Odd3xHarm[i].nAngle[2]                 = 0     ;
                mm.TTestCond.Odd3xHarm[i].dDuration[2]              = 5   ;
                mm.TTestCond.Odd3xHarm[i].dInterval[2]              = 1   ;
                mm.TTestCond.Odd3xHarm[i].bTrg[2]                   = false ;
                mm.TTestCond.Odd3xHarm[i].nHarm[3]                  = 9   ;
                mm.TTestCond.Odd3xHarm[i].dLevel[3]                 = 2   ;
                mm.TTestCond.Odd3xHarm[i].nAngle[3]                 = 180    ;
                mm.TTestCond.Odd3xHarm[i].dDuration[3]              = 5   ;
                mm.TTestCond.Odd3xHarm[i].dInterval[3]              = 1   ;
                mm.TTestCond.Odd3xHarm[i].bTrg[3]                   = false ;
                mm.TTestCond.Odd3xHarm[i].nHarm[4]                  = 15  ;
                mm.TTestCond.Odd3xHarm[i].dLevel[4]                 = 3   ;
                mm.TTestCond.Odd3xHarm[i].nAngle[4]                 = 0     ;
                mm.TTestCond.Odd3xHarm[i].dDuration[4]              = 5   ;
                mm.TTestCond.Odd3xHarm[i].dInterval[4]              = 1   ;
                mm.TTestCond.Odd3xHarm[i].bTrg[4]                   = false ;
                mm.TTestCond.Odd3xHarm[i].nHarm[5]                  = 21  ;
                mm.TTestCond.Odd3xHarm[i].dLevel[5]                 = 2   ;
                mm.TTestCond.Odd3xHarm[i].nAngle[5]                 = 0     ;
                mm.TTestCond.Odd3xHarm[i].dDuration[5]              = 5   ;
                mm.TTestCond.Odd3xHarm[i].dInterval[5]              = 1   ;
                mm.TTestCond.Odd3xHarm[i].bTrg[5]                   = false ;
                mm.TTestCond.Odd3xHarm[i].nHarm[6]                  = 27  ;
                mm.TTestCond.Odd3xHarm[i].dLevel[6]                 = 2   ;
                mm.TTestCond.Odd3xHarm[i].nAngle[6]                 = 0     ;
                mm.TTestCond.Odd3xHarm[i].dDuration[6]              = 5   ;
                mm.TTestCond.Odd3xHarm[i].dInterval[6]              = 1   ;
                mm.TTestCond.Odd3xHarm[i].bTrg[6]                   = false ;
                mm.TTestCond.Odd3xHarm[i].nHarm[7]                  = 33  ;
                mm.TTestCond.Odd3xHarm[i].dLevel[7]                 = 2   ;
                mm.TTestCond.Odd3xHarm[i].nAngle[7]                 = 0     ;
                mm.TTestCond.Odd3xHarm[i].dDuration[7]              = 5   ;
                mm.TTestCond.Odd3xHarm[i].dInterval[7]              = 1   ;
                mm.TTestCond.Odd3xHarm[i].bTrg[7]                   = false ;
                mm.TTestCond.Odd3xHarm[i].nHarm[8]                  = 39  ;
                mm.TTestCond.Odd3xHarm[i].dLevel[8]                 = 2   ;
                mm.TTestCond.Odd3xHarm[i].nAngle[8]                 = 0     ;
                mm.TTestCond.Odd3xHarm[i].dDuration[8]              = 5   ;
                mm.TTestCond.Odd3xHarm[i].dInterval[8]              = 1   ;
                mm.TTestCond.Odd3xHarm[i].bTrg[8]                   = false ;
            }

            // nVal carries the generated harmonic order for the computed tail of each EvenHarm
            // entry.
            int j, nVal = 0;
            for (i = 0; i < 10; i++) {
                // The first eight EvenHarm rows are written out by hand: orders 2, 4, 6 and 8,
                // each at angle 0 and then 180.
                mm.TTestCond.EvenHarm[i].nHarm[0]                   = 2   ;
                mm.TTestCond.EvenHarm[i].dLevel[0]                  = 3   ;
                mm.TTestCond.EvenHarm[i].nAngle[0]                  = 0     ;
                mm.TTestCond.EvenHarm[i].dDuration[0]               = 5   ;
                mm.TTestCond.EvenHarm[i].dInterval[0]               = 1   ;
                mm.TTestCond.EvenHarm[i].bTrg[0]                    = false ;
                mm.TTestCond.EvenHarm[i].nHarm[1]                   = 2   ;
                mm.TTestCond.EvenHarm[i].dLevel[1]                  = 3   ;
                mm.TTestCond.EvenHarm[i].nAngle[1]                  = 180   ;
                mm.TTestCond.EvenHarm[i].dDuration[1]               = 5   ;
                mm.TTestCond.EvenHarm[i].dInterval[1]               = 1   ;
                mm.TTestCond.EvenHarm[i].bTrg[1]                    = false ;
                mm.TTestCond.EvenHarm[i].nHarm[2]                   = 4   ;
                mm.TTestCond.EvenHarm[i].dLevel[2]                  = 1.5 ;
                mm.TTestCond.EvenHarm[i].nAngle[2]                  = 0     ;
                mm.TTestCond.EvenHarm[i].dDuration[2]               = 5   ;
                mm.TTestCond.EvenHarm[i].dInterval[2]               = 1   ;
                mm.TTestCond.EvenHarm[i].bTrg[2]                    = false ;
                mm.TTestCond.EvenHarm[i].nHarm[3]                   = 4   ;
                mm.TTestCond.EvenHarm[i].dLevel[3]                  = 1.5 ;
                mm.TTestCond.EvenHarm[i].nAngle[3]                  = 180    ;
                mm.TTestCond.EvenHarm[i].dDuration[3]               = 5   ;
                mm.TTestCond.EvenHarm[i].dInterval[3]               = 1   ;
                mm.TTestCond.EvenHarm[i].bTrg[3]                    = false ;
                mm.TTestCond.EvenHarm[i].nHarm[4]                   = 6   ;
                mm.TTestCond.EvenHarm[i].dLevel[4]                  = 1.5 ;
                mm.TTestCond.EvenHarm[i].nAngle[4]                  = 0     ;
                mm.TTestCond.EvenHarm[i].dDuration[4]               = 5   ;
                mm.TTestCond.EvenHarm[i].dInterval[4]               = 1   ;
                mm.TTestCond.EvenHarm[i].bTrg[4]                    = false ;
                mm.TTestCond.EvenHarm[i].nHarm[5]                   = 6   ;
                mm.TTestCond.EvenHarm[i].dLevel[5]                  = 1.5 ;
                mm.TTestCond.EvenHarm[i].nAngle[5]                  = 180   ;
                mm.TTestCond.EvenHarm[i].dDuration[5]               = 5   ;
                mm.TTestCond.EvenHarm[i].dInterval[5]               = 1   ;
                mm.TTestCond.EvenHarm[i].bTrg[5]                    = false ;
                mm.TTestCond.EvenHarm[i].nHarm[6]                   = 8   ;
                mm.TTestCond.EvenHarm[i].dLevel[6]                  = 1.5 ;
                mm.TTestCond.EvenHarm[i].nAngle[6]                  = 0     ;
                mm.TTestCond.EvenHarm[i].dDuration[6]               = 5   ;
                mm.TTestCond.EvenHarm[i].dInterval[6]               = 1   ;
                mm.TTestCond.EvenHarm[i].bTrg[6]                    = false ;
                mm.TTestCond.EvenHarm[i].nHarm[7]                   = 8   ;
                mm.TTestCond.EvenHarm[i].dLevel[7]                  = 1.5 ;
                mm.TTestCond.EvenHarm[i].nAngle[7]                  = 180   ;
                mm.TTestCond.EvenHarm[i].dDuration[7]               = 5   ;
                mm.TTestCond.EvenHarm[i].dInterval[7]               = 1   ;
                mm.TTestCond.EvenHarm[i].bTrg[7]                    = false ;
                // nVal is reset inside the outer loop, so each of the ten entries gets the same
                // order sequence rather than one continuing from the previous entry.
                nVal = 10;
                // Fills rows 8 to 23 with consecutive even orders. j=8 gets 10, j=9 gets 12, and
                // j=23 gets 10+2*15=40, so each EvenHarm entry needs 24 slots and ends at order
                // 40.
                for (j = 8; j < 24; j++) {
                    mm.TTestCond.EvenHarm[i].nHarm[j]               = nVal   ;
                    mm.TTestCond.EvenHarm[i].dLevel[j]              = 1.5 ;
                    mm.TTestCond.EvenHarm[i].nAngle[j]              = 0     ;
                    mm.TTestCond.EvenHarm[i].dDuration[j]           = 5   ;
                    mm.TTestCond.EvenHarm[i].dInterval[j]           = 1   ;
                    mm.TTestCond.EvenHarm[i].bTrg[j]                = false ;
                    nVal = nVal + 2;
                }
            }
            // InterHarmGrid gets five steps per entry, like FreqSweepGrid, but each step also has
            // a dInterval. Every step uses time step 5 and interval 1, and only df and dLevel
            // differ between steps.
            for (i = 0; i < 10; i++) {
                mm.TTestCond.InterHarmGrid[i].df[0]                 = 0.1 ;
                mm.TTestCond.InterHarmGrid[i].dLevel[0]             = 2.5;
                mm.TTestCond.InterHarmGrid[i].dTimeStep[0]          = 5 ;
                mm.TTestCond.InterHarmGrid[i].dInterval[0]          = 1 ;
                mm.TTestCond.InterHarmGrid[i].bTrg[0]               = false ;
                mm.TTestCond.InterHarmGrid[i].df[1]                 = 0.2 ;
                mm.TTestCond.InterHarmGrid[i].dLevel[1]             = 5 ;
                mm.TTestCond.InterHarmGrid[i].dTimeStep[1]          = 5 ;
                mm.TTestCond.InterHarmGrid[i].dInterval[1]          = 1 ;
                mm.TTestCond.InterHarmGrid[i].bTrg[1]               = false ;
                mm.TTestCond.InterHarmGrid[i].df[2]                 = 0.2 ;
                mm.TTestCond.InterHarmGrid[i].dLevel[2]             = 3.5 ;
                mm.TTestCond.InterHarmGrid[i].dTimeStep[2]          = 5 ;
                mm.TTestCond.InterHarmGrid[i].dInterval[2]          = 1 ;
                mm.TTestCond.InterHarmGrid[i].bTrg[2]               = false ;
                mm.TTestCond.InterHarmGrid[i].df[3]                 = 0.5 ;
                mm.TTestCond.InterHarmGrid[i].dLevel[3]             = 2.0 ;
                mm.TTestCond.InterHarmGrid[i].dTimeStep[3]          = 5 ;
                mm.TTestCond.InterHarmGrid[i].dInterval[3]          = 1 ;
                mm.TTestCond.InterHarmGrid[i].bTrg[3]               = false ;
                mm.TTestCond.InterHarmGrid[i].df[4]                 = 0.5 ;
                mm.TTestCond.InterHarmGrid[i].dLevel[4]             = 1.5 ;
                mm.TTestCond.InterHarmGrid[i].dTimeStep[4]          = 5 ;
                mm.TTestCond.InterHarmGrid[i].dInterval[4]          = 1 ;
                mm.TTestCond.InterHarmGrid[i].bTrg[4]               = false ;

            }
            // MeisterGrid gets four steps per entry with no interval field. The level and
            // time-step values are written exactly as listed, and the trigger is off for every
            // step.
            for (i = 0; i < 10; i++) {
                mm.TTestCond.MeisterGrid[i].df[0]                 = 0.1 ;
                mm.TTestCond.MeisterGrid[i].dLevel[0]             = 3.0 ;
                mm.TTestCond.MeisterGrid[i].dTimeStep[0]          = 300 ;
                mm.TTestCond.MeisterGrid[i].bTrg[0]               = false ;
                mm.TTestCond.MeisterGrid[i].df[1]                 = 0.2 ;
                mm.TTestCond.MeisterGrid[i].dLevel[1]             = 9.0 ;
                mm.TTestCond.MeisterGrid[i].dTimeStep[1]          = 150 ;
                mm.TTestCond.MeisterGrid[i].bTrg[1]               = false ;
                mm.TTestCond.MeisterGrid[i].df[2]                 = 0.2 ;
                mm.TTestCond.MeisterGrid[i].dLevel[2]             = 4500 ;
                mm.TTestCond.MeisterGrid[i].dTimeStep[2]          = 150 ;
                mm.TTestCond.MeisterGrid[i].bTrg[2]               = false ;
                mm.TTestCond.MeisterGrid[i].df[3]                 = 0.5 ;
                mm.TTestCond.MeisterGrid[i].dLevel[3]             = 4500 ;
                mm.TTestCond.MeisterGrid[i].dTimeStep[3]          = 300 ;
                mm.TTestCond.MeisterGrid[i].bTrg[3]               = false ;
            }
        }
        /// <summary>
        /// Rebuilds harmWave from one of three harmonic grids, choosing the grid by
        /// FlatCurve[0].nOption. Rows whose time or interval cell reads "0.000" are dropped, and
        /// the remaining rows are packed into consecutive slots from index 0.
        /// </summary>
        public void getHarmWave() {
            int i;
            // Resetting every slot first means rows removed since the last call leave no stale
            // data behind. It also means an early return leaves the whole array at -1/false.
            for (i = 0; i < harmWave.Length; i++) {
                harmWave[i].nOdr10  = -1;
                harmWave[i].dOdr    = -1;
                harmWave[i].dPer    = -1;
                harmWave[i].dDeg    = -1;
                harmWave[i].dTime   = -1;
                harmWave[i].dIntv   = -1;
                harmWave[i].bTrg    = false;
            }
            // This initial grid is only a placeholder. Every case that continues past the switch
            // assigns dg again, and the default case returns before dg is used.
            DataGridView dg = mm.dataGrid413OddNonMultiple;
            // Only entry 0 of FlatCurve is consulted to decide which harmonic grid to read.
            int nType = mm.TTestCond.FlatCurve[0].nOption;
            switch (nType) {
                case (int)e413.OddNon3x:            // 3A: Odd Non3x
                    dg = mm.dataGrid413OddNonMultiple;
                    break;
                case (int)e413.Odd3xHarm:           // 3B: Odd 3x
                    dg = mm.dataGrid413OddMultiple;
                    break;
                case (int)e413.EvenHarm:            // 3C: Even
                    dg = mm.dataGrid413EvenHarmonics;
                    break;
                default:
                    // Any other option, for example FlatCurve (0) or InterHarm (6), returns with
                    // every harmWave slot still reset.
                    return;
            }
            int nRow = dg.RowCount;
            i = 0;
            // i counts filled slots separately from the grid row j, so skipped rows leave no gaps.
            // If row 1 is skipped, row 2 is written to slot 1.
            for (int j = 0; j < nRow; j++) {
                // The skip test compares cell text, not numbers. Only the exact string "0.000" is
                // dropped, so a cell reading "0" or "0.00" is still copied. A cell whose Value is
                // null throws here, and nothing in this method catches it.
                if (dg[4, j].Value.ToString() == "0.000") continue;
                if (dg[5, j].Value.ToString() == "0.000") continue;
                // The trigger is true only when the column 0 text is exactly "1". Any other text,
                // such as "True", gives false.
                harmWave[i].bTrg    = (dg[0, j].Value.ToString() == "1");
                // Every numeric cell is parsed with invCulture, the same culture used elsewhere in
                // this class. Text that is not a number makes double.Parse throw FormatException
                // out of this method, leaving harmWave partly filled.
                harmWave[i].dOdr    = double.Parse(dg[1, j].Value.ToString(), invCulture);
                harmWave[i].dPer    = double.Parse(dg[2, j].Value.ToString(), invCulture);
                harmWave[i].dDeg    = double.Parse(dg[3, j].Value.ToString(), invCulture);
                harmWave[i].dTime   = double.Parse(dg[4, j].Value.ToString(), invCulture);
                harmWave[i].dIntv   = double.Parse(dg[5, j].Value.ToString(), invCulture);
                i = i + 1;
            }
        }

        /// <summary>
        /// Returns 0 while pictureRunWave is visible. Otherwise it returns the integer value of
        /// mm.gSelectTab, so drawing then starts at the sequence matching the selected tab.
        /// </summary>
        public int getDrawStartSeq() {
            int nSeq;
            if (mm.pictureRunWave.Visible) {
                nSeq = 0;
            } else {
                nSeq = (int)mm.gSelectTab;
            }
            return nSeq;
        }

        private class history {
            public double dNomVolt = -1;
            public double dNomFreq = -1;
        }
        /// <summary>
        /// kind indexes both dNomVolt and dNomFreq. The voltage check runs only when button 413,
        /// 414, 427 or 428 is checked. The frequency check runs when 411, 413, 414, 417, 427 or 434
        /// is checked. So 413, 414 and 427 can raise two dialogs in a row, voltage first. This
        /// method never changes the stored values: Cancel writes the stored value back into the
        /// combo box, and OK leaves the combo text as typed.
        /// </summary>
        private void checkChgAffOutput(int kind) {
            // Both checks share one try, and the empty catch swallows every exception silently. If
            // the voltage combo text cannot be parsed, or kind is outside the arrays, the
            // frequency check is skipped too.
            try {
                string caption          = "";
                string befor            = "";
                string after            = "";
                if (mm.LargeBtn413.Checked || mm.LargeBtn414.Checked ||
                    mm.LargeBtn427.Checked || mm.LargeBtn428.Checked) {
                    // The dialog appears only when mm.compValue returns true for the parsed combo
                    // value and the stored nominal voltage. Both are shown with one decimal, so a
                    // stored 230 and combo text "231" display as "230.0" and "231.0".
                    if (mm.compValue(double.Parse(mm.comboBaseUT.Text, invCulture), mm.TTestCond.dNomVolt[kind])) {
                        caption = uni.infoChangeVolt;
                        befor   = mm.TTestCond.dNomVolt[kind].ToString("f1", invCulture);
                        after   = double.Parse(mm.comboBaseUT.Text, invCulture).ToString("f1", invCulture);
                        if (chgValDialog(caption, befor, after) == DialogResult.Cancel) {
                            mm.comboBaseUT.Text = mm.TTestCond.dNomVolt[kind].ToString();
                        }
                    }
                }
                if (mm.LargeBtn411.Checked || mm.LargeBtn413.Checked || mm.LargeBtn414.Checked || mm.LargeBtn417.Checked || 
                    mm.LargeBtn427.Checked || mm.LargeBtn434.Checked) {
                    // The frequency values are shown with two decimals. A stored 50 and combo text
                    // "60" display as "50.00" and "60.00".
                    if (mm.compValue(double.Parse(mm.comboBaseFreq.Text, invCulture), mm.TTestCond.dNomFreq[kind])) {
                        caption         = uni.infoChangeFreq;
                        befor           = mm.TTestCond.dNomFreq[kind].ToString("f2", invCulture);
                        after           = double.Parse(mm.comboBaseFreq.Text, invCulture).ToString("f2", invCulture);
                        if (chgValDialog(caption, befor, after) == DialogResult.Cancel) {
                            mm.comboBaseFreq.Text = mm.TTestCond.dNomFreq[kind].ToString();
                        }
                    }
                }
            } catch {
            }
        }
        /// <summary>
        /// std indexes nRepeatAll. The stored integer is cast to double so it can be compared
        /// through mm.compValue with the parsed combo text. As in checkChgAffOutput, Cancel
        /// restores the combo text, and any exception, such as unparsable text, is swallowed.
        /// </summary>
        private void checkChgRepeatAll(int std) {
            try {
                string caption          = "";
                string befor            = "";
                string after            = "";
                if (mm.compValue(double.Parse(mm.comboRepeatAll.Text, invCulture), (double)mm.TTestCond.nRepeatAll[std])) {
                    caption = uni.infoChgRepAll;
                    befor   = mm.TTestCond.nRepeatAll[std].ToString();
                    // The new value is shown rounded to a whole number with "f0", so combo text
                    // "2.6" appears as "3". The old value is the stored integer's own ToString.
                    after   = double.Parse(mm.comboRepeatAll.Text, invCulture).ToString("f0", invCulture);
                    if (chgValDialog(caption, befor, after) == DialogResult.Cancel) {
                        mm.comboRepeatAll.Text = mm.TTestCond.nRepeatAll[std].ToString();
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Passes already-formatted before and after strings to mm.chgValDialog and returns its
        /// result, which the checks above compare against DialogResult.Cancel.
        /// </summary>
        public DialogResult chgValDialog(string msg, string befor, string after) {
            return mm.chgValDialog(msg, befor, after);
        }
        /// <summary>
        /// Numeric overload. decimals is passed unchanged, so formatting the two values is left to
        /// mm.chgValDialog.
        /// </summary>
        public DialogResult chgValDialog(string msg, double dBefor, double dAfter, int decimals) {
            return mm.chgValDialog(msg, dBefor, dAfter, decimals);
        }
    }
}
