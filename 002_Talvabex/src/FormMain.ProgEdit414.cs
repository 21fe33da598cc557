/*
 * Builds step tables for a programmable power source and writes them to the instrument as one
 * program sequence. progEdit414 is the entry point. It checks that the instrument reports STOP,
 * resets the program, repeat and execution-list state, and fills a fixed first step. For each
 * checked sequence of ten, it lets progEdit414Fluct (through setProgVoltFluct) or
 * progEdit414Interval fill mTab[seq].prog; each of these adds a loop entry to jump and moves the
 * step position on through the shared ref endStep. It then clears the instrument table, sends the
 * steps as PROG:EDIT commands, records each in the execution list, and sends a JUMP command for
 * each loop repeated more than once. The progEdit413 methods fill harmonic steps in the same
 * packed way, and the interharmonic variants only reset shared state before calling setInterHarm.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Talvabex {
  partial class FormMain {
    /// <summary>
    /// Scans 14 slots of OddNon3xHarm[seq] and writes two steps for each usable slot. The first is
    /// a harmonic step at bank i+1, with the nominal voltage scaled by getRmsMag for that order,
    /// level and angle, lasting dDuration. The second is a fundamental step at nominal voltage,
    /// bank 0 and order 1, lasting dInterval. Steps are packed from staStep with no gaps. endStep
    /// keeps its incoming value if every slot is skipped, and cancellation returns before the loop
    /// entry is recorded.
    /// </summary>
    public void progEdit413OddNonMulti(int seq, int staStep, ref int endStep, ref int repStep) {
      //高調波補間条件の設定〜MRE3シーケンスの生成
      double freq = TTestCond.dNomFreq[1];
      double volt = TTestCond.dNomVolt[1];
      double inter, deg, duration, interval, mag;
      int ord;
      int bank = 1;
      int banksec = 14;

      // The repeat count in the shared FlatCurve condition is overwritten with 1 before it is
      // read, so this sequence gets loopNum 1 and a jump count of 0.
      TTestCond.FlatCurve[seq].nRepeat = 1;
      int repeat = TTestCond.FlatCurve[seq].nRepeat;   //繰返し数

      int step = staStep;       //書き出し入力データの開始アドレス
      for(int i = 0; i < banksec; i++) {
        if(backgroundSend.CancellationPending) return;

        bank = i + 1;
        ord = TTestCond.OddNon3xHarm[seq].nHarm[i];
        inter = TTestCond.OddNon3xHarm[seq].dLevel[i];
        deg = TTestCond.OddNon3xHarm[seq].nAngle[i];
        duration = TTestCond.OddNon3xHarm[seq].dDuration[i];
        interval = TTestCond.OddNon3xHarm[seq].dInterval[i];
        // A slot whose duration or interval is below 0.0001 counts as unused and uses no step
        // index; for example, duration 0.2 with interval 0 skips the slot.
        if(duration < 0.0001 || interval < 0.0001) continue;

        // Worked example: with nominal 230 and getRmsMag returning 1.02, the harmonic step below
        // gets dAcv 230 * 1.02 = 234.6.
        mag = getRmsMag(ord, inter, deg);

        mTab[seq].prog[step].bFreqRamp = 0;
        mTab[seq].prog[step].dFreq = freq;
        mTab[seq].prog[step].bAcvRamp = 0;
        mTab[seq].prog[step].dAcv = volt * mag;
        mTab[seq].prog[step].bDcvRamp = 0;
        mTab[seq].prog[step].dDcv = 0.0;
        mTab[seq].prog[step].dTime = duration;
        mTab[seq].prog[step].nBank = bank;
        mTab[seq].prog[step].bStatusOut = 0;
        // Only the harmonic step of the pair can raise trigger out; the following fundamental step
        // always has it cleared.
        mTab[seq].prog[step].bTrigOut = boolToInt(TTestCond.OddNon3xHarm[seq].bTrg[i]);
        mTab[seq].prog[step].bTrigIn = 0;
        mTab[seq].prog[step].bOut = 1;
        mTab[seq].prog[step].bStartPhaseEnable = 0;
        mTab[seq].prog[step].nStartPhase = 0;
        mTab[seq].prog[step].bStartPhasePriority = 0;
        mTab[seq].prog[step].bEndPhaseEnable = 0;
        mTab[seq].prog[step].nEndPhase = 0;
        mTab[seq].prog[step].dOrder = ord;
        mTab[seq].prog[step].dPer = inter;
        mTab[seq].prog[step].dDeg = deg;
        // step moves on after each step of the pair, so slot i's harmonic and fundamental steps
        // sit at consecutive indices.
        step++;

        mTab[seq].prog[step].bFreqRamp = 0;
        mTab[seq].prog[step].dFreq = freq;
        mTab[seq].prog[step].bAcvRamp = 0;
        mTab[seq].prog[step].dAcv = volt;
        mTab[seq].prog[step].bDcvRamp = 0;
        mTab[seq].prog[step].dDcv = 0.0;
        mTab[seq].prog[step].dTime = interval;
        mTab[seq].prog[step].nBank = 0;
        mTab[seq].prog[step].bStatusOut = 0;
        mTab[seq].prog[step].bTrigOut = 0;
        mTab[seq].prog[step].bTrigIn = 0;
        mTab[seq].prog[step].bOut = 1;
        mTab[seq].prog[step].bStartPhaseEnable = 0;
        mTab[seq].prog[step].nStartPhase = 0;
        mTab[seq].prog[step].bStartPhasePriority = 0;
        mTab[seq].prog[step].bEndPhaseEnable = 0;
        mTab[seq].prog[step].nEndPhase = 0;
        mTab[seq].prog[step].dOrder = 1;
        mTab[seq].prog[step].dPer = 0.0;
        mTab[seq].prog[step].dDeg = 0.0;
        // endStep is set to the last fundamental step written, so it points at the final used
        // index, not one past it.
        endStep = step;
        step++;
      }

      // A loop entry is recorded even when no slot was used. It jumps from endStep back to
      // staStep, repeated repeat - 1 times, and repStep moves on so the next sequence writes the
      // next jump slot.
      jump[repStep].from = endStep;
      jump[repStep].dest = staStep;
      jump[repStep].num = repeat - 1;
      mTab[seq].loopNum  = repeat;
      mTab[seq].jumpFrom = jump[repStep].from;
      mTab[seq].jumpDest = jump[repStep].dest;
      repStep++;
    }
    //--------------------------------------------------------------------
    //奇数調波
    public void progEdit413OddMulti(int seq, int staStep, ref int endStep, ref int repStep) {
      //高調波補間条件の設定〜MRE3シーケンスの生成
      double freq = TTestCond.dNomFreq[1];
      // Uses the same two-steps-per-slot layout as progEdit413OddNonMulti, but reads Odd3xHarm and
      // scans only 9 slots, so at most 18 steps are written from staStep.
      double volt = TTestCond.dNomVolt[1];
      double inter, deg, duration, interval, mag;
      int ord;
      int bank = 1;
      int banksec = 9;

      // As above, nRepeat in the shared FlatCurve condition is forced to 1, giving jump count 0
      // for this sequence.
      TTestCond.FlatCurve[seq].nRepeat = 1;
      int repeat = TTestCond.FlatCurve[seq].nRepeat;   //繰返し数

      int step = staStep;       //書き出し入力データの開始アドレス
      for(int i = 0; i < banksec; i++) {
        if(backgroundSend.CancellationPending) return;

        bank = i + 1;
        ord = TTestCond.Odd3xHarm[seq].nHarm[i];
        inter = TTestCond.Odd3xHarm[seq].dLevel[i];
        deg = TTestCond.Odd3xHarm[seq].nAngle[i];
        duration = TTestCond.Odd3xHarm[seq].dDuration[i];
        interval = TTestCond.Odd3xHarm[seq].dInterval[i];
        if(duration < 0.0001 || interval < 0.0001) continue;

        mag = getRmsMag(ord, inter, deg);

        mTab[seq].prog[step].bFreqRamp = 0;
        mTab[seq].prog[step].dFreq = freq;
        mTab[seq].prog[step].bAcvRamp = 0;
        mTab[seq].prog[step].dAcv = volt * mag;
        mTab[seq].prog[step].bDcvRamp = 0;
        mTab[seq].prog[step].dDcv = 0.0;
        mTab[seq].prog[step].dTime = duration;
        mTab[seq].prog[step].nBank = bank;
        mTab[seq].prog[step].bStatusOut = 0;
        mTab[seq].prog[step].bTrigOut = boolToInt(TTestCond.Odd3xHarm[seq].bTrg[i]);
        mTab[seq].prog[step].bTrigIn = 0;
        mTab[seq].prog[step].bOut = 1;
        mTab[seq].prog[step].bStartPhaseEnable = 0;
        mTab[seq].prog[step].nStartPhase = 0;
        mTab[seq].prog[step].bStartPhasePriority = 0;
        mTab[seq].prog[step].bEndPhaseEnable = 0;
        mTab[seq].prog[step].nEndPhase = 0;
        mTab[seq].prog[step].dOrder = ord;
        mTab[seq].prog[step].dPer = inter;
        mTab[seq].prog[step].dDeg = deg;
        step++;

        mTab[seq].prog[step].bFreqRamp = 0;
        mTab[seq].prog[step].dFreq = freq;
        mTab[seq].prog[step].bAcvRamp = 0;
        mTab[seq].prog[step].dAcv = volt;
        mTab[seq].prog[step].bDcvRamp = 0;
        mTab[seq].prog[step].dDcv = 0.0;
        mTab[seq].prog[step].dTime = interval;
        mTab[seq].prog[step].nBank = 0;
        mTab[seq].prog[step].bStatusOut = 0;
        mTab[seq].prog[step].bTrigOut = 0;
        mTab[seq].prog[step].bTrigIn = 0;
        mTab[seq].prog[step].bOut = 1;
        mTab[seq].prog[step].bStartPhaseEnable = 0;
        mTab[seq].prog[step].nStartPhase = 0;
        mTab[seq].prog[step].bStartPhasePriority = 0;
        mTab[seq].prog[step].bEndPhaseEnable = 0;
        mTab[seq].prog[step].nEndPhase = 0;
        mTab[seq].prog[step].dOrder = 1;
        mTab[seq].prog[step].dPer = 0.0;
        mTab[seq].prog[step].dDeg = 0.0;
        endStep = step;
        step++;
      }

      jump[repStep].from = endStep;
      jump[repStep].dest = staStep;
      jump[repStep].num = repeat - 1;
      mTab[seq].loopNum  = repeat;
      mTab[seq].jumpFrom = jump[repStep].from;
      mTab[seq].jumpDest = jump[repStep].dest;
      repStep++;
    }
    //--------------------------------------------------------------------
    //偶数調波
    public void progEdit413EvenHarm(int seq, int staStep, ref int endStep, ref int repStep) {
      //高調波補間条件の設定〜MRE3シーケンスの生成
      double freq = TTestCond.dNomFreq[1];
      // Uses the same layout again, reading EvenHarm and scanning 24 slots, so up to 48
      // consecutive steps can be written from staStep.
      double volt = TTestCond.dNomVolt[1];
      double inter, deg, duration, interval, mag;
      int ord;
      int bank = 1;
      int banksec = 24;

      TTestCond.FlatCurve[seq].nRepeat = 1;
      int repeat = TTestCond.FlatCurve[seq].nRepeat;   //繰返し数

      int step = staStep;       //書き出し入力データの開始アドレス
      for(int i = 0; i < banksec; i++) {
        if(backgroundSend.CancellationPending) return;

        bank = i + 1;
        ord = TTestCond.EvenHarm[seq].nHarm[i];
        inter = TTestCond.EvenHarm[seq].dLevel[i];
        deg = TTestCond.EvenHarm[seq].nAngle[i];
        duration = TTestCond.EvenHarm[seq].dDuration[i];
        interval = TTestCond.EvenHarm[seq].dInterval[i];
        if(duration < 0.0001 || interval < 0.0001) continue;

        mag = getRmsMag(ord, inter, deg);

        mTab[seq].prog[step].bFreqRamp = 0;
        mTab[seq].prog[step].dFreq = freq;
        mTab[seq].prog[step].bAcvRamp = 0;
        mTab[seq].prog[step].dAcv = volt * mag;
        mTab[seq].prog[step].bDcvRamp = 0;
        mTab[seq].prog[step].dDcv = 0.0;
        mTab[seq].prog[step].dTime = duration;
        mTab[seq].prog[step].nBank = bank;
        mTab[seq].prog[step].bStatusOut = 0;
        mTab[seq].prog[step].bTrigOut = boolToInt(TTestCond.EvenHarm[seq].bTrg[i]);
        mTab[seq].prog[step].bTrigIn = 0;
        mTab[seq].prog[step].bOut = 1;
        mTab[seq].prog[step].bStartPhaseEnable = 0;
        mTab[seq].prog[step].nStartPhase = 0;
        mTab[seq].prog[step].bStartPhasePriority = 0;
        mTab[seq].prog[step].bEndPhaseEnable = 0;
        mTab[seq].prog[step].nEndPhase = 0;
        mTab[seq].prog[step].dOrder = ord;
        mTab[seq].prog[step].dPer = inter;
        mTab[seq].prog[step].dDeg = deg;
        step++;

        mTab[seq].prog[step].bFreqRamp = 0;
        mTab[seq].prog[step].dFreq = freq;
        mTab[seq].prog[step].bAcvRamp = 0;
        mTab[seq].prog[step].dAcv = volt;
        mTab[seq].prog[step].bDcvRamp = 0;
        mTab[seq].prog[step].dDcv = 0.0;
        mTab[seq].prog[step].dTime = interval;
        mTab[seq].prog[step].nBank = 0;
        mTab[seq].prog[step].bStatusOut = 0;
        mTab[seq].prog[step].bTrigOut = 0;
        mTab[seq].prog[step].bTrigIn = 0;
        mTab[seq].prog[step].bOut = 1;
        mTab[seq].prog[step].bStartPhaseEnable = 0;
        mTab[seq].prog[step].nStartPhase = 0;
        mTab[seq].prog[step].bStartPhasePriority = 0;
        mTab[seq].prog[step].bEndPhaseEnable = 0;
        mTab[seq].prog[step].nEndPhase = 0;
        mTab[seq].prog[step].dOrder = 1;
        mTab[seq].prog[step].dPer = 0.0;
        mTab[seq].prog[step].dDeg = 0.0;
        endStep = step;
        step++;
      }

      jump[repStep].from = endStep;
      jump[repStep].dest = staStep;
      jump[repStep].num = repeat - 1;
      mTab[seq].loopNum  = repeat;
      mTab[seq].jumpFrom = jump[repStep].from;
      mTab[seq].jumpDest = jump[repStep].dest;
      repStep++;
    }
    //--------------------------------------------------------------------
    //インターハーモニクス
    public void progEdit413Interharm(int seq, int staStep, ref int endStep, int firstSeq) {
      // Writes no mTab steps and adds no jump entry here. It forces endStep to 1 and resets the
      // shared inter structure, the running flag, the execution counter and bankCmp before calling
      // setInterHarm, so that reset must stay ahead of the call.
      double freq = TTestCond.dNomFreq[1];
      double volt = TTestCond.dNomVolt[1];
      dispSend();

      endStep = 1;                          //シーケンスの終了STEP
      initInterHarm(ref inter);       //インターハーモニクス構造体の初期化
      bRunInterHarm = false;          //インターハーモニクス実行中フラグを下げる
      interExeCnt = 0;                //シーケンス中のインターハーモニクス･カウンタ初期化
      bankCmp = 0;
      setInterHarm(seq, ref inter);   //FormInter.csの実行
    }
    //--------------------------------------------------------------------
    public void progEdit413MeisterCurve(int seq, int staStep, ref int endStep, int firstSeq) {
      // Has the same body as progEdit413Interharm: it resets the same shared interharmonic state
      // and then passes seq to setInterHarm.
      double freq = TTestCond.dNomFreq[1];
      double volt = TTestCond.dNomVolt[1];
      dispSend();

      endStep = 1;                          //シーケンスの終了STEP
      initInterHarm(ref inter);       //インターハーモニクス構造体の初期化
      bRunInterHarm = false;          //インターハーモニクス実行中フラグを下げる
      interExeCnt = 0;                //シーケンス中のインターハーモニクス･カウンタ初期化
      bankCmp = 0;
      setInterHarm(seq, ref inter);   //FormInter.csの実行
    }
    //--------------------------------------------------------------------
    //Vステップ・Vステップパターン生成
    public void progEdit414(out int startStep, out int endStep, DoWorkEventArgs e) {
      // step2 is the running step index while building. It becomes 1 once firstStep takes index 0,
      // so checked sequences start at index 1.
      int step2 = 0;
      string buf;

      // Both outputs stay 0 when the method returns early at the status check.
      startStep = 0;            //シーケンスに使用する最初のSTEP
      endStep = 0;              //シーケンスに使用する最後のSTEP

      int startTime = getNowTime();
      dispSend();

      // The reply to this query must contain STOP. Any other reply shows a modal warning and
      // returns before any table is built or sent.
      string net1 = io.sWrPcr("PROG:EXEC?");           //PCRの実行ステータスを確認
      if(net1.IndexOf("STOP") < 0){
        string title = "Warning";
        buf = uni.warnRunning + "     ";
        dlg = new FormDialog(title, buf, 0, getCenter());
        dlg.ShowDialog();
        return;
      }
      // These resets run only once the status check has passed, and before the builders below fill
      // mTab, jump and the execution list.
      initProg();                       //----- PCRのProgram条件初期化
      initRepeat();                     //----- リピート条件初期化
      initExecList();                   //実行リスト初期化

      int start = 0;
      // Only the first checked sequence of ten gets firstStep: one cycle at nominal frequency less
      // 0.0002 (for example 1/50 - 0.0002 = 0.0198 at 50), with all three phase levels at nominal
      // and phase angles 120 and 240. If no sequence is checked, start and step2 stay 0 and
      // firstStep is not filled here.
      for(int i = 0; i < 10; i++) {
        if(aCheckSeq[i]) {
          start = i;
          double freq = TTestCond.dNomFreq[2];
          double volt = TTestCond.dNomVolt[2];
          firstStep.bFreqRamp = 0;      //周波数の傾斜なし
          firstStep.dFreq = freq;
          firstStep.bAcvRamp = 0;       //電圧振幅の傾斜なし
          firstStep.dAcv = volt;
          firstStep.bDcvRamp = 0;       //DC重畳率傾斜なし
          firstStep.dDcv = 0.0;
          firstStep.dTime = 1.0 / freq - 0.0002;
          firstStep.nBank = 0;          //バンクナンバー（０：バンクメモリを使用しない）
          firstStep.bStatusOut = 0;     //ステータス出力はなしに設定
          firstStep.bTrigOut  = 0;      //トリガ信号出力
          firstStep.bTrigIn  = 0;       //トリガ信号使用なし
          firstStep.bOut = 1;           //ステップの出力を有効に設定
          firstStep.bStartPhaseEnable = 0;    //各相の開始位相を設定しない
          firstStep.nStartPhase = 0;
          firstStep.bStartPhasePriority = 0;
          firstStep.bEndPhaseEnable = 0;      //各相の終了位相を設定しない
          firstStep.nEndPhase = 0;
          firstStep.nAngleAB = 120;
          firstStep.nAngleAC = 240;
          firstStep.dLevelUa = volt;
          firstStep.dLevelUb = volt;
          firstStep.dLevelUc = volt;
          startStep = step2;
          step2++;
          break;
        }
      }
      // step1 is where the next sequence begins, and after each checked sequence it becomes
      // endStep + 1, so sequences sit back to back. With firstStep at 0 and option 0 using 36
      // steps, the first sequence fills 1 to 36 and the next starts at 37.
      int step1 = step2;
      int repStep = 0;
      for(int seq = start; seq < 10; ++seq) {
        if(aCheckSeq[seq]) {
          // An nOption other than 0 or 1 builds nothing, so endStep is unchanged for that
          // sequence.
          switch(TTestCond.VoltFluct[seq].nOption) {
            case 0:
              progEdit414Fluct(seq, step1, ref endStep, ref repStep);
              break;
            case 1:
              progEdit414Interval(seq, step1, ref endStep, ref repStep);
              break;
          }
          step1 = endStep+1;
        }

        // Cancelling during the build returns before anything is sent and without setting
        // e.Cancel; only the send loop below sets e.Cancel.
        if(backgroundSend.CancellationPending) return;
      }                  //for完了

      //VFデータのPCRセット
      string cmd1 = "";
      // *CLS and PROG:CLE are sent only after building has finished, so the instrument table is
      // emptied just before the new steps are written.
      step2 = 0;
      io.wtPcr("*CLS");                          //エラーレジスタをクリア
      io.wtPcr("PROG:CLE");                      //シーケンステーブルをクリア
      getLimitValue();
      seqCmp = 0;
      for(int seq = start; seq < 10; ++seq) {
        // The same range, startStep to endStep, is sent for each seq from start to 9, reading that
        // seq's mTab rows. endStep here is the last step of the last built sequence.
        for(step2 = startStep; step2 <= endStep; step2++) {
          if(backgroundSend.CancellationPending) {
            e.Cancel = true;
            return;
          }

          // The first step of the first checked sequence sends firstStep.
          Prog prog = (seq == start && step2 == startStep) ? firstStep : mTab[seq].prog[step2];
          // A step whose bOut is negative is skipped entirely: it sends no commands and adds no
          // execution-list entry.
          if(prog.bOut < 0) continue;
          cmd1 = createProgCmd("PROG:EDIT", prog, step2);
          io.wtPcr(cmd1);

          cmd1 = createProgCmd("PROG:EDIT:PHAS:STAR", prog, step2);
          io.wtPcr(cmd1);

          cmd1 = createProgCmd("PROG:EDIT:PHAS:STOP", prog, step2);
          io.wtPcr(cmd1);
          // With three-phase wiring, the UV and UW phase-angle commands are sent only for
          // firstStep.
          if(gWiringMethod == meth_3P) {
            if((seq == start) && (step2 == startStep)) {
              cmd1 = createProgCmd("PROG:EDIT:PHAS:UV", prog, step2);
              io.wtPcr(cmd1);
              cmd1 = createProgCmd("PROG:EDIT:PHAS:UW", prog, step2);
              io.wtPcr(cmd1);
            }
          }
          //PCRエラーチェック（現在設定量超過）
          if((startStep + step2 + 1) % 10 < 1){
            // Instrument errors are polled only when startStep + step2 + 1 is a multiple of 10.
            // With startStep 0 that is after steps 9, 19, 29 and so on, and each poll overwrites
            // bErr.
            bErr = (io.err() != 0);
          }

          double freq = TTestCond.dNomFreq[2];
          double volt = TTestCond.dNomVolt[2];
          // Each execution-list entry has 15 colon-separated fields: step index, 1-based sequence
          // number, option, the fluctuation settings to one decimal place, and the repeat count.
          string t1 = "{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}:{10}:{11}:{12}:{13}:{14}";
          string no = string.Format(t1,
                                    step2,
                                    seq+1,
                                    TTestCond.VoltFluct[seq].nOption,
                                    TTestCond.VoltFluct[seq].dUtPer.ToString("f1"),
                                    TTestCond.VoltFluct[seq].dDelta1.ToString("f1"),
                                    TTestCond.VoltFluct[seq].dRepetition1.ToString("f1"),
                                    TTestCond.VoltFluct[seq].dDelta2.ToString("f1"),
                                    TTestCond.VoltFluct[seq].dRepetition2.ToString("f1"),
                                    TTestCond.VoltFluct[seq].dDelta3.ToString("f1"),
                                    TTestCond.VoltFluct[seq].dRepetition3.ToString("f1"),
                                    TTestCond.VoltFluct[seq].dUtPerIntvl1.ToString("f1"),
                                    TTestCond.VoltFluct[seq].dInterval1.ToString("f1"),
                                    TTestCond.VoltFluct[seq].dUtPerIntvl2.ToString("f1"),
                                    TTestCond.VoltFluct[seq].dInterval2.ToString("f1"),
                                    TTestCond.VoltFluct[seq].nRepeat.ToString()
                                    );
          setExecList(no);                     //実行リスト
        }
        if(aCheckSeq[seq]) {
          // The progress bar is updated once per checked sequence, with true passed only for the
          // first one.
          updateProgressBar(seq == start);                    //Progress Bar更新
        }
      }
      //全体のリピートループセット
      step2 = 0;
      // Loop entries are read in order up to the first one whose from is negative. An entry with
      // num below 1, such as one from a repeat count of 1, sends no JUMP command. For example,
      // from 36, dest 1, num 4 sends PROG:EDIT:JUMP 36,1,1,4.
      for(; step2 < jump.Length; step2++) {
        if(jump[step2].from < 0) break;
        if(jump[step2].num >= 1) {
          string t1 = "PROG:EDIT:JUMP {0},{1},{2},{3}";
          cmd1 = string.Format(t1, jump[step2].from, 1, jump[step2].dest, jump[step2].num);
          io.wtPcr(cmd1);                      //EDIT:JUMPセット
        }
      }
      // A final error poll after all commands sets bErr, and the time elapsed since startTime is
      // added to lossRunTime.
      bErr = (io.err() != 0);
      lossRunTime += getElapse(startTime);
    }
    //--------------------------------------------------------------------
    // リップル波形　立ち上がりと立ち下りにリップル波をのせる。
    public void progEdit414Fluct(int seq, int staStep, ref int endStep, ref int repStep) {
      // Writes three ripple blocks of 12 steps each from staStep, using the settings for num 1, 2
      // and 3, so endStep ends at staStep + 35. For example, staStep 1 gives blocks 1 to 12, 13 to
      // 24 and 25 to 36, and the whole span is recorded as one loop from endStep back to staStep,
      // repeated nRepeat - 1 times.
      int rep1 = 0;
      int step2 = staStep;

      //構造体からのデータ取得
      rep1 = TTestCond.VoltFluct[seq].nRepeat;                      //ループ回数

      //UpとDown設定
      setProgVoltFluct(seq, 1, step2, ref endStep);        //Up
      // Each block starts one past the previous block's endStep, which setProgVoltFluct leaves on
      // that block's last step.
      step2 = endStep + 1;
      setProgVoltFluct(seq, 2, step2, ref endStep);        //Down
      step2 = endStep + 1;
      setProgVoltFluct(seq, 3, step2, ref endStep);        //t

      jump[repStep].from = endStep;
      jump[repStep].dest = staStep;
      jump[repStep].num = rep1 - 1;
      mTab[seq].loopNum = rep1;
      mTab[seq].jumpFrom = jump[repStep].from;
      mTab[seq].jumpDest = jump[repStep].dest;
      repStep++;
      step2++;
    }

    //--------------------------------------------------------------------
    public void progEdit414Interval(int seq, int staStep, ref int endStep, ref int repStep) {
      // Writes exactly two steps, staStep and staStep + 1. Each holds the nominal voltage scaled
      // by its own percentage for its own interval, and with its own trigger flag. The pair is
      // then recorded as one loop back to staStep with nRepeat - 1 jumps.
      int rep1 = 0;
      int step2 = staStep;

      //構造体からのデータ取得
      double freq = TTestCond.dNomFreq[2];
      double volt = TTestCond.dNomVolt[2];
      rep1 = TTestCond.VoltFluct[seq].nRepeat;                      //ループ回数

      //Interval1設定
      mTab[seq].prog[step2].bFreqRamp = 0;
      mTab[seq].prog[step2].dFreq = freq;
      mTab[seq].prog[step2].bAcvRamp = 0;
      // Worked example: nominal 230 with dUtPerIntvl1 80 gives 230 * 80 / 100 = 184.
      mTab[seq].prog[step2].dAcv = volt * TTestCond.VoltFluct[seq].dUtPerIntvl1 / 100.0;
      mTab[seq].prog[step2].bDcvRamp = 0;
      mTab[seq].prog[step2].dDcv = 0;
      mTab[seq].prog[step2].dTime = TTestCond.VoltFluct[seq].dInterval1;
      mTab[seq].prog[step2].nBank = 0;
      mTab[seq].prog[step2].bStatusOut = 0;
      mTab[seq].prog[step2].bTrigOut  = boolToInt(TTestCond.VoltFluct[seq].bTrg[0]);
      mTab[seq].prog[step2].bTrigIn  = 0;
      mTab[seq].prog[step2].bOut = 1;
      // Only a step at index 0 enables the start phase. Sequences placed after firstStep start at
      // 1 or higher and get 0.
      if(step2 == 0) {
        mTab[seq].prog[step2].bStartPhaseEnable = 1;
      } else {
        mTab[seq].prog[step2].bStartPhaseEnable = 0;
      }
      mTab[seq].prog[step2].nStartPhase = 0;
      mTab[seq].prog[step2].bStartPhasePriority = 0;
      mTab[seq].prog[step2].bEndPhaseEnable = 0;
      mTab[seq].prog[step2].nEndPhase = 0;
      step2++;

      //Interval2設定
      mTab[seq].prog[step2].bFreqRamp = 0;
      mTab[seq].prog[step2].dFreq = freq;
      mTab[seq].prog[step2].bAcvRamp = 0;
      mTab[seq].prog[step2].dAcv = volt * TTestCond.VoltFluct[seq].dUtPerIntvl2 / 100.0;
      mTab[seq].prog[step2].bDcvRamp = 0;
      mTab[seq].prog[step2].dDcv = 0.0;
      mTab[seq].prog[step2].dTime = TTestCond.VoltFluct[seq].dInterval2;
      mTab[seq].prog[step2].nBank = 0;
      mTab[seq].prog[step2].bStatusOut = 0;
      mTab[seq].prog[step2].bTrigOut = boolToInt(TTestCond.VoltFluct[seq].bTrg[1]);
      mTab[seq].prog[step2].bTrigIn = 0;
      mTab[seq].prog[step2].bOut = 1;
      mTab[seq].prog[step2].bStartPhaseEnable = 0;
      mTab[seq].prog[step2].nStartPhase = 0;
      mTab[seq].prog[step2].bStartPhasePriority = 0;
      mTab[seq].prog[step2].bEndPhaseEnable = 0;
      mTab[seq].prog[step2].nEndPhase = 0;

      // endStep is the second interval step, so the next sequence starts two steps after staStep.
      endStep = step2;
      jump[repStep].from = endStep;
      jump[repStep].dest = staStep;
      jump[repStep].num = rep1 - 1;
      mTab[seq].loopNum = rep1;
      mTab[seq].jumpFrom = jump[repStep].from;
      mTab[seq].jumpDest = jump[repStep].dest;
      repStep++;
    }
    //--------------------------------------------------------------------
    //リップル波 UP・DOWN・ｔ
    public void setProgVoltFluct(int seq, int num, int staStep, ref int endStep) {
      //構造体からのデータ取得
      double freq = TTestCond.dNomFreq[2];
      // Writes one 12-step ripple block from staStep: five ramped rising steps, a hold step at the
      // peak, five ramped falling steps, and a last step at the base level. num selects which
      // Delta, Repetition and trigger settings are used; any other value keeps the first set from
      // the initializers. On return, endStep is staStep + 11.
      double volt = TTestCond.dNomVolt[2];
      // volt1 is the base level, the nominal voltage scaled by dUtPer percent; for example, 230 at
      // 80 percent gives 184.
      double volt1 = TTestCond.dNomVolt[2] * TTestCond.VoltFluct[seq].dUtPer / 100.0;
      double[] voltDivide = new double[] {0,0,0,0,0,0};
      double delta1 = TTestCond.VoltFluct[seq].dDelta1;
      double time1 = TTestCond.VoltFluct[seq].dRepetition1;
      bool trig1 = TTestCond.VoltFluct[seq].bTrg[0];
      double step;
      int cnt, stepCnt;

      //構造体からのデータ取得
      switch(num) {
        case 1:
          delta1 = TTestCond.VoltFluct[seq].dDelta1;
          time1 = TTestCond.VoltFluct[seq].dRepetition1;
          trig1 = TTestCond.VoltFluct[seq].bTrg[0];
          break;
        case 2:
          delta1 = TTestCond.VoltFluct[seq].dDelta2;
          time1 = TTestCond.VoltFluct[seq].dRepetition2;
          trig1 = TTestCond.VoltFluct[seq].bTrg[1];
          break;
        case 3:
          delta1 = TTestCond.VoltFluct[seq].dDelta3;
          time1 = TTestCond.VoltFluct[seq].dRepetition3;
          trig1 = TTestCond.VoltFluct[seq].bTrg[2];
          break;
      }
      // The last step's time is the repetition time less 10 cycles and 2; for example, 60 at 50
      // gives 60 - 0.2 - 2 = 57.8.
      time1 = time1 - (10.0 / freq) - 2.0 ;
      // A change of delta1 percent of nominal is split into five equal increments, so voltDivide
      // runs from volt1 to volt1 plus the full change. For example, 230 with delta 10 and dUtPer
      // 100 gives increment 4.6 and values 230, 234.6, 239.2, 243.8, 248.4 and 253.
      step = (volt * delta1 / 100) / 5 ;
      cnt = 0;
      for(; cnt < voltDivide.Length; ++cnt) {
        voltDivide[cnt] = volt1 + (step * cnt);
      }

      //--- UpDownCurve ---
      cnt  = 1;
      // The rise uses voltDivide[1] to [5], each as a ramped target over three quarters of a cycle
      // (0.015 at 50), so it ends on the peak and does not repeat the base value.
      endStep = staStep + 5;
      stepCnt = staStep;
      for(; stepCnt < endStep; stepCnt++) {
        mTab[seq].prog[stepCnt].bFreqRamp = 0;
        mTab[seq].prog[stepCnt].dFreq = freq;

        mTab[seq].prog[stepCnt].bAcvRamp = 1;
        mTab[seq].prog[stepCnt].dAcv = voltDivide[cnt++];

        mTab[seq].prog[stepCnt].bDcvRamp = 0;
        mTab[seq].prog[stepCnt].dDcv = 0.0;
        mTab[seq].prog[stepCnt].dTime = (1.0 / freq) * 0.75;
        mTab[seq].prog[stepCnt].nBank = 0;
        mTab[seq].prog[stepCnt].bStatusOut = 0;
        // Only the first rising step of the block carries the trigger chosen by num.
        if(stepCnt == staStep) {
          mTab[seq].prog[stepCnt].bTrigOut = boolToInt(trig1);
        } else {
          mTab[seq].prog[stepCnt].bTrigOut = 0;
        }
        mTab[seq].prog[stepCnt].bTrigIn = 0;
        mTab[seq].prog[stepCnt].bOut = 1;

        // The start phase is enabled only when this block begins at index 0.
        if(stepCnt == 0) {
          mTab[seq].prog[stepCnt].bStartPhaseEnable = 1;
          mTab[seq].prog[stepCnt].nStartPhase = 0;
          mTab[seq].prog[stepCnt].bStartPhasePriority = 0;
        } else {
          mTab[seq].prog[stepCnt].bStartPhaseEnable = 0;
          mTab[seq].prog[stepCnt].nStartPhase = 0;
          mTab[seq].prog[stepCnt].bStartPhasePriority = 0;
        }
        // Each ramp step, rising or falling, has its end phase enabled at 270.
        mTab[seq].prog[stepCnt].bEndPhaseEnable = 1;
        mTab[seq].prog[stepCnt].nEndPhase = 270;
        // Per-phase levels are set to the base level, and only on the rising steps.
        mTab[seq].prog[stepCnt].dLevelUa = volt1;
        mTab[seq].prog[stepCnt].dLevelUb = volt1;
        mTab[seq].prog[stepCnt].dLevelUc = volt1;
      }

      //維持時間データ
      staStep = endStep;
      // The hold step sits right after the rise, at offset 5 of the block.
      endStep++;

      stepCnt = staStep;
      mTab[seq].prog[stepCnt].bFreqRamp = 0;
      mTab[seq].prog[stepCnt].dFreq = freq;
      mTab[seq].prog[stepCnt].bAcvRamp = 0;
      // The hold level equals voltDivide[5] (for example 230 + 23 = 253), so it matches the last
      // rising target.
      mTab[seq].prog[stepCnt].dAcv = volt1 + volt * delta1 / 100;
      mTab[seq].prog[stepCnt].bDcvRamp = 0;
      mTab[seq].prog[stepCnt].dDcv = 0.0;
      // Worked example: at 50 this is 2 - 0.02 = 1.98.
      mTab[seq].prog[stepCnt].dTime = 2.0 - (1.0 / freq); //ちょうど２秒になるように減らしておく
      mTab[seq].prog[stepCnt].nBank = 0;
      mTab[seq].prog[stepCnt].bStatusOut = 0;
      mTab[seq].prog[stepCnt].bTrigOut = 0;
      mTab[seq].prog[stepCnt].bTrigIn  = 0;
      mTab[seq].prog[stepCnt].bOut = 1;
      mTab[seq].prog[stepCnt].bStartPhaseEnable = 0;
      mTab[seq].prog[stepCnt].nStartPhase = 0;
      mTab[seq].prog[stepCnt].bStartPhasePriority = 0;
      mTab[seq].prog[stepCnt].bEndPhaseEnable = 0;
      mTab[seq].prog[stepCnt].nEndPhase = 0;

      //--- DownCurve ---
      cnt   = 4;
      // The fall uses voltDivide[4] down to [0] (for example 248.4 down to 230), which is why cnt
      // starts at 4, so the ramp ends back on the base level.
      staStep = endStep;
      endStep = endStep + 5;
      stepCnt = staStep;
      for(; stepCnt < endStep; stepCnt++) {
        mTab[seq].prog[stepCnt].bFreqRamp = 0;
        mTab[seq].prog[stepCnt].dFreq = freq;

        mTab[seq].prog[stepCnt].bAcvRamp = 1;
        mTab[seq].prog[stepCnt].dAcv = voltDivide[cnt--];

        mTab[seq].prog[stepCnt].bDcvRamp = 0;
        mTab[seq].prog[stepCnt].dDcv = 0.0;
        mTab[seq].prog[stepCnt].dTime = (1.0 / freq) * 0.75;
        mTab[seq].prog[stepCnt].nBank = 0;
        mTab[seq].prog[stepCnt].bStatusOut = 0;
        mTab[seq].prog[stepCnt].bTrigOut = 0;
        mTab[seq].prog[stepCnt].bTrigIn  = 0;
        mTab[seq].prog[stepCnt].bOut = 1;
        mTab[seq].prog[stepCnt].bStartPhaseEnable = 0;
        mTab[seq].prog[stepCnt].nStartPhase = 0;
        mTab[seq].prog[stepCnt].bStartPhasePriority = 0;
        mTab[seq].prog[stepCnt].bEndPhaseEnable = 1;
        mTab[seq].prog[stepCnt].nEndPhase = 270;
      }

      //残り時間のデータ
      staStep = endStep;
      // The final step, at block offset 11, holds the base level with ramping off for time1, and
      // endStep is left pointing at it.
      stepCnt = staStep;
      mTab[seq].prog[stepCnt].bFreqRamp = 0;
      mTab[seq].prog[stepCnt].dFreq = freq;
      mTab[seq].prog[stepCnt].bAcvRamp = 0;
      mTab[seq].prog[stepCnt].dAcv = volt1;
      mTab[seq].prog[stepCnt].bDcvRamp = 0;
      mTab[seq].prog[stepCnt].dDcv = 0.0;
      mTab[seq].prog[stepCnt].dTime = time1;
      mTab[seq].prog[stepCnt].nBank = 0;
      mTab[seq].prog[stepCnt].bStatusOut = 0;
      mTab[seq].prog[stepCnt].bTrigOut = 0;
      mTab[seq].prog[stepCnt].bTrigIn  = 0;
      mTab[seq].prog[stepCnt].bOut = 1;
      mTab[seq].prog[stepCnt].bStartPhaseEnable = 0;
      mTab[seq].prog[stepCnt].nStartPhase = 0;
      mTab[seq].prog[stepCnt].bStartPhasePriority = 0;
      mTab[seq].prog[stepCnt].bEndPhaseEnable = 0;
      mTab[seq].prog[stepCnt].nEndPhase = 0;
      endStep = stepCnt;
    }
    //--------------------------------------------------------------------
  }//class完了
}//namespace完了
