/*
 * Lays out the sequence tab for whichever standard button is checked, and supplies the helpers
 * that draw voltage waveforms, trigger markers and axes on the form's picture boxes. Every method
 * reads shared state through mm: the wiring method, whether pictureRunWave is visible, the display
 * checkboxes and the stored test conditions in TTestCond. Phase angles are handled in whole
 * degrees and turned into positions on a 1024-step cycle by chgRegToPos and chgPosToReg. The
 * IEC61000427 helpers rotate the three phase rows to match the chosen reference phase. The
 * constructor must run before initTabPage, because it builds the control arrays that method
 * indexes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Talvabex
{
    public partial class DrawTools
    {
        /// <summary>
        /// Both dDrawLine overloads skip any segment whose start x is not greater than this value,
        /// so nothing is drawn at or left of x = 20 by default.
        /// </summary>
        public double dxZero = 20;
        public int lastPart = -1;
        rippleAxis ax = new rippleAxis();


        public dpos lastdPos = new dpos();
        public nstpos lastOfs = new nstpos();
        public dpos dtmin = new dpos();
        public dpos dtmax = new dpos();

        /// <summary>
        /// fmMain is cast directly to FormMain, so passing any other form type throws
        /// InvalidCastException here.
        /// </summary>
        public DrawTools(Form fmMain)
        {
            mm = (FormMain)fmMain;
            // The order of these eight buttons sets the index i that initTabPage uses for every
            // other array. Each array below must list its controls in this same order.
            largeBtn = new RadioButton[]
			{
				mm.LargeBtn411, mm.LargeBtn413, mm.LargeBtn414, mm.LargeBtn417, mm.LargeBtn427, mm.LargeBtn428, mm.LargeBtn429, mm.LargeBtn434
			};
            seqBasePanel = new Panel[]
			{
				mm.panel411Seq1, mm.panel413Seq1, mm.panel414Seq1, mm.panel417Seq1, mm.panel427Seq1, mm.panel428Seq1, mm.panel429Seq1, mm.panel434Seq1
			};
            // This array is the only one given an explicit size; the compiler rejects the
            // initializer if it does not hold exactly 8 controls.
            seqLeftPanel = new Panel[8] {
				mm.panel411SeqLeft, mm.panel413SeqLeft, mm.panel414SeqLeft, mm.panel417SeqLeft, mm.panel427SeqLeft, mm.panel428SeqLeft, mm.panel429SeqLeft, mm.panel434SeqLeft };
            tabRepeatLabel = new Label[]
			{
				mm.label411Repeat, mm.label413Repeat, mm.label414Repeat, mm.label417Repeat, mm.label427Repeat, mm.label428Repeat, mm.label429Repeat, mm.label434Repeat
			};
            tabRepeatCombo = new ComboBox[]
			{
				mm.combo411Repeat, mm.combo413Repeat, mm.combo414Repeat, mm.combo417Repeat, mm.combo427Repeat, mm.combo428Repeat, mm.combo429Repeat, mm.combo434Repeat
			};
            tabTriggerGroup = new GroupBox[]
			{
				mm.group411Trigger, mm.group413Trigger, mm.group414Trigger, mm.group417Trigger, mm.group427Trigger, mm.group428Trigger, mm.group429Trigger, mm.group434Trigger
			};

            bPainting = false;
        }

        /// <summary>
        /// タブ初期化
        /// </summary>
        public void initTabPage()
        {
            // Panel 0 is the fallback. If no button is checked, the loop lays nothing out and
            // hides every panel, and only panel 0 is made visible again at the end.
            Panel currSeqPanel = seqBasePanel[0];
            int Std = mm.getSelectedLargeBtn();

            // 規格が変更された時にタブ、パネルなどをリセットする
            for (int i = 0; i < largeBtn.Length; i++)
            {
                // Only the checked standard's panel is docked to fill, laid out and brought to the
                // front. Every other panel is undocked and hidden, so switching standards leaves
                // one visible panel.
                if (largeBtn[i].Checked)
                {
                    currSeqPanel = seqBasePanel[i];
                    currSeqPanel.BorderStyle = BorderStyle.None;
                    currSeqPanel.Dock = DockStyle.Fill;
                    seqLeftPanel[i].Width = 170;
                    int lx = 3;
                    int cy = 93;
                    tabRepeatLabel[i].Location = new Point(lx, 190);
                    tabRepeatCombo[i].Location = new Point(cy, 186);
                    tabTriggerGroup[i].Location = new Point(5, 212); // "トリガー選択",
                    // The all-trigger group is placed 5 px above the bottom of the current panel,
                    // so it uses the panel height after Dock has been set to Fill. The same group
                    // is moved whichever standard is selected.
                    mm.group413AllTrigger.Location = new Point(5, currSeqPanel.Height - mm.group413AllTrigger.Height - 5);
                    currSeqPanel.BringToFront();
                }
                else
                {
                    Panel pnl = seqBasePanel[i];
                    pnl.Dock = DockStyle.None;
                    pnl.Visible = false;
                }
            }
            // Made visible after the loop so that the panel chosen above stays shown even though
            // the else branch hides panels.
            currSeqPanel.Visible = true;
        }



        /// <summary>
        /// 直線の座標を求め描画
        /// </summary>
        public dposxy drawLineMinMax(Graphics grp, Pen pen, int Ux, int seq, dpos p0, dpos pmin, dpos pmax)
        {
            // 座標を求める
            dposxy min = new dposxy();
            dposxy max = new dposxy();
            // The switch copies the x/y pair for one phase (a, b or c) out of the three-phase dpos
            // values. Any Ux other than U, V or W leaves the three points as they were
            // constructed.
            dposxy now = new dposxy();
            int selUx = Ux;
            switch (selUx)
            {
                case U://0:
                    min.x = pmin.ax;
                    min.y = pmin.ay;
                    max.x = pmax.ax;
                    max.y = pmax.ay;
                    now.x = p0.ax;
                    now.y = p0.ay;
                    break;
                case V://1:
                    min.x = pmin.bx;
                    min.y = pmin.by;
                    max.x = pmax.bx;
                    max.y = pmax.by;
                    now.x = p0.bx;
                    now.y = p0.by;
                    break;
                case W://2:
                    min.x = pmin.cx;
                    min.y = pmin.cy;
                    max.x = pmax.cx;
                    max.y = pmax.cy;
                    now.x = p0.cx;
                    now.y = p0.cy;
                    break;
            }

            // The path always runs from the current point to whichever extreme lies further left,
            // then to the other one, and the end point is returned so the caller can continue the
            // polyline from there. Example: now.x = 30, min.x = 40, max.x = 50 draws 30→40 and
            // then 40→50, and returns the max point. When min.x >= max.x the order becomes
            // now→max→min.
            if (min.x < max.x)
            {
                // 直線
                dDrawLine(grp, pen, Ux, now.x, now.y, min.x, min.y);

                // 直線
                dDrawLine(grp, pen, Ux, min.x, min.y, max.x, max.y);

                now.x = max.x;
                now.y = max.y;
            }
            else
            {
                // 直線
                dDrawLine(grp, pen, Ux, now.x, now.y, max.x, max.y);

                // 直線
                dDrawLine(grp, pen, Ux, max.x, max.y, min.x, min.y);
                now.x = min.x;
                now.y = min.y;
            }
            return now;
        }

        /// <summary>
        /// トリガーを描画
        /// </summary>
        public void drawTrigger(Graphics grp, int nx0, int ny0)
        {
            // No trigger marker is drawn while the run waveform is shown.
            if (mm.pictureRunWave.Visible)
            {
                return;
            }
            Pen runPen = new Pen(Color.Red, (float)0.5);
            runPen.DashStyle = DashStyle.Solid;
            SolidBrush runBrush = new SolidBrush(Color.Red);

            int Std = mm.getSelectedLargeBtn();

            bool bLine = false;
            // Standard indexes 0 and 7 take bLine from the first entry of VoltDips or VoltDips16A.
            // Every other standard keeps bLine false.
            if (Std == 0)
            { bLine = mm.TTestCond.VoltDips[0].pMethod.bLine; }
            if (Std == 7)
            { bLine = mm.TTestCond.VoltDips16A[0].pMethod.bLine; }
            bool bThree = (mm.gWiringMethod == meth_3P);
            // bLine matters only under three-phase wiring. In that case the marker is raised
            // another 5 px, 10 px in all.
            bool b3u2iPlot = (bThree) ? bLine : false;

            // 描画位置調整
            ny0 -= 5;
            if (Std == 0 || Std == 7)
            {
                if (b3u2iPlot == true)
                {
                    ny0 -= 5;
                }
            }
            //
            // 正方形
            //
            Point[] pt;
            // The eight points outline a downward arrow whose tip is at the adjusted (nx0, ny0).
            // The head is 10 px wide and 5 px tall, and a 2 px wide stem rises to 8 px above the
            // tip. The outline is stroked first and then filled in red.
            Point[] pt1 = new Point[8] {
				new Point(nx0, ny0), new Point(nx0 +5, ny0 -5), new Point(nx0 + 1, ny0 - 5), new Point(nx0 + 1, ny0 -8), new Point(nx0 -1, ny0 -8), new Point(nx0 - 1, ny0 -5), new Point(nx0 -5, ny0 -5), new Point(nx0, ny0) };
            pt = pt1;
            grp.DrawLines(runPen, pt);
            grp.FillPolygon(runBrush, pt);
        }


        /// <summary>
        /// x軸の座標を求める
        /// </summary>
        void get_X(Rectangle rect, int[] nx)
        {
            int i;
            double delta;
            // The step table holds 120 entries, so an nx array longer than 120 throws
            // IndexOutOfRangeException in the copy loop below.
            double[] value_x = new double[120];

            double width = rect.Width;

            // x軸を等分し周期分の座標をarrayに格納 660/100 = 6.6
            if (mm.LargeBtn428.Checked)
            {
                // 6.6への修正 82UMSXP2-864
                delta = width / 102;
                // With LargeBtn428 checked, the width is split into 102 steps starting at x = 0.
                // Otherwise it is split into 100 steps starting at x = 10. Example width 660: 6.6
                // per step gives 10, 16.6, 23.2…, while 660/102 ≈ 6.47 gives 0, 6.47, 12.94….
                value_x[0] = 0;
            }
            else
            {
                delta = width / 100;
                value_x[0] = 10;
            }

            for (i = 1; i < value_x.Length; i++)
            {
                value_x[i] = value_x[i - 1] + delta;
            }

            // x軸の座標を格納
            for (i = 0; i < nx.Length; i++)
            {
                // Adding 0.5 before the int cast rounds to the nearest pixel for these
                // non-negative values. For example, 16.6 becomes 17 and 23.2 becomes 23.
                nx[i] = (int)(value_x[i] + 0.5);
            }
        }

        /// <summary>
        /// y軸の座標を求める
        /// </summary>
        void get_Y(Rectangle rect, int[] ny)
        {
            int i;
            double delta;
            double[] value_y = new double[120];
            double height = rect.Height;

            // y軸を等分し周期分の座標をarrayに格納 
            delta = height / (115);
            value_y[0] = delta;

            for (i = 1; i < value_y.Length; i++)
            {
                value_y[i] = value_y[i - 1] + delta;
            }

            // y軸の座標を格納
            for (i = 0; i < ny.Length; i++)
            {
                ny[i] = (int)(value_y[i] + 0.5);
            }
        }



        /// <summary>
        /// 直線を描画する(無し)
        /// </summary>
        public void dDrawLine(Graphics grp, Pen pen, int Ux, double dx0, double dy0, double dx1, double dy1)
        {
            // Under three-phase wiring each phase follows its display checkbox, but while the run
            // waveform is visible only U is drawn. Under any other wiring only U is drawn. An
            // unknown Ux keeps the default true, except under three-phase wiring with the run
            // waveform visible.
            bool bDrawLine = true;

            if (mm.gWiringMethod == meth_3P)
            {
                int selUx = Ux;
                switch (selUx)
                {
                    case U://0:
                        bDrawLine = mm.checkDispA.Checked;
                        break;
                    case V://1:
                        bDrawLine = mm.checkDispB.Checked;
                        break;
                    case W://2:
                        bDrawLine = mm.checkDispC.Checked;
                        break;
                }
                if (mm.pictureRunWave.Visible)
                {
                    bDrawLine = (Ux == U);
                }
            }
            else
            {
                int selUx = Ux;
                switch (selUx)
                {
                    case U://0:
                        bDrawLine = true;
                        break;
                    case V://1:
                        bDrawLine = false;
                        break;
                    case W://2:
                        bDrawLine = false;
                        break;
                }
            }

            // Only the start x is tested against dxZero. A segment from x = 25 to x = 10 is still
            // drawn, while one starting at x = 20 is not.
            if (bDrawLine && dx0 > dxZero)
            {
                grp.DrawLine(pen, (float)dx0, (float)dy0, (float)dx1, (float)dy1);
            }
        }

        /// <summary>
        /// 直線を描画する(無し)
        /// </summary>
        public void dDrawLine(Graphics grp, Pen pen, int Ux, int seq, double dx0, double dy0, double dx1, double dy1)
        {
            // Uses the same gating as the overload above; seq does not affect the result.
            bool bDrawLine = true;

            if (mm.gWiringMethod == meth_3P)
            {
                int selUx = Ux;
                switch (selUx)
                {
                    case U://0:
                        bDrawLine = mm.checkDispA.Checked;
                        break;
                    case V://1:
                        bDrawLine = mm.checkDispB.Checked;
                        break;
                    case W://2:
                        bDrawLine = mm.checkDispC.Checked;
                        break;
                }
                if (mm.pictureRunWave.Visible)
                {
                    bDrawLine = (Ux == U);
                }
            }
            else
            {
                int selUx = Ux;
                switch (selUx)
                {
                    case U://0:
                        bDrawLine = true;
                        break;
                    case V://1:
                        bDrawLine = false;
                        break;
                    case W://2:
                        bDrawLine = false;
                        break;
                }
            }

            if (bDrawLine && dx0 > dxZero)
            {
                grp.DrawLine(pen, (float)dx0, (float)dy0, (float)dx1, (float)dy1);
            }
        }



        /// <summary>
        /// 変動の描画の確認
        /// </summary>
        public bool getbDraw(int std, int Ux, int seq)
        {
            // seq must be a valid index into VoltDips or VoltDips16A. bLine is read only for
            // IEC61000411 and IEC61000434, and only counts under three-phase wiring.
            bool ba = false;
            if (std == IEC61000411)
            {
                ba = mm.TTestCond.VoltDips[seq].pMethod.bLine;
            }

            if (std == IEC61000434)
            {
                ba = mm.TTestCond.VoltDips16A[seq].pMethod.bLine;
            }
            bool b3 = (mm.gWiringMethod == meth_3P);
            bool ba_b3 = (b3) ? ba : false;

            // 変動波形の描画設定を求める
            bool ba_ua = true;
            bool ba_ub = false;
            bool ba_uc = false;
            // While running, the phase flags are tested in a, b, c order and each match overwrites
            // the previous one, so if several are set the last one decides. If none is set, only U
            // stays drawn. Three-phase wiring with bLine selects among the line-to-line flags
            // (Uab, Ubc, Uca); otherwise the phase flags (Ua, Ub, Uc) are used.
            bool bRun = mm.pictureRunWave.Visible;
            if (bRun)
            {
                if (std == IEC61000411)
                {
                    if (ba_b3)
                    {
                        if (mm.TTestCond.VoltDips[seq].pMethod.bUab)
                        {
                            ba_ua = true;
                            ba_ub = false;
                            ba_uc = false;
                        }
                        if (mm.TTestCond.VoltDips[seq].pMethod.bUbc)
                        {
                            ba_ua = false;
                            ba_ub = true;
                            ba_uc = false;
                        }
                        if (mm.TTestCond.VoltDips[seq].pMethod.bUca)
                        {
                            ba_ua = false;
                            ba_ub = false;
                            ba_uc = true;
                        }
                    }
                    else
                    {
                        if (mm.TTestCond.VoltDips[seq].pMethod.bUa)
                        {
                            ba_ua = true;
                            ba_ub = false;
                            ba_uc = false;
                        }
                        if (mm.TTestCond.VoltDips[seq].pMethod.bUb)
                        {
                            ba_ua = false;
                            ba_ub = true;
                            ba_uc = false;
                        }
                        if (mm.TTestCond.VoltDips[seq].pMethod.bUc)
                        {
                            ba_ua = false;
                            ba_ub = false;
                            ba_uc = true;
                        }
                    }
                }
                else if (std == IEC61000434)
                {
                    if (ba_b3)
                    {
                        if (mm.TTestCond.VoltDips16A[seq].pMethod.bUab)
                        {
                            ba_ua = true;
                            ba_ub = false;
                            ba_uc = false;
                        }
                        if (mm.TTestCond.VoltDips16A[seq].pMethod.bUbc)
                        {
                            ba_ua = false;
                            ba_ub = true;
                            ba_uc = false;
                        }
                        if (mm.TTestCond.VoltDips16A[seq].pMethod.bUca)
                        {
                            ba_ua = false;
                            ba_ub = false;
                            ba_uc = true;
                        }
                    }
                    else
                    {
                        if (mm.TTestCond.VoltDips16A[seq].pMethod.bUa)
                        {
                            ba_ua = true;
                            ba_ub = false;
                            ba_uc = false;
                        }
                        if (mm.TTestCond.VoltDips16A[seq].pMethod.bUb)
                        {
                            ba_ua = false;
                            ba_ub = true;
                            ba_uc = false;
                        }
                        if (mm.TTestCond.VoltDips16A[seq].pMethod.bUc)
                        {
                            ba_ua = false;
                            ba_ub = false;
                            ba_uc = true;
                        }
                    }
                }
                else if (b3)
                {
                    ba_ua = true;
                    ba_ub = false;
                    ba_uc = false;
                }
                else
                {
                    ba_ua = true;
                    ba_ub = false;
                    ba_uc = false;
                }
            }
            else
            {
                // When not running, three-phase wiring follows the checkboxes for 411 and 434 and
                // draws all three phases for other standards. Other wiring draws only U.
                if (b3)
                {
                    if (std == IEC61000411 ||
                        std == IEC61000434)
                    {
                        ba_ua = mm.checkDispA.Checked;
                        ba_ub = mm.checkDispB.Checked;
                        ba_uc = mm.checkDispC.Checked;
                    }
                    else
                    {
                        ba_ua = true;
                        ba_ub = true;
                        ba_uc = true;
                    }

                }
                else
                {
                    ba_ua = true;
                    ba_ub = false;
                    ba_uc = false;
                }
            }

            bool ba_draw = false;
            int nUx = Ux;
            // An unknown Ux returns false.
            switch (nUx)
            {
                case U://0:
                    ba_draw = ba_ua;
                    break;
                case V://1:
                    ba_draw = ba_ub;
                    break;
                case W://2:
                    ba_draw = ba_uc;
                    break;
            }
            return ba_draw;
        }


        /// <summary>
        /// 基準波形の半波長を求める
        /// </summary>
        public double getRefGain(PictureBox pic)
        {
            int Std = mm.getSelectedLargeBtn();
            bool bThree = (mm.gWiringMethod == meth_3P);

            // The result is a negative multiple of the zero line's y. When it is used as a sine
            // amplitude, positive half-waves move up the screen, because GDI y grows downward.
            posxy p0 = getWaveZero(pic);

            double dy0 = p0.y;
            // This default covers any standard not listed in the switch. Example y0 = 200: 0.6
            // gives -120, three-phase 411/434 gives -90 (0.45), and 417/429 give -180 (0.9).
            double ny1 = dy0 * 0.6 * -1;

            int nUx = Std;
            switch (nUx)
            {
                case IEC61000411:
                case IEC61000434:
                    if (bThree == true)
                    {
                        ny1 = dy0 * 0.45 * -1;
                    }
                    else
                    {
                        ny1 = dy0 * 0.6 * -1;
                    }
                    break;
                case IEC61000413: ny1 = dy0 * 0.6 * -1; break;
                case IEC61000414: ny1 = dy0 * 0.6 * -1; break;
                case IEC61000417: ny1 = dy0 * 0.9 * -1; break;
                case IEC61000427: ny1 = dy0 * 0.6 * -1; break;
                case IEC61000428: ny1 = dy0 * 0.6 * -1; break;
                case IEC61000429: ny1 = dy0 * 0.9 * -1; break;
            }

            return ny1;
        }

        void internalRefresh()
        {
            // Refresh invalidates the picture box and repaints it at once, instead of waiting for
            // the next paint message.
            mm.pictureWave.Refresh();
        }

        /// <summary>
        /// Only the last cycle is adjusted. db is the fractional part of dCycle, and extra2 is that
        /// fraction of the span. Example: stx = 0, enx = 1024, dCycle = 2.5 gives extra2 = 512.
        /// </summary>
        void setEndPos(bool lastCycle, int nAngle, int part, double dCycle, int seq, int stx, ref int enx)
        {
            bool b = false;
            int nExt1 = 0;
            if (lastCycle == true)
            {
                double db = dCycle - System.Math.Floor(dCycle);
                if (db != 0)
                {
                    b = true;
                }
                int extra2 = (int)((enx - stx) * (dCycle - (int)dCycle));

                if (part == 0)   // part 0 of drawWave427: the unbalanced duration
                {
                    nExt1 = getRefExtention(seq, stx, nAngle);
                    // When the cycle count is fractional, the span is exactly one 1024-step cycle,
                    // and the reference extension is non-zero and covers extra2, enx is pulled
                    // back to stx. The extension added below then becomes the whole end offset.
                    if (b == true && enx - stx == 1024 && nExt1 != 0 && extra2 <= nExt1)
                    {
                        enx = enx - 1024;
                    }
                }
                // The extension is added whenever lastCycle is true, but nExt1 stays 0 unless part
                // is 0, so other parts keep enx unchanged.
                enx = enx + nExt1;
            }
        }

        /// <summary>
        /// 波形の欠けているところを
        /// 基準波形から延長する
        /// </summary>
        int getRefExtention(int seq, int stx, int nAngle)
        {
            // The start position is turned back into degrees, and the end phase is shifted back by
            // nAngle through calcReg when nAngle is non-zero. The result is the distance from
            // start to end, in positions.
            int ext = 0;

            // 位相を求める
            int nReg = chgPosToReg(stx);

            // 終了位相
            int nReg1 = 0;
            if (nAngle == 0)
            {
                nReg1 = mm.TTestCond.Unbalance[seq].combo427RefEndPhase;
            }
            else
            {
                nReg1 = calcReg(mm.TTestCond.Unbalance[seq].combo427RefEndPhase, nAngle);
            }

            // An end phase of 0 is treated as 360 when the start is not 0, so the extension runs
            // to the end of the cycle. Example: stx = 512 (180°) with end 0 gives calcReg(360,
            // 180) = 180°, which is 512 positions. A start and end of both 0 give 0.
            if (nReg != 0)
            {
                if (nReg1 == 0)
                {
                    nReg1 = 360;
                }
            }
            ext = calcRegPos(nReg1, nReg); // 角度から波位置に
            return ext;
        }


        /// <summary>
        /// 基準波形の欠けているところを
        /// 基準波形から延長位置を求める
        /// </summary>
        int getRefNextStartPos(int seq, int stx, int nAngle)
        {
            int ext = 0;

            // 終了位相
            int nReg1 = mm.TTestCond.Unbalance[seq].combo427RefEndPhase;

            int nReg2 = 0;

            // With nAngle 0, nReg2 stays 0 and the result is the wrapped 0 − end. Example: end 90°
            // gives 270°, which is 768 positions. Otherwise both the end phase and 0° are shifted
            // back by nAngle before the difference is taken.
            if (nAngle != 0)
            {
                nReg1 = calcReg(mm.TTestCond.Unbalance[seq].combo427RefEndPhase, nAngle);
                nReg2 = calcReg(0, nAngle);
            }
            ext = calcRegPos(nReg2, nReg1); // 角度から波位置に
            return ext;
        }

        /// <summary>
        /// 開始位置を求める
        /// </summary>
        void setStartx(int nAngleAB, int nAngleAC, int seq, ref int posax, ref int posbx, ref int poscx)
        {
            // The reference phase takes the start phase directly. The other two take the start
            // minus their angle, wrapped into 0–359° and then turned into positions. Example:
            // start 90°, nAngleAB 120 gives calcReg(90, 120) = 330°, which is 938 positions.
            if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUa)
            {
                posax = chgRegToPos(mm.TTestCond.Unbalance[seq].combo427RefStartPhase);
                posbx = calcRegPos(mm.TTestCond.Unbalance[seq].combo427RefStartPhase, nAngleAB);
                poscx = calcRegPos(mm.TTestCond.Unbalance[seq].combo427RefStartPhase, nAngleAC);
            }
            else if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUb)
            {
                posax = calcRegPos(mm.TTestCond.Unbalance[seq].combo427RefStartPhase, nAngleAC);
                posbx = chgRegToPos(mm.TTestCond.Unbalance[seq].combo427RefStartPhase);
                poscx = calcRegPos(mm.TTestCond.Unbalance[seq].combo427RefStartPhase, nAngleAB);
            }
            else
            {
                posax = calcRegPos(mm.TTestCond.Unbalance[seq].combo427RefStartPhase, nAngleAB);
                posbx = calcRegPos(mm.TTestCond.Unbalance[seq].combo427RefStartPhase, nAngleAC);
                poscx = chgRegToPos(mm.TTestCond.Unbalance[seq].combo427RefStartPhase);
            }
        }

        /// <summary>
        /// 開始位置を求める
        /// </summary>
        void setStartxInterval(ref int posax, ref int posbx, ref int poscx)
        {
            int nSta = 0;  // 開始位相deg

            nSta = 0;

            // With a start of 0°: a = 0, b = calcRegPos(0, 120) = 240°, which is 682, and c =
            // calcRegPos(0, 240) = 120°, which is 341.
            posax = chgRegToPos(nSta);    // posa = nSta * 1024 /360
            posbx = calcRegPos(nSta, 120);
            poscx = calcRegPos(nSta, 240);
        }

        ///////////////////////////////////
        // 角度で演算
        ///////////////////////////////////
        int calcRegPos(int sta, int end)
        {
            // Takes the wrapped difference sta − end in degrees and then converts it to a cycle
            // position.
            int nPos = calcReg(sta, end);
            return chgRegToPos(nPos);
        }
        int calcReg(int sta, int end)
        {
            // Negative differences are wrapped by adding 360 once, so the result lies in 0–359
            // only while both inputs are within 0–360. Example: 30 − 90 = −60 gives 300.
            int nPos = sta - end;
            if (nPos >= 0)
            {
                return nPos;
            }
            else
            {
                return 360 + nPos;
            }
        }
        int calcRegFirst(int sta, int end)
        {
            // Sums of 360 or more are wrapped by subtracting 360 once. Example: 240 + 200 = 440
            // gives 80.
            int nPos = sta + end;
            if (nPos < 360)
            {
                return nPos;
            }
            else
            {
                return nPos - 360;
            }
        }
        /// <summary>
        /// ポジションに加工
        /// </summary>
        int chgRegToPos(int reg)
        {
            // The int cast truncates. For example, 1° gives 2.84, which becomes 2, and 360° gives
            // 1024.
            return (int)(reg * 1024.0 / 360.0);
        }
        /// <summary>
        /// 角度に加工
        /// </summary>
        int chgPosToReg(int pos)
        {
            // Also truncates, so a round trip loses precision: 1° becomes position 2, and position
            // 2 becomes 0°. Position 512 gives 180°.
            return (int)(pos * 360.0 / 1024.0);
        }

        int getStartPhase(int seq)
        {
            // Returns the absolute phase of the reference. Ua uses the start phase itself, while
            // Ub and Uc add 120° or 240°. Example: reference Uc with start 180 gives 420, wrapped
            // to 60°, which is 170 positions.
            if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUa)
            {
                return chgRegToPos(mm.TTestCond.Unbalance[seq].combo427RefStartPhase);
            }
            else if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUb)
            {
                return chgRegToPos(calcRegFirst(120, mm.TTestCond.Unbalance[seq].combo427RefStartPhase));
            }
            return chgRegToPos(calcRegFirst(240, mm.TTestCond.Unbalance[seq].combo427RefStartPhase));
        }

        /// <summary>
        /// RefをUaからに変更
        /// </summary>
        public void changeReference(Rectangle rect, ref Graphics gs)
        {
            // Each row gives the labels for one reference choice: the three level boxes in order,
            // then the two angle-pair suffixes.
            string[][] str_UaRef = new string[][] {
				new string[] { "Ua", "Ub", "Uc", "ab", "ac" }, new string[] { "Ub", "Uc", "Ua", "bc", "ba" }, new string[] { "Uc", "Ua", "Ub", "ca", "cb" }
			};

            int seq = mm.tabSeq.SelectedIndex;
            // Only the text before the first space of the AngleAb label is kept. It is reused as
            // the prefix of both angle labels, so the AngleAc label takes AngleAb's leading text.
            var val = mm.label427AngleAb.Text.Split(new char[] { ' ' });

            // Runs before the branches below because it may reset the radio buttons on Cancel. The
            // labels and stored flags then follow whatever button is checked afterwards.
            confirmUpdateRefPhase();
            if (mm.radio427RefPhaseUa.Checked == true)
            {
                mm.label427Ua1.Text = str_UaRef[0][0]; //"Ua";
                mm.label427Ub1.Text = str_UaRef[0][1]; //"Ub";
                mm.label427Uc1.Text = str_UaRef[0][2]; //"Uc";
                mm.label427AngleAb.Text = val[0] + " " + str_UaRef[0][3]; //"ab";
                mm.label427AngleAc.Text = val[0] + " " + str_UaRef[0][4]; //"ac";
                // Each branch stores exactly one of the three reference flags as true for the
                // current tab.
                mm.TTestCond.Unbalance[seq].radio427RefPhaseUa = true;
                mm.TTestCond.Unbalance[seq].radio427RefPhaseUb = false;
                mm.TTestCond.Unbalance[seq].radio427RefPhaseUc = false;
            }
            else if (mm.radio427RefPhaseUb.Checked == true)
            {
                mm.label427Ua1.Text = str_UaRef[1][0]; //"Ub";
                mm.label427Ub1.Text = str_UaRef[1][1]; //"Uc";
                mm.label427Uc1.Text = str_UaRef[1][2]; //"Ua";
                mm.label427AngleAb.Text = val[0] + " " + str_UaRef[1][3]; //"bc";
                mm.label427AngleAc.Text = val[0] + " " + str_UaRef[1][4]; //"ba";
                mm.TTestCond.Unbalance[seq].radio427RefPhaseUa = false;
                mm.TTestCond.Unbalance[seq].radio427RefPhaseUb = true;
                mm.TTestCond.Unbalance[seq].radio427RefPhaseUc = false;
            }
            else
            {
                mm.label427Ua1.Text = str_UaRef[2][0]; //"Uc";
                mm.label427Ub1.Text = str_UaRef[2][1]; //"Ua";
                mm.label427Uc1.Text = str_UaRef[2][2]; //"Ub";
                mm.label427AngleAb.Text = val[0] + " " + str_UaRef[2][3]; //"ca";
                mm.label427AngleAc.Text = val[0] + " " + str_UaRef[2][4]; //"cb";
                mm.TTestCond.Unbalance[seq].radio427RefPhaseUa = false;
                mm.TTestCond.Unbalance[seq].radio427RefPhaseUb = false;
                mm.TTestCond.Unbalance[seq].radio427RefPhaseUc = true;
            }
        }



        /// <summary>
        /// ペンの色を決める
        /// </summary>
        /// <param name="penWaveUa"></param>
        /// <param name="penWaveUb"></param>
        /// <param name="penWaveUc"></param>
        public void setPenColor(int seq, ref Pen penWaveUa, ref Pen penWaveUb, ref Pen penWaveUc)
        {
            Color color1;
            Color color2;
            Color color3;
            float width = 0;
            int tab = mm.tabSeq.SelectedIndex;
            int Std = mm.getSelectedLargeBtn();
            if (!mm.tabSeq.TabPages[0].Enabled)
            {
                color1 = Color.Silver;
                color2 = Color.Silver;
                color3 = Color.Silver;
            }

            // For IEC61000427 with reference Ub or Uc, the source pen colors are rotated to follow
            // the box order. With Ub as reference, for example, the first pen takes Ub's color,
            // the second Uc's and the third Ua's. All other cases keep the order Ua, Ub, Uc.
            if (Std == IEC61000427 && mm.TTestCond.Unbalance[seq].radio427RefPhaseUa == false)
            {
                if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUb == true)
                {
                    color1 = mm.penWaveUb[seq].Color;
                    color2 = mm.penWaveUc[seq].Color;
                    color3 = mm.penWaveUa[seq].Color;
                }
                else
                {
                    color1 = mm.penWaveUc[seq].Color;
                    color2 = mm.penWaveUa[seq].Color;
                    color3 = mm.penWaveUb[seq].Color;
                }
            }
            else
            {
                color1 = mm.penWaveUa[seq].Color;
                color2 = mm.penWaveUb[seq].Color;
                color3 = mm.penWaveUc[seq].Color;
            }

            // All three new pens take the width of penWaveUa for this seq.
            width = mm.penWaveUa[seq].Width;

            // New Pen objects replace whatever the caller passed in by ref.
            penWaveUa = new Pen(color1, width);
            penWaveUa.DashStyle = DashStyle.Solid;
            penWaveUb = new Pen(color2, width);
            penWaveUb.DashStyle = DashStyle.Solid;
            penWaveUc = new Pen(color3, width);
            penWaveUc.DashStyle = DashStyle.Solid;
        }

        /// <summary>
        /// BeforePeriodを求める
        /// </summary>
        public void getFirstPos427(PictureBox pic, int seq, int stOfs, ref dpos stPos)
        {
            double dYgain = 100;
            double nReg = 0;

            double width, height;


            Size pSize = pic.ClientSize;
            width = pSize.Width;
            height = pic.ClientSize.Height;

            // 0 phase
            posxy p0 = getWaveZero(pic);  // ポジションを求める
            double x0 = p0.x;
            double y0 = p0.y;
            // The table holds 5120 entries, five cycles at 1024 steps each. Entry i is the sine at
            // i × 360/1024 degrees, scaled by the negative amplitude from getRefGain.
            double[] val_ua = new double[5120];

            double px_Zero;
            double px_yMoveHalf;
            double dTmp;
            double dRad;              // 角度->Radian

            px_Zero = getRefGain(pic);
            px_yMoveHalf = px_Zero;
            for (int i = 0; i < val_ua.Length; i++)
            {
                double angleDgree = i * 360.0 / 1024;
                dRad = angleDgree * Math.PI / 180;    // Convert from degree to radian
                dTmp = Math.Sin(dRad);              // Value on Y Axis
                val_ua[i] = dTmp * px_yMoveHalf;        // 0
            }

            // Since sin(0) is 0, valZero equals y0, so each y is the table value offset from the
            // zero line.
            double valZero = y0 - val_ua[0];
            pos ofs_dpos = new pos();
            pos top_dpos = new pos();
            pos bottom_dpos = new pos();
            pos fix_dpos = new pos();
            // All three phases start at the zero line's x.
            ofs_dpos.ax = x0;
            ofs_dpos.bx = x0;
            ofs_dpos.cx = x0;


            int nDelta;
            nDelta = (int)(nReg * 1024 / 360);

            structTTestCond_4_27 cond = mm.TTestCond.Unbalance[seq];

            // Each phase's starting y is read at its start position. B and C are shifted back by
            // nAngleAB and nAngleAC through calcRegPos, which keeps the index within 0–1024 and so
            // inside the table. With dYgain at 100, the gain factor is 1.
            ofs_dpos.ay = val_ua[(int)(chgRegToPos(cond.combo427RefStartPhase))] * dYgain / 100 + valZero;
            ofs_dpos.by = val_ua[calcRegPos(cond.combo427RefStartPhase, cond.nAngleAB)] * dYgain / 100 + valZero;
            ofs_dpos.cy = val_ua[calcRegPos(cond.combo427RefStartPhase, cond.nAngleAC)] * dYgain / 100 + valZero;

            // These fixed values equal the a, b and c positions that setStartxInterval computes
            // for a start of 0°.
            ofs_dpos.na = 0;
            ofs_dpos.nb = 682;
            ofs_dpos.nc = 341;

            // 開始終了座標確認用
            top_dpos.ax = ofs_dpos.ax;
            // The copies pass through top_dpos and fix_dpos unchanged, so stPos receives the nine
            // fields computed above.
            top_dpos.ay = ofs_dpos.ay;
            top_dpos.na = ofs_dpos.na;
            top_dpos.bx = ofs_dpos.bx;
            top_dpos.by = ofs_dpos.by;
            top_dpos.nb = ofs_dpos.nb;
            top_dpos.cx = ofs_dpos.cx;
            top_dpos.cy = ofs_dpos.cy;
            top_dpos.nc = ofs_dpos.nc;

            // 修正
            fix_dpos.ax = top_dpos.ax;
            fix_dpos.ay = top_dpos.ay;
            fix_dpos.na = top_dpos.na;
            fix_dpos.bx = top_dpos.bx;
            fix_dpos.by = top_dpos.by;
            fix_dpos.nb = top_dpos.nb;
            fix_dpos.cx = top_dpos.cx;
            fix_dpos.cy = top_dpos.cy;
            fix_dpos.nc = top_dpos.nc;

            stPos.ax = fix_dpos.ax;
            stPos.ay = fix_dpos.ay;
            stPos.na = fix_dpos.na;
            stPos.bx = fix_dpos.bx;
            stPos.by = fix_dpos.by;
            stPos.nb = fix_dpos.nb;
            stPos.cx = fix_dpos.cx;
            stPos.cy = fix_dpos.cy;
            stPos.nc = fix_dpos.nc;
        }

        int getRefExtentFirst(int seq)
        {
            // Returns the stored start phase as a position. For example, 90° gives 256.
            return chgRegToPos(mm.TTestCond.Unbalance[seq].combo427RefStartPhase);
        }
        /// <summary>
        /// getdUa, getdUb and getdUc give the levels of the output phases A, B and C. The boxes
        /// hold the reference phase first (dUa), so with Ub as reference A, B and C read dUc, dUa
        /// and dUb, as the levels sent to the PCR do; setPenColor maps the other way, box to phase.
        /// </summary>
        double getdUa(structTTestCond_4_27 cond, int seq)
        {
            // If neither the Ub nor the Uc flag is set for this seq, the box value is returned
            // unchanged. With Uc as reference, A, B and C read dUb, dUc and dUa.
            double a = cond.dUa;
            if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUb == true)
            {
                a = cond.dUc;
            }
            else if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUc == true)
            {
                a = cond.dUb;
            }
            return a;
        }
        double getdUb(structTTestCond_4_27 cond, int seq)
        {
            double b = cond.dUb;
            if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUb == true)
            {
                b = cond.dUa;
            }
            else if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUc == true)
            {
                b = cond.dUc;
            }
            return b;
        }
        double getdUc(structTTestCond_4_27 cond, int seq)
        {
            double c = cond.dUc;
            if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUb == true)
            {
                c = cond.dUb;
            }
            else if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUc == true)
            {
                c = cond.dUa;
            }
            return c;
        }

        /// <summary>
        /// 波形描画
        /// 補助軸のつづき
        /// </summary>
        public void drawWaveProgresAxis(PictureBox pic, Graphics grp, int std)
        {
            double width, height;
            Size pSize = pic.ClientSize;
            width = pSize.Width;
            height = pic.ClientSize.Height;

            posxy p0 = getWaveZero(pic);
            double x0 = p0.x;
            double y = p0.y;
            // The axes stop 5 px short of the right and bottom edges. The vertical line runs from
            // the bottom up to y = 5.
            double dX1 = width - 5;
            double dY1 = height - 5;
            double fixedTop = 5;

            Pen penW = new Pen(Color.Gray, (float)0.5);
            penW.DashStyle = DashStyle.Solid;
            Pen penD = new Pen(Color.Gray, (float)0.5);
            penD.DashStyle = DashStyle.DashDotDot;

            // For 417 and 429, the dashed zero line is drawn at 70% of the height rather than at
            // the waveform origin. For example, a height of 300 puts it at 210.
            if (std == IEC61000417 || std == IEC61000429)
            {
                y = height * 0.7;
            }

            grp.DrawLine(penW, (float)x0, (float)dY1, (float)x0, (float)fixedTop);
            // The dashed horizontal line starts 10 px left of the vertical axis.
            grp.DrawLine(penD, (float)x0 - 10f, (float)y, (float)dX1, (float)y);

        }


        /// <summary>
        /// 910610追加:型を入力するときにダイアログを出す変更
        /// </summary>
        void confirmUpdateRefPhase()
        {
            // 446 軸表示設定オン時はダイアログを表示させない
            // 446 RefPhase値表示しているので何かあったら工数確認
            if (mm.dispOption.bChgValSeqTab)
            {
                int seq = mm.tabSeq.SelectedIndex;
                string OldBoolExpression, NewBoolExpression;
                // The tab number shown is one-based (seq + 1).
                string strTabNo = string.Format(uni.infoChangeTabValue, seq + 1, uni.refPhase);
                OldBoolExpression = "";
                NewBoolExpression = "";

                // The stored flags give the old name and the radio buttons give the new one. If
                // several flags were set, the last match would win.
                if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUa == true)
                {
                    OldBoolExpression = "Ua";
                }
                if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUb == true)
                {
                    OldBoolExpression = "Ub";
                }
                if (mm.TTestCond.Unbalance[seq].radio427RefPhaseUc == true)
                {
                    OldBoolExpression = "Uc";
                }

                if (mm.radio427RefPhaseUa.Checked == true)
                {
                    NewBoolExpression = "Ua";
                }
                if (mm.radio427RefPhaseUb.Checked == true)
                {
                    NewBoolExpression = "Ub";
                }
                if (mm.radio427RefPhaseUc.Checked == true)
                {
                    NewBoolExpression = "Uc";
                }

                // compValue is tried for Ua, then Ub, then Uc. The first one that returns true
                // shows the dialog, so it appears at most once per call. On Cancel, all three
                // radio buttons are restored from the stored flags.
                if (mm.compValue(
                    mm.radio427RefPhaseUa.Checked,
                    mm.TTestCond.Unbalance[seq].radio427RefPhaseUa))
                {
                    if (mm.chgValDialog(strTabNo, OldBoolExpression, NewBoolExpression) == DialogResult.Cancel)
                    {
                        mm.radio427RefPhaseUa.Checked = mm.TTestCond.Unbalance[seq].radio427RefPhaseUa;
                        mm.radio427RefPhaseUb.Checked = mm.TTestCond.Unbalance[seq].radio427RefPhaseUb;
                        mm.radio427RefPhaseUc.Checked = mm.TTestCond.Unbalance[seq].radio427RefPhaseUc;
                    }
                }
                else if (mm.compValue(
                    mm.radio427RefPhaseUb.Checked,
                    mm.TTestCond.Unbalance[seq].radio427RefPhaseUb))
                {
                    if (mm.chgValDialog(strTabNo, OldBoolExpression, NewBoolExpression) == DialogResult.Cancel)
                    {
                        mm.radio427RefPhaseUa.Checked = mm.TTestCond.Unbalance[seq].radio427RefPhaseUa;
                        mm.radio427RefPhaseUb.Checked = mm.TTestCond.Unbalance[seq].radio427RefPhaseUb;
                        mm.radio427RefPhaseUc.Checked = mm.TTestCond.Unbalance[seq].radio427RefPhaseUc;
                    }
                }
                else if (mm.compValue(
                    mm.radio427RefPhaseUc.Checked,
                    mm.TTestCond.Unbalance[seq].radio427RefPhaseUc))
                {
                    if (mm.chgValDialog(strTabNo, OldBoolExpression, NewBoolExpression) == DialogResult.Cancel)
                    {
                        mm.radio427RefPhaseUa.Checked = mm.TTestCond.Unbalance[seq].radio427RefPhaseUa;
                        mm.radio427RefPhaseUb.Checked = mm.TTestCond.Unbalance[seq].radio427RefPhaseUb;
                        mm.radio427RefPhaseUc.Checked = mm.TTestCond.Unbalance[seq].radio427RefPhaseUc;
                    }
                }
            }
        }

        public double getxPit(double dFreq, double dMag)
        {
            double dxPit = 3 / dFreq / dMag;          // 周期（ｍsec）を計算
            double dxwid = mm.getWaveProgressMaxX() - mm.getWaveProgressZeroX();
            double dSec = mm.getOneRepeatTime();
            double dCycle = dSec * dFreq * 1024;

            // While running, the result is the pixels per cycle step: the drawable width divided
            // by seconds × frequency × 1024. Example: 600 px, 1 s, 50 Hz gives 600/51200 ≈ 0.0117.
            // Otherwise it is 3 / freq / mag; for example, 50 Hz with mag 1 gives 0.06. A zero
            // dFreq or dMag yields infinity or NaN rather than an exception, because the division
            // uses double.
            if (mm.pictureRunWave.Visible)
            {
                dxPit = dxwid / dCycle;
            }
            else
            {
                dxPit = 3 / dFreq / dMag;          // 周期（ｍsec）を計算
            }

            return dxPit;
        }


        /// <summary>
        /// 描画の設定があるのでwaveprogresで使う
        /// </summary>
        public bool getDispUx(int Ux)
        {
            bool bDispUx = true;

            // Uses the same checkbox gating as dDrawLine, but a visible run waveform shows all
            // three phases here instead of U only. Under other wiring only U is shown, and an
            // unknown Ux stays true.
            if (mm.gWiringMethod == meth_3P)
            {
                int selUx = Ux;
                switch (selUx)
                {
                    case U://0:
                        bDispUx = mm.checkDispA.Checked;
                        break;
                    case V://1:
                        bDispUx = mm.checkDispB.Checked;
                        break;
                    case W://2:
                        bDispUx = mm.checkDispC.Checked;
                        break;
                }
                if (mm.pictureRunWave.Visible)
                {
                    bDispUx = true;
                }
            }
            else
            {
                int selUx = Ux;
                switch (selUx)
                {
                    case U://0:
                        bDispUx = true;
                        break;
                    case V://1:
                        bDispUx = false;
                        break;
                    case W://2:
                        bDispUx = false;
                        break;
                }
            }

            return bDispUx;
        }

    }
}
