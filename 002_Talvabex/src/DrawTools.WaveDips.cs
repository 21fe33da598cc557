/*
 * Draws a preview of a voltage-dip test waveform into a PictureBox during its Paint event, for one
 * sequence entry of either the normal or the 16A dip conditions held in mm.TTestCond. It first
 * builds sine tables with 1024 samples per cycle: phase voltages, a dipped copy, and line-to-line,
 * drop and correction variants. It then walks these tables in two stages, first up to the start
 * angle and then through the dip for the set number of cycles, for R and, with meth_3P wiring,
 * also for S and T. Samples pile up until x has moved at least 0.3 pixel, and each run goes to
 * drawLineMinMax with its y extremes. The ref arguments stPos and stOfs carry the last pen
 * positions and sample offset out, so a later call can go on from there; a stPos with zero ax and
 * ay means start at the waveform origin.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvabex
{
    public partial class DrawTools
    {
        /// <summary>
        /// Dips波形を作成する。
        /// </summary>
        public void drawWaveDips(
            PictureBox pic, PaintEventArgs pe, int std, int seq,
            double acVoltMax, ref dpos stPos, ref int stOfs)
        {
            // Any exception in this block is caught and ignored by the empty catch at the end, and
            // the method returns with whatever was already drawn; stOfs may by then have been
            // changed by the loops, while stPos is written only at the very end.
            try
            {
                //ビットマップのサイズを取得する
                Size s = pic.ClientSize;
                int bmpWidth = s.Width;
                int bmpHeight = s.Height;

                //波形開始点
                posxy wp = getWaveZero(pic);
                //開始Ｘ座標
                double yta = wp.x;
                //開始Ｙ座標
                double zero = wp.y;

                // MAX_XPOS
                double maxx = bmpWidth - 10;

                //基準周波数
                double freq = mm.TTestCond.dNomFreq[std];
                //電圧降下率
                double dblevel = mm.TTestCond.VoltDips[seq].dLevel;
                //R,L,C条件
                PMeth pm = mm.TTestCond.VoltDips[seq].pMethod;
                //計測オプション
                int nopt = mm.TTestCond.VoltDips[seq].nOption;

                // Defaults for dip length in cycles, start angle in degrees, trigger flag and dip
                // reference voltage; the switch below overwrites them, and any std other than 0 or
                // 7 returns before they are used.
                double dips = 1.0;
                int angle = 0;
                bool trg = false;
                double dipsUT = 100.0;

                // Only std 0 and std 7 draw anything; std 7 takes every dip setting from
                // VoltDips16A instead of VoltDips, while freq still comes from dNomFreq[std].
                switch (std)
                {
                    case 0:
                        dips = mm.TTestCond.VoltDips[seq].dDips;
                        // With option 1 the dip level becomes 0, so dDipLevel, d1024VDips and the
                        // drop tables come out flat on the zero line, and the correction tables
                        // equal the plain line waveforms.
                        if (nopt == 1)
                        {
                            //オール条件の場合は降下状態に入らないのでゼロ％に
                            dblevel = 0;
                        }
                        angle = mm.TTestCond.VoltDips[seq].nAngle;

                        trg = mm.TTestCond.VoltDips[seq].bTrg[0];
                        dipsUT = mm.TTestCond.VoltDips[seq].dUT;

                        // A negative cycle count is moved forward by one cycle and the start angle
                        // by the same amount, e.g. dDips -0.25 with nAngle 0 gives dips 0.75 and
                        // angle 270 (360 * 0.75); the std 7 branch has no such step.
                        if (dips < 0.0)
                        {
                            //サイクルが負の場合は、開始位相を補正
                            dips = dips + 1.0;
                            angle = mm.TTestCond.VoltDips[seq].nAngle + (int)(360 * dips);
                        }
                        break;
                    case 7:
                        //16A条件のパラメータを使用する。
                        pm = mm.TTestCond.VoltDips16A[seq].pMethod;
                        dblevel = mm.TTestCond.VoltDips16A[seq].dLevel;
                        nopt = mm.TTestCond.VoltDips16A[seq].nOption;
                        if (nopt == 1)
                        {
                            //オール条件の場合は降下状態に入らないのでゼロ％に
                            dblevel = 0;
                        }
                        dips = mm.TTestCond.VoltDips16A[seq].dDips;
                        angle = mm.TTestCond.VoltDips16A[seq].nAngle;

                        trg = mm.TTestCond.VoltDips16A[seq].bTrg[0];
                        dipsUT = mm.TTestCond.VoltDips16A[seq].dUT;
                        break;
                    default:
                        return;
                }

                //画面を作成
                Graphics g = pe.Graphics;
                //R
                Pen penDotR = new Pen(Color.Navy, 2);
                // The pens actually used are the per-sequence pens held in mm; R, S and T are
                // passed to drawLineMinMax and dDrawLine as trace index 0, 1 and 2.
                penDotR = mm.penWaveUa[seq];
                //S
                Pen penDotS = new Pen(Color.Navy, 2);
                penDotS = mm.penWaveUb[seq];
                //T
                Pen penDotT = new Pen(Color.Navy, 2);
                penDotT = mm.penWaveUc[seq];

                //結線方式
                bool b3ph3w = (mm.gWiringMethod == meth_3P);

                // ba, bb and bc choose which phase, or for line waveforms which line pair, is
                // drawn with the dropped waveform during the dip; for any wiring other than
                // meth_3P only R is drawn, and it always dips.
                bool ba = false;
                bool bb = false;
                bool bc = false;
                bool bLineDip = false;
                if (b3ph3w)
                {
                    // With meth_3P, pm.bLine switches all three traces to line-to-line waveforms,
                    // which also makes the three loops start from the same offset because the
                    // phase shift is already inside the line tables.
                    bLineDip = (pm.bLine);

                    if (pm.bLine == true && nopt != 1)
                    {
                        //結線（RS方式:dips設定A-B',B-C'の設定は参照しない
                        ba = pm.bUab;
                        bb = pm.bUbc;
                        bc = pm.bUca;
                    }
                    else
                    {
                        ba = pm.bUa;
                        bb = pm.bUb;
                        bc = pm.bUc;
                    }

                    // Under option 1 all three flags are forced true, so together with the zero
                    // dip level every trace is drawn flat during the dip.
                    if (nopt == 1)
                    {
                        //オールの場合は全相
                        bool b3phOLL = true;
                        bc = b3phOLL;
                        bb = b3phOLL;
                        ba = b3phOLL;
                    }
                }
                else
                {
                    ba = true;
                }

                double gain = getRefGain(pic);
                double gainVr = gain;

                //Uを変えるということはゲインを変えるということです。
                double dMaxVoltRef = 100;
                // Picks a reference full scale from acVoltMax by strict thresholds, and the next
                // step scales the amplitude by dipsUT over it: acVoltMax 230 gives 200, so dipsUT
                // 230 makes gainVr = gain * 1.15; acVoltMax exactly 120 falls to 100.
                if (acVoltMax > 240)
                {
                    dMaxVoltRef = 500;
                }
                else if (acVoltMax > 120)
                {
                    dMaxVoltRef = 200;
                }
                else if (acVoltMax > 60)
                {
                    dMaxVoltRef = 100;
                }
                else if (acVoltMax > 24)
                {
                    dMaxVoltRef = 50;
                }
                else if (acVoltMax > 12)
                {
                    dMaxVoltRef = 20;
                }
                else
                {
                    dMaxVoltRef = 10;
                }
                //比率を取る。
                gainVr = gainVr * (dipsUT / dMaxVoltRef);
                // The dipped amplitude is dblevel percent of gainVr, e.g. dblevel 40 gives 0.4 *
                // gainVr.
                double dDipLevel = gainVr * dblevel / 100.0;

                //DrawWaveの参照波形を生成しておく
                double[] d1024V = new double[1024 * 6];
                // Six cycles of 1024 samples (6144 in all); entry n is at n * 360 / 1024 degrees,
                // so one cycle is always 1024 samples whatever the frequency, and the extra length
                // lets the line tables below read up to 682 samples ahead.
                double[] d1024VDips = new double[1024 * 6];
                for (int n = 0; n < d1024VDips.Length; n++)
                {
                    //サインの参照波形を作成しておきます。
                    double dRadx = n * 360.0 / 1024.0;
                    double drad = dRadx * System.Math.PI / 180.0;
                    double dsinv = System.Math.Sin(drad);
                    d1024V[n] = dsinv * gainVr;
                    d1024VDips[n] = dsinv * dDipLevel;

                }

                mm.getSeqEndProgress(seq);

                //相ごとの位相オフセット
                int nSeqR = 0;
                // Phase offsets in samples after integer division: 682 (about 240 degrees) for S
                // and 341 (about 120 degrees) for T.
                int nSeqS = 1024 * 2 / 3;
                int nSeqT = 1024 / 3;

                //降下率と補正係数を計算する
                double dZero = dblevel / 100.0;
                double dVectorZero = 0;
                double dCancel = 0.0;
                // dVectorZero rises from 0 at dblevel 0 to 100 at dblevel 50 and falls back to 0
                // at 100; dCancel is 1 minus a fixed fraction of it, e.g. dblevel 20 gives
                // dVectorZero 40 and dCancel about 0.946, dblevel 50 gives 100 and about 0.866.
                if (dblevel < 50)
                {
                    dVectorZero = dblevel * 2.0;
                }
                else
                {
                    dVectorZero = (100 - dblevel) * 2.0;
                }
                dCancel = 1.0 - 0.13397459743112272 * dVectorZero / 100.0;

                //線間波形を別に生成しておく
                double[] d1024ZeroR = new double[1024 * 5];
                double[] d1024ZeroS = new double[1024 * 5];
                double[] d1024ZeroT = new double[1024 * 5];
                // The indices are incremented before use, so entry n reads d1024V at n+1, n+683
                // and n+342, giving differences in R-S, S-T, T-R order; the highest index read is
                // 682 + 5120 = 5802, inside the 6144-sample table.
                for (int n = 0; n < d1024ZeroR.Length; n++)
                {
                    nSeqR = nSeqR + 1;
                    nSeqS = nSeqS + 1;
                    nSeqT = nSeqT + 1;
                    d1024ZeroR[n] = d1024V[nSeqR] - d1024V[nSeqS];
                    d1024ZeroS[n] = d1024V[nSeqS] - d1024V[nSeqT];
                    d1024ZeroT[n] = d1024V[nSeqT] - d1024V[nSeqR];
                }

                //線間の降下波形と補正波形を別に生成しておく
                double[] d1024VDrop_R = new double[d1024ZeroR.Length];
                double[] d1024VDrop_S = new double[d1024ZeroR.Length];
                double[] d1024VDrop_T = new double[d1024ZeroR.Length];
                double[] d1024VDip_R = new double[d1024ZeroR.Length];
                double[] d1024VDip_S = new double[d1024ZeroR.Length];
                double[] d1024VDip_T = new double[d1024ZeroR.Length];
                // Drop tables scale each line waveform by dblevel/100 and correction tables by
                // dCancel.
                for (int n = 0; n < d1024ZeroR.Length; n++)
                {
                    d1024VDrop_R[n] = d1024ZeroR[n] * dZero;
                    d1024VDrop_S[n] = d1024ZeroS[n] * dZero;
                    d1024VDrop_T[n] = d1024ZeroT[n] * dZero;
                    d1024VDip_R[n] = d1024ZeroR[n] * dCancel;
                    d1024VDip_S[n] = d1024ZeroS[n] * dCancel;
                    d1024VDip_T[n] = d1024ZeroT[n] * dCancel;
                }

                //比率を掛け算する
                double div = System.Math.Pow(2, mm.gPreViewRatio) / 2.0;

                // dMul is the x step per sample, got from getxPit with the nominal frequency and
                // the factor 2^gPreViewRatio / 2 (ratio 1 gives 1, ratio 3 gives 4).
                double dMul = getxPit(freq, div);
                // Every y drawn is a table value plus this zero-line position.
                double addy = zero; //表示Y位置を加算する

                //開始座標
                //現在Ｙ値その位置
                dpos P1 = new dpos();
                // P1 holds the last point actually drawn per phase (x, y and sample index
                // na/nb/nc), P2 the latest sample point; minyp and maxyp hold the y extremes seen
                // since the last drawn segment.
                dpos P2 = new dpos();
                //最小値Ｙと退避データ系列
                dpos minyp = new dpos();
                //最大値Ｙを退避データ系列
                dpos maxyp = new dpos();

                // Zero ax and ay in stPos are taken as a fresh start: R begins at the origin (sine
                // 0), S and T at their phase-shifted sample values; otherwise drawing goes on from
                // the positions an earlier call stored.
                if (stPos.ax == 0 && stPos.ay == 0)
                {
                    P1.ax = yta; P1.ay = zero;
                    P1.bx = yta; P1.by = d1024V[1024 * 2 / 3] + addy;
                    P1.cx = yta; P1.cy = d1024V[1024 / 3] + addy;
                    P1.na = 0;
                    P1.nb = 1024 * 2 / 3;
                    P1.nc = 1024 / 3;
                }
                else
                {
                    //前回の描画情報をコピー
                    P1.ax = stPos.ax; P1.bx = stPos.bx; P1.cx = stPos.cx;
                    P1.ay = stPos.ay; P1.by = stPos.by; P1.cy = stPos.cy;
                    P1.na = stPos.na; P1.nb = stPos.nb; P1.nc = stPos.nc;
                }

                // P2 starts equal to P1 so the first x step is taken from the last drawn point.
                P2.ax = P1.ax; P2.bx = P1.bx; P2.cx = P1.cx;
                P2.ay = P1.ay; P2.by = P1.by; P2.cy = P1.cy;
                P2.na = P1.na; P2.nb = P1.nb; P2.nc = P1.nc;

                // Only x comes from P1; the y extremes start at the zero line and are re-seeded at
                // the first sample of each loop.
                minyp.ax = P1.ax; minyp.bx = P1.bx; minyp.cx = P1.cx;
                minyp.ay = zero; minyp.by = zero; minyp.cy = zero;
                maxyp.ax = P1.ax; maxyp.bx = P1.bx; maxyp.cx = P1.cx;
                maxyp.ay = zero; maxyp.by = zero; maxyp.cy = zero;

                // Start sample indices for the section before the dip: stOfs plus the phase
                // offsets, or plain stOfs for all three with line waveforms, whose tables already
                // carry the offsets.
                int nss = stOfs;
                int nss1 = 1024 * 2 / 3 + stOfs;
                int nss2 = 1024 / 3 + stOfs;
                if (bLineDip)
                {
                    nss = stOfs;
                    nss1 = stOfs;
                    nss2 = stOfs;

                }
                // Each trace runs angle * 1024 / 360 samples before the dip, e.g. angle 90 gives
                // 256 samples; angle 0 skips this section.
                int nnss = nss + angle * 1024 / 360;
                int nnss1 = nss1 + angle * 1024 / 360;
                int nnss2 = nss2 + angle * 1024 / 360;
                for (int m = nss; m < nnss; m++)
                {
                    // Stops a trace once its last drawn point is more than 100 pixels right of
                    // maxx; the dip loops test the same limit, so they then stop at once too.
                    if (P1.ax > maxx + 100)
                    {
                        break;
                    }

                    double ya;
                    if (bLineDip)
                    {
                        //線間波形
                        ya = d1024ZeroR[m] + addy;
                    }
                    else
                    {
                        //基準波形
                        ya = d1024V[m] + addy;
                    }
                    P2.ax = P2.ax + dMul; P2.ay = ya;
                    // Only the R loop records its sample position in stOfs.
                    stOfs = m;

                    // The first sample seeds both extremes, replacing the zero-line start values.
                    if (m == nss)
                    {
                        minyp.ax = P2.ax; minyp.ay = P2.ay;
                        maxyp.ax = P2.ax; maxyp.ay = P2.ay;
                    }
                    // minyp keeps the largest y and maxyp the smallest y since the last drawn
                    // segment.
                    if (minyp.ay < P2.ay)
                    {
                        minyp.ax = P2.ax; minyp.ay = P2.ay;
                    }
                    if (maxyp.ay > P2.ay)
                    {
                        maxyp.ax = P2.ax; maxyp.ay = P2.ay;
                    }

                    // A segment is drawn only once x has advanced at least 0.3 pixel past the last
                    // drawn point; with a small dMul several samples fold into one segment and
                    // reach drawLineMinMax only as extremes.
                    if (!(P2.ax < P1.ax + 0.3))
                    {
                        //max-minの設定しましょう。
                        dposxy ss = drawLineMinMax(g, penDotR, 0, seq, P1, minyp, maxyp);
                        // The extremes are reset to the class values pictureMax and pictureMin for
                        // the next segment.
                        minyp.ay = DrawTools.pictureMax;
                        maxyp.ay = DrawTools.pictureMin;

                        // The end point returned by drawLineMinMax becomes the new last drawn
                        // point, and na records the sample index reached.
                        P1.ax = ss.x; P1.ay = ss.y; P1.na = m;		//サンプリング値の座標位置
                    }

                }
                //Ｓ波形
                for (int m = nss1; m < nnss1; m++)
                {
                    // S and T are drawn only with meth_3P wiring; otherwise this loop leaves on
                    // its first pass.
                    if (!b3ph3w)
                    {
                        break;
                    }
                    if (P1.bx > maxx + 100)
                    {
                        break;
                    }


                    double ya;
                    if (bLineDip)
                    {
                        //線間波形
                        ya = d1024ZeroS[m] + addy;
                    }
                    else
                    {
                        //基準波形
                        ya = d1024V[m] + addy;
                    }

                    P2.bx = P2.bx + dMul; P2.by = ya;
                    if (m == nss1)
                    {
                        minyp.bx = P2.bx; minyp.by = P2.by;
                        maxyp.bx = P2.bx; maxyp.by = P2.by;
                    }
                    if (minyp.by < P2.by)
                    {
                        minyp.bx = P2.bx; minyp.by = P2.by;
                    }
                    if (maxyp.by > P2.by)
                    {
                        maxyp.bx = P2.bx; maxyp.by = P2.by;
                    }

                    if (!(P2.bx < P1.bx + 0.3))
                    {
                        dposxy ss = drawLineMinMax(g, penDotS, 1, seq, P1, minyp, maxyp);
                        minyp.by = DrawTools.pictureMax;
                        maxyp.by = DrawTools.pictureMin;

                        P1.bx = ss.x; P1.by = ss.y; P1.nb = m;		//サンプリング値の座標位置
                    }

                }

                //Ｔ波形
                for (int m = nss2; m < nnss2; m++)
                {
                    if (!b3ph3w)
                    {
                        break;
                    }
                    if (P1.cx > maxx + 100)
                    {
                        break;
                    }

                    double ya;
                    if (bLineDip)
                    {
                        //線間波形
                        ya = d1024ZeroT[m] + addy;
                    }
                    else
                    {
                        //基準波形
                        ya = d1024V[m] + addy;
                    }


                    P2.cx = P2.cx + dMul; P2.cy = ya;
                    if (m == nss2)
                    {
                        minyp.cx = P2.cx; minyp.cy = P2.cy;
                        maxyp.cx = P2.cx; maxyp.cy = P2.cy;
                    }
                    if (minyp.cy < P2.cy)
                    {
                        minyp.cx = P2.cx; minyp.cy = P2.cy;
                    }
                    if (maxyp.cy > P2.cy)
                    {
                        maxyp.cx = P2.cx; maxyp.cy = P2.cy;
                    }


                    if (!(P2.cx < P1.cx + 0.3))
                    {
                        dposxy ss = drawLineMinMax(g, penDotT, 2, seq, P1, minyp, maxyp);
                        minyp.cy = DrawTools.pictureMax;
                        maxyp.cy = DrawTools.pictureMin;

                        P1.cx = ss.x; P1.cy = ss.y; P1.nc = m;		//サンプリング値の座標位置
                    }

                }

                //ドロップのタイミングの波高値にトリガーを付けます
                if (trg)
                {
                    // With the trigger flag set, a marker is drawn at the R trace's x after the
                    // pre-dip section, that is where the dip begins.
                    drawTrigger(g, (int)P2.ax, 20);
                }

                //後半の処理
                nss = angle * 1024 / 360;
                // The dip section starts at the start-angle sample itself rather than at stOfs,
                // with the same phase offsets as before (none for line waveforms); e.g. angle 90
                // gives R 256, S 938, T 597.
                nss1 = nss + 1024 * 2 / 3;
                nss2 = nss + 1024 / 3;
                if (bLineDip)
                {
                    nss = angle * 1024 / 360;
                    nss1 = nss;
                    nss2 = nss;
                }

                //サイクル数を指定する。
                int nstm = 0;
                // One pass covers a whole cycle of 1024 samples when dips is at least 1, otherwise
                // only the fraction, e.g. dips 0.5 gives 512.
                if (dips >= 1.0)
                {
                    //サイクルの場合は1024ポイント
                    nstm = 1024;
                    nnss = nss + nstm;
                    nnss1 = nss1 + nstm;
                    nnss2 = nss2 + nstm;
                }
                else
                {
                    //1サイクル未満の場合は比率分のポイント
                    nstm = (int)(dips * 1024);
                    nnss = nss + nstm;
                    nnss1 = nss1 + nstm;
                    nnss2 = nss2 + nstm;
                }

                //サイクル数を切り上げる
                int fix = (int)(dips + 0.99);
                //描画を行う
                if (fix < 1)
                {
                    fix = 1;
                }

                // The pass count is dips rounded up by adding 0.99 and truncating, at least 1:
                // dips 2.5 gives 3 passes, 2.0 gives 2, 0.5 and 0 give 1, while a fraction under
                // 0.01 such as 2.005 rounds down to 2.
                for (int k = 0; k < fix; k++)
                {
                    for (int m = nss; m < nnss; m++)
                    {
                        if (P1.ax > maxx + 100)
                        {
                            break;
                        }

                        // Only a pass at index (int)dips or later is cut short; for a whole dips
                        // value like 2 that pass never runs, so every pass is a full cycle.
                        if ((k >= (int)dips))
                        {
                            int end;
                            if (dips > 1.0)
                            {
                                // For dips above 1 the last pass stops after the fractional part
                                // of a cycle, e.g. dips 2.5 ends at nss + 512; for dips up to 1 it
                                // runs to nnss, already shortened to the fraction.
                                end = (int)((nnss - nss) * (dips - (int)dips));
                                end = end + nss;
                            }
                            else
                            {
                                end = nnss;
                            }
                            // stOfs is written only in this last-pass branch, so with a whole dips
                            // value it keeps the value left by the pre-dip R loop.
                            stOfs = m;
                            if (m >= end)
                            {
                                break;
                            }
                        }

                        double ya;
                        // For line waveforms the first pair uses the drop table when ba is set,
                        // the correction table when only bb is set, and the plain line waveform
                        // otherwise; for phase waveforms ba picks between the dipped and the
                        // normal sine.
                        if (bLineDip)
                        {
                            if (ba)
                            {
                                //線間ドロップ波形
                                ya = d1024VDrop_R[m] + addy;
                            }
                            else if (bb)
                            {
                                //線間補正波形
                                ya = d1024VDip_R[m] + addy;
                            }
                            else
                            {
                                //線間波形
                                ya = d1024ZeroR[m] + addy;
                            }
                        }
                        else if (ba)
                        {
                            //ドロップ波形
                            ya = d1024VDips[m] + addy;
                        }
                        else
                        {
                            //基準波形
                            ya = d1024V[m] + addy;
                        }

                        P2.ax = P2.ax + dMul; P2.ay = ya;
                        // Extremes are re-seeded only on the first sample of the first pass, so
                        // tracking carries across pass boundaries.
                        if (k == 0 && m == nss)
                        {
                            minyp.ax = P2.ax; minyp.ay = P2.ay;
                            maxyp.ax = P2.ax; maxyp.ay = P2.ay;
                        }
                        if (minyp.ay < P2.ay)
                        {
                            minyp.ax = P2.ax; minyp.ay = P2.ay;
                        }
                        if (maxyp.ay > P2.ay)
                        {
                            maxyp.ax = P2.ax; maxyp.ay = P2.ay;
                        }


                        if (!(P2.ax < P1.ax + 0.3))
                        {
                            dposxy ss = drawLineMinMax(g, penDotR, 0, seq, P1, minyp, maxyp);
                            minyp.ay = DrawTools.pictureMax;
                            maxyp.ay = DrawTools.pictureMin;

                            P1.ax = ss.x; P1.ay = ss.y; P1.na = m;		//サンプリング値の座標位置
                        }

                    }

                    //Ｓ波形
                    for (int m = nss1; m < nnss1; m++)
                    {
                        if (!b3ph3w)
                        {
                            break;
                        }
                        if (P1.bx > maxx + 100)
                        {
                            break;
                        }

                        if ((k >= (int)dips))
                        {
                            int end;
                            if (dips > 1.0)
                            {
                                end = (int)((nnss1 - nss1) * (dips - (int)dips));
                                end = end + nss1;
                            }
                            else
                            {
                                end = nnss1;
                            }
                            if (m >= end)
                            {
                                break;
                            }
                        }

                        double ya;
                        // S follows R one step on, drop with bb and correction with bc, and T
                        // below uses bc and ba, so a pair not dropped itself gets the correction
                        // when the next pair (T wrapping to R) is dropped.
                        if (bLineDip)
                        {
                            if (bb)
                            {
                                //線間ドロップ波形
                                ya = d1024VDrop_S[m] + addy;
                            }
                            else if (bc)
                            {
                                //線間補正波形
                                ya = d1024VDip_S[m] + addy;
                            }
                            else
                            {
                                //線間波形
                                ya = d1024ZeroS[m] + addy;
                            }
                        }
                        else if (bb)
                        {
                            //ドロップ波形
                            ya = d1024VDips[m] + addy;
                        }
                        else
                        {
                            //基準波形
                            ya = d1024V[m] + addy;
                        }


                        P2.bx = P2.bx + dMul; P2.by = ya;
                        if (k == 0 && m == nss1)
                        {
                            minyp.bx = P2.bx; minyp.by = P2.by;
                            maxyp.bx = P2.bx; maxyp.by = P2.by;
                        }
                        if (minyp.by < P2.by)
                        {
                            minyp.bx = P2.bx; minyp.by = P2.by;
                        }
                        if (maxyp.by > P2.by)
                        {
                            maxyp.bx = P2.bx; maxyp.by = P2.by;
                        }
                        if (!(P2.bx < P1.bx + 0.3))
                        {
                            dposxy ss = drawLineMinMax(g, penDotS, 1, seq, P1, minyp, maxyp);
                            minyp.by = DrawTools.pictureMax;
                            maxyp.by = DrawTools.pictureMin;

                            P1.bx = ss.x; P1.by = ss.y; P1.nb = m;		//サンプリング値の座標位置

                        }


                    }

                    //Ｔ波形
                    for (int m = nss2; m < nnss2; m++)
                    {
                        if (!b3ph3w)
                        {
                            break;
                        }
                        if (P1.cx > maxx + 100)
                        {
                            break;
                        }

                        if ((k >= (int)dips))
                        {
                            int end;
                            if (dips > 1.0)
                            {
                                end = (int)((nnss2 - nss2) * (dips - (int)dips));
                                end = end + nss2;
                            }
                            else
                            {
                                end = nnss2;
                            }
                            if (m >= end)
                            {
                                break;
                            }
                        }

                        double ya;
                        if (bLineDip)
                        {
                            if (bc)
                            {
                                //線間ドロップ波形
                                ya = d1024VDrop_T[m] + addy;
                            }
                            else if (ba)
                            {
                                //線間補正波形
                                ya = d1024VDip_T[m] + addy;
                            }
                            else
                            {
                                //線間波形
                                ya = d1024ZeroT[m] + addy;
                            }
                        }
                        else if (bc)
                        {
                            //ドロップ波形
                            ya = d1024VDips[m] + addy;
                        }
                        else
                        {
                            //基準波形
                            ya = d1024V[m] + addy;
                        }

                        P2.cx = P2.cx + dMul; P2.cy = ya;
                        if (k == 0 && m == nss2)
                        {
                            minyp.cx = P2.cx; minyp.cy = P2.cy;
                            maxyp.cx = P2.cx; maxyp.cy = P2.cy;
                        }
                        if (minyp.cy < P2.cy)
                        {
                            minyp.cx = P2.cx; minyp.cy = P2.cy;
                        }
                        if (maxyp.cy > P2.cy)
                        {
                            maxyp.cx = P2.cx; maxyp.cy = P2.cy;
                        }

                        if (!(P2.cx < P1.cx + 0.3))
                        {
                            dposxy ss = drawLineMinMax(g, penDotT, 2, seq, P1, minyp, maxyp);
                            minyp.cy = DrawTools.pictureMax;
                            maxyp.cy = DrawTools.pictureMin;

                            P1.cx = ss.x; P1.cy = ss.y; P1.nc = m;		//サンプリング値の座標位置

                        }
                    }

                }

                //最後のデータを補充しておく
                if ((int)(P1.ax * 1000) != (int)(P2.ax * 1000))
                {
                    // After the loops, any piece left between the last drawn point and the last
                    // sample is drawn straight with dDrawLine, unless both x values match when
                    // truncated to thousandths.
                    this.dDrawLine(g, penDotR, 0, seq, P1.ax, P1.ay, P2.ax, P2.ay);
                }
                if ((int)(P1.bx * 1000) != (int)(P2.bx * 1000))
                {
                    this.dDrawLine(g, penDotS, 1, seq, P1.bx, P1.by, P2.bx, P2.by);
                }
                if ((int)(P1.cx * 1000) != (int)(P2.cx * 1000))
                {
                    this.dDrawLine(g, penDotT, 2, seq, P1.cx, P1.cy, P2.cx, P2.cy);
                }

                //次回開始座標
                stPos.ax = P2.ax;
                // For the next call stPos keeps the last sample's x and y but the sample index of
                // the last drawn point, so it no longer reads as a fresh start unless both R
                // coordinates are zero.
                stPos.ay = P2.ay;
                stPos.na = P1.na;
                stPos.bx = P2.bx;
                stPos.by = P2.by;
                stPos.nb = P1.nb;
                stPos.cx = P2.cx;
                stPos.cy = P2.cy;
                stPos.nc = P1.nc;

            }
            catch
            {
                //オブジェクトが作られていない場合は無視
            }

        }

    }

}
