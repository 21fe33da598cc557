/*
 * Draws preview waveforms of an AC test voltage on a PictureBox during its Paint event, one call
 * per segment, from sine tables of 1024 samples per cycle. drawWaveVoltVari draws one part of a
 * voltage-dip sequence (fall, reduced level, rise or interval), changing each phase's gain sample
 * by sample. drawWaveInterHarm draws a fundamental with an added harmonic or sub-harmonic
 * component. Both advance x by a fixed pitch per sample, collect the largest and smallest y inside
 * each 0.3-pixel span, hand them to drawLineMinMax, and finally flush the undrawn stretch with
 * dDrawLine. The ref dpos argument carries each phase's end point and drawn sample index from one
 * call to the next, so calls must come in drawing order, and drawWaveInterHarm draws nothing until
 * that position is non-zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvabex
{
    /// <summary>
    /// 描画関数クラス
    /// </summary>
    public partial class DrawTools
    {
        /// <summary>
        /// 電圧変動波形表示
        /// </summary>
        /// <param name="pic">pictureBox作業エリア</param>
        /// <param name="pe">Paintイベント</param>
        /// <param name="std">工程</param>
        /// <param name="seq">シーケンス番号</param>
        /// <param name="acVoltMax">最大系統電圧</param>
        /// <param name="act">電圧変動パターン</param>
        /// <param name="stPos">位置データ構造体</param>
        /// <param name="stOfs">波形描画位置構造体</param>
        public void drawWaveVoltVari(PictureBox pic, PaintEventArgs pe, int std, int seq, double acVoltMax, string act, ref dpos stPos, ref nstpos stOfs)
        {
            // Works in sample space of 1024 samples per cycle. part selects the dip segment, dKeep
            // is that segment's length in cycles, and the u/v/w locals hold each phase's table
            // span, end x, gain and per-sample gain step.
            double width, height, x, zx, zy;
            int part;
            double dFreq;
            PMeth pMeth;
            double dLevel;
            double dCycle;
            double dKeep;
            bool bTrg;
            double dUT;

            Graphics g;
            Pen b, bUb, bUc;
            bool threePhase;
            bool gRippleLine;
            bool gRippleUTb;
            bool gRippleVTc;
            bool gRippleWTa;
            Int32 j, k;
            double tmp, p, d;

            Double[] dWave;
            Double[] dWork;
            Double[] dWaveU;
            Double[] dWaveV;
            Double[] dWaveW;

            double refGain, refActGain;
            double maxlevel;
            Int32 uIdx, vIdx, wIdx;
            double dRatio, xPit, uy;
            dpos dst, ddt, dwt, dct;
            double ch;

            Int32 uOfs, vOfs, wOfs;
            Int32 uPos, vPos, wPos;
            double uEnd, vEnd, wEnd;
            int pct;
            double uPit, vPit, wPit;
            double dMax, d1, dMin;
            double maxLen, dUtLen;
            double dPer;
            double uGain, vGain, wGain;
            double uStep, vStep, wStep;
            double c_hz2, c_hz3, c_hz4, hh;
            int hzt;

            width = pic.ClientSize.Width;
            height = pic.ClientSize.Height;

            posxy zoWave = getWaveZero(pic);
            zx = zoWave.x;
            zy = zoWave.y;

            // 右端X座標
            x = width - 10.0;

            // 変動区間
            part = 0;
            // Each later match overrides an earlier one, so an act containing both "fall" and
            // "inter" gives part 3. An act matching none of the four words stays at part 0.
            if (act.IndexOf("fall") >= 0)
                part = 0;
            if (act.IndexOf("reduc") >= 0)
                part = 1;
            if (act.IndexOf("rise") >= 0)
                part = 2;
            if (act.IndexOf("inter") >= 0)
                part = 3;

            dFreq = mm.TTestCond.dNomFreq[std];
            pMeth = mm.TTestCond.VoltDips[seq].pMethod;
            dLevel = mm.TTestCond.VoltDips[seq].dLevel;
            // dCycle is the fall plus rise time in cycles; e.g. 0.02 s + 0.02 s at 50 Hz gives 2
            // cycles.
            dCycle = (mm.TTestCond.VoltDips[seq].dFall + mm.TTestCond.VoltDips[seq].dRise) * dFreq;
            // When the transition is shorter than 6 cycles and the preview ratio is above 5, the
            // level is forced to 100 %, which flattens the dip into a full-amplitude trace; the
            // same test later zeroes dPer.
            if (dCycle < 6.0 && mm.gPreViewRatio > 5)
                dLevel = 100.0;

            dKeep = 1.0;
            bTrg = false;
            dUT = 100.0;

            // Only std 0 (VoltDips) and std 7 (VoltDips16A) have dip data, and any other std
            // returns without drawing. Durations are multiplied by dFreq, so dKeep is the selected
            // part's length in cycles.
            switch (std)
            {
                case 0:
                    if (part == 0)
                        dKeep = mm.TTestCond.VoltDips[seq].dFall * dFreq;
                    if (part == 1)
                        dKeep = mm.TTestCond.VoltDips[seq].dReduced * dFreq;
                    if (part == 2)
                        dKeep = mm.TTestCond.VoltDips[seq].dRise * dFreq;
                    if (part == 3)
                        dKeep = mm.TTestCond.VoltDips[seq].dInterval * dFreq;

                    // bTrg is indexed by part, so each of the four parts carries its own trigger
                    // flag.
                    bTrg = mm.TTestCond.VoltDips[seq].bTrg[part];
                    dUT = mm.TTestCond.VoltDips[seq].dUT;            // 正規化電圧
                    break;

                case 7:
                    // Re-reads method, level and cycle count from the 16A table, replacing the
                    // VoltDips values read above, and applies the short-transition override again.
                    pMeth = mm.TTestCond.VoltDips16A[seq].pMethod;
                    dLevel = mm.TTestCond.VoltDips16A[seq].dLevel;      // ディップ率
                    dCycle = (mm.TTestCond.VoltDips16A[seq].dFall + mm.TTestCond.VoltDips16A[seq].dRise) * dFreq;
                    if (dCycle < 6.0 && mm.gPreViewRatio > 5)
                        dLevel = 100.0;
                    if (part == 0)
                        dKeep = mm.TTestCond.VoltDips16A[seq].dFall * dFreq;
                    if (part == 1)
                        dKeep = mm.TTestCond.VoltDips16A[seq].dReduced * dFreq;
                    if (part == 2)
                        dKeep = mm.TTestCond.VoltDips16A[seq].dRise * dFreq;
                    if (part == 3)
                        dKeep = mm.TTestCond.VoltDips16A[seq].dInterval * dFreq;

                    bTrg = mm.TTestCond.VoltDips16A[seq].bTrg[part];
                    dUT = mm.TTestCond.VoltDips16A[seq].dUT;            // 正規化電圧
                    break;

                default:
                    return;
            }
            // 継続周期が短すぎる場合は描画対象外とする
            if ((int)(dKeep * 1000) < 1)
                return;

            // グラフィック
            g = pe.Graphics;

            // The colour and width actually used come from the per-sequence pens in mm indexed by
            // seq, which replace the Pen objects created on the same lines.
            b = new Pen(Color.Navy, 2);
            b = mm.penWaveUa[seq];
            bUb = new Pen(Color.Navy, 2);
            bUb = mm.penWaveUb[seq];
            bUc = new Pen(Color.Navy, 2);
            bUc = mm.penWaveUc[seq];

            // 結線
            threePhase = (mm.gWiringMethod == meth_3P);

            // リップルの有無
            gRippleUTb = false;
            gRippleVTc = false;
            gRippleWTa = false;

            // dWave holds 6 cycles (6144 samples) so that the phase-shifted reads below stay
            // inside it. dWork receives the gain-scaled samples that are actually plotted.
            dWave = new double[2 * 3 * 1024];         // 計算済み波形
            dWork = new double[2 * 3 * 1024];         // 描画用波形
            // Each line-voltage table holds 5120 samples; with V reads starting 682 ahead, the
            // largest index read is 682 + 5120 = 5802, below 6144.
            dWaveU = new double[5 * 1024];            // U-V線間
            dWaveV = new double[5 * 1024];            // V-W線間
            dWaveW = new double[5 * 1024];            // W-U線間

            // Ripple is only applied per line on three-phase wiring. Other wiring always ripples
            // the U phase alone.
            gRippleLine = threePhase && pMeth.bLine;
            // Three-phase wiring takes the line flags (Uab, Ubc, Uca) when bLine is set and the
            // phase flags (Ua, Ub, Uc) otherwise. Together the three g flags decide which traces
            // get the dip gain.
            if (threePhase)
            {
                if (pMeth.bLine)
                {
                    // リップルのタイプ
                    gRippleUTb = pMeth.bUab;
                    gRippleVTc = pMeth.bUbc;
                    gRippleWTa = pMeth.bUca;
                }
                else
                {
                    // リップルのタイプ
                    gRippleUTb = pMeth.bUa;
                    gRippleVTc = pMeth.bUb;
                    gRippleWTa = pMeth.bUc;
                }
            }
            else
            {
                gRippleUTb = true;
            }

            // 硬直電圧で正規化
            refGain = getRefGain(pic);

            // 入力波形(100%時)
            refActGain = refGain;
            maxlevel = 100.0;
            // maxlevel is set by thresholds on acVoltMax: over 240 → 500, over 120 → 200, over 60
            // → 100, over 24 → 50, over 12 → 20, otherwise 10. For example, acVoltMax 230 selects
            // 200.
            if (acVoltMax > 240.0)
                maxlevel = 500.0;       // レンジ 500 [V]
            else if (acVoltMax > 120.0)
                maxlevel = 200.0;       // レンジ 200 [V]
            else if (acVoltMax > 60.0)
                maxlevel = 100.0;       // レンジ 100 [V]
            else if (acVoltMax > 24.0)
                maxlevel = 50.0;        // レンジ  50 [V]
            else if (acVoltMax > 12.0)
                maxlevel = 20.0;        // レンジ  20 [V]
            else
                maxlevel = 10.0;        // レンジ  10 [V]
            // The amplitude is the reference gain scaled by the normalised voltage over the range.
            // For example, dUT 230 on the 200 range multiplies refGain by 1.15, and dUT 100 on the
            // same range halves it.
            refActGain *= dUT / maxlevel;

            // 基本波形
            for (j = 0; j < dWave.Length; j++)
            {
                // Sample j sits at j × 360/1024 degrees, so the table repeats exactly every 1024
                // samples.
                tmp = j * 360.0 / 1024.0;
                p = tmp * Math.PI / 180.0;
                d = Math.Sin(p);
                dWave[j] = d * refActGain;
            }

            mm.getSeqEndProgress(seq);

            // 線間電圧波形
            uIdx = 0;
            // The offsets 682 and 341 place V and W at about 240° and 120° (682 × 360/1024 ≈
            // 239.8°). The indices are incremented before use, so line sample j reads phase
            // samples j + 1, j + 683 and j + 342.
            vIdx = 682;
            wIdx = 341;
            for (j = 0; j < dWaveU.Length; j++)
            {
                uIdx++;
                vIdx++;
                wIdx++;
                // Each line voltage is the difference of two phases 120° apart, so its peak is √3
                // times the phase amplitude.
                dWaveU[j] = dWave[uIdx] - dWave[vIdx];
                dWaveV[j] = dWave[vIdx] - dWave[wIdx];
                dWaveW[j] = dWave[wIdx] - dWave[uIdx];
            }

            // X座標(定格周波数)
            dRatio = Math.Pow(2.0, (double)mm.gPreViewRatio) / 2.0;
            xPit = getxPit(dFreq, dRatio);

            // Y座標
            uy = zy;

            dst = new dpos();
            ddt = new dpos();
            dct = new dpos();
            dwt = new dpos();

            // 波形位置初期値
            if (stPos.ax == 0 && stPos.ay == 0)
            {
                dst.ax = zx;
                dst.bx = zx;
                dst.cx = zx;

                dst.ay = zy;
                dst.by = dWave[682] + uy;
                dst.cy = dWave[341] + uy;

                dst.na = 0;
                dst.nb = 682;
                dst.nc = 341;
            }
            else
            {
                dst.ax = stPos.ax;
                dst.bx = stPos.bx;
                dst.cx = stPos.cx;

                dst.ay = stPos.ay;
                dst.by = stPos.by;
                dst.cy = stPos.cy;

                dst.na = stPos.na;
                dst.nb = stPos.nb;
                dst.nc = stPos.nc;
            }

            // ddt is the running sample point. dwt and dct hold the points with the largest and
            // smallest y seen since the last drawn point, and they start on the zero line.
            ddt.ax = dst.ax; ddt.bx = dst.bx; ddt.cx = dst.cx;
            ddt.ay = dst.ay; ddt.by = dst.by; ddt.cy = dst.cy;
            ddt.na = dst.na; ddt.nb = dst.nb; ddt.nc = dst.nc;

            dwt.ax = dst.ax; dwt.bx = dst.bx; dwt.cx = dst.cx;
            dwt.ay = zy; dwt.by = zy; dwt.cy = zy;

            dct.ax = dst.ax; dct.bx = dst.bx; dct.cx = dst.cx;
            dct.ay = zy; dct.by = zy; dct.cy = zy;

            // Taking the carried sample index modulo 1024 keeps the phase where the previous
            // segment ended, and adding 1024 reads from the table's second cycle. For example,
            // stOfs.ax 1500 gives uOfs 1500 and, after the later += 1024, uPos 3548. The largest
            // index ever read is 2047 + 2048 − 1 = 4094, inside the 5120-sample tables.
            stOfs.ax %= 1024;
            stOfs.bx %= 1024;
            stOfs.cx %= 1024;

            uOfs = stOfs.ax + 1024; vOfs = stOfs.bx + 1024; wOfs = stOfs.cx + 1024;
            uPos = uOfs + 1024; vPos = vOfs + 1024; wPos = wOfs + 1024;
            // Each phase ends dKeep × 1024 samples of pitch past its start x; e.g. dKeep 2 with
            // xPit 0.25 ends 512 pixels to the right. All three phases use the same pitch.
            uEnd = xPit * 1024.0 * dKeep + dst.ax;
            vEnd = xPit * 1024.0 * dKeep + dst.bx;
            wEnd = xPit * 1024.0 * dKeep + dst.cx;

            // pct is the number of outer passes: dKeep is rounded up and one is added, e.g. dKeep
            // 2.5 gives 4. The end-x test normally stops drawing before the passes run out.
            pct = (int)(dKeep + 0.99) + 1;
            if (pct < 1)
                pct = 1;

            uPit = xPit;
            vPit = xPit;
            wPit = xPit;
            dMax = 0;
            d1 = 0;
            dMin = 0;

            // dMax is twice the distance from dLevel to the nearer of 0 and 100, e.g. 60 for both
            // 30 % and 70 %. d1 scales the constant 0.13397459743112272 by dMax/100, giving 0.0804
            // for dMax 60, while dMin is the constant unscaled.
            if (dLevel < 50.0)
                dMax = dLevel * 2.0;
            else
                dMax = (100.0 - dLevel) * 2.0;

            d1 = 0.13397459743112272 * dMax / 100.0;
            dMin = 0.13397459743112272;

            // 位相キープ時間
            maxLen = dKeep * 1024.0;
            dUtLen = 1;

            if (part == 0)
                dUtLen = maxLen * (50.0 / (100.0 - dLevel));

            if (part == 2)
                dUtLen = maxLen * (1 - 50.0 / (100.0 - dLevel));

            // 変動率
            dPer = 0;
            if (part == 0)
                dPer = (100.0 - dLevel) / 100.0 / dKeep;
            if (part == 1)
                dPer = (100.0 - dLevel) / 100.0;
            if (part == 2)
                dPer = (dLevel - 100.0) / 100.0 / dKeep;
            if (part == 3)
                dPer = 0;
            if (dCycle < 6.0 && mm.gPreViewRatio > 5)
                dPer = 0;

            // The steps are per-sample amounts subtracted from the gains in the drawing loop, and
            // they only take effect in the fall and rise parts.
            uGain = 1.0;
            vGain = 1.0;
            wGain = 1.0;
            uStep = 0;
            vStep = 0;
            wStep = 0;

            // With line ripple, each flagged line ramps between full and dLevel over maxLen
            // samples, and one neighbour ramps by the d1 or dMin amount: W for Uab, U for Ubc, V
            // for Uca. When several flags are set, later blocks overwrite steps set by earlier
            // ones.
            if (gRippleLine)
            {
                if (part == 0)
                {
                    // Fall example with dLevel 30 and maxLen 1024: U drops by 0.7/1024 per sample
                    // to 0.3. W drops by 0.13397/731.4 per sample to about 0.866 at sample 731,
                    // then, through the turnaround in the loop, climbs back to about 0.920, which
                    // equals 1 − d1.
                    if (gRippleUTb)
                    {
                        uStep = (100.0 - dLevel) / 100.0 / maxLen;        // keep時間中 n%分のリップルを追加
                        if (dLevel < 50.0)
                            wStep = dMin / dUtLen;
                        else
                            wStep = d1 / maxLen;
                    }
                    if (gRippleVTc)
                    {
                        vStep = (100.0 - dLevel) / 100.0 / maxLen;        // keep時間中 n%分のリップルを追加
                        if (dLevel < 50.0)
                            uStep = dMin / dUtLen;
                        else
                            uStep = d1 / maxLen;
                    }
                    if (gRippleWTa)
                    {
                        wStep = (100.0 - dLevel) / 100.0 / maxLen;        // keep時間中 n%分のリップルを追加
                        if (dLevel < 50.0)
                            vStep = dMin / dUtLen;
                        else
                            vStep = d1 / maxLen;
                    }
                }

                // The rise mirrors the fall: the own line climbs from dLevel/100 back to 1. Below
                // 50 %, the neighbour first falls by dMin − d1 over dUtLen samples and then rises,
                // e.g. 0.920 → 0.866 → 1.0 for dLevel 30. At 50 % or above, the neighbour rises
                // linearly by d1 over maxLen.
                if (part == 2)
                {
                    if (gRippleUTb)
                    {
                        uStep = (dLevel - 100.0) / 100.0 / maxLen;        // keep時間中 n%分のリップルを追加
                        if (dLevel < 50.0)
                            wStep = (dMin - d1) / dUtLen;
                        else
                            wStep = d1 / maxLen * -1.0;
                    }
                    if (gRippleVTc)
                    {
                        vStep = (dLevel - 100.0) / 100.0 / maxLen;        // keep時間中 n%分のリップルを追加
                        if (dLevel < 50.0)
                            uStep = (dMin - d1) / dUtLen;
                        else
                            uStep = d1 / maxLen * -1.0;
                    }
                    if (gRippleWTa)
                    {
                        wStep = (dLevel - 100.0) / 100.0 / maxLen;        // keep時間中 n%分のリップルを追加
                        if (dLevel < 50.0)
                            vStep = (dMin - d1) / dUtLen;
                        else
                            vStep = d1 / maxLen * -1.0;
                    }
                }
            }
            else
            {
                // Without line ripple, each flagged phase changes by dPer/1024 per sample. After
                // dKeep cycles of the fall the gain has moved from 1 to dLevel/100, e.g. 1 − 2048
                // × 0.35/1024 = 0.3.
                if (gRippleUTb)
                    uStep = dPer / 1024.0;
                if (gRippleVTc)
                    vStep = dPer / 1024.0;
                if (gRippleWTa)
                    wStep = dPer / 1024.0;
            }

            // トリガ
            if (bTrg)
                drawTrigger(g, (int)dst.ax, 20);

            // These are the starting gains for the part. With line ripple, the reduced and rise
            // parts start the own line at dLevel/100 and its neighbour at 1 − d1, which is where
            // the fall left them. Without line ripple, the reduced and rise parts start at
            // dLevel/100, and the fall and interval start at 1.
            if (gRippleLine)
            {
                c_hz2 = 1.0;
                c_hz3 = 1.0;
                c_hz4 = 1.0;

                if (part == 1 || part == 2)
                {
                    if (gRippleUTb)
                    {
                        c_hz2 = dLevel / 100.0;
                        c_hz4 = 1.0 - 0.13397459743112272 * dMax / 100.0;
                    }

                    if (gRippleVTc)
                    {
                        c_hz3 = dLevel / 100.0;
                        c_hz2 = 1.0 - 0.13397459743112272 * dMax / 100.0;
                    }

                    if (gRippleWTa)
                    {
                        c_hz4 = dLevel / 100.0;
                        c_hz3 = 1.0 - 0.13397459743112272 * dMax / 100.0;
                    }
                }
                uGain = c_hz2;
                vGain = c_hz3;
                wGain = c_hz4;
            }
            else
            {
                hh = 1.0;
                if (part == 0)
                    hh = 1.0;

                if (part == 1)
                    hh = dLevel / 100.0;

                if (part == 2)
                    hh = dLevel / 100.0;

                if (part == 3)
                    hh = 1.0;

                uGain = hh;
                vGain = hh;
                wGain = hh;
            }

            if (part == 1)
            {
                uOfs = stOfs.ax + 1024;
                vOfs = stOfs.bx + 1024;
                wOfs = stOfs.cx + 1024;
                uPos = uOfs + 1024;
                vPos = vOfs + 1024;
                wPos = wOfs + 1024;
            }

            if (part == 3)
            {
                uOfs = stOfs.ax + 1024;
                vOfs = stOfs.bx + 1024;
                wOfs = stOfs.cx + 1024;
                uPos = uOfs + 1024;
                vPos = vOfs + 1024; wPos = wOfs + 1024;
            }

            // Widening each span to 2048 samples lets one pass cover two cycles; where drawing
            // stops is decided by the end-x test.
            uPos += 1024; vPos += 1024; wPos += 1024;

            hzt = 0;
            // Each outer pass draws U, then V, then W over the same span, so the phases advance
            // together. V and W break out at once unless the wiring is three-phase.
            for (k = 0; k < pct; k++)
            {
                j = uOfs;
                for (; j < uPos; j++)
                {
                    // 描画限界の場合は終了する
                    if (dst.ax > x + 100.0)
                        break;

                    // hzt counts samples since the segment start across passes; e.g. pass 1 with j
                    // − uOfs = 100 gives 2148. It is compared with dUtLen to turn a neighbour's
                    // ramp around.
                    hzt = k * (uPos - uOfs) + (j - uOfs);

                    // Gains move only in the fall and rise parts. When dLevel is below 50, the
                    // neighbour of the flagged line switches from falling to rising once hzt
                    // passes dUtLen.
                    if (part == 0 || part == 2)
                    {
                        if (gRippleLine && gRippleVTc && dLevel < 50.0 && hzt > dUtLen)
                            uGain += uStep;
                        else
                            uGain -= uStep;
                    }

                    // With line ripple the line-voltage table is plotted. Otherwise a flagged
                    // phase plots the phase sine times its gain, and an unflagged phase is drawn
                    // at full amplitude.
                    if (gRippleLine)
                        dWork[j] = dWaveU[j] * uGain;
                    else if (gRippleUTb)
                        dWork[j] = dWave[j] * uGain;
                    else
                        dWork[j] = dWave[j];

                    // y is the sample value added to the zero line. x advances by one pitch per
                    // sample whether or not a line is drawn.
                    ch = dWork[j] + uy;
                    ddt.ax += uPit;
                    ddt.ay = ch;

                    // The index is stored on every sample so the next call resumes at the same
                    // phase. Reaching uEnd stops this phase before the sample is drawn.
                    stOfs.ax = j;
                    if (ddt.ax >= uEnd)
                    {
                        stOfs.ax = j;
                        break;
                    }

                    // The first sample seeds both extreme trackers. After that, dwt keeps the
                    // largest y and dct the smallest y since the last drawn point.
                    if (k == 0 && j == uOfs)
                    {
                        dwt.ax = ddt.ax; dwt.ay = ddt.ay;
                        dct.ax = ddt.ax; dct.ay = ddt.ay;
                    }
                    if (dwt.ay < ddt.ay)
                    { dwt.ax = ddt.ax; dwt.ay = ddt.ay; }
                    if (dct.ay > ddt.ay)
                    { dct.ax = ddt.ax; dct.ay = ddt.ay; }

                    // lastPart persists between calls, so the first U sample of a new part
                    // bypasses the 0.3-pixel skip and is drawn at once. Otherwise, samples within
                    // 0.3 pixel of the last drawn x only update the extremes.
                    if (lastPart != part)
                        lastPart = part;
                    else if (ddt.ax < dst.ax + 0.3)
                        continue;

                    // drawLineMinMax receives the last drawn point and both extremes and returns
                    // the point drawing continues from. The extremes are then reset to pictureMax
                    // and pictureMin before the next span.
                    dposxy dp = drawLineMinMax(g, b, 0, seq, dst, dwt, dct);
                    dwt.ay = pictureMax;
                    dct.ay = pictureMin;
                    dst.ax = dp.x;
                    dst.ay = dp.y;
                    dst.na = j;
                }

                // The V loop repeats the U steps with its own offset, gain, step and end, but has
                // no lastPart check.
                j = vOfs;
                for (; j < vPos; j++)
                {
                    // 描画限界の場合は終了する
                    if (!threePhase || dst.bx > x + 100.0)
                        break;

                    hzt = k * (vPos - vOfs) + (j - vOfs);

                    if (part == 0 || part == 2)
                    {
                        if (gRippleLine && gRippleWTa && dLevel < 50.0 && hzt > dUtLen)
                            vGain += vStep;
                        else
                            vGain -= vStep;
                    }

                    if (gRippleLine)
                        dWork[j] = dWaveV[j] * vGain;
                    else if (gRippleVTc)
                        dWork[j] = dWave[j] * vGain;
                    else
                        dWork[j] = dWave[j];

                    ch = dWork[j] + uy;
                    ddt.bx += vPit;
                    ddt.by = ch;

                    stOfs.bx = j;
                    if (ddt.bx >= vEnd)
                    {
                        stOfs.bx = j;
                        break;
                    }

                    if (k == 0 && j == vOfs)
                    {
                        dwt.bx = ddt.bx; dwt.by = ddt.by;
                        dct.bx = ddt.bx; dct.by = ddt.by;
                    }
                    if (dwt.by < ddt.by)
                    { dwt.bx = ddt.bx; dwt.by = ddt.by; }
                    if (dct.by > ddt.by)
                    { dct.bx = ddt.bx; dct.by = ddt.by; }

                    if (ddt.bx < dst.bx + 0.3)
                        continue;

                    dposxy dp = drawLineMinMax(g, bUb, 1, seq, dst, dwt, dct);
                    dwt.by = pictureMax;
                    dct.by = pictureMin;
                    dst.bx = dp.x;
                    dst.by = dp.y;
                    dst.nb = j;
                }

                // The W loop is the same as V, using offset wOfs, gain wGain and pen bUc.
                j = wOfs;
                for (; j < wPos; j++)
                {
                    // 描画限界の場合は終了する
                    if (!threePhase || dst.cx > x + 100.0)
                        break;

                    hzt = k * (wPos - wOfs) + (j - wOfs);

                    if (part == 0 || part == 2)
                    {
                        if (gRippleLine && gRippleUTb && dLevel < 50.0 && hzt > dUtLen)
                            wGain += wStep;
                        else
                            wGain -= wStep;
                    }

                    if (gRippleLine)
                        dWork[j] = dWaveW[j] * wGain;
                    else if (gRippleWTa)
                        dWork[j] = dWave[j] * wGain;
                    else
                        dWork[j] = dWave[j];

                    ch = dWork[j] + uy;
                    ddt.cx += wPit;
                    ddt.cy = ch;

                    stOfs.cx = j;
                    if (ddt.cx >= wEnd)
                    {
                        stOfs.cx = j;
                        break;
                    }

                    if (k == 0 && j == wOfs)
                    {
                        dwt.cx = ddt.cx; dwt.cy = ddt.cy;
                        dct.cx = ddt.cx; dct.cy = ddt.cy;
                    }
                    if (dwt.cy < ddt.cy)
                    { dwt.cx = ddt.cx; dwt.cy = ddt.cy; }
                    if (dct.cy > ddt.cy)
                    { dct.cx = ddt.cx; dct.cy = ddt.cy; }

                    if (ddt.cx < dst.cx + 0.3)
                        continue;

                    dposxy dp = drawLineMinMax(g, bUc, 2, seq, dst, dwt, dct);
                    dwt.cy = pictureMax;
                    dct.cy = pictureMin;
                    dst.cx = dp.x;
                    dst.cy = dp.y;
                    dst.nc = j;
                }

                // As soon as any phase reaches its end x, all outer passes stop.
                if (ddt.ax >= uEnd || ddt.bx >= vEnd || ddt.cx >= wEnd)
                    break;
            }

            // Draws the stretch from the last drawn point to the last sample point when their x
            // values differ at 0.001-pixel resolution.
            if ((int)(dst.ax * 1000.0) != (int)(ddt.ax * 1000.0))
                dDrawLine(g, b, 0, seq, dst.ax, dst.ay, ddt.ax, ddt.ay);

            if ((int)(dst.bx * 1000.0) != (int)(ddt.bx * 1000.0))
                dDrawLine(g, bUb, 1, seq, dst.bx, dst.by, ddt.bx, ddt.by);

            if ((int)(dst.cx * 1000.0) != (int)(ddt.cx * 1000.0))
                dDrawLine(g, bUc, 2, seq, dst.cx, dst.cy, ddt.cx, ddt.cy);

            // The end x and y come from the last sample point, while the indices come from the
            // last drawn sample; the next call resumes from these.
            stPos.ax = ddt.ax;
            stPos.ay = ddt.ay;
            stPos.na = dst.na;
            stPos.bx = ddt.bx;
            stPos.by = ddt.by;
            stPos.nb = dst.nb;
            stPos.cx = ddt.cx;
            stPos.cy = ddt.cy;
            stPos.nc = dst.nc;
        }

        /// <summary>
        /// 高調波・直流重畳の描画
        /// </summary>
        /// <param name="pic">pictureBox作業エリア</param>
        /// <param name="pe">Paintイベント</param>
        /// <param name="dFreq">基本周波数</param>
        /// <param name="dOdr">高調波次数</param>
        /// <param name="dPer">高調波含有率</param>
        /// <param name="dTime">継続時間</param>
        /// <param name="bTrg">Trg特</param>
        /// <param name="stPos">位置データ構造体</param>
        public void drawWaveInterHarm(PictureBox pic, PaintEventArgs pe, double dFreq, double dOdr, double dPer, double dTime, bool bTrg, ref dpos stPos)
        {
            // seq is fixed at 0, so the sequence-0 pens are always used. The method builds a
            // 12-cycle table, scales it, and then draws all of U, then all of V, then all of W.
            Int32 seq = 0;
            double width, height, uy, xPit, x, zx, zy;
            Int32 i, j, k, l;

            Graphics g;
            Pen b, bUb, bUc;

            dpos dst, ddt, dwt, dct;

            double refGain, refActGain;

            double[] uWaveTbl;
            double tmp, p, ch, dRatio;
            double maxWaveHz, minWaveHz;
            double dLen;
            Int32 uOfs, vOfs, wOfs;
            Int32 uEnd, vEnd, wEnd;
            bool threePhase;

            Size wSiz;

            wSiz = pic.ClientSize;
            width = wSiz.Width;
            height = pic.ClientSize.Height;

            posxy zoWave = getWaveZero(pic);
            zx = zoWave.x;
            zy = zoWave.y;

            // 右端X座標
            x = width - 10.0;

            // グラフィック
            g = pe.Graphics;

            // ペン
            b = new Pen(Color.Navy, 2);
            b = mm.penWaveUa[seq];
            bUb = new Pen(Color.Navy, 2);
            bUb = mm.penWaveUb[seq];
            bUc = new Pen(Color.Navy, 2);
            bUc = mm.penWaveUc[seq];

            // 高調波 波形テーブル作成
            uWaveTbl = new double[1024 * 12];        // 計算済み波形(12周期分)

            // 硬直電圧で正規化
            refGain = getRefGain(pic);      // 基本波100%を想定
            refActGain = refGain;

            // 基本波最大値
            maxWaveHz = 0;
            minWaveHz = 0;
            // The table first holds 12 cycles of a unit sine, 12288 samples. maxWaveHz records its
            // peak, which is 1 because sample 256 falls exactly on 90°.
            for (i = 0; i < uWaveTbl.Length; i++)
            {
                tmp = i * 360.0 / 1024.0;
                p = tmp * Math.PI / 180.0;
                uWaveTbl[i] = Math.Sin(p);
                if (maxWaveHz < Math.Abs(uWaveTbl[i]))
                    maxWaveHz = Math.Abs(uWaveTbl[i]);
            }

            // 高調波波形加算
            for (i = 0; i < uWaveTbl.Length; i++)
            {
                // The added component runs at dOdr times the fundamental, or at one third of it
                // when dOdr is below 0.39, with amplitude dPer %; e.g. dOdr 3 and dPer 10 add 0.1
                // × sin(3θ). A one-third component completes exactly 4 cycles in the 12-cycle
                // table, so the table wraps smoothly. minWaveHz records the peak of the sum.
                if (dOdr < 0.39)
                {
                    tmp = i * 360.0 / 3.0 / 1024.0;
                }
                else
                {
                    tmp = i * 360.0 * dOdr / 1024.0;
                }
                p = tmp * Math.PI / 180.0;
                uWaveTbl[i] += Math.Sin(p) * dPer / 100.0;

                // 高調波最大値
                if (minWaveHz < Math.Abs(uWaveTbl[i]))
                    minWaveHz = Math.Abs(uWaveTbl[i]);
            }

            // 高さ補正
            tmp = maxWaveHz / minWaveHz;

            // Each sample is scaled to screen units and by maxWaveHz/minWaveHz, so the sum peaks
            // at the height of the pure fundamental. For example, a sum peaking at 1.25 is
            // multiplied by 0.8, and dPer 0 leaves the factor at 1.
            for (i = 0; i < uWaveTbl.Length; i++)
            {
                // 基本波(100%)
                uWaveTbl[i] = uWaveTbl[i] * refActGain;

                // 高さ補正
                uWaveTbl[i] = uWaveTbl[i] * tmp;
            }

            // X座標
            dRatio = Math.Pow(2.0, (double)mm.gPreViewRatio) / 2.0;
            xPit = getxPit(dFreq, dRatio);

            // Y座標
            uy = zy;

            dst = new dpos();
            ddt = new dpos();
            dct = new dpos();
            dwt = new dpos();

            // 波形位置初期値
            if (stPos.ax == 0 && stPos.ay == 0)
                return;

            // Drawing always continues from the end of an earlier segment, because a zero start
            // position returned above without drawing.
            dst.ax = stPos.ax;
            dst.bx = stPos.bx;
            dst.cx = stPos.cx;

            dst.ay = stPos.ay;
            dst.by = stPos.by;
            dst.cy = stPos.cy;

            dst.na = stPos.na;
            dst.nb = stPos.nb;
            dst.nc = stPos.nc;

            // ddt, dwt and dct play the same roles as in drawWaveVoltVari: running point,
            // largest-y tracker and smallest-y tracker.
            ddt.ax = dst.ax; ddt.bx = dst.bx; ddt.cx = dst.cx;
            ddt.ay = dst.ay; ddt.by = dst.by; ddt.cy = dst.cy;
            ddt.na = dst.na; ddt.nb = dst.nb; ddt.nc = dst.nc;

            dwt.ax = dst.ax; dwt.bx = dst.bx; dwt.cx = dst.cx;
            dwt.ay = zy; dwt.by = zy; dwt.cy = zy;

            dct.ax = dst.ax; dct.bx = dst.bx; dct.cx = dst.cx;
            dct.ay = zy; dct.by = zy; dct.cy = zy;

            // 線分
            uOfs = 0;
            // The table position is not resumed from stPos. U, V and W always start reading at
            // offsets 0, 682 and 341, about 0°, 240° and 120°.
            vOfs = 682;
            wOfs = 341;

            uEnd = uOfs + 1024; vEnd = vOfs + 1024; wEnd = wOfs + 1024;

            // dLen is the duration in cycles, and i is the whole cycles plus one. For example,
            // dTime 0.05 s at 50 Hz gives dLen 2.5 and 3 passes, the last stopping after 513
            // samples.
            dLen = dTime * dFreq;
            i = (int)dLen + 1;

            threePhase = (mm.gWiringMethod == meth_3P);

            if (bTrg)
                drawTrigger(g, (int)dst.ax, 20);

            // The right-edge check runs once per cycle here, not once per sample.
            for (k = 0; k < i; k++)
            {
                // 描画限界の場合は終了する
                if (dst.ax > x + 100.0)
                    break;

                // Each cycle reads the next 1024 samples of the table from the offset, wrapping
                // at the end of the table.
                for (j = uOfs; j < uEnd; j++)
                {
                    // On the last pass only the fractional cycle is drawn: samples beyond (dLen −
                    // whole cycles) × 1024 are cut. A whole-number dLen therefore still draws one
                    // sample of the extra pass.
                    if (k >= (int)dLen)
                    {
                        l = (int)((dLen - (int)dLen) * 1024.0);
                        if ((j - uOfs) > l) break;
                    }

                    // y is the table value added to the zero line, and x advances one pitch per
                    // sample.
                    ch = uWaveTbl[(j + k * 1024) % uWaveTbl.Length] + uy;
                    ddt.ax += xPit;
                    ddt.ay = ch;

                    if (k == 0 && j == uOfs)
                    {
                        dwt.ax = ddt.ax; dwt.ay = ddt.ay;
                        dct.ax = ddt.ax; dct.ay = ddt.ay;
                    }
                    if (dwt.ay < ddt.ay)
                    { dwt.ax = ddt.ax; dwt.ay = ddt.ay; }
                    if (dct.ay > ddt.ay)
                    { dct.ax = ddt.ax; dct.ay = ddt.ay; }

                    // Samples within 0.3 pixel of the last drawn x only update the extremes;
                    // drawLineMinMax then draws through them and the span is reset.
                    if (ddt.ax < dst.ax + 0.3) continue;

                    dposxy dp = drawLineMinMax(g, b, 0, seq, dst, dwt, dct);
                    dwt.ay = pictureMax;
                    dct.ay = pictureMin;
                    dst.ax = dp.x;
                    dst.ay = dp.y;
                    dst.na = j;
                }
            }

            // Single-phase wiring skips the V and W passes entirely.
            for (k = 0; k < i; k++)
            {
                // 描画限界の場合は終了する
                if (!threePhase || dst.bx > x + 100.0)
                    break;

                for (j = vOfs; j < vEnd; j++)
                {
                    if (k >= (int)dLen)
                    {
                        l = (int)((dLen - (int)dLen) * 1024.0);
                        if ((j - vOfs) > l) break;
                    }

                    // V reads the same summed table as U, so it carries the same harmonic content,
                    // shifted only by its starting offset.
                    ch = uWaveTbl[(j + k * 1024) % uWaveTbl.Length] + uy;
                    ddt.bx += xPit;
                    ddt.by = ch;

                    if (k == 0 && j == vOfs)
                    {
                        dwt.bx = ddt.bx; dwt.by = ddt.by;
                        dct.bx = ddt.bx; dct.by = ddt.by;
                    }
                    if (dwt.by < ddt.by)
                    { dwt.bx = ddt.bx; dwt.by = ddt.by; }
                    if (dct.by > ddt.by)
                    { dct.bx = ddt.bx; dct.by = ddt.by; }

                    if (ddt.bx < dst.bx + 0.3) continue;

                    dposxy dp = drawLineMinMax(g, bUb, 1, seq, dst, dwt, dct);
                    dwt.by = pictureMax;
                    dct.by = pictureMin;
                    dst.bx = dp.x;
                    dst.by = dp.y;
                    dst.nb = j;
                }
            }

            // The W pass matches the V pass, using offset 341 and pen bUc.
            for (k = 0; k < i; k++)
            {
                // 描画限界の場合は終了する
                if (!threePhase || dst.cx > x + 100.0)
                    break;

                for (j = wOfs; j < wEnd; j++)
                {
                    if (k >= (int)dLen)
                    {
                        l = (int)((dLen - (int)dLen) * 1024.0);
                        if ((j - wOfs) > l) break;
                    }

                    ch = uWaveTbl[(j + k * 1024) % uWaveTbl.Length] + uy;
                    ddt.cx += xPit;
                    ddt.cy = ch;

                    if (k == 0 && j == wOfs)
                    {
                        dwt.cx = ddt.cx; dwt.cy = ddt.cy;
                        dct.cx = ddt.cx; dct.cy = ddt.cy;
                    }
                    if (dwt.cy < ddt.cy)
                    { dwt.cx = ddt.cx; dwt.cy = ddt.cy; }
                    if (dct.cy > ddt.cy)
                    { dct.cx = ddt.cx; dct.cy = ddt.cy; }

                    if (ddt.cx < dst.cx + 0.3) continue;

                    dposxy dp = drawLineMinMax(g, bUc, 2, seq, dst, dwt, dct);
                    dwt.cy = pictureMax;
                    dct.cy = pictureMin;
                    dst.cx = dp.x;
                    dst.cy = dp.y;
                    dst.nc = j;
                }
            }

            // Flushes each phase's last undrawn stretch when its x moved at 0.001-pixel
            // resolution, using the dDrawLine form that takes no seq.
            if ((int)(dst.ax * 1000.0) != (int)(ddt.ax * 1000.0))
                dDrawLine(g, b, 0, dst.ax, dst.ay, ddt.ax, ddt.ay);

            if ((int)(dst.bx * 1000.0) != (int)(ddt.bx * 1000.0))
                dDrawLine(g, bUb, 1, dst.bx, dst.by, ddt.bx, ddt.by);

            if ((int)(dst.cx * 1000.0) != (int)(ddt.cx * 1000.0))
                dDrawLine(g, bUc, 2, dst.cx, dst.cy, ddt.cx, ddt.cy);

            // Only end x, y and drawn index are handed back; the table offsets always restart at
            // their fixed values in this method.
            stPos.ax = ddt.ax;
            stPos.ay = ddt.ay;
            stPos.na = dst.na;
            stPos.bx = ddt.bx;
            stPos.by = ddt.by;
            stPos.nb = dst.nb;
            stPos.cx = ddt.cx;
            stPos.cy = ddt.cy;
            stPos.nc = dst.nc;
        }
    }
}
