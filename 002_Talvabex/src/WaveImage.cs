/*
 * Draws the test-signal preview for each selected test step as a chain of sine or ripple segments.
 * The owning main form supplies the test conditions, the step selection and the frequencies.
 * DrawTools does the actual drawing. drawRunWave picks one branch by the std value and, for each
 * selected step, turns levels and times into calls on DrawTools. Each call passes a level and a
 * length in cycles (seconds times frequency). DrawTools.lastdPos is passed by ref through every
 * call, so each segment starts where the previous one ended; the whole wave must therefore be
 * drawn in step order within one paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvabex
{
    partial class WaveImage
    {
        /// <summary>
        /// The owning main form, reached through the constructor's cast. It is the source of
        /// TTestCond, aCheckSeq, the nominal frequencies and helpers such as getFirstSeq,
        /// getInterWave and get413PcLevel.
        /// </summary>
        FormMain mm;
        /// <summary>
        /// Drawing helper built for the same form. Its lastdPos field is the running end point
        /// shared by every segment call, and dtmin/dtmax are zeroed at the start of each
        /// drawRunWave.
        /// </summary>
        DrawTools dt;
        System.Globalization.CultureInfo invCulture = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// Used only in the short-interruption branch, where a level from get413PcLevel is divided
        /// by it and scaled to a percentage.
        /// </summary>
        const double sqrt2 = 1.41421356;
        const double sqrt3 = 1.73205081;

        /// <summary>
        /// Harmonic and interharmonic steps of the 4-13 grids, filled by getHarmWave and
        /// FormMain.getInterWave; an entry with a negative order ends each table. The
        /// interharmonic steps run in 0.1 orders up to order 40, as the 400-row detail tables.
        /// </summary>
        public interHa[] harmWave = new interHa[100];
        public interHa[] interWave = new interHa[400];

        /// <summary>
        /// Set once the "value changed" confirmation has been shown for that kind of input, so it
        /// is not shown again until FormMain clears them.
        /// </summary>
        public bool bShowChgDialogAffOutput = false;
        public bool bShowChgDialogSeqTabVal = false;
        public bool bShowChgDialogRepeatAll = false;
        public bool bShowChgDialogGrid = false;
        public bool bShowChgDialogCombo = false;

        /// <summary>
        /// The cast throws InvalidCastException unless the form passed in is a FormMain. Both step
        /// tables are filled with fresh interHa objects so no slot is null; the fill routines then
        /// overwrite fields in place and mark the end of the data with a terminating entry.
        /// </summary>
        public WaveImage(Form fmMain)
        {
            mm = (FormMain)fmMain;
            dt = new DrawTools(fmMain);
            for (int i = 0; i < harmWave.Length; i++)
            {
                harmWave[i] = new interHa();
            }
            for (int i = 0; i < interWave.Length; i++)
            {
                interWave[i] = new interHa();
            }
        }

        /// <summary>
        /// Renders the preview on e.Graphics for the test kind std. Every known std ends in its own
        /// return, and any other value draws nothing after the shared setup. Each branch restarts
        /// lastdPos at zero, draws only steps with aCheckSeq set, and repeats each step's pattern
        /// nRepeat times, so a zero or negative nRepeat leaves that step with at most the lead-in
        /// segment.
        /// </summary>
        public void drawRunWave(PictureBox pic, PaintEventArgs e, int std, int tItem)
        {
            /* 波形表示覧 各試験項目のステップ単位に試験信号を波形表示する */

            Graphics g = e.Graphics;

            int i, j, k;
            bool threePhase = mm.gWiringMethod == FormMain.meth_3P;
            double dTime;

            double dPer = 1;
            double dPer2 = 1;
            double dPer3 = 1;

            //開始位置を先頭に戻しておく
            dt.dtmin.ax = 0;
            dt.dtmin.ay = 0;
            dt.dtmin.bx = 0;
            dt.dtmin.by = 0;
            dt.dtmin.cx = 0;
            dt.dtmin.cy = 0;

            dt.dtmax.ax = 0;
            dt.dtmax.ay = 0;
            dt.dtmax.bx = 0;
            dt.dtmax.by = 0;
            dt.dtmax.cx = 0;
            dt.dtmax.cy = 0;

            //各試験の説明表示中
            foreach (Form fm in Application.OpenForms) if (fm.Name.IndexOf("FormDialog") >= 0) return;

            // チェック情報インデックスを取得する 
            mm.getCheckSeq();
            mm.InitSrqTriggerTable();

            // The picture background comes from the eleventh entry of penWaveUa, so that array
            // needs at least eleven pens.
            pic.BackColor = mm.penWaveUa[10].Color;
            mm.panelMonRepeatAll.BackColor = SystemColors.Control;

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            //各試験ごとにシナリオを描く
            int iWidth = mm.splitWave.Panel1.Width;

            double dPosX = 0;

            #region 瞬時電圧低下

            //瞬時電圧低下 IEC61000-4-11
            if (std == FormMain.IEC61000411)
            {
                // The first nominal frequency entry turns every interval from seconds into cycles
                // for this branch; for example, 0.5 s at 50 Hz gives 25 cycles.
                double dFreq = mm.TTestCond.dNomFreq[0];

                // A zeroed lastdPos means that nothing has been drawn yet in this paint; the
                // near-zero test inside the loop relies on this reset.
                dt.lastdPos.ax = 0;
                dt.lastdPos.ay = 0;

                // Drawing starts at the step from getDrawStartSeq, not at step 0, and runs up to
                // step 9.
                int nSeq = getDrawStartSeq();   //「次」ボタンで複数ステップをジャンプしてきた時に、見送ってきたステップ分の描画もしなくてはならないため。

                for (i = nSeq; i < 10; i++)
                {
                    if (mm.aCheckSeq[i])
                    {
                        if (threePhase && mm.TTestCond.VoltDips[i].pMethod.bLine) { _ = 0; }   //通信ラインにて実施の場合だけ削除する場合は有り

                        // This test is true only for the first step drawn. This branch only sets a
                        // full-level, one-cycle lead-in here, and the option code below overwrites
                        // both values before drawing.
                        if (dt.lastdPos.ax <= 0.00001 && dt.lastdPos.ay <= 0.00001)
                        {
                            dPer = 1;
                            dPosX = 100;
                        }

                        // Each repetition draws a disturbed segment followed by a segment at level
                        // 100, so the repeats appear back to back.
                        for (j = 0; j < mm.TTestCond.VoltDips[i].nRepeat; j++)
                        {
                            int nOption = mm.TTestCond.VoltDips[i].nOption;     //復帰タイプ

                            // dDips is used directly as a number of cycles, while dInterval is in
                            // seconds and is multiplied by the frequency.
                            if (nOption == 0)    //電圧変化
                            {
                                dPosX = mm.TTestCond.VoltDips[i].dLevel;
                                dPer = mm.TTestCond.VoltDips[i].dDips;
                                dPer2 = mm.TTestCond.VoltDips[i].dInterval * dFreq;

                                // When the rest between repetitions is under 3 cycles and shorter
                                // than the dip, the dip segment is drawn at level 100. For
                                // example, dDips 10 with dInterval 0.04 s at 50 Hz gives dPer2 =
                                // 2, so the level becomes 100.
                                if (dPer > dPer2 && dPer2 < 3) { dPosX = 100; }   //状態遷移時の休止区間待期指定が３周期未満の場合は出力を戻しておく ver8.0.0.0

                                dPer3 = dPer;
                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer3, ref dt.lastdPos);
                                dPosX = 100;
                                dPer3 = dPer2;
                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer3, ref dt.lastdPos);
                                continue;
                            }

                            // Same two-segment pattern as option 0, except that the disturbed
                            // level is 0 and the same under-3-cycle rule applies.
                            if (nOption == 1)    //電圧中断
                            {
                                dPosX = 0;
                                dPer = mm.TTestCond.VoltDips[i].dDips;
                                dPer2 = mm.TTestCond.VoltDips[i].dInterval * dFreq;

                                if (dPer > dPer2 && dPer2 < 3) { dPosX = 100; }   //休止区間待期指定が３周期未満の場合は出力を戻しておく

                                dPer3 = dPer;
                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer3, ref dt.lastdPos);
                                dPosX = 100;
                                dPer3 = dPer2;
                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer3, ref dt.lastdPos);
                                continue;
                            }

                            // Option 2 adds the fall, hold and rise times into one cycle count,
                            // and that total decides how the curve is drawn.
                            if (nOption == 2)    //平坦な電圧ディップ
                            {
                                dPer = mm.TTestCond.VoltDips[i].dFall * dFreq;
                                dPer += mm.TTestCond.VoltDips[i].dReduced * dFreq;
                                dPer += mm.TTestCond.VoltDips[i].dRise * dFreq;

                                // Only curves of 30 cycles or more are drawn with ramps; for
                                // example, 0.2 + 0.3 + 0.1 s at 50 Hz gives 30 cycles and takes
                                // this path.
                                if (dPer >= 30)
                                {
                                    double xStart;
                                    double xEnd;
                                    double xDist;

                                    // The fall is split into 10 equal steps of dFall×freq/10
                                    // cycles each, with the level dropping by one tenth of the gap
                                    // per step. With dLevel 40, xDist is −6 and the levels run
                                    // 100, 94, … 46; the hold segment below then supplies 40.
                                    dPer = mm.TTestCond.VoltDips[i].dFall * dFreq / 10;
                                    xStart = 100;
                                    xEnd = mm.TTestCond.VoltDips[i].dLevel;
                                    xDist = (xEnd - xStart) / 10;
                                    dPosX = xStart;
                                    for (k = 0; k < 10; k++)
                                    {
                                        dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                                        dPosX += xDist;
                                    }

                                    // The hold segment runs at dLevel for dReduced×freq cycles.
                                    dPer = mm.TTestCond.VoltDips[i].dReduced * dFreq;
                                    dPosX = mm.TTestCond.VoltDips[i].dLevel;
                                    dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);

                                    // The rise mirrors the fall, starting at dLevel and stepping
                                    // up by a tenth of the gap. With dLevel 40 the levels run 40,
                                    // 46, … 94, and the interval segment then returns to 100.
                                    dPer = mm.TTestCond.VoltDips[i].dRise * dFreq / 10;
                                    xStart = mm.TTestCond.VoltDips[i].dLevel;
                                    xEnd = 100;
                                    xDist = (xEnd - xStart) / 10;
                                    dPosX = xStart;
                                    for (k = 0; k < 10; k++)
                                    {
                                        dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                                        dPosX += xDist;
                                    }
                                }
                                else
                                {
                                    // A total under 30 cycles is drawn as a single segment at
                                    // level 100 for the whole fall+hold+rise time, so no dip shape
                                    // is visible.
                                    dPosX = 100;
                                    dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                                }

                                // After either path, the rest between repetitions is drawn at
                                // level 100.
                                dPer = mm.TTestCond.VoltDips[i].dInterval * dFreq;
                                dPosX = 100;
                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);

                                continue;
                            }
                        }
                    }
                }

                return;
            }

            #endregion

            #region 短時間停電

            //短時間停電 IEC61000-4-11
            if (std == FormMain.IEC61000413)
            {
                // The option of step 0 alone decides which of the two drawing modes this branch
                // uses. The frequency comes from the second nominal frequency entry.
                j = mm.TTestCond.FlatCurve[0].nOption;
                double dFreq = mm.TTestCond.dNomFreq[1];

                dt.lastdPos.ax = 0;
                dt.lastdPos.ay = 0;

                // Setting i to 0 here is what makes the table-driven mode below use step 0,
                // because that mode skips the step loop.
                i = 0;
                if (j == 0 || j == 1)
                {
                    int nSeq = getDrawStartSeq();   //「次」ボタンで複数ステップをジャンプしてきた時に、見送ってきたステップ分の描画もしなくてはならないため。

                    for (i = nSeq; i < 10; i++)
                    {
                        if (mm.aCheckSeq[i])
                        {
                            j = mm.TTestCond.FlatCurve[i].nOption;

                            if (dt.lastdPos.ax <= 0.00001 && dt.lastdPos.ay <= 0.00001)
                            {
                                // Only the first selected step, as reported by getFirstSeq, gets
                                // the one-cycle lead-in at level 100. When drawing starts at a
                                // later step, getFirstPos seeds lastdPos instead, so the wave
                                // continues from a computed start point.
                                if (i == mm.getFirstSeq())
                                {
                                    dPer = 1;
                                    dPosX = 100;
                                    dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                                }
                                else
                                {
                                    dt.getFirstPos(pic, i, ref dt.lastdPos);
                                }
                            }

                            for (j = 0; j < mm.TTestCond.FlatCurve[i].nRepeat; j++)
                            {
                                // The step's own option is checked again here, so a step whose
                                // option is neither 0 nor 1 draws nothing in this mode. The level
                                // is get413PcLevel(i)/√2×100; for example, a return of 0.70710678
                                // gives 50.
                                if (mm.TTestCond.FlatCurve[i].nOption == 0)
                                {
                                    dPer = mm.TTestCond.FlatCurve[i].dDuration * dFreq;
                                    dPosX = mm.get413PcLevel(i) / sqrt2 * 100;
                                    dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                                    dPer = mm.TTestCond.FlatCurve[i].dInterval * dFreq;
                                    dPosX = 100;
                                    dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                                }

                                // Option 1 draws the duration at 100 plus the second overswing
                                // level of the step. For example, an overswing of 10 is drawn at
                                // 110.
                                if (mm.TTestCond.FlatCurve[i].nOption == 1)
                                {
                                    dPer = mm.TTestCond.FlatCurve[i].dDuration * dFreq;
                                    dPosX = 100 + mm.TTestCond.OverSwing[i].dLevel[1];
                                    dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                                    dPer = mm.TTestCond.FlatCurve[i].dInterval * dFreq;
                                    dPosX = 100;
                                    dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                                }
                            }
                        }
                    }
                    return;
                }

                // Table-driven mode draws only when step 0 is selected; otherwise the branch
                // returns with nothing drawn.
                if (mm.aCheckSeq[i])
                {
                    double dDelta = 0;
                    double dTime2 = 0;
                    if (dt.lastdPos.ax <= 0.00001 && dt.lastdPos.ay <= 0.00001)
                    {
                        dPer = 1;
                        dPosX = 100;
                        dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                    }

                    // i stays 0 for every segment below, so all of them are drawn with step 0's
                    // settings.
                    i = 0;
                    switch (j)
                    {
                        case 2:     // Ut/f/t 任意半波
                        case 6:     // Ut/f/dt 任意半波
                        case 7:     //opt = 7 Ut/f/t._任意半波_次以降
                            // getInterWave refills interWave from the current conditions. The loop
                            // has no bound of its own and stops only at an entry meeting the break
                            // test; without one it would run past the 400 slots and throw
                            // IndexOutOfRangeException.
                            mm.getInterWave();
                            for (k = 0; ; k++)
                            {
                                // The walk ends at the first entry whose order is below 0.3 or
                                // whose time is negative.
                                if (interWave[k].dOdr < 0.3 || interWave[k].dTime < 0) { break; }
                                _ = interWave[k].dOdr;
                                dDelta = interWave[k].dPer;
                                dTime = interWave[k].dTime;
                                dTime2 = dTime * dFreq;
                                // Each entry is drawn at 100 plus half its dPer for dTime×freq
                                // cycles. For example, a dPer of 10 is drawn at 105.
                                dPosX = 100 + dDelta / 2;
                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dTime2, ref dt.lastdPos);          //段状波形

                                // Only option 6 adds a second segment of dIntv×freq cycles after
                                // each entry, and it keeps the same raised level rather than
                                // returning to 100.
                                if (j == 6)
                                {
                                    //build13 構造変更(12/09/15) 変動幅表示
                                    dTime = interWave[k].dIntv;
                                    dTime2 = dTime * dFreq;
                                    dPosX = 100 + dDelta / 2;
                                    dt.drawRunWaveSin(pic, e, std, i, dPosX, dTime2, ref dt.lastdPos);      //段状波形
                                }
                            }
                            break;

                        case 3:     // Ut/f/uu 周波数歪み
                        case 4:     // Ut/f/uu 打ち切り低下正
                        case 5:     // Ut/f/uu 打ち切り低下負

                            // getHarmWave refills harmWave. As above, the walk relies on a
                            // terminating negative order entry within the 100 slots.
                            getHarmWave();
                            for (k = 0; ; k++)
                            {
                                // Reaching the terminator returns from drawRunWave directly, not
                                // just from the loop.
                                if (harmWave[k].dOdr < 0) { return; }
                                _ = harmWave[k].dOdr;
                                dDelta = harmWave[k].dPer;
                                dTime = harmWave[k].dTime;
                                dTime2 = dTime * dFreq;
                                dPosX = 100 + dDelta / 2;
                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dTime2, ref dt.lastdPos);          //段状波形

                                // Each harmonic entry is followed by its interval at level 100, so
                                // the steps appear separated by rests, unlike options 2 and 7.
                                dTime = harmWave[k].dIntv;
                                dTime2 = dTime * dFreq;
                                dPosX = 100;
                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dTime2, ref dt.lastdPos);
                            }
                    }
                }
                return;
            }

            #endregion

            #region 2007/3/8 電圧変動

            //2007/2/27
            //電圧変動
            if (std == FormMain.IEC61000414)
            {
                // The third nominal frequency entry is used for this branch.
                double dFreq = mm.TTestCond.dNomFreq[2];

                dt.lastdPos.ax = 0;
                dt.lastdPos.ay = 0;

                int nSeq = getDrawStartSeq();   //「次」ボタンで複数ステップをジャンプしてきた時に、見送ってきたステップ分の描画もしなくてはならないため。
                for (i = nSeq; i < 10; i++)
                {
                    if (mm.aCheckSeq[i])
                    {
                        if (dt.lastdPos.ax <= 0.00001 && dt.lastdPos.ay <= 0.00001)
                        {
                            dPer = 1;
                            dPosX = 100;
                            dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                        }

                        double nomVolt = mm.TTestCond.dNomVolt[2];     //定格電圧

                        // The length of each changed-level segment is 2 s plus 10 cycles expressed
                        // in seconds. At 50 Hz this gives 2.2 s, which dPer turns into 110 cycles.
                        double duration = 2 + 10 / dFreq;      //変動中心部と変動後の配置時間が２秒にならないとき、変動部分が２秒を切っても表が２秒にならないので、周期指定時間を足す

                        for (j = 0; j < mm.TTestCond.VoltFluct[i].nRepeat; j++)
                        {
                            // Option 0 draws three pairs. Each pair is a changed level held for
                            // the duration above, then the base level for the rest of that
                            // repetition period.
                            if (mm.TTestCond.VoltFluct[i].nOption == 0)    //変化率
                            {
                                double dRepetition1 = mm.TTestCond.VoltFluct[i].dRepetition1;     //回数１
                                double dRepetition2 = mm.TTestCond.VoltFluct[i].dRepetition2;
                                double dRepetition3 = mm.TTestCond.VoltFluct[i].dRepetition3;

                                // A delta percentage becomes a factor; for example, dDelta1 10
                                // gives 1.1, and with dUtPer 100 the first segment is drawn at
                                // 110.
                                double delta1 = (mm.TTestCond.VoltFluct[i].dDelta1 + 100) / 100.0;
                                double delta2 = (mm.TTestCond.VoltFluct[i].dDelta2 + 100) / 100.0;
                                double delta3 = (mm.TTestCond.VoltFluct[i].dDelta3 + 100) / 100.0;

                                double level = 100 * mm.TTestCond.VoltFluct[i].dUtPer / 100.0;

                                dPer = duration * dFreq;
                                dPosX = level * delta1;

                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);

                                // Only the part of the period left after the changed segment is
                                // drawn at the base level. For example, dRepetition1 5 s at 50 Hz
                                // gives (5 − 2.2) × 50 = 140 cycles.
                                dPer = (dRepetition1 - duration) * dFreq;
                                dPosX = level;

                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);

                                dPer = duration * dFreq;
                                dPosX = level * delta2;

                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);

                                dPer = (dRepetition2 - duration) * dFreq;
                                dPosX = level;

                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);

                                dPer = duration * dFreq;
                                dPosX = level * delta3;

                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);

                                dPer = (dRepetition3 - duration) * dFreq;
                                dPosX = level;

                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                            }
                            else    //時間間隔
                            {
                                // Every option other than 0 draws two plain segments, each with
                                // its own time and level, with no return to 100 between them.
                                dPer = mm.TTestCond.VoltFluct[i].dInterval1 * dFreq;
                                dPosX = mm.TTestCond.VoltFluct[i].dUtPerIntvl1;

                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);

                                dPer = mm.TTestCond.VoltFluct[i].dInterval2 * dFreq;
                                dPosX = mm.TTestCond.VoltFluct[i].dUtPerIntvl2;

                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                            }
                        }
                    }
                }
                return;
            }

            #endregion

            #region 2007/3/8 リップル

            //2007/3/29
            //リップル
            if (std == FormMain.IEC61000417)
            {
                // The fourth nominal frequency entry is used for this branch.
                double dFreq = mm.TTestCond.dNomFreq[3];

                dt.lastdPos.ax = 0;
                dt.lastdPos.ay = 0;

                int nSeq = getDrawStartSeq();   //「次」ボタンで複数ステップをジャンプしてきた時に、見送ってきたステップ分の描画もしなくてはならないため。
                for (i = nSeq; i < 10; i++)
                {
                    if (mm.aCheckSeq[i])
                    {
                        if (dt.lastdPos.ax <= 0.00001 && dt.lastdPos.ay <= 0.00001)
                        {
                            // Unlike the sine branches, the first drawn step always gets its start
                            // point from getFirstPos, with no lead-in segment.
                            dt.getFirstPos(pic, i, ref dt.lastdPos);
                        }

                        for (j = 0; j < mm.TTestCond.Ripple[i].nRepeat; j++)
                        {
                            dPer = mm.TTestCond.Ripple[i].dDuration * dFreq;
                            dPosX = mm.TTestCond.Ripple[i].dLevel;

                            // Ripple segments go through drawRunWaveRipple; the duration uses the
                            // step's dLevel and the interval uses level 0.
                            dt.drawRunWaveRipple(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);

                            dPer = mm.TTestCond.Ripple[i].dInterval * dFreq;
                            dPosX = 0;

                            dt.drawRunWaveRipple(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                        }
                    }
                }
                return;
            }


            #endregion

            #region 2007/6/28 不平衡

            //不平衡試験
            if (std == FormMain.IEC61000427)
            {
                // The fifth nominal frequency entry is used for this branch.
                double dFreq = mm.TTestCond.dNomFreq[4];

                dt.lastdPos.ax = 0;
                dt.lastdPos.ay = 0;

                int nSeq = getDrawStartSeq();   //「次」ボタンで複数ステップをジャンプしてきた時に、見送ってきたステップ分の描画もしなくてはならないため。
                for (i = nSeq; i < 10; i++)
                {
                    if (mm.aCheckSeq[i])
                    {
                        if (dt.lastdPos.ax <= 0.00001 && dt.lastdPos.ay <= 0.00001)
                        {
                            dPer = 1;
                            dPosX = 100;
                            dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                        }

                        for (j = 0; j < mm.TTestCond.Unbalance[i].nRepeat; j++)
                        {
                            dPer = mm.TTestCond.Unbalance[i].dDuration * dFreq;
                            dPosX = mm.TTestCond.Unbalance[i].dUa;
                            // Two cycles are added to each segment, so a step with zero duration
                            // still draws two cycles.
                            dPer += 2;       // ラインを示すアニメが見えやすくするように期間を延長
                            dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);

                            dPer = mm.TTestCond.Unbalance[i].dInterval * dFreq;
                            dPosX = 100;
                            dPer += 2;       // ラインを示すアニメが見えやすくするように期間を延長
                            dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                        }
                    }
                }
                return;
            }

            #endregion

            #region 2007/9/25 周波数変動 

            //2007/9/25 周波数変動
            if (std == FormMain.IEC61000428)
            {
                //掃引周波数の1=>2の最初の周波数を元に波形描画時の表示サイクル数の分母に使用する
                int iFirst = mm.getFirstSeq();
                if (iFirst < 0) { iFirst = 0; }
                // The frequency comes from dFreq1 of the first selected step rather than from a
                // nominal value, and it converts the times of every step.
                double dFreq = mm.TTestCond.FreqVari[iFirst].dFreq1;     //周波数

                dt.lastdPos.ax = 0;
                dt.lastdPos.ay = 0;

                int nSeq = getDrawStartSeq();   //「次」ボタンで複数ステップをジャンプしてきた時に、見送ってきたステップ分の描画もしなくてはならないため。
                for (i = nSeq; i < 10; i++)
                {
                    if (mm.aCheckSeq[i])
                    {
                        if (dt.lastdPos.ax <= 0.00001 && dt.lastdPos.ay <= 0.00001)
                        {
                            // As in the short-interruption branch, only the first selected step
                            // gets the lead-in, and later starting steps use getFirstPos.
                            if (i == iFirst)
                            {
                                dPer = 1;
                                dPosX = 100;
                                dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                            }
                            else
                            {
                                dt.getFirstPos(pic, i, ref dt.lastdPos);
                            }
                        }

                        for (j = 0; j < mm.TTestCond.FreqVari[i].nRepeat; j++)
                        {
                            // One repetition is a single segment at level 100 covering all five
                            // time parts. For example, 1 + 0.5 + 2 + 0.5 + 1 s at 50 Hz gives 250
                            // cycles.
                            dPer = mm.TTestCond.FreqVari[i].dF1Time * dFreq;
                            dPer += mm.TTestCond.FreqVari[i].dTp1 * dFreq;
                            dPer += mm.TTestCond.FreqVari[i].dDuration * dFreq;

                            dPer += mm.TTestCond.FreqVari[i].dTp2 * dFreq;
                            dPer += mm.TTestCond.FreqVari[i].dF2Time * dFreq;

                            dPosX = 100;

                            dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                        }
                    }
                }
                return;
            }

            #endregion

            #region 直流電圧低下

            //直流電圧低下 IEC61000-4-29
            if (std == FormMain.IEC61000429)
            {
                // This branch sends whole DcVoltDips records to drawWave429, and nOption selects
                // the phase to draw rather than a test option.
                int nOption = 0;

                dt.lastdPos.ax = 0;
                dt.lastdPos.ay = 0;

                int nSeq = getDrawStartSeq();   //「次」ボタンで複数ステップをジャンプしてきた時に、見送ってきたステップ分の描画もしなくてはならないため。

                //前半の最大電圧低下時間を求めて描画周期に使用
                double dTime2 = 0;
                // The largest dUT is taken over all selected steps from step 0, not from nSeq, so
                // the timing value passed to drawWave429 stays the same whichever step drawing
                // starts at.
                for (i = 0; i < 10; i++)
                {
                    if (mm.aCheckSeq[i])
                    {
                        if (dTime2 < mm.TTestCond.DcVoltDips[i].dUT) { dTime2 = mm.TTestCond.DcVoltDips[i].dUT; }
                    }
                }

                for (i = nSeq; i < 10; i++)
                {
                    if (mm.aCheckSeq[i])
                    {
                        if (dt.lastdPos.ax <= 0.00001 && dt.lastdPos.ay <= 0.00001)
                        {
                            // The first drawn step begins with phase 0 to set up the start
                            // position.
                            nOption = 0;
                            dt.drawWave429(pic, e, mm.TTestCond.DcVoltDips[i], i, dTime2, nOption, ref dt.lastdPos);
                        }


                        for (j = 0; j < mm.TTestCond.DcVoltDips[i].nRepeat; j++)
                        {
                            int nOpt = mm.TTestCond.DcVoltDips[i].nOption;

                            // Options 0 and 1 draw phases 2 and 4, option 2 draws phases 1 to 4,
                            // and any other option draws nothing for that repetition.
                            switch (nOpt)
                            {
                                case 0:     //電圧遮断
                                    nOption = 2;
                                    dt.drawWave429(pic, e, mm.TTestCond.DcVoltDips[i], i, dTime2, nOption, ref dt.lastdPos);
                                    nOption = 4;
                                    dt.drawWave429(pic, e, mm.TTestCond.DcVoltDips[i], i, dTime2, nOption, ref dt.lastdPos);
                                    continue;

                                case 1:     //短時間電圧低下
                                    nOption = 2;
                                    dt.drawWave429(pic, e, mm.TTestCond.DcVoltDips[i], i, dTime2, nOption, ref dt.lastdPos);
                                    nOption = 4;
                                    dt.drawWave429(pic, e, mm.TTestCond.DcVoltDips[i], i, dTime2, nOption, ref dt.lastdPos);
                                    continue;

                                case 2:     //充電
                                    nOption = 1;
                                    dt.drawWave429(pic, e, mm.TTestCond.DcVoltDips[i], i, dTime2, nOption, ref dt.lastdPos);
                                    nOption = 2;
                                    dt.drawWave429(pic, e, mm.TTestCond.DcVoltDips[i], i, dTime2, nOption, ref dt.lastdPos);
                                    nOption = 3;
                                    dt.drawWave429(pic, e, mm.TTestCond.DcVoltDips[i], i, dTime2, nOption, ref dt.lastdPos);
                                    nOption = 4;
                                    dt.drawWave429(pic, e, mm.TTestCond.DcVoltDips[i], i, dTime2, nOption, ref dt.lastdPos);
                                    continue;
                            }
                        }
                    }
                }
                return;
            }

            #endregion

            #region  IEC61000-4-11 第２版改訂

            //瞬時電圧低下 IEC61000-4-11
            if (std == FormMain.IEC61000434)
            {
                // The eighth nominal frequency entry is used for this branch.
                double dFreq = mm.TTestCond.dNomFreq[7];

                dt.lastdPos.ax = 0;
                dt.lastdPos.ay = 0;

                //試験選択で最大の電圧ディップ時間を求める。周期描画するのに必要
                double dTimeMax = 0;
                for (i = 0; i < 10; i++)
                {
                    if (mm.aCheckSeq[i] && dTimeMax < mm.TTestCond.VoltDips16A[i].dUT) { dTimeMax = mm.TTestCond.VoltDips16A[i].dUT; }
                }

                int nSeq = getDrawStartSeq();   //「次」ボタンで複数ステップをジャンプしてきた時に、見送ってきたステップ分の描画もしなくてはならないため。

                for (i = nSeq; i < 10; i++)
                {
                    if (mm.aCheckSeq[i])
                    {
                        if (threePhase && mm.TTestCond.VoltDips16A[i].pMethod.bLine) { _ = 0; }   //通信ラインにて実施の場合だけ削除する場合は有り

                        // Here the lead-in at level 100 for one cycle is actually drawn, unlike
                        // the first branch.
                        if (dt.lastdPos.ax <= 0.00001 && dt.lastdPos.ay <= 0.00001)
                        {
                            dPer = 1;
                            dPosX = 100;
                            dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                        }

                        for (j = 0; j < mm.TTestCond.VoltDips16A[i].nRepeat; j++)
                        {
                            // dDips is again used as a cycle count, but unlike the first branch
                            // there is no under-3-cycle rule, so the dip level is always drawn as
                            // set.
                            switch (mm.TTestCond.VoltDips16A[i].nOption)
                            {
                                case 0:    //電圧変化 
                                    dPosX = mm.TTestCond.VoltDips16A[i].dLevel;
                                    dPer = mm.TTestCond.VoltDips16A[i].dDips;
                                    dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                                    dPosX = 100;
                                    dPer = mm.TTestCond.VoltDips16A[i].dInterval * dFreq;
                                    dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                                    continue;

                                case 1:    //電圧中断 
                                    dPosX = 0;
                                    dPer = mm.TTestCond.VoltDips16A[i].dDips;
                                    dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                                    dPosX = 100;
                                    dPer = mm.TTestCond.VoltDips16A[i].dInterval * dFreq;
                                    dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                                    continue;

                                // The ramps are always drawn here, with no 30-cycle threshold.
                                // They use the same ten-step fall and rise as the first branch;
                                // for example, dLevel 0 gives steps of 10 from 100 down to 10 and
                                // back up.
                                case 2:    //平坦な電圧ディップ                   
                                    double xStart;
                                    double xEnd;
                                    double xDist;

                                    //降下カーブ
                                    dPer = mm.TTestCond.VoltDips16A[i].dFall * dFreq / 10;
                                    xStart = 100;
                                    xEnd = mm.TTestCond.VoltDips16A[i].dLevel;
                                    xDist = (xEnd - xStart) / 10;
                                    dPosX = xStart;
                                    for (k = 0; k < 10; k++)
                                    {
                                        dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                                        dPosX += xDist;
                                    }

                                    //保持
                                    dPer = mm.TTestCond.VoltDips16A[i].dReduced * dFreq;
                                    dPosX = mm.TTestCond.VoltDips16A[i].dLevel;
                                    dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);

                                    //立ち上がりカーブ
                                    dPer = mm.TTestCond.VoltDips16A[i].dRise * dFreq / 10;
                                    xStart = mm.TTestCond.VoltDips16A[i].dLevel;
                                    xEnd = 100;
                                    xDist = (xEnd - xStart) / 10;
                                    dPosX = xStart;
                                    for (k = 0; k < 10; k++)
                                    {
                                        dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                                        dPosX += xDist;
                                    }
                                    dPer = mm.TTestCond.VoltDips16A[i].dInterval * dFreq;
                                    dPosX = 100;
                                    dt.drawRunWaveSin(pic, e, std, i, dPosX, dPer, ref dt.lastdPos);
                                    continue;
                            }
                        }
                    }
                }
                // After the last step the wave ends at lastdPos; the next paint resets it and
                // redraws from getDrawStartSeq.
                return;
            }
            #endregion

        } //'波形実行中の描画
    }
}
