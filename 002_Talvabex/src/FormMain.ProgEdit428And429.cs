/*
 * Builds a step program for a programmable AC/DC source and writes it to the instrument, for two
 * test kinds: a frequency-variation test, and a DC test with dips, short interruptions or
 * variations. Each entry method first asks the instrument for its program state and stops with a
 * warning unless the reply contains STOP. It then resets the shared tables, fills step records in
 * mTab and the shared jump list from the checked sequences in TTestCond, and clears the instrument
 * program. Next it sends each step with its phase settings and an execution-list line, then one
 * jump command per repeated sequence. Step 0 holds firstStep, and each checked sequence takes the
 * next consecutive block of steps, whose last step jumps back to its first. The DC method hands
 * each block to one of three helpers chosen by nOption, which advance the jump index by reference.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;                       // StreamReader, StreamWriter




namespace Talvabex
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        //*********************************************************
        // Program edit for Frequency variation
        //*********************************************************
        public void progEdit428(out int startStep, out int endStep, DoWorkEventArgs e)
        {   int    seq   = 0;     // Counter of sequences
            // Stays -1 until the first checked sequence is found. After that it is the lower bound
            // of both later loops over sequences.
            int    first = -1;    // First checked sequence
            string stDlg = "";

        //--------
        // Define variables from TTestCond
            double cfFreq;     // Center frequency
            // The second frequency this test ramps to and holds, read per sequence from dFreq2.
            double f2Freq;     // Frequency after variation
            double dumFreq;    // Frequency shifted by delta f
            double nomVolt;    // Nominal voltage

        // Mapmaking for return parametter
            int rsp = 0;
            // The out parameters must be assigned before the early return below, so both start at
            // 0. A refused edit therefore reports the range 0..0.
            startStep = rsp;
            endStep   = 0;

            int startTickCount;
            // Start of the timing that is added to lossRunTime at the very end. The early return
            // and cancellation both skip that addition.
            startTickCount = getNowTime();

        // Is the output Turn-off?
            dispSend();
            // Queries the run state of the stored program. Editing goes on only when the reply
            // contains STOP; otherwise a modal warning is shown and nothing is cleared or sent.
            string st = io.sWrPcr("PROG:EXEC?");
            if ( st.IndexOf("STOP") < 0)
            {
                stDlg = uni.warnRunning + "     ";
                dlg = new FormDialog("Warning", stDlg, 0, getCenter());
                dlg.ShowDialog();
                return;
            }

        // Initialization
            initProg();
            // These resets run before any step is built, because the loops below write into the
            // repeat and execution-list state.
            initRepeat();

            initExecList();

        //----------
            int nBank = 0;
            // Index 5 of dNomVolt supplies the single nominal voltage used for every step of this
            // test, both as the AC level and as the three per-phase levels.
            nomVolt  = TTestCond.dNomVolt[5];

        // Find first sequence
            for(seq = 0; seq < 10; seq++)
            {
                // Only the first checked sequence matches, since first is set here and the loop
                // breaks right after. Its lead-in step goes into firstStep rather than into mTab.
                if ( aCheckSeq[seq] && first < 0 )
                {
                    first = seq;
                    cfFreq = TTestCond.FreqVari[seq].dFreq1;

                    firstStep.bFreqRamp          = 0;
                    firstStep.dFreq                     = cfFreq;
                    firstStep.bAcvRamp          = 0;
                    firstStep.dAcv                      = nomVolt;
                    firstStep.bDcvRamp          = 0;
                    firstStep.dDcv                      = 0;
                    // The lead-in lasts exactly one cycle of the first sequence's center
                    // frequency, e.g. 1/50 = 0.02 s at 50 Hz.
                    firstStep.dTime                    = 1 / cfFreq;   // One cycle
                    firstStep.nBank                    = nBank;
                    firstStep.bStatusOut        = 0;
                    firstStep.bTrigOut          = 0;
                    firstStep.bTrigIn           = 0;
                    firstStep.bOut                       = 1;
                    // This lead-in is the only step of this test with start phase enabled, at 0
                    // degrees. All later steps leave it disabled.
                    firstStep.bStartPhaseEnable = 1;   // Enable=1 or Disable=0
                    firstStep.nStartPhase              = 0;   // Degree
                    firstStep.bStartPhasePriority = 0;
                    firstStep.bEndPhaseEnable     = 0;   // Enable=1 or Disable=0
                    firstStep.nEndPhase                = 0;
                    // The phase angles and per-phase levels set here are sent only with a
                    // three-phase wiring method, and only for this first step.
                    firstStep.nAngleAB                = 120;
                    firstStep.nAngleAC                = 240;
                    firstStep.dLevelUa              = nomVolt;   // 10/10/15
                    firstStep.dLevelUb              = nomVolt;
                    firstStep.dLevelUc              = nomVolt;

                    // startStep is 0 here because rsp has not moved yet. Advancing rsp makes the
                    // sequence blocks begin at step 1.
                    startStep = rsp;

                    rsp++;

                    break;                        // Cancel for research
                }
            }

        //----------
        //Editing program steps
            int rsq = rsp;              // Start step of the current loop
            // Each checked sequence takes one entry of the jump list, in sequence order.
            int jmpPos = 0;             // Position in jump list
            int nRepeat;
            // Each checked sequence adds five consecutive steps: hold the center frequency, ramp
            // to the shifted frequency, hold it, ramp to the second frequency, hold it. With only
            // the first sequence checked, its block is steps 1 to 5.
            for(seq = first; seq < 10; seq++)
            {
                if ( aCheckSeq[seq] )
                {
                    cfFreq  = TTestCond.FreqVari[seq].dFreq1;
                    f2Freq  = TTestCond.FreqVari[seq].dFreq2;
                    // The center frequency is shifted by dDeltaF percent. For example, 50 Hz with
                    // dDeltaF 4 gives 50 + 50*4/100 = 52 Hz.
                    dumFreq = cfFreq + cfFreq * TTestCond.FreqVari[seq].dDeltaF / 100;

                    // Setting for CF
                    mTab[seq].prog[ rsp ].bFreqRamp             = 0;
                    mTab[seq].prog[ rsp ].dFreq                        = cfFreq;
                    mTab[seq].prog[ rsp ].bAcvRamp             = 0;
                    mTab[seq].prog[ rsp ].dAcv                         = nomVolt;
                    mTab[seq].prog[ rsp ].bDcvRamp             = 0;
                    mTab[seq].prog[ rsp ].dDcv                        = 0;
                    // The hold at the center frequency lasts dF1Time. Each of the five steps takes
                    // its trigger output from bTrg in step order, indexes 0 to 4.
                    mTab[seq].prog[ rsp ].dTime                       = TTestCond.FreqVari[seq].dF1Time;
                    mTab[seq].prog[ rsp ].nBank                       = nBank;
                    mTab[seq].prog[ rsp ].bStatusOut           = 0;
                    mTab[seq].prog[ rsp ].bTrigOut             = boolToInt( TTestCond.FreqVari[seq].bTrg[0] );
                    mTab[seq].prog[ rsp ].bTrigIn              = 0;

                    mTab[seq].prog[ rsp ].bOut                         = 1;

                    mTab[seq].prog[ rsp ].bStartPhaseEnable    = 0;   // Enable=1 or Disable=0
                    mTab[seq].prog[ rsp ].nStartPhase                 = 0;   // Degree
                    mTab[seq].prog[ rsp ].bStartPhasePriority = 0;
                    mTab[seq].prog[ rsp ].bEndPhaseEnable        = 0;   // Enable=1 or Disable=0
                    mTab[seq].prog[ rsp ].nEndPhase                   = 0;
                    mTab[seq].prog[ rsp ].nAngleAB                   = 120;
                    mTab[seq].prog[ rsp ].nAngleAC                   = 240;
                    mTab[seq].prog[ rsp ].dLevelUa                 = nomVolt;   // 10/10/15
                    mTab[seq].prog[ rsp ].dLevelUb                 = nomVolt;
                    mTab[seq].prog[ rsp ].dLevelUc                 = nomVolt;
                    rsp++;
                    // Ramp to MF
                    mTab[seq].prog[ rsp ].bFreqRamp             = 1;
                    // bFreqRamp is 1 only on this step and the second ramp, so this step sweeps
                    // toward dumFreq over dTp1, while the hold steps around it keep 0.
                    mTab[seq].prog[ rsp ].dFreq                        = dumFreq;
                    mTab[seq].prog[ rsp ].bAcvRamp             = 0;
                    mTab[seq].prog[ rsp ].dAcv                         = nomVolt;
                    mTab[seq].prog[ rsp ].bDcvRamp             = 0;
                    mTab[seq].prog[ rsp ].dDcv                        = 0;
                    mTab[seq].prog[ rsp ].dTime                       = TTestCond.FreqVari[seq].dTp1;
                    mTab[seq].prog[ rsp ].nBank                       = nBank;
                    mTab[seq].prog[ rsp ].bStatusOut           = 0;
                    mTab[seq].prog[ rsp ].bTrigOut             = boolToInt( TTestCond.FreqVari[seq].bTrg[1] );
                    mTab[seq].prog[ rsp ].bTrigIn              = 0;

                    mTab[seq].prog[ rsp ].bOut                         = 1;

                    mTab[seq].prog[ rsp ].bStartPhaseEnable    = 0;   // Enable=1 or Disable=0
                    mTab[seq].prog[ rsp ].nStartPhase                 = 0;   // Degree
                    mTab[seq].prog[ rsp ].bStartPhasePriority = 0;
                    mTab[seq].prog[ rsp ].bEndPhaseEnable        = 0;   // Enable=1 or Disable=0
                    mTab[seq].prog[ rsp ].nEndPhase                   = 0;
                    rsp++;
                    // Setting for MF
                    mTab[seq].prog[ rsp ].bFreqRamp             = 0;
                    mTab[seq].prog[ rsp ].dFreq                        = dumFreq;
                    mTab[seq].prog[ rsp ].bAcvRamp             = 0;
                    mTab[seq].prog[ rsp ].dAcv                         = nomVolt;
                    mTab[seq].prog[ rsp ].bDcvRamp             = 0;
                    mTab[seq].prog[ rsp ].dDcv                        = 0;
                    // The shifted frequency is held for dDuration before the second ramp begins.
                    mTab[seq].prog[ rsp ].dTime                       = TTestCond.FreqVari[seq].dDuration;
                    mTab[seq].prog[ rsp ].nBank                       = nBank;
                    mTab[seq].prog[ rsp ].bStatusOut           = 0;
                    mTab[seq].prog[ rsp ].bTrigOut             = boolToInt( TTestCond.FreqVari[seq].bTrg[2] );
                    mTab[seq].prog[ rsp ].bTrigIn              = 0;

                    mTab[seq].prog[ rsp ].bOut                         = 1;

                    mTab[seq].prog[ rsp ].bStartPhaseEnable    = 0;   // Enable=1 or Disable=0
                    mTab[seq].prog[ rsp ].nStartPhase                 = 0;   // Degree
                    mTab[seq].prog[ rsp ].bStartPhasePriority = 0;
                    mTab[seq].prog[ rsp ].bEndPhaseEnable        = 0;   // Enable=1 or Disable=0
                    mTab[seq].prog[ rsp ].nEndPhase                   = 0;
                    rsp++;
                    // Ramp to second frequency
                    mTab[seq].prog[ rsp ].bFreqRamp             = 1;
                    // The second ramp step reaches f2Freq over dTp2, again flagged by bFreqRamp.
                    mTab[seq].prog[ rsp ].dFreq                        = f2Freq;
                    mTab[seq].prog[ rsp ].bAcvRamp             = 0;
                    mTab[seq].prog[ rsp ].dAcv                         = nomVolt;
                    mTab[seq].prog[ rsp ].bDcvRamp             = 0;
                    mTab[seq].prog[ rsp ].dDcv                        = 0;
                    mTab[seq].prog[ rsp ].dTime                       = TTestCond.FreqVari[seq].dTp2;
                    mTab[seq].prog[ rsp ].nBank                       = nBank;
                    mTab[seq].prog[ rsp ].bStatusOut           = 0;
                    mTab[seq].prog[ rsp ].bTrigOut             = boolToInt( TTestCond.FreqVari[seq].bTrg[3] );
                    mTab[seq].prog[ rsp ].bTrigIn              = 0;
                    mTab[seq].prog[ rsp ].bOut                         = 1;

                    mTab[seq].prog[ rsp ].bStartPhaseEnable    = 0;   // Enable=1 or Disable=0
                    mTab[seq].prog[ rsp ].nStartPhase                 = 0;   // Degree
                    mTab[seq].prog[ rsp ].bStartPhasePriority = 0;
                    mTab[seq].prog[ rsp ].bEndPhaseEnable        = 0;   // Enable=1 or Disable=0
                    mTab[seq].prog[ rsp ].nEndPhase                   = 0;
                    rsp++;
                    // Setting for second frequency
                    mTab[seq].prog[ rsp ].bFreqRamp             = 0;
                    mTab[seq].prog[ rsp ].dFreq                        = f2Freq;
                    mTab[seq].prog[ rsp ].bAcvRamp             = 0;
                    mTab[seq].prog[ rsp ].dAcv                         = nomVolt;
                    mTab[seq].prog[ rsp ].bDcvRamp             = 0;
                    mTab[seq].prog[ rsp ].dDcv                        = 0;
                    // The final hold at the second frequency lasts dF2Time and closes the block.
                    mTab[seq].prog[ rsp ].dTime                       = TTestCond.FreqVari[seq].dF2Time;
                    mTab[seq].prog[ rsp ].nBank                       = nBank;
                    mTab[seq].prog[ rsp ].bStatusOut           = 0;
                    mTab[seq].prog[ rsp ].bTrigOut             = boolToInt( TTestCond.FreqVari[seq].bTrg[4] );
                    mTab[seq].prog[ rsp ].bTrigIn              = 0;
                    mTab[seq].prog[ rsp ].bOut                         = 1;

                    mTab[seq].prog[ rsp ].bStartPhaseEnable    = 0;   // Enable=1 or Disable=0
                    mTab[seq].prog[ rsp ].nStartPhase                 = 0;   // Degree
                    mTab[seq].prog[ rsp ].bStartPhasePriority = 0;
                    mTab[seq].prog[ rsp ].bEndPhaseEnable        = 0;   // Enable=1 or Disable=0
                    mTab[seq].prog[ rsp ].nEndPhase                   = 0;
                    // endStep is the last step of the newest block. After the loop it is the last
                    // step written overall, and that value bounds the send loop below.
                    endStep = rsp;

                    nRepeat = TTestCond.FreqVari[seq].nRepeat;
                    jump[jmpPos].from = endStep;
                    jump[jmpPos].dest = rsq;
                    // The jump from the block's last step back to its first runs nRepeat - 1
                    // times, because the block already plays once before reaching the jump. For
                    // example, nRepeat 3 gives num 2, while nRepeat 1 gives 0, which the jump scan
                    // below does not send.
                    jump[jmpPos].num  = nRepeat - 1;     // Repeat (1)

                    // The loop count and jump ends are also stored on the sequence's own mTab
                    // entry.
                    mTab[seq].loopNum = nRepeat;
                    mTab[seq].jumpFrom = jump[jmpPos].from;
                    mTab[seq].jumpDest = jump[jmpPos].dest;
                    jmpPos++;

                    // The next block starts right after this one, with rsp kept in step with rsq.
                    // For example, a block at 1..5 leaves both at 6.
                    rsq = endStep + 1;
                    rsp++;
                }
            }
        //-----------

            string cmdStr = "";
            int seqPos = 0;

            // The instrument status and stored program are cleared only after every step is built,
            // just before sending, so a refused run above leaves them untouched.
            io.wtPcr("*CLS");
            io.wtPcr("PROG:CLE");

        //----------
        // Get Limit values
            getLimitValue();

        // Set pattern list and AC-output level
            seqCmp = 0;

            // For each sequence from first onward, every position of the whole edited range is
            // scanned in that sequence's own mTab table. For the first sequence, firstStep
            // replaces the entry at startStep.
            for(seq = first; seq < 10; seq++)
            {
                for(seqPos = startStep; seqPos <= endStep; seqPos++)
                {
                    // Cancellation is checked before each step. Returning here leaves the
                    // instrument with only the steps sent so far and skips the jump commands and
                    // the lossRunTime update.
                    if (backgroundSend.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    Prog prog = (seq == first && seqPos == startStep)? firstStep : mTab[seq].prog[seqPos ];

                    // Only entries whose bOut is zero or more are sent; every step written above
                    // has bOut 1.
                    if( prog.bOut >= 0 )
                    {
                        // Each step goes out as three commands: the main step settings, then its
                        // start phase, then its stop phase.
                        cmdStr = createProgCmd("PROG:EDIT", prog, seqPos );      // Make command string-data
                        io.wtPcr(cmdStr);
                        cmdStr = createProgCmd("PROG:EDIT:PHAS:STAR", prog, seqPos );      // Make command string-data
                        io.wtPcr(cmdStr);
                        cmdStr = createProgCmd("PROG:EDIT:PHAS:STOP", prog, seqPos );      // Make command string-data
                        io.wtPcr(cmdStr);

                        // The three-phase commands go out only with the lead-in step. They carry
                        // the 120 and 240 degree angles and the nominal levels set on firstStep.
                        if ( gWiringMethod == meth_3P  && seq == first && seqPos == startStep )   // 10/10/15
                        {
                            cmdStr = createProgCmd("PROG:EDIT:PHAS:UV", prog, seqPos );
                            io.wtPcr(cmdStr);
                            cmdStr = createProgCmd("PROG:EDIT:PHAS:UW", prog, seqPos );
                            io.wtPcr(cmdStr);
                            cmdStr = createProgCmd("PROG:EDIT:VOLT1", prog, seqPos );
                            io.wtPcr(cmdStr);
                            cmdStr = createProgCmd("PROG:EDIT:VOLT2", prog, seqPos );
                            io.wtPcr(cmdStr);
                            cmdStr = createProgCmd("PROG:EDIT:VOLT3", prog, seqPos );
                            io.wtPcr(cmdStr);
                        }

                        // The instrument error state is polled after every tenth step, when
                        // startStep + seqPos + 1 is a multiple of 10. With startStep 0 that
                        // happens at seqPos 9, 19 and so on, and bErr keeps only the latest poll.
                        if ( ( startStep + seqPos + 1 ) % 10 < 1 )
                        {
                            bErr = (io.err() != 0);
                        }

                        nomVolt = TTestCond.dNomVolt[5];

                        // One execution-list line is built per sent step: the step number, the
                        // 1-based sequence number, then the sequence's frequency-variation
                        // settings. Frequencies use f2, times f3 and dDeltaF f1.
                        string       patStr = "{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:{10}";
                        string execStr = string.Format( patStr,
                                                                     seqPos,
                                                                     seq + 1,
                                                                     TTestCond.FreqVari[seq].dFreq1.ToString("f2"),
                                                                     TTestCond.FreqVari[seq].dF1Time.ToString("f3"),
                                                                     TTestCond.FreqVari[seq].dTp1.ToString("f3"),
                                                                     TTestCond.FreqVari[seq].dDeltaF.ToString("f1"),
                                                                     TTestCond.FreqVari[seq].dDuration.ToString("f3"),
                                                                     TTestCond.FreqVari[seq].dTp2.ToString("f3"),
                                                                     TTestCond.FreqVari[seq].dFreq2.ToString("f2"),
                                                                     TTestCond.FreqVari[seq].dF2Time.ToString("f3"),
                                                                     TTestCond.FreqVari[seq].nRepeat.ToString()  );

                        setExecList(execStr);
                    }
                }
                // The progress bar advances once per checked sequence, passing true only for the
                // first one.
                if ( aCheckSeq[seq] )
                {
                    updateProgressBar( seq == first );
                }
            }


        //-- Edit Jump commands.
            seqPos = 0;
            // Jump entries are read in order until one has a negative from, which ends the list.
            while (seqPos < jump.Length)
            {
                if (jump[seqPos].from < 0)
                {
                    break;
                }

                // Only entries with at least one extra repetition become commands. The command
                // fields are the from step, 1, the destination step and the count.
                if (jump[seqPos].num >= 1)
                {
                    cmdStr = string.Format( "PROG:EDIT:JUMP {0},{1},{2},{3}",
                                                            jump[seqPos].from,
                                                            1,
                                                            jump[seqPos].dest,
                                                            jump[seqPos].num );
                    io.wtPcr(cmdStr);
                }
                seqPos++;
            }
            // A final error poll after the last command sets bErr from the instrument.
            bErr = (io.err() != 0);

            // This line is reached only when the edit ran to the end without being refused or
            // cancelled.
            this.lossRunTime += getElapse(startTickCount);
        }
        //*********************************************************
        // End of progEdit428
        //*********************************************************


        //*********************************************************
        // Program edit for DC voltage dips, short interruptions and variations
        //*********************************************************
        public void progEdit429(out int startStep, out int endStep, DoWorkEventArgs e)
        {
            // As in progEdit428, this stays -1 until the first checked sequence is found and then
            // bounds the later loops.
            int first = -1;

            // Every DC step passes this fixed frequency. The three helpers also use 50.
            double freq     = 50;
            // Duration in seconds of the lead-in step. progEdit429Vari also begins each of its
            // blocks with a step of this same length at Ut.
            double dummyGap = 0.0001;

            double uT;

        // Mapmaking for return parametter
            int rsp = 0;
            // Assigned before the early return, because out parameters must be set on every path.
            startStep = rsp;
            endStep   = 0;

            int startTickCount = getNowTime();

        // Is the output Turn-off?
            dispSend();
            // The same run-state query as in progEdit428. Any reply without STOP ends the edit
            // with a warning.
            string str = io.sWrPcr("PROG:EXEC?");
            if ( str.IndexOf("STOP") < 0)
            {
                string st4Dialog;
                st4Dialog = uni.warnRunning + "     ";
                dlg = new FormDialog("Warning", st4Dialog, 0, getCenter());
                dlg.ShowDialog();
                return;
            }

        // Initialization
            initProg();
            initRepeat();

            initExecList();

        //----------
        // Find first sequence
            int seq = 0;
            for(seq = 0; seq < 10; seq++)
            {
                if ( aCheckSeq[seq] && first < 0 )
                {
                    first = seq;
                    // The lead-in step drives the DC output to the first sequence's Ut, with AC at
                    // 0, for dummyGap seconds. Unlike the frequency test, its start phase stays
                    // disabled.
                    uT = TTestCond.DcVoltDips[seq].dUT;

                    firstStep.bFreqRamp          = 0;
                    firstStep.dFreq                     = freq;
                    firstStep.bAcvRamp          = 0;
                    firstStep.dAcv                      = 0;
                    firstStep.bDcvRamp          = 0;
                    firstStep.dDcv                      = uT;
                    firstStep.dTime                    = dummyGap;
                    firstStep.nBank                    = 0;
                    firstStep.bStatusOut        = 0;
                    firstStep.bTrigOut          = 0;
                    firstStep.bTrigIn           = 0;
                    firstStep.bOut                       = 1;
                    firstStep.bStartPhaseEnable = 0;   // Enable=1 or Disable=0
                    firstStep.nStartPhase              = 0;   // Degree
                    firstStep.bStartPhasePriority = 0;
                    firstStep.bEndPhaseEnable     = 0;   // Enable=1 or Disable=0
                    firstStep.nEndPhase                = 0;

                    // startStep is 0, so the sequence blocks begin at step 1.
                    startStep = rsp;
                    rsp++;

                    break;                        // Cancel for research
                }
            }

        //----------
        //Editing program steps
            int rsq = rsp;              // Start step of the current sequence
            // Each helper fills jump[jmpPos] and increments jmpPos through its ref parameter,
            // giving one entry per checked sequence with a handled option.
            int jmpPos = 0;             // Position in jump list
            for(seq = first; seq < 10; seq++)
            {
                if ( aCheckSeq[seq] )
                {
                    // nOption selects the step pattern: 0 writes two dip steps, 1 writes two
                    // interruption steps, and 2 writes five variation steps. Any other value
                    // writes nothing and leaves endStep and jmpPos unchanged.
                    switch(TTestCond.DcVoltDips[seq].nOption)
                    {
                    //DipsStep
                    case 0:
                        // Each helper writes its block starting at rsq, sets endStep to the
                        // block's last step and records the jump back to rsq.
                        progEdit429Dips(
                                        seq,
                                        rsq,
                           ref endStep,
                            ref  jmpPos
                                       );
                       break;

                    //Shortstep
                    case 1:
                        progEdit429Short(
                                        seq,
                                        rsq,
                           ref endStep,
                            ref  jmpPos
                                        );
                       break;

                    //Varistep
                    case 2:
                        progEdit429Vari(
                                        seq,
                                        rsq,
                           ref endStep,
                            ref  jmpPos
                                          );
                       break;
                    }
                    // The next block starts right after the one just written. For example, a Dips
                    // block at 1..2 puts the next sequence at 3.
                    rsq = endStep + 1;
                }
            }

        //----------
        string cmdStr = "";
        int seqPos = 0;

        io.wtPcr("*CLS");
        // Clearing happens after every block is built and only when the run-state check passed.
        io.wtPcr("PROG:CLE");

        //----------
        // Get Limit values
            getLimitValue();

        // Set pattern list and AC-output level
            seqCmp = 0;
            // This is the same send loop as in progEdit428, without the three-phase commands.
            for(seq = first; seq < 10; seq++)
            {
                for(seqPos = startStep; seqPos <= endStep; seqPos++)
                {
                    // Cancellation is checked before each step. Returning here leaves a partly
                    // written program and skips the jumps and the lossRunTime update.
                    if (backgroundSend.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    Prog prog;
                    if ( seq == first &&  seqPos == startStep)
                    {
                        prog = firstStep;
                    }
                    else
                    {
                        prog = mTab[seq].prog[seqPos];
                    }

                    // An open-circuit interruption step from progEdit429Short has bOut 0. It still
                    // passes this test and is sent, so the output is switched off on the
                    // instrument.
                    if( prog.bOut >= 0 )
                    {
                        cmdStr = createProgCmd("PROG:EDIT", prog, seqPos );      // Make command string-data
                        io.wtPcr(cmdStr);
                        cmdStr = createProgCmd("PROG:EDIT:PHAS:STAR", prog, seqPos );      // Make command string-data
                        io.wtPcr(cmdStr);
                        cmdStr = createProgCmd("PROG:EDIT:PHAS:STOP", prog, seqPos );      // Make command string-data
                        io.wtPcr(cmdStr);

                        // The error state is polled every tenth step, as in progEdit428.
                        if ( ( startStep + seqPos + 1 ) % 10 < 1 )
                        {
                            bErr = (io.err() != 0);
                        }

                        // The execution line here carries nOption, Ut, the level percentage, the
                        // three times, the interval, the impedance and the repeat count of the
                        // sequence.
                        string patStr = "{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:{10}";
                        string execStr = string.Format( patStr,
                                                                     seqPos,
                                                                     seq + 1,
                                                                     TTestCond.DcVoltDips[seq].nOption,
                                                                     TTestCond.DcVoltDips[seq].dUT.ToString("f1"),
                                                                     TTestCond.DcVoltDips[seq].dLevel.ToString("f1"),
                                                                     TTestCond.DcVoltDips[seq].dDecreasing.ToString("f3"),
                                                                     TTestCond.DcVoltDips[seq].dReduced.ToString("f3"),
                                                                     TTestCond.DcVoltDips[seq].dIncreasing.ToString("f3"),
                                                                     TTestCond.DcVoltDips[seq].dInterval.ToString("f3"),
                                                                     TTestCond.DcVoltDips[seq].nImpedance.ToString(),
                                                                     TTestCond.DcVoltDips[seq].nRepeat.ToString()  );

                        setExecList(execStr);
                    }
                }

                // Advances the progress bar once per checked sequence, passing true only for the
                // first one.
                if ( aCheckSeq[seq] )
                {
                    updateProgressBar( seq == first );
                }
            }

        //-- Set Jump commands.
        int index = 0;

        // The jump list is scanned in order until an entry with a negative from ends it.
        while (index < jump.Length)
        {
            if (jump[ index ].from < 0)
            {
                break;
            }

            // A jump is sent only for nRepeat of 2 or more, since num holds nRepeat - 1.
            if (jump[ index ].num >= 1)
            {
                cmdStr = string.Format( "PROG:EDIT:JUMP {0},{1},{2},{3}",
                                                        jump[ index ].from,
                                                        1,
                                                        jump[ index ].dest,
                                                        jump[ index ].num );
                io.wtPcr(cmdStr);
            }
            index++;
        }
        // A final error poll after all commands sets bErr from the instrument.
        bErr = (io.err() != 0);

        // This line is reached only when the edit was neither refused nor cancelled.
        this.lossRunTime += getElapse(startTickCount);
    }
        //*********************************************************
        // End of progEdit429
        //*********************************************************

        //********************************************
        // progEdit429 for Dips step 10/05/14.
        //********************************************
        public void progEdit429Dips(
                                               int      seq,
                                               int      staStep,
                      ref int       endStep,
                       ref int repStep
                                               )
        {   // Stepposition after staStep
            // epStep runs from staStep to staStep + 1. The caller places the next block from the
            // endStep set here.
            int epStep = staStep;

            double freq;
            double levelUt;
            double levelDt;

            double reduced;
            double interval;
            int nRepeat;

        // Get condition
            freq        = 50;
            levelUt        = TTestCond.DcVoltDips[seq].dUT;
            // The dip level is a percentage of Ut. For example, Ut 24 V with dLevel 40 gives
            // 24*40/100 = 9.6 V.
            levelDt        = levelUt * TTestCond.DcVoltDips[seq].dLevel / 100;
            reduced        = TTestCond.DcVoltDips[seq].dReduced;
            interval       = TTestCond.DcVoltDips[seq].dInterval;

            // First step: the dipped level held for dReduced, with its trigger from bTrg[0]. No
            // ramp flag is set, so the drop is a plain step change.
            mTab[seq].prog[ epStep ].bFreqRamp          = 0;
            mTab[seq].prog[ epStep ].dFreq              = freq;
            mTab[seq].prog[ epStep ].bAcvRamp           = 0;
            mTab[seq].prog[ epStep ].dAcv               = 0;
            mTab[seq].prog[ epStep ].bDcvRamp           = 0;
            mTab[seq].prog[ epStep ].dDcv               = levelDt;
            mTab[seq].prog[ epStep ].dTime              = reduced;
            mTab[seq].prog[ epStep ].nBank              = 0;
            mTab[seq].prog[ epStep ].bStatusOut         = 0;
            mTab[seq].prog[ epStep ].bTrigOut           = boolToInt( TTestCond.DcVoltDips[seq].bTrg[0]  );
            mTab[seq].prog[ epStep ].bTrigIn            = 0;
            mTab[seq].prog[ epStep ].bOut               = 1;
            mTab[seq].prog[ epStep ].bStartPhaseEnable  = 0;   // Enable=1 or Disable=0
            mTab[seq].prog[ epStep ].nStartPhase        = 0;   // Degree
            mTab[seq].prog[ epStep ].bStartPhasePriority = 0;
            mTab[seq].prog[ epStep ].bEndPhaseEnable     = 0;   // Enable=1 or Disable=0
            mTab[seq].prog[ epStep ].nEndPhase           = 0;

            epStep++;

            // Second step: back at Ut for dInterval, with its trigger from bTrg[1].
            mTab[seq].prog[ epStep ].bFreqRamp          = 0;
            mTab[seq].prog[ epStep ].dFreq              = freq;
            mTab[seq].prog[ epStep ].bAcvRamp           = 0;
            mTab[seq].prog[ epStep ].dAcv               = 0;
            mTab[seq].prog[ epStep ].bDcvRamp           = 0;
            mTab[seq].prog[ epStep ].dDcv               = levelUt;
            mTab[seq].prog[ epStep ].dTime              = interval;
            mTab[seq].prog[ epStep ].nBank              = 0;
            mTab[seq].prog[ epStep ].bStatusOut         = 0;
            mTab[seq].prog[ epStep ].bTrigOut           = boolToInt( TTestCond.DcVoltDips[seq].bTrg[1]  );
            mTab[seq].prog[ epStep ].bTrigIn            = 0;
            mTab[seq].prog[ epStep ].bOut               = 1;
            mTab[seq].prog[ epStep ].bStartPhaseEnable  = 0;   // Enable=1 or Disable=0
            mTab[seq].prog[ epStep ].nStartPhase        = 0;   // Degree
            mTab[seq].prog[ epStep ].bStartPhasePriority= 0;
            mTab[seq].prog[ epStep ].bEndPhaseEnable    = 0;   // Enable=1 or Disable=0
            mTab[seq].prog[ epStep ].nEndPhase          = 0;

            // The block's last step is reported to the caller through the ref parameter.
            endStep = epStep;

            nRepeat = TTestCond.DcVoltDips[seq].nRepeat;

        //**********************
        // Set Jump from here
            Jump[] jmp = jump;


            // jmp refers to the same array as jump, so these writes fill the shared list read by
            // the send loop. num is nRepeat - 1, as in progEdit428.
            jmp[ repStep ].from = endStep;
            jmp[ repStep ].dest = staStep;
            jmp[ repStep ].num  = nRepeat - 1; // Repeat (1)

            mTab[seq].loopNum  = nRepeat;
            mTab[seq].jumpFrom = jmp[ repStep ].from;
            mTab[seq].jumpDest = jmp[ repStep ].dest;
            // Moves the caller's jump index on, ready for the next sequence.
            ++repStep;
    }
    //**********************
    //**********************



    //********************************************
    // progEdit429 for Short step 10/05/18.
    //********************************************
        public void progEdit429Short(
                                                       int     seq,
                                                  int      staStep,
                                  ref int    endStep,
                                   ref int repStep
                                     )
        {
            // Stepposition after staStep
            int epStep = staStep;

            // Condition
            double freq = 50;
            // Reads the same DcVoltDips fields as progEdit429Dips except dLevel, since an
            // interruption has no reduced level.
            double levelUt = TTestCond.DcVoltDips[ seq ].dUT;
            double reduced = TTestCond.DcVoltDips[ seq ].dReduced;
            double interval = TTestCond.DcVoltDips[ seq ].dInterval;
            // nImpedance 0 is the high-impedance (open-circuit) setting; Low reads as 1.
            bool isOpenCircuit = ( TTestCond.DcVoltDips[ seq ].nImpedance == 0 );
            int nRepeat = TTestCond.DcVoltDips[ seq ].nRepeat;

            // The first step is the interruption itself. It lasts dReduced and takes its trigger
            // from bTrg[0].
            mTab[ seq ].prog[ epStep ].bFreqRamp = 0;
            mTab[ seq ].prog[ epStep ].dFreq = freq;
            mTab[ seq ].prog[ epStep ].bAcvRamp = 0;
            mTab[ seq ].prog[ epStep ].dAcv = 0;
            mTab[ seq ].prog[ epStep ].bDcvRamp = 0;

            // In that case the interruption step keeps the level at Ut and instead turns the
            // output off with bOut 0. With low impedance (a short circuit) the output stays on
            // with the level set to 0 V.
            if (isOpenCircuit)
            {
                mTab[ seq ].prog[ epStep ].dDcv = levelUt;
            }
            else
            {
                mTab[ seq ].prog[ epStep ].dDcv = 0;
            }

            mTab[ seq ].prog[ epStep ].dTime = reduced;
            mTab[ seq ].prog[ epStep ].nBank = 0;
            mTab[ seq ].prog[ epStep ].bStatusOut = 0;
            mTab[ seq ].prog[ epStep ].bTrigOut = boolToInt(
                                                        TTestCond.DcVoltDips[ seq ].bTrg[0]
                                                                                               );
            mTab[ seq ].prog[ epStep ].bTrigIn = 0;

            if (isOpenCircuit)
            {
                mTab[ seq ].prog[ epStep ].bOut = 0;
            }
            else
            {
                mTab[ seq ].prog[ epStep ].bOut = 1;
            }

            mTab[ seq ].prog[ epStep ].bStartPhaseEnable = 0;   // Disable
            mTab[ seq ].prog[ epStep ].nStartPhase = 0;   // Degree
            mTab[ seq ].prog[ epStep ].bStartPhasePriority = 0;
            mTab[ seq ].prog[ epStep ].bEndPhaseEnable = 0;   // Disable
            mTab[ seq ].prog[ epStep ].nEndPhase = 0;

            epStep++;

            // The second step restores Ut with output on for dInterval, whatever the impedance
            // setting.
            mTab[ seq ].prog[ epStep ].bFreqRamp = 0;
            mTab[ seq ].prog[ epStep ].dFreq = freq;
            mTab[ seq ].prog[ epStep ].bAcvRamp = 0;
            mTab[ seq ].prog[ epStep ].dAcv = 0;
            mTab[ seq ].prog[ epStep ].bDcvRamp = 0;
            mTab[ seq ].prog[ epStep ].dDcv = levelUt;
            mTab[ seq ].prog[ epStep ].dTime = interval;
            mTab[ seq ].prog[ epStep ].nBank = 0;
            mTab[ seq ].prog[ epStep ].bStatusOut = 0;
            mTab[ seq ].prog[ epStep ].bTrigOut = boolToInt(
                                                        TTestCond.DcVoltDips[ seq ].bTrg[ 1 ]
                                                                                               );
            mTab[ seq ].prog[ epStep ].bTrigIn = 0;
            mTab[ seq ].prog[ epStep ].bOut = 1;
            mTab[ seq ].prog[ epStep ].bStartPhaseEnable = 0;  // Disable
            mTab[ seq ].prog[ epStep ].nStartPhase = 0;   // Degree
            mTab[ seq ].prog[ epStep ].bStartPhasePriority = 0;
            mTab[ seq ].prog[ epStep ].bEndPhaseEnable = 0;   // Disable
            mTab[ seq ].prog[ epStep ].nEndPhase = 0;
            // endStep is staStep + 1 for this two-step block.
            endStep = epStep;

        //**********************
        // Set Jump from here
            Jump[] jmp = jump;

            // These writes fill the shared jump array through jmp, with a back-jump to staStep
            // repeated nRepeat - 1 times.
            jmp[ repStep ].from = endStep;
            jmp[ repStep ].dest = staStep;
            jmp[ repStep ].num = nRepeat-1;     // Repeat
            mTab[ seq ].loopNum = nRepeat;
            mTab[ seq ].jumpFrom = jmp[ repStep ].from;
            mTab[ seq ].jumpDest = jmp[ repStep ].dest;

            // Moves the caller's jump index on, ready for the next sequence.
            ++repStep;
        }
    //**********************
    //**********************

        //********************************************
        // progEdit429 for Vari 10/05/18.
        //********************************************
        public void progEdit429Vari(
                                                       int        seq,
                                                int      staStep,
                                ref int    endStep,
                                 ref int repStep
                                    )
        {
            // Current position of step
            int epStep = staStep;

            // The frequency is fixed at 50, matching the other DC steps.
            double freq     = 50;
            double levelUt     = TTestCond.DcVoltDips[seq].dUT;
            // The reduced level is a percentage of Ut. For example, Ut 12 V with dLevel 50 gives 6
            // V.
            double level    = levelUt * TTestCond.DcVoltDips[seq].dLevel / 100;

            double decreasing  = TTestCond.DcVoltDips[seq].dDecreasing;
            double reduced    = TTestCond.DcVoltDips[seq].dReduced;
            double increasing  = TTestCond.DcVoltDips[seq].dIncreasing;
            double interval = TTestCond.DcVoltDips[seq].dInterval;
            int nRepeat = TTestCond.DcVoltDips[ seq ].nRepeat;

        // Step for Ut
            mTab[seq].prog[ epStep ].bFreqRamp          = 0;
            // The block has five steps, staStep to staStep + 4. This first step sets Ut for 0.0001
            // s with no trigger, so the downward ramp that follows starts from Ut on every
            // repetition.
            mTab[seq].prog[ epStep ].dFreq              = freq;
            mTab[seq].prog[ epStep ].bAcvRamp           = 0;
            mTab[seq].prog[ epStep ].dAcv               = 0;
            mTab[seq].prog[ epStep ].bDcvRamp           = 0;
            mTab[seq].prog[ epStep ].dDcv               = levelUt;
            mTab[seq].prog[ epStep ].dTime              = 0.0001;
            mTab[seq].prog[ epStep ].nBank              = 0;
            mTab[seq].prog[ epStep ].bStatusOut         = 0;
            mTab[seq].prog[ epStep ].bTrigOut           = 0;
            mTab[seq].prog[ epStep ].bTrigIn            = 0;
            mTab[seq].prog[ epStep ].bOut               = 1;
            mTab[seq].prog[ epStep ].bStartPhaseEnable  = 0;   // Enable=1 or Disable=0
            mTab[seq].prog[ epStep ].nStartPhase        = 0;   // Degree
            mTab[seq].prog[ epStep ].bStartPhasePriority= 0;
            mTab[seq].prog[ epStep ].bEndPhaseEnable    = 0;   // Enable=1 or Disable=0
            mTab[seq].prog[ epStep ].nEndPhase          = 0;

            epStep++;

        // Ramp down to reduced level
            mTab[seq].prog[ epStep ].bFreqRamp          = 0;
            mTab[seq].prog[ epStep ].dFreq              = freq;
            mTab[seq].prog[ epStep ].bAcvRamp           = 0;
            mTab[seq].prog[ epStep ].dAcv               = 0;
            // bDcvRamp 1 makes this step the ramp down to the reduced level over dDecreasing, with
            // its trigger from bTrg[0].
            mTab[seq].prog[ epStep ].bDcvRamp           = 1;
            mTab[seq].prog[ epStep ].dDcv               = level;
            mTab[seq].prog[ epStep ].dTime              = decreasing;
            mTab[seq].prog[ epStep ].nBank              = 0;
            mTab[seq].prog[ epStep ].bStatusOut         = 0;
            mTab[seq].prog[ epStep ].bTrigOut           = boolToInt( TTestCond.DcVoltDips[seq].bTrg[0]  );
            mTab[seq].prog[ epStep ].bTrigIn            = 0;
            mTab[seq].prog[ epStep ].bOut               = 1;
            mTab[seq].prog[ epStep ].bStartPhaseEnable  = 0;   // Enable=1 or Disable=0
            mTab[seq].prog[ epStep ].nStartPhase        = 0;   // Degree
            mTab[seq].prog[ epStep ].bStartPhasePriority= 0;
            mTab[seq].prog[ epStep ].bEndPhaseEnable    = 0;   // Enable=1 or Disable=0
            mTab[seq].prog[ epStep ].nEndPhase          = 0;

            epStep++;

        // Keep reduced level per reduced time
            mTab[seq].prog[ epStep ].bFreqRamp           = 0;
            mTab[seq].prog[ epStep ].dFreq               = freq;
            mTab[seq].prog[ epStep ].bAcvRamp            = 0;
            mTab[seq].prog[ epStep ].dAcv                = 0;
            mTab[seq].prog[ epStep ].bDcvRamp            = 0;
            // Holds the reduced level without ramping for dReduced, with its trigger from bTrg[1].
            mTab[seq].prog[ epStep ].dDcv                = level;
            mTab[seq].prog[ epStep ].dTime               = reduced;
            mTab[seq].prog[ epStep ].nBank               = 0;
            mTab[seq].prog[ epStep ].bStatusOut          = 0;
            mTab[seq].prog[ epStep ].bTrigOut            = boolToInt( TTestCond.DcVoltDips[seq].bTrg[1]  );
            mTab[seq].prog[ epStep ].bTrigIn             = 0;
            mTab[seq].prog[ epStep ].bOut                = 1;
            mTab[seq].prog[ epStep ].bStartPhaseEnable   = 0;   // Enable=1 or Disable=0
            mTab[seq].prog[ epStep ].nStartPhase         = 0;   // Degree
            mTab[seq].prog[ epStep ].bStartPhasePriority =0;
            mTab[seq].prog[ epStep ].bEndPhaseEnable     = 0;   // Enable=1 or Disable=0
            mTab[seq].prog[ epStep ].nEndPhase           = 0;

            epStep++;

        // Ramp for Ut
            mTab[seq].prog[ epStep ].bFreqRamp       = 0;
            mTab[seq].prog[ epStep ].dFreq           = freq;
            mTab[seq].prog[ epStep ].bAcvRamp        = 0;
            mTab[seq].prog[ epStep ].dAcv            = 0;
            // bDcvRamp 1 makes this step the ramp back up to Ut over dIncreasing, with its trigger
            // from bTrg[2].
            mTab[seq].prog[ epStep ].bDcvRamp        = 1;
            mTab[seq].prog[ epStep ].dDcv            = levelUt;
            mTab[seq].prog[ epStep ].dTime           = increasing;
            mTab[seq].prog[ epStep ].nBank           = 0;
            mTab[seq].prog[ epStep ].bStatusOut      = 0;
            mTab[seq].prog[ epStep ].bTrigOut        = boolToInt( TTestCond.DcVoltDips[seq].bTrg[2]  );
            mTab[seq].prog[ epStep ].bTrigIn         = 0;
            mTab[seq].prog[ epStep ].bOut            = 1;
            mTab[seq].prog[ epStep ].bStartPhaseEnable     = 0;   // Enable=1 or Disable=0
            mTab[seq].prog[ epStep ].nStartPhase           = 0;   // Degree
            mTab[seq].prog[ epStep ].bStartPhasePriority = 0;
            mTab[seq].prog[ epStep ].bEndPhaseEnable       = 0;   // Enable=1 or Disable=0
            mTab[seq].prog[ epStep ].nEndPhase             = 0;

            epStep++;

        // Keep Ut-value per interval-time
            mTab[seq].prog[ epStep ].bFreqRamp           = 0;
            mTab[seq].prog[ epStep ].dFreq               = freq;
            mTab[seq].prog[ epStep ].bAcvRamp            = 0;
            mTab[seq].prog[ epStep ].dAcv                = 0;
            mTab[seq].prog[ epStep ].bDcvRamp            = 0;
            // Holds Ut for dInterval, with its trigger from bTrg[3]. This step ends the block.
            mTab[seq].prog[ epStep ].dDcv                = levelUt;
            mTab[seq].prog[ epStep ].dTime               = interval;
            mTab[seq].prog[ epStep ].nBank               = 0;
            mTab[seq].prog[ epStep ].bStatusOut          = 0;
            mTab[seq].prog[ epStep ].bTrigOut            = boolToInt( TTestCond.DcVoltDips[seq].bTrg[3]  );
            mTab[seq].prog[ epStep ].bTrigIn             = 0;
            mTab[seq].prog[ epStep ].bOut                = 1;
            mTab[seq].prog[ epStep ].bStartPhaseEnable   = 0;   // Enable=1 or Disable=0
            mTab[seq].prog[ epStep ].nStartPhase         = 0;   // Degree
            mTab[seq].prog[ epStep ].bStartPhasePriority = 0;
            mTab[seq].prog[ epStep ].bEndPhaseEnable     = 0;   // Enable=1 or Disable=0
            mTab[seq].prog[ epStep ].nEndPhase           = 0;

            // endStep is staStep + 4.
            endStep = epStep;

        //**********************
        // Set Jump
            Jump[] jmp = jump;

            // The jump from staStep + 4 back to staStep runs nRepeat - 1 times, through the shared
            // jump array.
            jmp[ repStep ].from = endStep;
            jmp[ repStep ].dest = staStep;
            jmp[ repStep ].num  = nRepeat - 1; // Repeat

            mTab[seq].loopNum = nRepeat;
            mTab[seq].jumpFrom = jmp[ repStep ].from;
            mTab[seq].jumpDest = jmp[ repStep ].dest;

            // Moves the caller's jump index on, ready for the next sequence.
            ++repStep;

        }


    }

}
