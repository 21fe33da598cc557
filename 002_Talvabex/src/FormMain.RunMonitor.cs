/*
 * Polls the instrument driven through `io.wtPcr`/`io.sWrPcr`, and in 411 mode the external DSI or
 * IT01 units, to follow a running test, advance it and end it. `progMon` is the per-tick entry
 * point. It returns early while a send, a busy state or a next-interharmonic preparation is
 * pending. Otherwise it either steps the DSI/IT01 through its conditions itself, or reads
 * "PROG:EXEC?" and compares the `exec` snapshot against `last` to detect step, loop and end
 * changes. `variRun`, `progInterEdit` and `interProgEdit413` clear, write and start instrument
 * programs with "PROG:EDIT" commands. The `getElapse*` methods compute the expected elapsed
 * milliseconds, which are used to recompute `lossRunTime` so the remaining-time display stays in
 * step. `setIndicator` redraws the status indicators and queries the instrument only when a cached
 * value is unset.
 */
using Ivi.Visa.Interop;
using Microsoft.Win32.SafeHandles;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;



namespace Talvabex
{
    public partial class FormMain : Form
    {
        #region Continue

        /// 連続動作実行
        /// <summary>
        /// 連続動作の実行中の処理
        /// </summary>
        public void progMon()
        {
            // The three guards are checked in order (bSendDsi, then bBusy, then bNextInter). Each
            // one ends the tick before any polling or UI update, so nothing below runs while any
            // of these flags is set. When bWdog is set, each guard first calls
            // io.pcrWatchDog(false).
            if (bSendDsi)
            {
                if (bWdog)
                {
                    io.pcrWatchDog(false);
                }
                return;
            }

            //送信中なら返る
            if (bBusy)
            {
                // Even while busy, 411 mode with the DSI in use still reads the DSI status when
                // bDsiStandby is set, so the unit keeps being polled during a busy period.
                if (LargeBtn411.Checked && bDsiUsed)
                {
                    if (bDsiStandby)
                    {
                        io.stbDsi();
                    }
                    if (bWdog)
                    {
                        io.pcrWatchDog(false);
                    }
                }
                return;
            }

            //次のインタハを準備中なら返る
            if (bNextInter)
            {
                if (bWdog)
                {
                    io.pcrWatchDog(false);
                }
                return;
            }

            // Everything below needs bConnect. startTime marks the start of this tick so its
            // processing time can be added to lossRunTime.
            if (bConnect)
            {
                short state;
                int i = stepDsiIt;
                int startTime = getNowTime();

                // The use flags are cleared when the matching unit is not connected. They stay
                // cleared afterwards because they are only ANDed here, so a disconnected unit
                // drops out of the external-unit branch for the rest of the run.
                bDsiUsed = (bDsiUsed && bConnectDsi);
                bIt01Used = (bIt01Used && bConnectItAll);

                // The external-unit branch runs only in 411 mode, and only when the DSI is in use
                // without a variation program running on the instrument, or when IT01 is in use.
                // If both units are in use, the DSI path is taken. jj is the total number of loops
                // the sequence must complete.
                if (LargeBtn411.Checked && ((bDsiUsed && !bVariRun) || bIt01Used))
                {
                    if (bWdog)
                    {
                        io.pcrWatchDog(false);
                    }
                    int jj = TTestCond.nRepeatAll[0];

                    if (bDsiUsed)
                    {
                        // The status bits are tested in sequence and each match overwrites the one
                        // before. For example, if STANDBY and READY are both set, the state ends
                        // as 3. ENDALARM (5) skips the error tests. Among the errors, SYNERR (8)
                        // wins over HANDERR (7), which wins over COMMERR (6).
                        state = io.stbDsi();
                        //Standby?
                        if ((state & (short)DS_STATUS.STANDBY) > 0)
                        {
                            exec.State = 1;
                        }
                        //Before?
                        if ((state & (short)DS_STATUS.BEFORE) > 0)
                        {
                            exec.State = 2;
                        }
                        //Ready?
                        if ((state & (short)DS_STATUS.READY) > 0)
                        {
                            exec.State = 3;
                        }
                        //EndAlarm?
                        if ((state & (short)DS_STATUS.ENDALARM) > 0)
                        {
                            exec.State = 5;
                        }
                        else
                        {
                            //CommErr?
                            if ((state & (short)DS_STATUS.COMMERR) > 0)
                            {
                                exec.State = 6;
                            }
                            //HandErr?
                            if ((state & (short)DS_STATUS.HANDERR) > 0)
                            {
                                exec.State = 7;
                            }
                            //SynErr?
                            if ((state & (short)DS_STATUS.SYNERR) > 0)
                            {
                                exec.State = 8;
                            }
                        }
                        // bVariEnd is set by the instrument-polling path when a variation program
                        // has finished. Forcing last.State to 2 and exec.State to 3 makes the
                        // change test below fire, and sends this tick into the Ready handling that
                        // loads the next condition.
                        if (bVariEnd)
                        {
                            last.State = 2;
                            exec.State = 3;
                        }
                        if (last.State != exec.State)
                        {
                            last.State = exec.State;
                            bOut = bOutp();
                        }

                        // Stop or Abort is applied after the output-state update, so the switch
                        // below finishes the test through case 5 whatever the unit reported.
                        if (bStopClicked || bAbortClicked)
                        {
                            exec.State = 5;
                        }

                        // The error states call procDsiError and return at once, which skips the
                        // remaining-time, indicator and control updates at the end of the tick.
                        // Finish falls through, so those updates still run after procTestEnd.
                        switch (exec.State)
                        {
                            case 5: //Finish
                                bWaitNext = false;
                                bVariEnd = false;
                                procTestEnd();
                                break;
                            case 6: //CommErr
                                procDsiError();
                                return;
                            case 7: //HandErr
                                procDsiError();
                                return;
                            case 8: //SynErr
                                procDsiError();
                                return;
                            default:
                                break;
                        }
                        // State 2 (Before) clears the waiting flag and shows the next loop number.
                        // exec.Loop is one-based while gLoopCntDsiIt counts completed loops from
                        // 0.
                        if (exec.State == 2)
                        {
                            if (bWaitNext)
                            {
                                bWaitNext = false;
                            }

                            exec.Loop = gLoopCntDsiIt + 1;
                            i = io.staDsi();
                        }
                        // Ready: results for the condition just run are shown, and getNextSeq
                        // picks the next condition. A next index that is not greater than the
                        // current one means the list wrapped, so one loop is counted. With jj = 3,
                        // the third wrap makes gLoopCntDsiIt 3, which is at least jj, so the state
                        // becomes 4 and the test ends without starting another condition.
                        if (exec.State == 3)
                        {
                            bVariEnd = false;
                            bWaitNext = true;
                            io.wtDsiReady();
                            stepDsiIt = i;
                            exec.Loop = gLoopCntDsiIt + 1;
                            exec.Step = stepDsiIt;

                            int sss = gRunSeqDsiIt;
                            ResultDisp(sss);
                            int s = getNextSeq(gRunSeqDsiIt);
                            if (s <= gRunSeqDsiIt)
                            {
                                gLoopCntDsiIt++;
                                exec.Loop = gLoopCntDsiIt + 1;

                                lastPos = 0.0;
                                if (gLoopCntDsiIt >= jj)
                                {
                                    exec.State = 4;
                                    bWaitNext = false;
                                    bVariEnd = false;
                                    procTestEnd();
                                    return;
                                }
                            }
                            // Dips and Short conditions are run by the DSI itself: standby on,
                            // line voltage set, then start. A Variation condition puts the DSI out
                            // of standby and uploads and runs an instrument program through
                            // variRun. Setting bVariRun sends later ticks to the
                            // instrument-polling path until that program stops and sets bVariEnd.
                            if (TTestCond.VoltDips[s].nOption == (int)e411.Dips || TTestCond.VoltDips[s].nOption == (int)e411.Short)
                            {
                                io.wtDsiStandby(true);
                                io.dsiLineVoltControl(s);
                                io.wtDsiStart(s);
                            }
                            if (TTestCond.VoltDips[s].nOption == (int)e411.Variation)
                            {
                                io.wtDsiStandby(false);
                                variRun(s);
                                bVariRun = true;
                            }
                            gRunSeqDsiIt = s;
                            // The 500 ms sleep blocks the calling thread before the next poll. The
                            // time of this tick, including the sleep, is added to lossRunTime.
                            Thread.Sleep(500);
                            int et = getElapseCondTime(gRunSeqDsiIt);
                            et += getElapseCondTime1Cycle() * gLoopCntDsiIt;

                            lossRunTime += getElapse(startTime);
                        }
                    }
                    else
                    {
                        // IT01 status is mapped to eProg states. COND or PREPARE means running,
                        // one exact status value means waiting for the next condition, and any of
                        // the three error bits means a cable error, which overrides the earlier
                        // results. A status of 0 still counts as running for 3000 ms after the
                        // last restart (DsiItReStartTime), and after that it is treated as an
                        // abort.
                        state = io.stbIt01();
                        if ((state & ((short)IT01_SYS.COND | (short)IT01_SYS.PREPARE)) > 0)
                        {
                            exec.State = (int)eProg.SeqRun;
                        }
                        if (state == 0x44)
                        {
                            exec.State = (int)eProg.WaitNext;
                        }
                        if ((state & ((short)IT01_SYS.COMMERR | (short)IT01_SYS.HANDERR | (short)IT01_SYS.SYNERR)) > 0)
                        {
                            exec.State = (int)eProg.CableErr;
                        }
                        if (state == 0)
                        {
                            if (getElapse(DsiItReStartTime) < 3000)
                            {
                                exec.State = (int)eProg.SeqRun;
                            }
                            else
                            {
                                exec.State = (int)eProg.Abort;
                            }
                        }

                        if (last.State != exec.State)
                        {
                            last.State = exec.State;
                            bOut = bOutp();
                        }

                        // In WaitNext, Stop or Abort ends the test before anything new is started.
                        // Otherwise the IT01 is aborted and the loop and step display is refreshed
                        // before the next run is prepared.
                        if (exec.State == (int)eProg.WaitNext)
                        {
                            if (bStopClicked || bAbortClicked)
                            {
                                exec.State = (int)eProg.Abort;
                                procTestEnd();
                                return;
                            }
                            io.wtItAbort();
                            exec.Loop = gLoopCntDsiIt + 1;
                            exec.Step = stepDsiIt;
                            int s = gRunSeqDsiIt;
                            bool chCnt = false;
                            // Each IT01 start covers three repeats of a condition. With nRepeat 10
                            // and gRepeatDsiIt 3, the differences 7 and then 4 are at least 3, so
                            // the same condition is rerun with chCnt true and the count becomes 6
                            // and then 9. At 9 only 1 repeat is left, so the code moves to the
                            // next condition and resets gRepeatDsiIt to 3.
                            if (TTestCond.VoltDips[s].nRepeat - gRepeatDsiIt >= 3)
                            {
                                s = gRunSeqDsiIt;
                                gRepeatDsiIt += 3;
                                chCnt = true;
                            }
                            else
                            {
                                // The execution list holds each sequence under its own index.
                                ResultDisp(gRunSeqDsiIt);
                                s = getNextSeq(gRunSeqDsiIt);
                                gRepeatDsiIt = 3;
                                chCnt = false;
                                // As in the DSI path, a next index that is not greater than the
                                // current one counts a finished loop, and reaching jj ends the
                                // test.
                                if (s <= gRunSeqDsiIt)
                                {
                                    gLoopCntDsiIt++;
                                    lastPos = 0.0;
                                    exec.Loop = gLoopCntDsiIt + 1;
                                    if (gLoopCntDsiIt >= jj)
                                    {
                                        procTestEnd();
                                        return;
                                    }
                                }
                            }
                            // makeItDINT prepares condition s, and chCnt tells it whether this is
                            // a repeat of the same condition. The restart time is taken just
                            // before io.wtItStart, so the 3000 ms grace window for a zero status
                            // starts from this start.
                            dispSend();
                            makeItDINT(s, chCnt);
                            gRunSeqDsiIt = s;
                            DsiItReStartTime = getNowTime();
                            io.wtItStart();
                            Thread.Sleep(500);
                            // When the expected time up to this condition is positive, lossRunTime
                            // is reset to the actual time since startRunTime minus that expected
                            // time, which brings the remaining-time display back in step.
                            // Otherwise only this tick's duration is added.
                            int et = getElapseItCondTime(s);
                            if (et > 0)
                            {
                                lossRunTime = getElapse(startRunTime) - et;
                            }
                            else
                            {
                                lossRunTime += getElapse(startTime);
                            }
                        }
                    }
                }
                else
                {
                    // Instrument-polling path. It calls io.pcrWatchDog(true) if bWdog is not set
                    // and refreshes the alarm state before reading the program status.
                    if (!bWdog)
                    {
                        io.pcrWatchDog(true);
                    }

                    getAlarm();

                    // The reply must have exactly four comma-separated fields: state text, elapsed
                    // time, loop and step. Any other shape ends the tick silently, without the UI
                    // and control updates at the end.
                    string status = io.sWrPcr("PROG:EXEC?");
                    string[] sBuf = status.Split(',');
                    if (sBuf.Length != 4)
                    {
                        return;
                    }
                    // The state is matched by substring. If none of RUN, STOP or PAUSE appears,
                    // exec.State keeps its previous value.
                    if (sBuf[0].IndexOf("RUN") >= 0)
                    {
                        exec.State = (int)eProg.SeqRun;
                    }
                    if (sBuf[0].IndexOf("STOP") >= 0)
                    {
                        exec.State = (int)eProg.WaitNext;
                    }
                    if (sBuf[0].IndexOf("PAUSE") >= 0)
                    {
                        exec.State = (int)eProg.Abort;
                    }

                    // A STOP reply right after Ready means the program has not started yet. It is
                    // only recorded, so it is not mistaken for a run that has ended.
                    if (last.State == (int)eProg.Ready && exec.State == (int)eProg.WaitNext)
                    {
                        last.State = exec.State;
                        return;
                    }

                    if (exec.State == (int)eProg.SeqRun)
                    {
                        if (!bOut)
                        {
                            bOut = true;
                        }

                        // Stop or Abort during a run only sends PROG:STAT STOP. The end of the
                        // test is detected on a later tick, when the reply changes to STOP.
                        if (bStopClicked || bAbortClicked)
                        {
                            io.wtPcr("PROG:STAT STOP");

                        }
                    }
                    // The numeric fields are parsed with invCulture, so a reply that cannot be
                    // parsed throws here. While a variation program is running, the DSI loop
                    // counter is shown instead of the instrument's own loop field, because variRun
                    // always writes a loop count of 1.
                    exec.Elapse = double.Parse(sBuf[1], invCulture);
                    if (bVariRun)
                    {
                        exec.Loop = gLoopCntDsiIt + 1;
                    }
                    else
                    {
                        exec.Loop = int.Parse(sBuf[2], invCulture);
                    }
                    exec.Step = int.Parse(sBuf[3], invCulture);

                    // 413 frequency and interharmonic sweeps are uploaded to the instrument in
                    // chunks. While progInterEdit is sending, the tick returns. Once the program
                    // has stopped and more than 100 ms have passed since nRunTime, bNextInter is
                    // set and backgroundNext uploads the next chunk. bNextInter makes every later
                    // tick return early while it stays set.
                    if (LargeBtn413.Checked
                        && (TTestCond.FlatCurve[0].nOption == FLAT.GRID.FREQ
                        || TTestCond.FlatCurve[0].nOption == FLAT.GRID.INTER
                        || TTestCond.FlatCurve[0].nOption == FLAT.GRID.MEISTER))
                    {
                        if (last.State != exec.State)
                        {
                            last.State = exec.State;
                            bOut = bOutp();
                        }

                        if (bSendInter)
                        {
                            return;
                        }

                        if (bRunInterHarm && exec.State == (int)eProg.WaitNext && getElapse(nRunTime) > 100)
                        {
                            bNextInter = true;
                            //*2014/04/18 Talvabex.1.8
                            //  Sweepの画面で背景が一部塗り変わっていないので
                            //  他に影響ないところで修正しておきました。
                            ResultDisp(last.Step);
                            backgroundNext.WorkerReportsProgress = true;
                            backgroundNext.RunWorkerAsync();
                        }
                    }
                    else if (LargeBtn413.Checked
                        && (TTestCond.FlatCurve[0].nOption == FLAT.GRID.VA
                        || TTestCond.FlatCurve[0].nOption == FLAT.GRID.VT
                        || TTestCond.FlatCurve[0].nOption == FLAT.GRID.STER))
                    {
                        // For these grids, a change from running to waiting means the program has
                        // ended, so the test is finished. Any other state change only updates the
                        // output state.
                        if (last.State != exec.State)
                        {
                            if (last.State == (int)eProg.SeqRun && exec.State == (int)eProg.WaitNext)
                            {
                                last.State = exec.State;
                                bOut = bOutp();

                                procTestEnd();
                            }
                            else
                            {
                                last.State = exec.State;
                                bOut = bOutp();
                            }
                        }
                        if (exec.State == (int)eProg.SeqRun)
                        {
                            // On a step change, getRealSeq maps the instrument step to a table
                            // row, and a negative result ends the tick. The step after the current
                            // one is looked up. When it has no bank (nBank < 1) and matches the
                            // row's jumpFrom, jumpLoopCount counts the passes. Once loopNum passes
                            // are reached, the counter is reset to 0 and the step moves past the
                            // jump.
                            if (last.Step != exec.Step)
                            {
                                //transrate real step number to tab as T413.
                                realSeq = getRealSeq(exec.Step);
                                if (realSeq < 0)
                                {
                                    return;
                                }

                                int seq = realSeq;
                                if (last.Step >= 0)
                                {
                                    ResultDisp(last.Step);
                                }
                                last.Step = exec.Step;
                                int step = exec.Step + 1;
                                if (mTab[seq].prog[step].nBank < 1)
                                {
                                    if (step == mTab[seq].jumpFrom)
                                    {
                                        jumpLoopCount++;
                                        if (jumpLoopCount < mTab[seq].loopNum)
                                        {
                                            step = mTab[seq].jumpDest;
                                        }
                                        else
                                        {
                                            step++;
                                            jumpLoopCount = 0;
                                            seq = getNextSeq(seq);
                                            if (step > finalStep)
                                            {
                                                seq = getFirstSeq();
                                                step = mTab[seq].jumpDest;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        step++;
                                    }
                                }
                            }
                            if (last.Loop != exec.Loop)
                            {
                                last.Loop = exec.Loop;
                            }
                        }
                    }
                    else if (LargeBtn413.Checked
                        && (TTestCond.FlatCurve[0].nOption == FLAT.GRID.TABLE
                        || TTestCond.FlatCurve[0].nOption == FLAT.GRID.TIME))
                    {
                        // Table and time grids use the same end detection. Each new step's results
                        // are shown once, when the step number changes.
                        if (last.State != exec.State)
                        {
                            if (last.State == (int)eProg.SeqRun && exec.State == (int)eProg.WaitNext)
                            {
                                last.State = exec.State;
                                bOut = bOutp();

                                procTestEnd();
                            }
                            else
                            {
                                last.State = exec.State;
                                bOut = bOutp();
                            }
                        }

                        if (exec.State == (int)eProg.SeqRun)
                        {
                            if (last.Step != exec.Step)
                            {
                                last.Step = exec.Step;
                                if (last.Step >= 0)
                                {
                                    ResultDisp(last.Step);
                                }
                            }

                            if (last.Loop != exec.Loop)
                            {
                                last.Loop = exec.Loop;
                            }
                        }
                    }
                    else
                    {
                        // All other cases, including a 411 variation program. When a variation
                        // program stops, bVariRun is cleared and bVariEnd is set. The DSI branch
                        // then takes the next tick and loads the following condition, instead of
                        // the test being ended. At or past the last condition, bTurn is set and
                        // the waveform is redrawn.
                        if (last.State != exec.State)
                        {
                            if (last.State == (int)eProg.SeqRun && exec.State == (int)eProg.WaitNext)
                            {

                                if (bVariRun)
                                {
                                    bVariRun = false;
                                    bVariEnd = true;
                                    if (gRunSeqDsiIt >= getEndSeq())
                                    {
                                        bTurn = true;
                                        pictureWave.Refresh();
                                    }
                                    return;
                                }
                                else
                                {
                                    last.State = exec.State;
                                    bOut = bOutp();

                                    ResultDisp(last.Step);
                                    procTestEnd();
                                }
                            }
                            else
                            {
                                last.State = exec.State;
                                bOut = bOutp();
                            }

                            // After the branch above, any state change that happens once nRunTime
                            // is later than startRunTime also shows the last step and calls
                            // procTestEnd.
                            if (nRunTime > startRunTime)
                            {
                                ResultDisp(last.Step);
                                procTestEnd();
                            }
                        }

                        // exec.Seq is taken from the instrument step and tracked against last.Seq
                        // and last.Loop while the program is running, and also on the tick right
                        // after it stops.
                        if (exec.State == (int)eProg.SeqRun || last.State == (int)eProg.SeqRun)
                        {
                            exec.Seq = getRealSeq(exec.Step);

                            if (last.Seq != exec.Seq || last.Loop != exec.Loop)
                            {
                                if (last.Seq != exec.Seq)
                                {
                                    last.Seq = exec.Seq;
                                }

                                if (last.Loop != exec.Loop)
                                {
                                    last.Loop = exec.Loop;
                                }
                            }
                            // When the step changes, the previous step's results are shown only in
                            // 411 mode without a variation program. The new step's results are
                            // shown only once last.Loop is above 0.
                            if (last.Step != exec.Step)
                            {
                                if(last.Step >= 0 && LargeBtn411.Checked && !bVariRun)
                                {
                                    ResultDisp(last.Step);
                                }
                                last.Step = exec.Step;
                                if(last.Loop > 0)
                                {
                                    ResultDisp(last.Step);
                                }
                            }
                        }
                    }
                }

                // Common tail for every branch that did not return. While running, the remaining
                // time, progress bar and waveform are refreshed, and the loop count is passed to
                // setRepeatNumDelegate through Invoke, which runs it on the form's UI thread.
                int progRemain = 0;

                if (bRun())
                {
                    progRemain = getRemain(bRun());

                    //20161211 ステップの進捗状況に合わせて、再生進捗バーも更新
                    drawProgress();

                    labelRemain.Text = uni.Remain + string.Format(" {0}", setRemain(progRemain));

                    pictureWave_Refresh();
                    this.Invoke(new Delegate2(setRepeatNumDelegate), exec.Loop);
                }
                else if (bSend)
                {
                    labelRemain.Text = uni.stateSend;

                    // For programs shorter than one unit of getTotalTime, the send can lag behind
                    // the run. If elapsed time already exceeds the total and the instrument is
                    // waiting, the send is treated as finished. For example, a total of 0.5 with
                    // an elapsed value of 0.8 clears bSend.
                    double Elap = getElapse(nRunTime);
                    double totalSec = getTotalTime();
                    if (totalSec > 0 && totalSec < 1 && nRunTime > startRunTime && Elap > totalSec && exec.State == (int)eProg.WaitNext)
                    {
                        //送信のタイムラグがあって、実行時間を超えても終わらないことがあるので、終わったとみなす
                        bSend = false;
                    }

                }
                else if (exPer > 98)
                {
                    drawProgress(100);
                    labelRemain.Text = uni.stateFinish;

                }
                else
                {
                    // Stop or Abort while nothing is running or sending ends the test here. The
                    // stop label is written unless 411 mode has an external unit in use.
                    if (bStopClicked || bAbortClicked)
                    {
                        procTestEnd();
                    }

                    if (!LargeBtn411.Checked || (!bDsiUsed && !bIt01Used))
                    {
                        labelRemain.Text = uni.stateStop;
                    }
                }

                setIndicator();

                // The current bank is queried with WAVE:BANK? only when the program is not running
                // or ready and the DSI is not in standby. Otherwise outpBank is set to -1.
                if (exec.State == (int)eProg.SeqRun || exec.State == (int)eProg.Ready || bDsiStandby)
                {
                    outpBank = -1;
                }
                else
                {
                    outpBank = io.iWrPcr("WAVE:BANK?");
                }

                // Abort with the output on turns the output off on the same tick.
                if (bOut && bAbortClicked)
                {
                    OutpOff();
                }

                // op is the wanted enabled state of the large-button panel (false while running or
                // sending), and ou is the wanted state of the range button (enabled only with
                // output off). enableControl is called only when either control differs from what
                // it should be.
                bool op = true;
                bool ou = false;
                if (bRun() || bSend)
                {
                    op = false;
                }

                ou = !bOut;
                if (panelLargeBtnBase.Enabled != op || toolButtonRange.Enabled != ou)
                {
                    enableControl(bOut);
                }
            }
        }

        /// <summary>
        /// 55Variを動かす
        /// </summary>
        /// <param name="seq">55Variの行</param>
        public void variRun(int seq)
        {
            // Uploads and starts an instrument program for the variation condition in row seq. In
            // 3P wiring with line setting (pMethod.bLine), the line-voltage editor is used, and
            // b81 switches the phase commands below. The last step to write comes back through ref
            // j. PROG:CLE clears the instrument program before steps startStep to j are written.
            string sCmd = "";
            int i = 0;

            int j = 0;
            int k = 0;
            int t = getNowTime();

            bool b81 = false;
            if (gWiringMethod == meth_3P && TTestCond.VoltDips[seq].pMethod.bLine)
            {
                b81 = true;
                progEditVariLine(0, seq, 0, ref j, ref k);
            }
            else
            {
                progEdit411VariPhase(seq, i, ref j, ref k);
            }
            io.wtPcr("PROG:CLE");

            getLimitValue();

            for (i = startStep; i <= j; i++)
            {
                // Every step gets its main edit plus start and stop phase. In 3P wiring it also
                // gets the phase commands and all three voltages. With b81, the phase part is a
                // single ';'-joined string from createProgCmdVari, and each piece is sent as its
                // own command.
                Prog pBuf = mTab[seq].prog[i];

                sCmd = createProgCmd("PROG:EDIT", pBuf, i);
                io.wtPcr(sCmd);
                sCmd = createProgCmd("PROG:EDIT:PHAS:STAR", pBuf, i);
                io.wtPcr(sCmd);
                sCmd = createProgCmd("PROG:EDIT:PHAS:STOP", pBuf, i);
                io.wtPcr(sCmd);

                //MODEタグをみて12相、3相ならば位相ほか追加
                if (gWiringMethod == meth_3P)
                {
                    if (b81)
                    {
                        sCmd = createProgCmdVari(pBuf, i);
                        string[] sCmds;
                        sCmds = sCmd.Split(';');
                        int ii;
                        for (ii = 0; ii < sCmds.Length; ii++)
                        {
                            io.wtPcr(sCmds[ii]);
                        }
                    }
                    else
                    {
                        sCmd = createProgCmd("PROG:EDIT:PHAS:UV", pBuf, i);
                        io.wtPcr(sCmd);
                        sCmd = createProgCmd("PROG:EDIT:PHAS:UW", pBuf, i);
                        io.wtPcr(sCmd);
                    }
                    sCmd = createProgCmd("PROG:EDIT:VOLT1", pBuf, i);
                    io.wtPcr(sCmd);
                    sCmd = createProgCmd("PROG:EDIT:VOLT2", pBuf, i);
                    io.wtPcr(sCmd);
                    sCmd = createProgCmd("PROG:EDIT:VOLT3", pBuf, i);
                    io.wtPcr(sCmd);
                }
            }
            // The jump table ends at the first entry whose from is negative. Entries with num
            // below 1 are skipped, so only real repeat jumps are written.
            for (i = 0; i < jump.Length; i++)
            {
                if (jump[i].from < 0)
                {
                    break;
                }

                if (jump[i].num >= 1)
                {
                    sCmd = String.Format("PROG:EDIT:JUMP {0},{1},{2},{3}", jump[i].from, 1, jump[i].dest, jump[i].num);
                    io.wtPcr(sCmd);
                }
            }

            // The program runs once, over steps 0 to j. bErr is set when the instrument's error
            // query returns anything other than 0, and the upload time is added to lossRunTime.
            io.wtPcr("PROG:LOOP 1");
            io.wtPcr(String.Format("PROG:STEP:STAR {0}", 0));
            io.wtPcr(String.Format("PROG:STEP:END {0}", j));

            io.wtPcr("PROG:STAT RUN");
            bErr = !(io.err() == 0);

            lossRunTime += getElapse(t);
        }

        /// <summary>
        /// インジケーター更新
        /// </summary>
        public void setIndicator()
        {
            // Indicators are laid out from (3, 5). An alarm (pcrAlm > 0) hides the five status
            // indicators, shows the alarm indicator in their place and shows the alarm-clear
            // button.
            int iX = 3;
            int iY = 5;

            if (pcrAlm > 0)
            {
                if (!indicatorAlarm.Visible)
                {
                    indicatorAlarm.Location = new Point(iX, iY);
                    indicatorAlarm.Visible = true;
                }
                indicatorOutMode.Visible = false;
                indicatorRange.Visible = false;
                indicatorOutput.Visible = false;
                indicatorMethod.Visible = false;
                indicatorResponse.Visible = false;

                if (!toolSeparatorAlarmClear.Visible)
                {
                    toolSeparatorAlarmClear.Visible = true;
                }
                if (!toolButtonAlarmClear.Visible)
                {
                    toolButtonAlarmClear.Visible = true;
                }
            }
            else
            {
                indicatorAlarm.Visible = false;
                toolSeparatorAlarmClear.Visible = false;
                toolButtonAlarmClear.Visible = false;

                // The normal indicators are placed again only when one of them is hidden. They are
                // set left to right with a 2-pixel gap, so an OutMode indicator 40 wide puts Range
                // at x = 45.
                if (!indicatorOutMode.Visible || !indicatorRange.Visible || !indicatorOutput.Visible
                    || !indicatorMethod.Visible || !indicatorResponse.Visible)
                {
                    indicatorOutMode.Location = new Point(iX, iY);
                    iX += indicatorOutMode.Width + 2;
                    indicatorRange.Location = new Point(iX, iY);
                    iX += indicatorRange.Width + 2;
                    indicatorOutput.Location = new Point(iX, iY);
                    iX += indicatorOutput.Width + 2;
                    indicatorMethod.Location = new Point(iX, iY);
                    iX += indicatorMethod.Width + 2;
                    indicatorResponse.Location = new Point(iX, iY);

                    indicatorOutMode.Visible = true;
                    indicatorRange.Visible = true;
                    indicatorOutput.Visible = true;
                    indicatorMethod.Visible = true;
                    indicatorResponse.Visible = true;
                }

                // The coupling is queried once and then cached in outMode. A reply other than AC,
                // DC or ACDC leaves the image unchanged.
                if (string.IsNullOrEmpty(outMode))
                {
                    outMode = io.sWrPcr("OUTP:COUP?");
                }
                if (outMode == "AC")
                {
                    indicatorOutMode.ImageIndex = indiAcMode;
                }
                if (outMode == "DC")
                {
                    indicatorOutMode.ImageIndex = indiDcMode;
                }
                if (outMode == "ACDC")
                {
                    indicatorOutMode.ImageIndex = indiAcDcMode;
                }
                if (bOut)
                {
                    indicatorOutput.ImageIndex = indiOutOn;
                }
                else
                {
                    indicatorOutput.ImageIndex = indiOutOff;
                }

                // 1P2W, 1P3W and 3P map to images 0, 1 and 2. Any other wiring method shows image
                // 0.
                int ix = 0;
                switch (gWiringMethod)
                {
                    case meth_1P2W:
                        ix = 0;
                        break;
                    case meth_1P3W:
                        ix = 1;
                        break;
                    case meth_3P:
                        ix = 2;
                        break;
                }

                if (indicatorMethod.ImageIndex != ix)
                {
                    indicatorMethod.ImageIndex = ix;
                }

                // If the cached range is neither LOW nor HIGH, VOLT:RANG? is read, and values
                // above 152.5 count as HIGH. For example, 300 gives HIGH and 150 gives LOW. The
                // result is cached in gVoltageRange, and later calls only sync the image.
                if (gVoltageRange != RANGE.LOW && gVoltageRange != RANGE.HIGH)
                {
                    double dRange = io.dWrPcr("VOLT:RANG?");
                    if (dRange > 152.5)
                    {
                        indicatorRange.ImageIndex = indiRangeH;
                        gVoltageRange = RANGE.HIGH;
                    }
                    else
                    {
                        indicatorRange.ImageIndex = indiRangeL;
                        gVoltageRange = RANGE.LOW;
                    }
                }

                if (gVoltageRange == RANGE.LOW && indicatorRange.ImageIndex != indiRangeL)
                {
                    indicatorRange.ImageIndex = indiRangeL;
                }
                if (gVoltageRange == RANGE.HIGH && indicatorRange.ImageIndex != indiRangeH)
                {
                    indicatorRange.ImageIndex = indiRangeH;
                }

                // A negative gPcrResponse means unknown, so SYST:CONF:RESP? is read. The checks
                // run SLOW, MED, FAST, and a later match overrides an earlier one. If nothing
                // matches, the value stays negative and the query repeats on the next call.
                if (gPcrResponse < 0)
                {
                    string response = io.sWrPcr("SYST:CONF:RESP?");
                    if (response.Contains("SLOW"))
                    {
                        gPcrResponse = PcrResponseVal.SLOW;
                    }
                    if (response.Contains("MED"))
                    {
                        gPcrResponse = PcrResponseVal.MED;
                    }
                    if (response.Contains("FAST"))
                    {
                        gPcrResponse = PcrResponseVal.FAST;
                    }
                }

                if (indicatorResponse.ImageIndex != gPcrResponse)
                {
                    indicatorResponse.ImageIndex = gPcrResponse;
                }
            }
        }

        /// <summary>
        /// インタハSweep送信処理
        /// </summary>
        /// <param name="backGnd"></param>
        public void progInterEdit(BackgroundWorker backGnd)
        {
            // Uploads and starts the next chunk of a 413 interharmonic sweep, beginning at table
            // entry interExeCnt. It runs on a BackgroundWorker and reports progress through it.
            // bSendInter is set for the whole upload and cleared on every return after that, and
            // while it is set progMon returns before polling further.
            if (!LargeBtn413.Checked)
            {
                return;
            }

            bSendInter = true;
            int startTime = getNowTime();

            // lastExeCnt keeps the first entry of this chunk for the time correction at the end.
            // Banks are written starting one above the bank the instrument reports, after PROG:CLE
            // has cleared the program.
            lastExeCnt = interExeCnt;
            int bank = io.iWrPcr("WAVE:BANK?");
            int stepIdx = 0;
            int endBank = bank + 1;
            io.wtPcr("PROG:CLE");
            getLimitValue();

            //割込インタハ出力時の処理
            if (interExeCnt == 0)
            {
                calcInterBankCount(TTestCond.FlatCurve[0].nOption);
            }

            int tabIdx = interExeCnt;
            while (true)
            {
                if (backgroundNext.CancellationPending)
                {
                    bSendInter = false;
                    return;
                }

                // An entry with a negative order marks the end of the table. Reaching it, or Stop
                // or Abort, clears bRunInterHarm as well, so progMon starts no further chunks.
                double order = inter[tabIdx].dOdr;
                double dPer = inter[tabIdx].dPer;
                bool bTrg = inter[tabIdx].bTrg;

                if (order < 0 || bStopClicked || bAbortClicked)
                {
                    bSendInter = false;
                    bRunInterHarm = false;
                    return;
                }

                // interProgEdit413 appends this entry's steps and jump and moves stepIdx forward.
                // The harmonic banks are then filled: three phases at 0, 240 and 120 degrees in 3P
                // wiring, or a single phase otherwise, each with the fundamental at 100 plus this
                // entry's order at dPer, and sent from endBank.
                interProgEdit413(order, dPer, ref stepIdx, ref endBank, bTrg);
                backGnd.ReportProgress((int)PROGRESS.UPDOWN);
                initBankUser();

                if (gWiringMethod == meth_3P)
                {
                    addHarm(0, 1, 100, 0);
                    addHarm(0, order, dPer, 0);
                    addHarm(1, 1, 100, 240);
                    addHarm(1, order, dPer, 0);
                    addHarm(2, 1, 100, 120);
                    addHarm(2, order, dPer, 0);
                }
                else
                {
                    addHarm(0, 1, 100, 0);
                    addHarm(0, order, dPer, 0);
                }
                int bCount = getInterBankNum(order);
                sendBankHarmonics(backGnd, endBank, bCount);

                backGnd.ReportProgress((int)PROGRESS.UPDOWN);
                addResult413inter(uni.HarmFreqSweep, TTestCond.dNomVolt[1], inter[tabIdx]);

                // Frequency and Meister sweeps end the chunk at an entry whose nOdr10 is a
                // multiple of 10. An nOdr10 of 20 ends it, and 25 continues. Interharmonic sweeps
                // end the chunk at any entry with an interval, after adding the interval step.
                if (TTestCond.FlatCurve[0].nOption == FLAT.GRID.FREQ || TTestCond.FlatCurve[0].nOption == FLAT.GRID.MEISTER)
                {
                    if (inter[tabIdx].nOdr10 % 10 < 1)
                    {
                        interExeCnt = tabIdx + 1;
                        break;
                    }
                }

                if (TTestCond.FlatCurve[0].nOption == FLAT.GRID.INTER && inter[tabIdx].dIntv > 0)
                {
                    interProgEdit413Interval(order, ref stepIdx);
                    interExeCnt = tabIdx + 1;
                    break;
                }

                // If the chunk continues, the next entry's banks start right after the ones just
                // used.
                endBank += bCount;
                tabIdx++;
            }

            // The program is set to run once over steps 0 to stepIdx. It is started only if Stop
            // or Abort has not been pressed during the upload.
            io.wtPcr("PROG:LOOP 1");
            io.wtPcr(String.Format("PROG:STEP:STAR {0}", 0));
            io.wtPcr(String.Format("PROG:STEP:END {0}", stepIdx));

            if (bStopClicked || bAbortClicked)
            {
                bSendInter = false;
                return;
            }

            io.wtPcr("PROG:STAT RUN");
            io.err();
            // Setting last.State to running and restarting nRunTime lets progMon detect this
            // chunk's end, and its 100 ms check counts from here. lossRunTime is then rebuilt as
            // real elapsed time minus the expected time of the entries completed before this
            // chunk.
            last.State = (int)eProg.SeqRun;
            nRunTime = getNowTime();
            lossRunTime += getElapse(startTime);
            if (TTestCond.FlatCurve[0].nOption == FLAT.GRID.FREQ || TTestCond.FlatCurve[0].nOption == FLAT.GRID.MEISTER)
            {
                lossRunTime = getElapse(startRunTime) - getElapseCondTime(lastExeCnt);
            }
            if (TTestCond.FlatCurve[0].nOption == FLAT.GRID.INTER)
            {
                lossRunTime = getElapse(startRunTime) - getElapseCondTime(interExeCnt - 1);
            }

            bSendInter = false;
            backGnd.ReportProgress((int)PROGRESS.UPDOWN);
        }

        /// <summary>
        /// 1サイクルの時間(ms)を返却
        /// </summary>
        /// <param name="exeCnt"></param>
        /// <returns></returns>
        public int getElapseCondTime(int exeCnt)
        {
            // Returns the expected time in ms for the first exeCnt entries. In 411 mode with the
            // DSI or IT01 in use, it parses execList: each entry is split on ':' and needs at
            // least ten fields, otherwise the loop stops, as it does on an empty entry. Field 1 is
            // a one-based condition number.
            int et = 0;
            double timeSec = 0;
            int i;
            CultureInfo ccInfo = CultureInfo.CurrentCulture;

            if (LargeBtn411.Checked)
            {
                if (bDsiUsed || bIt01Used)
                {
                    double freq = TTestCond.dNomFreq[0];
                    for (i = 0; i < exeCnt; i++)
                    {
                        string buf = execList[i];
                        if (String.IsNullOrEmpty(buf))
                        {
                            break;
                        }

                        string[] sBuf = buf.Split(':');
                        int l = sBuf.Length - 1;
                        if (l < 9)
                        {
                            break;
                        }

                        int seq = int.Parse(sBuf[1], ccInfo) - 1;
                        int r = TTestCond.VoltDips[seq].nRepeat;

                        // The dip field is third from last, with "cy" or "s" removed, and is
                        // divided by the nominal frequency. The interval field is last. Both are
                        // multiplied by the repeat count. For example, "6cy" at 50 with interval
                        // 1.0 and 3 repeats gives (0.12 + 1.0) × 3 = 3.36 s, so 3360 ms.
                        string sDip = sBuf[l - 2];
                        string sInt = sBuf[l];

                        if (sDip.Contains("cy"))
                        {
                            sDip = sDip.Replace("cy", "");
                        }
                        if (sDip.Contains("s"))
                        {
                            sDip = sDip.Replace("s", "");
                        }
                        sDip = sDip.Trim();
                        sInt = sInt.Trim();

                        double dDip = double.Parse(sDip, ccInfo) / freq;
                        double dInt = double.Parse(sInt, ccInfo);

                        timeSec += dDip * r;
                        timeSec += dInt * r;
                    }
                    et = (int)(timeSec * 1000);
                    return et;
                }
            }

            // Otherwise the sweep table is summed up to the first negative time. Frequency and
            // Meister sweeps add only the application time, and interharmonic sweeps also add the
            // interval. Other grids return 0.
            for (i = 0; i < exeCnt; i++)
            {
                double dOdr = inter[i].dTime;
                double dPer = inter[i].dIntv;
                if (dOdr < 0)
                {
                    break;
                }
                if (TTestCond.FlatCurve[0].nOption == FLAT.GRID.FREQ || TTestCond.FlatCurve[0].nOption == FLAT.GRID.MEISTER)
                {
                    timeSec += dOdr;
                }
                if (TTestCond.FlatCurve[0].nOption == FLAT.GRID.INTER)
                {
                    timeSec += dOdr;
                    timeSec += dPer;
                }
            }
            et = (int)(timeSec * 1000);

            return et;
        }

        /// <summary>
        /// 指定コンディション番号直前までの時間(ms)を返却
        /// </summary>
        /// <param name="tab"></param>
        public int getElapseItCondTime(int tab)
        {
            // Returns 0 unless 411 mode has IT01 in use. getCheckSeq fills aCheckSeq, and et is
            // reused as the index over the 10 conditions. The result is completed loops × one full
            // cycle, plus the enabled conditions before tab, plus repeats of tab beyond the first
            // 3.
            int et = 0;
            double dDipTime = 0;
            double dIntTime = 0;
            double timeSec = 0;

            if (LargeBtn411.Checked)
            {
                if (bIt01Used)
                {
                    double freq = TTestCond.dNomFreq[0];
                    dDipTime = 0;
                    dIntTime = 0;

                    getCheckSeq();

                    //1サイクル完了までの時間
                    for (et = 0; et < 10; et++)
                    {
                        if (aCheckSeq[et])
                        {
                            dDipTime += TTestCond.VoltDips[et].dDips / freq * TTestCond.VoltDips[et].nRepeat;
                            dIntTime += TTestCond.VoltDips[et].dInterval * TTestCond.VoltDips[et].nRepeat;
                        }
                    }
                    timeSec = (dDipTime + dIntTime) * gLoopCntDsiIt;

                    //トータル繰り返し回数、指定コンディションを入力したとき、コンディションにおける時間
                    dDipTime = 0;
                    dIntTime = 0;
                    for (et = 0; et < tab; et++)
                    {
                        if (aCheckSeq[et])
                        {
                            dDipTime += TTestCond.VoltDips[et].dDips / freq * TTestCond.VoltDips[et].nRepeat;
                            dIntTime += TTestCond.VoltDips[et].dInterval * TTestCond.VoltDips[et].nRepeat;
                        }
                    }
                    timeSec += dDipTime + dIntTime;

                    //トータル繰り返し回数が3回以上ならば、指定コンディションを入力したとき、コンディションにおける時間
                    if (gRepeatDsiIt > 3)
                    {
                        // Worked example at 50 with conditions 0 and 1 enabled, each 5 cycles, 1 s
                        // interval and 2 repeats, one loop done, tab 1 and gRepeatDsiIt 6: cycle
                        // 4.4 s, before tab 2.2 s, extra 3 × 1.1 = 3.3 s, giving 9900 ms. A
                        // gRepeatDsiIt of exactly 3 adds nothing.
                        dDipTime = (TTestCond.VoltDips[tab].dDips / freq) * (gRepeatDsiIt - 3);
                        dIntTime = TTestCond.VoltDips[tab].dInterval * (gRepeatDsiIt - 3);
                        timeSec += dDipTime + dIntTime;
                    }

                    timeSec *= 1000;
                }
            }

            return (int)timeSec;
        }

        /// <summary>
        /// 変動1サイクルの時間(ms)を返却
        /// </summary>
        public int getElapseCondTime1Cycle()
        {
            // Passes the full execList length, so the sum covers the whole list up to its first
            // empty or short entry.
            int listCnt = execList.Length;
            return getElapseCondTime(listCnt);
        }

        /// <summary>
        /// 周波数スイープ・インタハスイープ時バンク切り替えプログラミング
        /// </summary>
        /// <param name="dOrder"></param>
        /// <param name="endStep"></param>
        public void interProgEdit413(double dOrder, double dPer, ref int endStep, ref int staBank, bool bTrg)
        {
            // Writes the steps and jump for one interharmonic order, appending after endStep. An
            // endStep of 0 is treated as an empty program, so writing starts at step 0. st1 keeps
            // the first written step for the jump destination.
            string sCmd = "";
            int seq0 = 0;
            int i = 0;

            if (endStep > 0)
            {
                i = endStep + 1;
            }

            int st1 = i;	//記録
            int j = 0;
            double dF = TTestCond.dNomFreq[1];
            double dV = TTestCond.dNomVolt[1];
            double dMag = getRmsMag(dOrder, dPer);
            int bCount = getInterBankNum(dOrder);

            int k;
            // Bank numbers above 63 wrap modulo 64, so bank 65 is written as 1. With a single
            // bank, two steps are written and only the first can carry the trigger out (when
            // bTrg). With several banks, each bank gets one step. For example, endStep 5 with
            // bCount 1 writes steps 6 and 7, and with bCount 3 it writes steps 6 to 8.
            for (k = staBank; k < staBank + bCount; k++)
            {
                int bTemp = k;
                if (bTemp > 63)
                {
                    bTemp %= 64;
                }

                for (j = 0; j < 2; j++)
                {
                    if (backgroundNext.CancellationPending)
                    {
                        return;
                    }

                    int iTrig = 0;
                    if (bCount == 1 && j < 1 && bTrg)
                    {
                        iTrig = 1;
                    }
                    else
                    {
                        iTrig = 0;
                    }

                    // Each step sets dTime to 0.015, the nominal frequency, the nominal voltage
                    // scaled by getRmsMag, no DC, output on, and 0-degree start and end phases.
                    // Alarm and error state are read after every step.
                    mTab[seq0].prog[i].bFreqRamp = 0;
                    mTab[seq0].prog[i].dFreq = dF;
                    mTab[seq0].prog[i].bAcvRamp = 0;
                    mTab[seq0].prog[i].dAcv = dV * dMag;
                    mTab[seq0].prog[i].bDcvRamp = 0;
                    mTab[seq0].prog[i].dDcv = 0;
                    mTab[seq0].prog[i].dTime = 0.015;
                    mTab[seq0].prog[i].nBank = bTemp;
                    mTab[seq0].prog[i].bStatusOut = 0;
                    mTab[seq0].prog[i].bTrigOut = iTrig;
                    mTab[seq0].prog[i].bTrigIn = 0;
                    mTab[seq0].prog[i].bOut = 1;

                    mTab[seq0].prog[i].bStartPhaseEnable = 1;
                    mTab[seq0].prog[i].nStartPhase = 0;
                    mTab[seq0].prog[i].bStartPhasePriority = 0;

                    mTab[seq0].prog[i].bEndPhaseEnable = 1;
                    mTab[seq0].prog[i].nEndPhase = 0;

                    sCmd = createProgCmd("PROG:EDIT", mTab[seq0].prog[i], i);

                    io.wtPcr(sCmd);
                    sCmd = String.Format("PROG:EDIT:PHAS:STAR {0},1,0,0", i);
                    io.wtPcr(sCmd);
                    sCmd = String.Format("PROG:EDIT:PHAS:STOP {0},0,0", i);
                    io.wtPcr(sCmd);
                    sCmd = String.Format("PROG:EDIT:PHAS:UV {0},1,0", i);
                    io.wtPcr(sCmd);
                    sCmd = String.Format("PROG:EDIT:PHAS:UW {0},1,0", i);
                    io.wtPcr(sCmd);

                    getAlarm();
                    io.err();

                    i++;

                    if (bCount > 1)
                    {
                        break;
                    }
                }
            }
            // The last step written is returned through endStep so the next order appends after
            // it.
            endStep = i - 1;

            #region 書き込み

            #region 書き込みすべきところ
            /** 周波数スイープグリッドは、通常0番で、印加時間のみ用いる
             *  インタハスイープグリッドは、通常0番で、印加時間、印加周期を用いる
             */
            double[] dTimeStep = new double[5];
            double[] df = new double[5];
            #endregion
            #region 計算
            // nStep is the time for this order's band from the active grid. The frequency grid
            // divides dTimeStep by 1.7, 8, 10, 10 and 10 over df. The interharmonic grid uses
            // dTimeStep directly. The Meister grid has four bands with 1.7, 8, 10 and 20. Orders
            // of 40.1 or more, and other grids, leave nStep at 0.
            double nStep = 0.00;
            if (TTestCond.FlatCurve[0].nOption == FLAT.GRID.FREQ)
            {
                for (int nLoop = 0; nLoop < dTimeStep.Length; nLoop++)
                {
                    dTimeStep[nLoop] = TTestCond.FreqSweepGrid[seq0].dTimeStep[nLoop];
                    df[nLoop] = TTestCond.FreqSweepGrid[seq0].df[nLoop];
                }

                if (dOrder < 2)
                {
                    nStep = (dTimeStep[0] / (1.7 / df[0]));
                }
                else if (dOrder < 10)
                {
                    nStep = (dTimeStep[1] / (8 / df[1]));
                }
                else if (dOrder < 20)
                {
                    nStep = (dTimeStep[2] / (10 / df[2]));
                }
                else if (dOrder < 30)
                {
                    nStep = (dTimeStep[3] / (10 / df[3]));
                }
                else if (dOrder < 40.1)
                {
                    nStep = (dTimeStep[4] / (10 / df[4]));
                }
            }
            else if (TTestCond.FlatCurve[0].nOption == FLAT.GRID.INTER)
            {
                for (int nLoop = 0; nLoop < dTimeStep.Length; nLoop++)
                {
                    dTimeStep[nLoop] = TTestCond.InterHarmGrid[seq0].dTimeStep[nLoop];
                    df[nLoop] = TTestCond.InterHarmGrid[seq0].df[nLoop];
                }

                if (dOrder < 2)
                {
                    nStep = dTimeStep[0];
                }
                else if (dOrder < 10)
                {
                    nStep = dTimeStep[1];
                }
                else if (dOrder < 20)
                {
                    nStep = dTimeStep[2];
                }
                else if (dOrder < 30)
                {
                    nStep = dTimeStep[3];
                }
                else if (dOrder < 40.1)
                {
                    nStep = dTimeStep[4];
                }
            }
            else if (TTestCond.FlatCurve[0].nOption == FLAT.GRID.MEISTER)
            {
                for (int nLoop = 0; nLoop < dTimeStep.Length; nLoop++)
                {
                    dTimeStep[nLoop] = TTestCond.MeisterGrid[seq0].dTimeStep[nLoop];
                    df[nLoop] = TTestCond.MeisterGrid[seq0].df[nLoop];
                }
                if (dOrder < 2)
                {
                    nStep = (dTimeStep[0] / (1.7 / df[0]));
                }
                else if (dOrder < 10)
                {
                    nStep = (dTimeStep[1] / (8 / df[1]));
                }
                else if (dOrder < 20)
                {
                    nStep = (dTimeStep[2] / (10 / df[2]));
                }
                else if (dOrder < 40.1)
                {
                    nStep = (dTimeStep[3] / (20 / df[3]));
                }
            }
            #endregion
            // jumpPos is nStep divided by the length of one bank pass (bCount / dF), rounded up
            // unless the fraction is below 0.01. For example, nStep 2 with one bank at 50 gives
            // 100. A single bank jumps from its second step back to it with count jumpPos − 2, and
            // several banks jump back to st1 with count jumpPos − 1. A jumpPos of 0 writes no
            // jump.
            int jumpPos = (int)((nStep) / ((double)(bCount) / dF) + 0.99);
            if (jumpPos > 0)
            {
                if (bCount == 1)
                {
                    sCmd = String.Format("PROG:EDIT:JUMP {0},1,{1},{2}", i - 1, st1 + 1, jumpPos - 2);
                }
                else
                {
                    sCmd = String.Format("PROG:EDIT:JUMP {0},1,{1},{2}", i - 1, st1, jumpPos - 1);
                }
                io.wtPcr(sCmd);
            }
            #endregion

            io.err();
        }
        #endregion
    }
}
