using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvabex
{
    partial class WaveImage
    {
        /// <summary>
        /// Draws the preview of the checked sequences of test std in pic, after DrawTools has drawn
        /// the axes: from the first sequence to draw (getDrawStartSeq), a lead-in of the nominal
        /// wave, then each repeat of each sequence with the DrawTools primitive of its item. The
        /// pen position is carried from segment to segment in dt.lastdPos and the phase of phase A
        /// (a position of the 1024-sample cycle) in ofs. The x of each trigger drawn is kept in
        /// mm.TriggerPos for the context menu's next/previous trigger. Each sequence draws the
        /// item stored in its condition; std and tItem go to getTestCond.
        /// </summary>
        public void drawWave(PictureBox pic, PaintEventArgs e, int std, int tItem)
        {
            /* 試験条件のプレビュー 各試験項目のステップ単位に試験信号を波形表示する */

            Graphics g = e.Graphics;
            int i, j, k;
            int ofs = 0;
            double dFreq;
            double dVoltMax = 0;

            //各試験の説明表示中
            foreach (Form fm in Application.OpenForms) if (fm.Name.IndexOf("FormDialog") >= 0) return;

            // The conditions shown in the controls are taken into TTestCond first, so the preview
            // draws what is shown (the paint then writes them back to the controls).
            mm.getTestCond(std, tItem);

            // チェック情報インデックスを取得する
            mm.getCheckSeq();
            mm.InitSrqTriggerTable();

            pic.BackColor = mm.penWaveUa[10].Color;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            //開始位置を先頭に戻しておく
            dt.lastdPos = new DrawTools.dpos();
            int nSeq = getDrawStartSeq();

            #region 瞬時電圧低下 IEC61000-4-11 / 4-34

            if (std == FormMain.IEC61000411 || std == FormMain.IEC61000434)
            {
                dFreq = mm.TTestCond.dNomFreq[std];
                // The largest nominal voltage of the checked sequences sets the range, so the
                // sequences keep their relative heights.
                for (i = 0; i < 10; i++)
                {
                    if (mm.aCheckSeq[i])
                    {
                        dVoltMax = Math.Max(dVoltMax, (std == FormMain.IEC61000411) ? mm.TTestCond.VoltDips[i].dUT : mm.TTestCond.VoltDips16A[i].dUT);
                    }
                }

                string[] act = { "fall", "reduc", "rise", "inter" };
                for (i = nSeq; i < 10; i++)
                {
                    if (!mm.aCheckSeq[i]) continue;

                    int nOption = (std == FormMain.IEC61000411) ? mm.TTestCond.VoltDips[i].nOption : mm.TTestCond.VoltDips16A[i].nOption;
                    int nRepeat = (std == FormMain.IEC61000411) ? mm.TTestCond.VoltDips[i].nRepeat : mm.TTestCond.VoltDips16A[i].nRepeat;
                    double dInterval = (std == FormMain.IEC61000411) ? mm.TTestCond.VoltDips[i].dInterval : mm.TTestCond.VoltDips16A[i].dInterval;
                    bool[] bTrg = (std == FormMain.IEC61000411) ? mm.TTestCond.VoltDips[i].bTrg : mm.TTestCond.VoltDips16A[i].bTrg;
                    bool bLine = (mm.gWiringMethod == FormMain.meth_3P) &&
                        ((std == FormMain.IEC61000411) ? mm.TTestCond.VoltDips[i].pMethod.bLine : mm.TTestCond.VoltDips16A[i].pMethod.bLine);

                    // 1 cycle of the nominal wave; drawWaveSin scales it by dUT like the dips.
                    if (isFirstPos())
                    {
                        dt.drawWaveSin(pic, e, std, i, dVoltMax, dFreq, 0, 1, false, ref dt.lastdPos, ref ofs);
                    }

                    for (j = 0; j < nRepeat; j++)
                    {
                        if (nOption == 2)    //平坦な電圧ディップ
                        {
                            // Each phase carries its own table position; in the line mode the
                            // line tables hold the phase shift themselves.
                            dt.lastOfs.ax = ofs;
                            dt.lastOfs.bx = bLine ? ofs : (ofs + 682) % 1024;
                            dt.lastOfs.cx = bLine ? ofs : (ofs + 341) % 1024;
                            for (k = 0; k < act.Length; k++)
                            {
                                addTriggerPos(bTrg[k]);
                                dt.drawWaveVoltVari(pic, e, std, i, dVoltMax, act[k], ref dt.lastdPos, ref dt.lastOfs);
                            }
                            ofs = dt.lastOfs.ax % 1024;
                            continue;
                        }

                        // 電圧変化・電圧中断: the nominal wave up to the next cycle start, the dip
                        // from the phase angle, then the interval at the nominal level.
                        dt.drawWaveToZero(pic, e, std, i, dVoltMax, dFreq, ref dt.lastdPos, ref ofs);
                        ofs %= 1024;
                        addTriggerPos(bTrg[0]);
                        dt.drawWaveDips(pic, e, std, i, dVoltMax, ref dt.lastdPos, ref ofs);
                        addTriggerPos(bTrg[1]);
                        dt.drawWaveSin(pic, e, std, i, dVoltMax, dFreq, 0, dInterval * dFreq, bTrg[1], ref dt.lastdPos, ref ofs);
                    }
                }
                return;
            }

            #endregion

            #region 電圧低下時制御偏差 IEC61000-4-13

            if (std == FormMain.IEC61000413)
            {
                dFreq = mm.TTestCond.dNomFreq[1];
                // Step 0's item decides the drawing: items 0 and 1 per sequence, the others one
                // sequence of steps from the grid.
                j = mm.TTestCond.FlatCurve[0].nOption;
                if (j == 0 || j == 1)
                {
                    for (i = nSeq; i < 10; i++)
                    {
                        if (!mm.aCheckSeq[i]) continue;

                        drawFirstOrStartPos(pic, e, std, i, dFreq);
                        for (k = 0; k < mm.TTestCond.FlatCurve[i].nRepeat; k++)
                        {
                            addTriggerPos(mm.TTestCond.FlatCurve[i].bTrg[0]);
                            dt.drawWaveFlatSwing(pic, e, i, ref dt.lastdPos, ref ofs);
                            ofs %= 1024;
                            addTriggerPos(mm.TTestCond.FlatCurve[i].bTrg[1]);
                            dt.drawWave413interval(pic, e, i, 0, ref dt.lastdPos, ref ofs);
                            ofs %= 1024;
                        }
                    }
                    return;
                }

                if (!mm.aCheckSeq[0]) return;
                dt.drawWaveFirst(std, pic, e, 0, dFreq, ref dt.lastdPos);

                switch (j)
                {
                    case 2:     // 周波数掃引
                    case 6:     // 高調波間
                    case 7:     // MEISTER曲線
                        mm.getInterWave();
                        for (k = 0; k < interWave.Length; k++)
                        {
                            if (interWave[k].dOdr < 0.3 || interWave[k].dTime < 0) { break; }
                            addTriggerPos(interWave[k].bTrg);
                            dt.drawWaveInterHarm(pic, e, dFreq, interWave[k].dOdr, interWave[k].dPer, interWave[k].dTime, interWave[k].bTrg, ref dt.lastdPos);
                            // Item 6 keeps the interharmonic through its interval.
                            if (j == 6 && interWave[k].dIntv > 0)
                            {
                                dt.drawWaveInterHarm(pic, e, dFreq, interWave[k].dOdr, interWave[k].dPer, interWave[k].dIntv, false, ref dt.lastdPos);
                            }
                        }
                        break;

                    case 3:     // 奇数次非3倍数
                    case 4:     // 奇数次3倍数
                    case 5:     // 偶数次
                        getHarmWave();
                        for (k = 0; k < harmWave.Length; k++)
                        {
                            if (harmWave[k].dOdr < 0) { break; }
                            addTriggerPos(harmWave[k].bTrg);
                            dt.drawWaveHarm(pic, e, k, ref dt.lastdPos, ref ofs);
                            ofs %= 1024;
                            dt.drawWave413interval(pic, e, 0, k, ref dt.lastdPos, ref ofs);
                            ofs %= 1024;
                        }
                        break;
                }
                return;
            }

            #endregion

            #region 電圧変動 IEC61000-4-14

            if (std == FormMain.IEC61000414)
            {
                dFreq = mm.TTestCond.dNomFreq[2];
                // The level the next fluctuation ramps from, in percent: the lead-in is nominal.
                double lastLevel = 100;

                for (i = nSeq; i < 10; i++)
                {
                    if (!mm.aCheckSeq[i]) continue;

                    if (isFirstPos())
                    {
                        dt.drawWaveFirst(std, pic, e, i, dFreq, ref dt.lastdPos);
                    }

                    structTTestCond_4_14 cond = mm.TTestCond.VoltFluct[i];
                    for (j = 0; j < cond.nRepeat; j++)
                    {
                        if (cond.nOption == 0)    //変化率
                        {
                            for (k = 1; k <= 3; k++)
                            {
                                addTriggerPos(cond.bTrg[k - 1]);
                                dt.drawWave414delta(pic, e, i, k, lastLevel, ref dt.lastdPos, ref ofs);
                                lastLevel = cond.dUtPer;
                            }
                        }
                        else    //時間間隔
                        {
                            for (k = 1; k <= 2; k++)
                            {
                                addTriggerPos(cond.bTrg[k - 1]);
                                dt.drawWave414interval(pic, e, i, k, lastLevel, ref dt.lastdPos, ref ofs);
                                lastLevel = (k == 1) ? cond.dUtPerIntvl1 : cond.dUtPerIntvl2;
                            }
                        }
                    }
                }
                return;
            }

            #endregion

            #region リップル IEC61000-4-17

            if (std == FormMain.IEC61000417)
            {
                dFreq = mm.TTestCond.dNomFreq[3];
                for (i = 0; i < 10; i++)
                {
                    if (mm.aCheckSeq[i]) { dVoltMax = Math.Max(dVoltMax, mm.TTestCond.Ripple[i].dUT); }
                }

                for (i = nSeq; i < 10; i++)
                {
                    if (!mm.aCheckSeq[i]) continue;

                    structTTestCond_4_17 cond = mm.TTestCond.Ripple[i];
                    // Part 0 is one cycle of the plain DC level.
                    if (isFirstPos())
                    {
                        dt.drawWave417(pic, e, cond, i, dVoltMax, dFreq, 0, ref dt.lastdPos);
                    }
                    for (j = 0; j < cond.nRepeat; j++)
                    {
                        addTriggerPos(cond.bTrg[0]);
                        dt.drawWave417(pic, e, cond, i, dVoltMax, dFreq, 1, ref dt.lastdPos);
                        addTriggerPos(cond.bTrg[1]);
                        dt.drawWave417(pic, e, cond, i, dVoltMax, dFreq, 2, ref dt.lastdPos);
                    }
                }
                return;
            }

            #endregion

            #region 不平衡 IEC61000-4-27

            if (std == FormMain.IEC61000427)
            {
                dFreq = mm.TTestCond.dNomFreq[4];
                for (i = nSeq; i < 10; i++)
                {
                    if (!mm.aCheckSeq[i]) continue;

                    structTTestCond_4_27 cond = mm.TTestCond.Unbalance[i];
                    if (isFirstPos())
                    {
                        if (i == mm.getFirstSeq())
                        {
                            dt.drawWaveFirst(std, pic, e, i, dFreq, ref dt.lastdPos);
                        }
                        else
                        {
                            dt.getFirstPos427(pic, i, ofs, ref dt.lastdPos);
                        }
                    }
                    for (j = 0; j < cond.nRepeat; j++)
                    {
                        // The unbalance starts at the reference start phase; drawWave427 places
                        // each phase itself and ends the last cycle at the reference end phase.
                        ofs = 0;
                        addTriggerPos(cond.bTrg[0]);
                        dt.drawWave427(pic, e, i, dFreq, 0, j, ref dt.lastdPos, ref ofs);

                        // The interval goes on from the end phase, counted on Ua: the reference
                        // Ub is 120 degrees behind Ua and Uc 240.
                        int nEnd = cond.combo427RefEndPhase;
                        if (cond.radio427RefPhaseUb) nEnd += 120;
                        else if (cond.radio427RefPhaseUc) nEnd += 240;
                        ofs = (int)((nEnd % 360) * 1024.0 / 360.0);
                        addTriggerPos(cond.bTrg[1]);
                        dt.drawWave427(pic, e, i, dFreq, 1, j, ref dt.lastdPos, ref ofs);
                    }
                }
                return;
            }

            #endregion

            #region 周波数変動 IEC61000-4-28

            if (std == FormMain.IEC61000428)
            {
                int iFirst = mm.getFirstSeq();
                if (iFirst < 0) { iFirst = 0; }
                dFreq = mm.TTestCond.FreqVari[iFirst].dFreq1;
                // Where each phase stopped in its table, handed from part to part.
                int[] next = new int[3];

                for (i = nSeq; i < 10; i++)
                {
                    if (!mm.aCheckSeq[i]) continue;

                    if (isFirstPos())
                    {
                        if (i == iFirst)
                        {
                            dt.drawWaveFirst(std, pic, e, i, dFreq, ref dt.lastdPos);
                        }
                        else
                        {
                            dt.getFirstPos(pic, i, ref dt.lastdPos);
                        }
                    }
                    for (j = 0; j < mm.TTestCond.FreqVari[i].nRepeat; j++)
                    {
                        // f1, fall to the varied frequency, hold, change to f2, f2.
                        for (k = 0; k < 5; k++)
                        {
                            addTriggerPos(mm.TTestCond.FreqVari[i].bTrg[k]);
                            dt.drawWave428(pic, e, i, k, ref next, ref dt.lastdPos, ref ofs);
                            // Keep the table positions inside the first cycles of the table.
                            while (ofs >= 1024)
                            {
                                ofs -= 1024;
                                for (int n = 0; n < next.Length; n++) { if (next[n] >= 1024) next[n] -= 1024; }
                            }
                        }
                    }
                }
                return;
            }

            #endregion

            #region 直流電圧低下 IEC61000-4-29

            if (std == FormMain.IEC61000429)
            {
                // The longest nominal DC voltage of the checked sequences sets the range.
                for (i = 0; i < 10; i++)
                {
                    if (mm.aCheckSeq[i]) { dVoltMax = Math.Max(dVoltMax, mm.TTestCond.DcVoltDips[i].dUT); }
                }

                for (i = nSeq; i < 10; i++)
                {
                    if (!mm.aCheckSeq[i]) continue;

                    structTTestCond_4_29 cond = mm.TTestCond.DcVoltDips[i];
                    if (isFirstPos())
                    {
                        dt.drawWave429(pic, e, cond, i, dVoltMax, 0, ref dt.lastdPos);
                    }
                    for (j = 0; j < cond.nRepeat; j++)
                    {
                        // Interruption and short dip: reduced level and interval; the charging
                        // item adds the fall and the rise around the reduced level.
                        int[] parts = (cond.nOption == 2) ? new int[] { 1, 2, 3, 4 } : new int[] { 2, 4 };
                        for (k = 0; k < parts.Length; k++)
                        {
                            addTriggerPos(cond.bTrg[k]);
                            dt.drawWave429(pic, e, cond, i, dVoltMax, parts[k], ref dt.lastdPos);
                        }
                    }
                }
                return;
            }

            #endregion
        }

        /// <summary>
        /// True while nothing has been drawn yet in this paint.
        /// </summary>
        bool isFirstPos()
        {
            return dt.lastdPos.ax <= 0.00001 && dt.lastdPos.ay <= 0.00001;
        }

        /// <summary>
        /// Before the first sequence drawn: the lead-in when it is the first checked sequence,
        /// otherwise the start point of the nominal wave at the origin.
        /// </summary>
        void drawFirstOrStartPos(PictureBox pic, PaintEventArgs e, int std, int seq, double dFreq)
        {
            if (!isFirstPos()) return;
            if (seq == mm.getFirstSeq())
            {
                dt.drawWaveFirst(std, pic, e, seq, dFreq, ref dt.lastdPos);
            }
            else
            {
                dt.getFirstPos(pic, seq, ref dt.lastdPos);
            }
        }

        /// <summary>
        /// Keeps the x where a trigger mark is drawn, for the context menu's next/previous trigger.
        /// </summary>
        void addTriggerPos(bool bTrg)
        {
            if (bTrg)
            {
                mm.TriggerPos.Add((float)dt.lastdPos.ax);
            }
        }
    }
}
