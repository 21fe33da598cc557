/*
 * Positions WinForms labels and combo boxes around anchor points, draws horizontal and vertical
 * dimension arrows, and renders a sampled sine or line-to-line waveform into a PictureBox. The
 * layout methods set Location from each control's current Width and Height, so those sizes must be
 * final before a call, and each also sets a combo's SelectionLength to zero. drawWaveAxis and
 * drawWaveSin both take their origin from getWaveZero, so the axis lines and the trace share one
 * zero point. drawWaveSin is meant to be called repeatedly: it reads and writes stPos and stOfs by
 * reference, so each call continues the trace where the previous one stopped. The per-pixel
 * drawing is handed to drawLineMinMax and dDrawLine.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvabex
{
    /// <summary>
    /// Is~^W‚m‚n‚u‚r‚v‚s‚^‚~‚g‚u‚n‚k‚r
    /// </summary>
    public partial class DrawTools
    {
        /// <summary>
        /// PictureBox—lƒcƒ‹@@@@@@@@‚‚ƒHƒ“ƒg@–¾’©
        /// </summary>
        /// <param name="px">“ü—ÍƒJƒ‰ƒ€‚w</param>
        /// <param name="py">“ü—ÍƒJƒ‰ƒ€‚x</param>
        /// <param name="title">^–¼‚Ì½ƒ‰ƒxƒ‹	</param>
        /// <param name="combo">—lƒ{ƒbƒNƒX</param>
        /// <param name="unit">’P‘O¡»ƒ‰ƒxƒ‹	</param>
        public void layout_2line(int px, int py, Label title, ComboBox combo, Label unit)
        {
            // The combo sits one pixel below the anchor. The title is placed from this shifted
            // value, so its bottom edge stays 3 px above the combo's top.
            py = py + 1;
            combo.Location = new Point(px, py);
            // Setting SelectionLength to zero clears the highlight on the combo's text after it
            // moves. Every layout method below ends with this step.
            combo.SelectionLength = 0;

            // Title above the combo. For example, py 50 with a title height of 12 puts the combo
            // at y 51 and the title at 51 - 12 - 3 = 36.
            title.Location = new Point(px, py - title.Height - 3);
            // The unit label starts 2 px inside the combo's right edge and 3 px lower, so it lines
            // up with the combo's text baseline.
            unit.Location = new Point(px + combo.Width - 2, py + 3);
        }

        /// <summary>
        /// »ƒ‰ƒxƒ‹	%s%–¼@@@@@^d“bŒšW
        /// </summary>
        /// <param name="px">“ü—ÍƒJƒ‰ƒ€‚w</param>
        /// <param name="py">“ü—ÍƒJƒ‰ƒ€‚x</param>
        /// <param name="len">¶²–³Ž‹‚‚Šù¡–³Ž‹’·‚³„</param>
        /// <param name="label">%s%s%s%‚¹½ƒ‰ƒxƒ‹</param>
        /// <param name="combo">%s%s%s%‚¹„—l¹¯¸</param>
        public void layoutLabelComboUp(int px, int py, int len, Label label, ComboBox combo)
        {
            // Total height of the stacked label and combo plus gaps. Because the combo sits
            // label.Height + 2 below the label, its bottom lands 5 px above the anchor. With a
            // label of 12 and a combo of 21, ht is 40, the label is at py-40 and the combo at
            // py-26.
            int ht = label.Height + combo.Height + 7;

            py = py - ht;
            // Both controls are centred horizontally on px by subtracting half of their own width.
            label.Location = new Point(px - label.Width / 2, py);
            py = py + label.Height + 2;
            combo.Location = new Point(px - combo.Width / 2, py);
            combo.SelectionLength = 0;
        }

        /// <summary>
        /// »ƒ‰ƒxƒ‹	%s%–¼@@@@@^d“bŒšW‚
        /// </summary>
        /// <param name="px">“ü—ÍƒJƒ‰ƒ€‚w</param>
        /// <param name="py">“ü—ÍƒJƒ‰ƒ€‚x</param>
        /// <param name="len">¶²–³Ž‹‚‚Šù¡–³Ž‹’·‚³„</param>
        /// <param name="label">%s%s%s%‚¹½ƒ‰ƒxƒ‹</param>
        /// <param name="combo">%s%s%s%‚¹„—l¹¯¸</param>
        /// <param name="unit">%s%•ÏÛ¶²‚’½ƒ‰ƒxƒ‹@@@@@</param>
        public void layoutLabelComboCenter(int px, int py, int len, Label label, ComboBox combo, Label unit)
        {
            // cx is the width of a combo and unit placed side by side. It decides whether they fit
            // on one row within len minus a 10 px margin.
            int cx = combo.Width + unit.Width, cy;

            int ht = label.Height + 3;

            // Example: len 100 gives a limit of 90. A combo of 50 plus a unit of 30 (80) takes the
            // one-row branch, while 60 plus 30 (90) fails the strict test and stacks the unit
            // under the combo.
            if (cx < len - 10)
            {
                // Centres the combo-plus-unit row on px, then shifts it 3 px right.
                px = px - cx / 2 + 3;								// d“
                py = py - ht;
                // A label wider than the row is centred over it, plus 1 px; otherwise it is
                // left-aligned with the combo. Example: a label of 100 over a row of 80 starts 9
                // px left of the row.
                cy = label.Width > cx ? px - (label.Width - cx) / 2 + 1 : px;
                label.Location = new Point(cy, py + 2);

                // In total the combo top lands 4 px below the original anchor, and the label top
                // at py - label.Height - 1.
                py = py + label.Height + 7;
                combo.Location = new Point(px, py);
                px = px + combo.Width;
                unit.Location = new Point(px, py + 3);
            }
            else
            {    											// 300•¨
                // In the stacked layout only the combo's width is centred. The unit is moved below
                // the combo and right-aligned to it.
                cx = combo.Width;
                px = px - cx / 2 + 1;
                py = py - ht;
                cy = label.Width > combo.Width ? px - (label.Width - combo.Width) / 2 + 1 : px;
                label.Location = new Point(cy, py - 1);

                // Here the combo top lands 6 px below the original anchor, 2 px lower than in the
                // one-row branch.
                py = py + label.Height + 9;
                combo.Location = new Point(px, py);
                py = py + combo.Height;
                // Right-aligns the unit with the combo's right edge, just under the combo's
                // bottom.
                px = px + combo.Width - unit.Width;
                // A unit label whose text is exactly "s" is raised by one pixel.
                if (unit.Text == "s") py--;
                unit.Location = new Point(px, py);
            }

            combo.SelectionLength = 0;

        }

        /// <summary>
        /// »ƒ‰ƒxƒ‹	%s%–¼@@@@@^d“bŒšW‚
        /// </summary>
        /// <param name="px">“ü—ÍƒJƒ‰ƒ€‚w</param>
        /// <param name="py">“ü—ÍƒJƒ‰ƒ€‚x</param>
        /// <param name="label">%s%s%s%‚¹½ƒ‰ƒxƒ‹</param>
        /// <param name="combo">%s%s%s%‚¹„—l¹¯¸</param>
        /// <param name="unit">%s%•ÏÛ¶²‚’½ƒ‰ƒxƒ‹@@@@@</param>
        /// <param name="margin">%s%”Šù¡”¼•ª‚µY‚Ý­ÚÝ“à“D–¾3­ÚÝ</param>
        public void layoutLabelComboLeftCenter(int px, int py, Label label, ComboBox combo, Label unit, double margin)
        {
            // The margin is split in half. The label gets the truncated half above py and the
            // combo gets the rounded half below it. Example: margin 5 gives 2.5, so the label
            // bottom is 2 px above py and the combo top is 3 px below it.
            margin = margin / 2;
            label.Location = new Point(px, py - label.Height - (int)margin);
            // Adding 0.5 before the int cast rounds the half-margin for positive values, so an odd
            // margin's extra pixel goes below the anchor.
            py = py + (int)(margin + 0.5);
            combo.Location = new Point(px, py);
            // The unit label follows the combo's right edge, 3 px lower to line up with the
            // combo's text.
            unit.Location = new Point(px + combo.Width, py + 3);
            combo.SelectionLength = 0;
        }

        /// <summary>
        /// »ƒ‰ƒxƒ‹	%s%–¼@@@@@^d“bŒšW‚
        /// </summary>
        /// <param name="px">“ü—ÍƒJƒ‰ƒ€‚w</param>
        /// <param name="py">“ü—ÍƒJƒ‰ƒ€‚x</param>
        /// <param name="len">¶²–³Ž‹‚‚Šù¡–³Ž‹’·‚³„</param>
        /// <param name="label">%s%s%s%‚¹½ƒ‰ƒxƒ‹</param>
        /// <param name="combo1">%s%s%s%‚¹I—l¹¯¸</param>
        /// <param name="unit1">%s%•ÏÛ¶²‚’½ƒ‰ƒxƒ‹@@@@@</param>
        /// <param name="combo2">%s%s%s%‚¹I—l¹¯¸</param>
        /// <param name="unit2">%s%•ÏÛ¶²‚’½ƒ‰ƒxƒ‹@@@@@</param>
        public void layoutLabelComboCombo(int px, int py, int len, Label label, ComboBox combo1, Label unit1, ComboBox combo2, Label unit2)
        {
            int cx, ht, cy;

            // Only combo1 and unit1 decide whether the layout fits on rows. combo2 and unit2 are
            // assumed to match their sizes.
            cx = combo1.Width + unit1.Width;
            ht = label.Height + combo1.Height + 3;

            if (cx < len - 10)
            {
                // Row branch: the label is on top, then two combo-plus-unit rows. The group is
                // centred on px and shifted 3 px right.
                px = px - cx / 2 + 3;
                py = py - ht - 3;
                cy = label.Width > cx ? px - (label.Width - cx) / 2 + 1 : px;
                label.Location = new Point(cy, py);

                py = py + label.Height + 2;
                combo1.Location = new Point(px, py);
                // cy keeps the x where unit1 starts and is reused for unit2, so both units line up
                // in one column.
                cy = px + combo1.Width;
                unit1.Location = new Point(cy, py + 3);

                // The second combo sits combo1.Height + 9 below the first, leaving a 9 px gap
                // between rows.
                py = py + combo1.Height + 9;
                combo2.Location = new Point(px, py);
                unit2.Location = new Point(cy, py + 3);
            }
            else
            {
                cx = combo1.Width;
                px = px - cx / 2 + 1;
                // Stacked branch: each unit goes below its combo. The block starts a further
                // unit1.Height higher to make room for it.
                py = py - ht - unit1.Height;
                // Unlike the other centring steps, no extra pixel is added here when the label is
                // wider than combo1.
                cy = label.Width > combo1.Width ? px - (label.Width - combo1.Width) / 2 : px;
                label.Location = new Point(cy, py);

                py = py + label.Height + 2;
                combo1.Location = new Point(px, py);
                py = py + combo1.Height;
                // unit1 is right-aligned to combo1 and placed directly under its bottom edge.
                cy = px + (combo1.Width - unit1.Width);
                unit1.Location = new Point(cy, py);

                // The second combo starts 7 px below unit1.
                py = py + unit1.Height + 7;
                combo2.Location = new Point(px, py);
                py = py + combo1.Height;
                cy = px + (combo2.Width - unit2.Width);
                // As in layoutLabelComboCenter, a unit whose text is "s" is raised by one pixel.
                if (unit2.Text == "s") py--;
                unit2.Location = new Point(cy, py);
            }
            // Only combo1 has its selection cleared here.
            combo1.SelectionLength = 0;
        }

        /// <summary>
        /// »ƒ‰ƒxƒ‹	%s%–¼@@@@@^d“bŒšW‚
        /// </summary>
        /// <param name="px">“ü—ÍƒJƒ‰ƒ€‚w</param>
        /// <param name="py">“ü—ÍƒJƒ‰ƒ€‚x</param>
        /// <param name="len">¶²–³Ž‹‚‚Šù¡–³Ž‹’·‚³„</param>
        /// <param name="label">%s%s%s%‚¹½ƒ‰ƒxƒ‹</param>
        /// <param name="combo">%s%s%s%‚¹„—l¹¯¸</param>
        /// <param name="unit">%s%•ÏÛ¶²‚’½ƒ‰ƒxƒ‹@@@@@</param>
        /// <param name="supp">%s%˜p‚p‚’½ƒ‰ƒxƒ‹@@@@@@@@@@@</param>
        public void layoutLabelComboLabelCenter(int px, int py, int len, Label label, ComboBox combo, Label unit, Label supp)
        {
            // The combo-plus-unit row is centred on px, shifted 3 px right, as in
            // layoutLabelComboCenter, but the label is always left-aligned with the combo instead
            // of being centred.
            int cx = combo.Width + unit.Width;
            int ht = label.Height + combo.Height + 8;
            px = px - cx / 2 + 3;
            // The block is placed above the anchor. The label top ends at py - label.Height -
            // combo.Height - 6, the combo bottom at py - 5, and the supp label at py - 1.
            py = py - ht;
            cx = px;
            label.Location = new Point(px, py + 2);

            py = py + label.Height + 3;
            combo.Location = new Point(px, py);
            cx = cx + combo.Width;
            unit.Location = new Point(cx, py + 3);

            py = py + combo.Height + 4;
            // The supplementary label goes under the combo, indented 3 px from its left edge.
            cx = px + 3;
            supp.Location = new Point(cx, py);

            combo.SelectionLength = 0;
        }

        /// <summary>
        /// »ƒ‰ƒxƒ‹	%s%–¼@@@@@^d“bŒšW
        /// </summary>
        /// <param name="px">“ü—ÍƒJƒ‰ƒ€‚w</param>
        /// <param name="py">“ü—ÍƒJƒ‰ƒ€‚x</param>
        /// <param name="label">%s%s%s%‚¹½ƒ‰ƒxƒ‹</param>
        /// <param name="combo">%s%s%s%‚¹„—l¹¯¸</param>
        /// <param name="unit">%s%•ÏÛ¶²‚’½ƒ‰ƒxƒ‹@@@@@</param>
        /// <param name="supp">%s%˜p‚p‚’½ƒ‰ƒxƒ‹@@@@@@@@@@@</param>
        public void layoutLabelComboLabelLeft(int px, int py, Label label, ComboBox combo, Label unit, Label supp)
        {
            // Left-aligned variant: the label bottom is 3 px above py, the combo top is at py + 4,
            // and the unit sits at the combo's right edge, 3 px lower.
            int cy = py - label.Height - 3;
            int cx = px + combo.Width;
            label.Location = new Point(px, cy);

            cy = cy + label.Height + 7;
            combo.Location = new Point(px, cy);
            cy = cy + 3;
            unit.Location = new Point(cx, cy);

            // The supplementary label lands at py + combo.Height + 6, indented 2 px from the
            // combo's left edge.
            cy = cy + combo.Height - 1;
            cx = px + 2;
            supp.Location = new Point(cx, cy);

            combo.SelectionLength = 0;
        }

        /// <summary>
        /// -combo-label--%d% œFxÙ½ƒRƒ“ƒ{ƒ{ƒbƒNƒXŽª%w%+`30Šu‚
        /// </summary>
        /// <param name="px">“ü—ÍƒJƒ‰ƒ€‚w</param>
        /// <param name="py">“ü—ÍƒJƒ‰ƒ€‚x</param>
        /// <param name="combo">%d%þƒAÙ½¤º%d</param>
        /// <param name="label">%s%s%s%‚¹%K%s%‚é</param>
        public void layoutComboLabel1line(int px, int py, ComboBox combo, Label label)
        {
            // Centres the combo vertically on py. The label follows its right edge, 3 px down, to
            // match the combo's text line.
            py = py - combo.Height / 2;
            combo.Location = new Point(px, py);
            label.Location = new Point(px + combo.Width, py + 3);

            combo.SelectionLength = 0;
        }

        /// <summary>
        /// label--combo--unit--%d% œFxÙ½ƒRƒ“ƒ{ƒ{ƒbƒNƒXŽª%w%+`30Šu‚
        /// </summary>
        /// <param name="px">“ü—ÍƒJƒ‰ƒ€‚w</param>
        /// <param name="py">“ü—ÍƒJƒ‰ƒ€‚x</param>
        /// <param name="label">%K%s%j%s%‚¹%d%þƒAÙ½¤º%d%A¹‹Ì%s%‚Ì½ƒ‰ƒxƒ‹</param>
        /// <param name="combo">¹‹Ì%s%‚Ì½×Ý¸½ƒ{ƒbƒNƒX</param>
        /// <param name="unit">%s%•ÏÛ¶²‚’½ƒ‰ƒxƒ‹@@@@@@@@@@</param>
        public void layoutLabelComboUnit1line(int px, int py, Label label, ComboBox combo, Label unit)
        {
            // Vertically centres a left-to-right row of label, combo and unit that starts at px.
            // The labels are 3 px lower than the combo.
            py = py - combo.Height / 2;
            label.Location = new Point(px, py + 3);

            px = px + label.Width;
            combo.Location = new Point(px, py);
            px = px + combo.Width;
            unit.Location = new Point(px, py + 3);

            combo.SelectionLength = 0;
        }

        /// <summary>
        /// label--combo--unit--%d% º¥l±Ï½ƒRƒ“ƒ{ƒ{ƒbƒNƒXŽª%w%+`30Šu‚
        /// </summary>
        /// <param name="px1">%w1</param>
        /// <param name="px2">%w2</param>
        /// <param name="py">“ü—ÍƒJƒ‰ƒ€‚x</param>
        /// <param name="label">%K%s%j%s%‚¹%d%þƒAÙ½¤º%d%A¹‹Ì%s%‚Ì½ƒ‰ƒxƒ‹</param>
        /// <param name="combo">¹‹Ì%s%‚Ì½×Ý¸½ƒ{ƒbƒNƒX</param>
        /// <param name="unit">%s%•ÏÛ¶²‚’½ƒ‰ƒxƒ‹@@@@@@@@@@</param>
        public void layoutLabelComboUnit1line(int px1, int px2, int py,
                                            Label label, ComboBox combo,
                                            Label unit)
        {
            // The row's combo bottom ends 3 px above py. The labels are 4 px lower than the combo
            // top.
            py = py - combo.Height - 3;

            int ln = px2 - px1;
            int ll = label.Width + combo.Width + unit.Width;
            // Centres the whole row between px1 and px2. Example: px1 0, px2 200 and widths 40 +
            // 60 + 20 = 120 give a start of 100 - 60 = 40.
            int cx = px1 + ln / 2 - ll / 2;

            label.Location = new Point(cx, py + 4);
            cx = cx + label.Width;
            combo.Location = new Point(cx, py);
            cx = cx + combo.Width;
            unit.Location = new Point(cx, py + 4);

            combo.SelectionLength = 0;

        }

        /// <summary>
        /// label--combo--unit--%d% 100ms^1MS
        /// </summary>
        /// <param name="px">“ü—ÍƒJƒ‰ƒ€‚w</param>
        /// <param name="py">“ü—ÍƒJƒ‰ƒ€‚x</param>
        public void layoutCenterLabelComboUnit1line(int px, int py,
                                           Label label, ComboBox combo,														Label unit)
        {					// ¼Ï²ÃÞ½Ä±½ÄÞ‚—NŽXŽž 2018.11.23
            // ll is the full width of the label, combo and unit row, used to centre the row on px.
            // Here py is the row's top, not its centre.
            int ll = label.Width + combo.Width + unit.Width;		// ¼ÓÊÄ®³ˆÚ“®

            px = px - ll / 2;
            // Keeps the row from starting off the left edge. Example: px 50 with ll 120 gives -10,
            // which is clamped to 1.
            if (px < 1) px = 1;

            label.Location = new Point(px, py + 4);
            px = px + label.Width;
            combo.Location = new Point(px, py);
            px = px + combo.Width;
            unit.Location = new Point(px, py + 4);
            combo.SelectionLength = 0;

        }

        /// <summary>
        /// %d%(l¹‹Ì))%‚¹)unit%d%d% œFxÙ½ƒRƒ“ƒ{ƒ{ƒbƒNƒXŽª%w%+`30Šu‚
        /// </summary>
        /// <param name="px">“ü—ÍƒJƒ‰ƒ€‚w</param>
        /// <param name="py">“ü—ÍƒJƒ‰ƒ€‚x</param>
        /// <param name="combo">%d%þƒAÙ½¤º%d</param>
        /// <param name="unit">%s%•ÏÛ¶²‚’½ƒ‰ƒxƒ‹@@@@@@@@@@</param>
        public void layoutComboUnitLeftCenter(int px, int py, ComboBox combo, Label unit)
        {
            // The combo starts 3 px right of px and is centred vertically on py. The unit follows
            // its right edge.
            px = px + 3;
            py = py - combo.Height / 2;
            combo.Location = new Point(px, py);
            px = px + combo.Width;
            unit.Location = new Point(px, py + 3);
            combo.SelectionLength = 0;

        }

        /// <summary>
        /// label--combo--unit--%w- ¹‹Ì-l¤º-%‚-%K%œ
        /// </summary>
        /// <param name="px">“ü—ÍƒJƒ‰ƒ€‚w</param>
        /// <param name="py">“ü—ÍƒJƒ‰ƒ€‚x</param>
        /// <param name="label">%K%s%j%s%‚¹%d%þƒAÙ½¤º%d%A¹‹Ì%s%‚Ì½ƒ‰ƒxƒ‹</param>
        /// <param name="combo">¹‹Ì%s%‚Ì½×Ý¸½ƒ{ƒbƒNƒX</param>
        /// <param name="unit">%s%•ÏÛ¶²‚’½ƒ‰ƒxƒ‹@@@@@@</param>
        public void layoutComboBase1line(int px, int py,
                       Label label, ComboBox combo, Label unit)
        {
            // px is the combo's left edge. The label is right-aligned to end at px and the unit
            // starts at the combo's right edge. Both are 4 px lower than the combo top.
            py = py - combo.Height / 2;
            combo.Location = new Point(px, py);

            py = py + 4;
            label.Location = new Point(px - label.Width, py);
            unit.Location = new Point(px + combo.Width, py);

            combo.SelectionLength = 0;
        }

        /// <summary>
        /// drawArrowH%d%%w%,%r- %? œFg‰æ‰ðޞЁE –îÙ1È¾¯Ë¸Þ¨h‚
        /// </summary>
        public void drawArrowH(Graphics grp, Pen pen,
                            int nx0, int nx1, int ny0, int ofs, int kind)
        {							// Ú²Ý‰æ‰ðޞ1%‚‚d?1¯Ë¸Þ²Ý‹—

            // The brush uses the pen's colour so the arrowheads are filled in the line colour.
            SolidBrush sb = new SolidBrush(pen.Color);

            // The left end moves 1 px right and the right end is pulled back by ofs before any
            // point is built, so line and heads share the adjusted ends.
            nx0 = nx0 + 1;
            nx1 = nx1 - ofs;

            // Left arrowhead: tip at nx0, base 4 px to the right and ±4 px high, so it points
            // left. The repeated first point closes the outline.
            Point[] l0 = { new Point(nx0, ny0), new Point(nx0 + 4, ny0 - 4),
                        new Point(nx0 + 4, ny0 + 4), new Point(nx0, ny0) };
            // Right arrowhead, mirrored: tip at nx1, pointing right.
            Point[] l1 = { new Point(nx1, ny0), new Point(nx1 - 4, ny0 - 4),
                        new Point(nx1 - 4, ny0 + 4), new Point(nx1, ny0) };
            grp.DrawLine(pen, nx0, ny0, nx1, ny0);

            // kind selects the heads: 0 draws both, 1 only the left, 2 only the right. Any other
            // value draws just the line.
            if (kind == 0 || kind == 1)
            {
                grp.DrawLines(pen, l0);
                grp.FillPolygon(sb, l0);
            }
            if (kind == 0 || kind == 2)
            {
                grp.DrawLines(pen, l1);
                grp.FillPolygon(sb, l1);
            }
        }

        /// <summary>
        /// drawArrowH –îÙ1È¾¯Ë¸Þ¨h‚OŒYE“Ä–²
        /// </summary>
        /// <param name="fx0">üÀÝ‚ÝÊŒÙ½¤º‰‰»áõ¸¼Ý—q±’l%d•“</param>
        /// <param name="fx1">üÀÝ‚ÝÊŒÙ½¤º‰‰»áõ¸¼Ý—q±’l%d</param>
        /// <param name="fy0">ŠO“ŒŽ%g(mm)</param>
        /// <param name="fofs">‰‰»áõ¸¼Ý</param>
        /// <param name="kind">—ÞÎÝ</param>
        public void drawArrowH(Graphics grp, Pen pen,
                            double fx0, double fx1, double fy0, double fofs, int kind)
        {
            // The double values are converted to float and drawn by the float overload, so
            // sub-pixel positions are kept.
            drawArrowH(grp, pen, (float)fx0, (float)fx1, (float)fy0, (float)fofs, kind);
        }

        /// <summary>
        /// drawArrowH –îÙ1È¾¯Ë¸Þ¨h‚PŒY‹­Û¼ðŒž
        /// </summary>
        /// <param name="fx0">üÀÝ‚ÝÊŒÙ½¤º‰‰»áõ¸¼Ý—q±’l%d•“</param>
        /// <param name="fx1">üÀÝ‚ÝÊŒÙ½¤º‰‰»áõ¸¼Ý—q±’l%d</param>
        /// <param name="fy0">ŠO“ŒŽ%g(mm)</param>
        /// <param name="fofs">‰‰»áõ¸¼Ý</param>
        /// <param name="kind">—ÞÎÝ</param>
        public void drawArrowH(Graphics grp, Pen pen,
                            float fx0, float fx1, float fy0, float fofs, int kind)
        {							// Ú²Ý‰æ‰ðŞ1%‚‚d?1¯Ë¸Þ²Ý‹—
            // Same steps as the int overload, using PointF so the line and heads can sit at
            // fractional coordinates.
            SolidBrush sb = new SolidBrush(pen.Color);

            fx0 = fx0 + 1;
            // As in the int version, the start moves 1 px right and the end is pulled back by
            // fofs.
            fx1 = fx1 - fofs;

            PointF[] l0 = { new PointF(fx0 + 0, fy0 + 0),
                          new PointF(fx0 + 4, fy0 - 4),
                          new PointF(fx0 + 4, fy0 + 4),
                          new PointF(fx0 + 0, fy0 + 0) };

            PointF[] l1 = { new PointF(fx1 + 0, fy0 + 0),
                          new PointF(fx1 - 4, fy0 - 4),
                          new PointF(fx1 - 4, fy0 + 4),
                          new PointF(fx1 + 0, fy0 + 0) };

            grp.DrawLine(pen, fx0, fy0, fx1, fy0);

            // kind 0 draws both heads, 1 the left head and 2 the right head.
            if (kind == 0 || kind == 1)
            {
                grp.DrawLines(pen, l0);
                grp.FillPolygon(sb, l0);
            }
            if (kind == 0 || kind == 2)
            {
                grp.DrawLines(pen, l1);
                grp.FillPolygon(sb, l1);
            }
        }

        /// <summary>
        /// drawArrowV –îÙ1È¾¯Ë¸Þ¨h‚OŒY·ÙÀ
        /// </summary>
        /// <param name="ny0">ŠO“ŒŽ%g(mm)</param>
        /// <param name="kind">—ÞÎÝ	</param>
        public void drawArrowV(Graphics grp, Pen pen,
                            int nx0, int ny0, int ny1, int kind)
        {
            SolidBrush sb = new SolidBrush(pen.Color);

            // The top end moves down 1 px and the bottom end up 2 px.
            ny0 = ny0 + 1;
            ny1 = ny1 - 2;

            // Top head: tip at ny0 with its base 4 px below, so it points up. The bottom head l1
            // points down from ny1.
            Point[] l0 = { new Point(nx0, ny0), new Point(nx0 - 4, ny0 + 4),
                        new Point(nx0 + 4, ny0 + 4), new Point(nx0, ny0) };
            Point[] l1 = { new Point(nx0, ny1), new Point(nx0 - 4, ny1 - 4),
                        new Point(nx0 + 4, ny1 - 4), new Point(nx0, ny1) };
            grp.DrawLine(pen, nx0, ny0, nx0, ny1);

            // kind 0 draws both heads, 1 the top and 2 the bottom. kind 3 draws the line and then
            // the outside arrows below.
            if (kind == 0 || kind == 1)
            {
                grp.DrawLines(pen, l0);
                grp.FillPolygon(sb, l0);
            }
            if (kind == 0 || kind == 2)
            {
                grp.DrawLines(pen, l1);
                grp.FillPolygon(sb, l1);
            }

            // kind 3 places the heads outside the span and points them inward, each with a 15 px
            // tail. This marks a gap too small for inner arrowheads.
            if (kind == 3)
            {
                // This undoes the earlier insets and widens by one more pixel: the top tip ends up
                // at the original ny0 - 1 and the bottom tip at the original ny1 + 1.
                ny0 = ny0 - 2;
                ny1 = ny1 + 3;

                // The top head points down at ny0 with a stem running up to ny0 - 15. The stem
                // points are on the tip's x, so they add no filled area.
                Point[] lx0 = { new Point(nx0, ny0), new Point(nx0 - 4, ny0 - 4),
                                new Point(nx0 + 4, ny0 - 4), new Point(nx0, ny0),
                                new Point(nx0, ny0 + 3),new Point(nx0, ny0 -15) };
                // The bottom head points up at ny1 with a stem running down to ny1 + 15.
                Point[] lx1 = { new Point(nx0, ny1), new Point(nx0 - 4, ny1 + 4),
                                new Point(nx0 + 4, ny1 + 4), new Point(nx0, ny1) ,
                                new Point(nx0, ny1 - 3),new Point(nx0, ny1+15)};
                grp.DrawLines(pen, lx0);
                grp.FillPolygon(sb, lx0);
                grp.DrawLines(pen, lx1);
                grp.FillPolygon(sb, lx1);
            }
        }

        /// <summary>
        /// drawArrowV –îÙ1È¾¯Ë¸Þ¨h‚PŒY·ÙÀ
        /// </summary>
        /// <param name="fx0">üÀÝ‚ÝÊŒÙ½¤º‰‰»áõ¸¼Ý—q±’l%d•“</param>
        /// <param name="kind">—ÞÎÝ	</param>
        public void drawArrowV(Graphics grp, Pen pen,
                            double fx0, double fy0, double fy1, int kind)
        {
            // The double coordinates are truncated to int, not rounded, before the int overload
            // runs.
            drawArrowV(grp, pen, (int)fx0, (int)fy0, (int)fy1, kind);
        }

        /// <summary>
        /// PictureBox‚Ìó”g‰Šú‰»	©——MÁá›
        /// </summary>
        public void drawWaveAxis(PictureBox pic, Graphics grp, int std)
        {
            double wx, hx, xx, ypr, zpr;
            posxy po;
            double mxx, myx, myy, my0, mx0;
            Pen pen, pend;

            // Uses the client size so borders are excluded from the drawing area.
            wx = pic.ClientSize.Width;
            hx = pic.ClientSize.Height;

            // The origin comes from getWaveZero, so the axis lines match the zero point
            // drawWaveSin uses.
            po = getWaveZero(pic);
            xx = po.x;					// ¼ÏÛ¼°¸Ø
            ypr = po.y;						// ¼ÏÛ¼°¸Ø

            // The baseline stops 10 px before the right edge, and the vertical axis runs from 5 px
            // above the bottom to 5 px below the top.
            mxx = wx - 10;
            myx = hx - 5;
            myy = 5;

            pen = new Pen(Color.Gray, 0.5F);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            pend = new Pen(Color.Gray, 0.5F);
            pend.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

            // For the IEC61000417 and IEC61000429 standards the dashed baseline moves to 70% of
            // the height instead of the middle. For a height of 200 it is drawn at y 140 instead
            // of 100.
            if (std == IEC61000417 || std == IEC61000429) 					// U2t 2.0³70%@@@@@@@@@@@@@@@@@ÁÏ°ÄY‚‚•’u100@AC100%
            {		// ÚÝ²üÀÝ‚ke=1.07,ku=0.247,kz‹¤
                ypr = hx * 0.70; // ²³=70%@2018.08.09	// 90%Å  
            }
            // A solid vertical axis at the origin x, then a dash-dot-dot baseline that starts 10
            // px left of the axis.
            grp.DrawLine(pen, (float)xx, (float)myx, (float)xx, (float)myy);		// ôÙÉXÛ¼
            grp.DrawLine(pend, (float)xx - 10, (float)ypr, (float)mxx, (float)ypr);	// ôÙ°ÚÊÀÝ

        }

        /// <summary>
        /// PictureBox‚Ìó”g‰Šú‰»
        /// </summary>
        public posxy getWaveZero(PictureBox pic)
        {
            posxy po = new posxy();
            double wx, hx, xx, ypr;
            wx = pic.ClientSize.Width;
            hx = pic.ClientSize.Height;
            // The x origin is the dxZero value and does not depend on the PictureBox size.
            xx = dxZero;
            // The zero line is half the client height as a double. A height of 201 gives 100.5,
            // not 100.
            ypr = hx / 2;					// ÊÀÝ
            po.x = xx;
            po.y = ypr;

            return po;
        }

        /// <summary>
        /// PictureBox‚Ì³²‰»”g“`‘—
        /// </summary>
        public void drawWaveSin(PictureBox pic, PaintEventArgs pe, int std, int seq, double acVoltMax,
                                double dFreq, int part, double dCycle, bool bTrg, ref dpos stPos, ref int stOfs)
        {						// ¼ÏÛ¼°¸Ø¶Ï°ÄY¼Ý»Þ²‚@x:“ü—ÍÌß À°¯Ä±¸Þ
            double wx, hx, xx, ypr, zpr, my0, mx0;
            posxy po;
            // by scales the amplitude and defaults to 100. For IEC61000411 and IEC61000434 it and
            // the line-mode flag are read from the test condition entry for seq.
            double by = 100;
            bool bLineSel = false;
            if (std == IEC61000411)
            {
                bLineSel = mm.TTestCond.VoltDips[seq].pMethod.bLine;
                by = mm.TTestCond.VoltDips[seq].dUT;
            }
            if (std == IEC61000434)
            {
                bLineSel = mm.TTestCond.VoltDips16A[seq].pMethod.bLine;
                by = mm.TTestCond.VoltDips16A[seq].dUT;
            }

            // wx is 10 px less than the client width. Drawing stops once a trace passes wx + 100.
            wx = pic.ClientSize.Width - 10;
            hx = pic.ClientSize.Height;

            po = getWaveZero(pic);
            xx = po.x;					// ¼ÏÛ¼°¸Ø
            ypr = po.y;						// ¼ÏÛ¼°¸Ø

            zpr = xx;
            my0 = xx;
            mx0 = xx;

            Graphics grp = pe.Graphics;

            Pen p = new Pen(Color.Navy, 2);
            // Each phase uses the pen stored for this seq, so a sequence's colours and widths come
            // from those arrays.
            p = mm.penWaveUa[seq];

            Pen p1 = new Pen(Color.Navy, 2);
            p1 = mm.penWaveUb[seq];

            Pen p2 = new Pen(Color.Navy, 2);
            p2 = mm.penWaveUc[seq];

            // Phases B and C are drawn only when the wiring method equals meth_3P. Line-to-line
            // values also need that wiring.
            int c3ph = mm.gWiringMethod == meth_3P ? 1 : 0;
            // The sine table holds 1024 samples per cycle. Six cycles leave room to read ahead by
            // the phase offsets and by stOfs.
            double[] arSin = new double[6 * 1024];
            double[] arUa = new double[5 * 1024];
            double[] arUb = new double[5 * 1024];
            double[] arUc = new double[5 * 1024];
            bool bLine = (c3ph == 1) ? bLineSel : false;

            double rad;
            double zz;
            double gng = getRefGain(pic);
            double ng = gng;
            double acVoltMax1 = 100;

            // Picks the full-scale range from acVoltMax in steps. Example: 230 is above 120 but
            // not above 240, so the range is 200 and the gain is multiplied by 100 / 200 = 0.5
            // when by is 100.
            if (acVoltMax > 240)
            {
                acVoltMax1 = 500;
            }
            else if (acVoltMax > 120)
            {
                acVoltMax1 = 200;
            }
            else if (acVoltMax > 60)
            {
                acVoltMax1 = 100;
            }
            else if (acVoltMax > 24)
            {
                acVoltMax1 = 50;
            }
            else if (acVoltMax > 12)
            {
                acVoltMax1 = 20;
            }
            else
            {
                acVoltMax1 = 10;
            }

            ng = ng * (by / acVoltMax1);

            // Each index k stands for k * 360 / 1024 degrees, so index 1024 completes one cycle.
            for (int k = 0; k < arSin.Length; k++)
            {
                int ii = k;
                double deg = ii * 360.0 / 1024;
                rad = deg * Math.PI / 180;
                zz = Math.Sin(rad);
                arSin[k] = zz * ng;
            }

            // Each counter is incremented before use, so arUa[k] = arSin[k+1] - arSin[k+683] and
            // so on. 683 and 342 samples are about 240 and 120 degrees, so each difference is a
            // line-to-line wave about 1.73 times the phase amplitude.
            int k1 = 0, k2 = 683 - 1, k3 = 342 - 1;

            for (int k = 0; k < arUa.Length; k++)
            {
                k1++; k2++; k3++;
                arUa[k] = arSin[k1] - arSin[k2];			// Lv@-@L.V
                arUb[k] = arSin[k2] - arSin[k3];			// L.V@-@L.W
                arUc[k] = arSin[k3] - arSin[k1];			// L.W@-@Lv
            }

            // The horizontal step per sample comes from getxPit, using the frequency and a factor
            // of 2 raised to gPreViewRatio, halved.
            double pcPerClock = Math.Pow(2, (double)mm.gPreViewRatio) / 2.0;
            double xPit = getxPit(dFreq, pcPerClock);

            dpos stPosLast = new dpos();
            dpos po1 = new dpos();
            dpos po2 = new dpos();
            dpos stPosCur = new dpos();

            // When stPos.ax and stPos.ay are both zero, the trace starts fresh at the origin. Any
            // other value continues from the state a previous call left in stPos.
            if (stPos.ax == 0 && stPos.ay == 0)						// ' ⁄ ¿∏Ø0ÕÚ∞Ú’Ê∞“ÆÞ
            {
                stPosLast.ax = xx; stPosLast.bx = xx; stPosLast.cx = xx;
                if (bLine)
                {
                    stPosLast.ay = arUa[0] + ypr;
                    stPosLast.by = arUb[0] + ypr;
                    stPosLast.cy = arUc[0] + ypr;
                }
                else
                {
                    // In phase mode the start points are sin(0) for A and the samples 682 and 341
                    // ahead for B and C, the same offsets used for k6 and k7 below.
                    stPosLast.ay = ypr; stPosLast.by = arSin[682] + ypr; stPosLast.cy = arSin[341] + ypr;
                }
                stPosLast.na = 0; stPosLast.nb = 682; stPosLast.nc = 341;
            }
            else
            {
                stPosLast.ax = stPos.ax; stPosLast.bx = stPos.bx; stPosLast.cx = stPos.cx;
                stPosLast.ay = stPos.ay; stPosLast.by = stPos.by; stPosLast.cy = stPos.cy;
                stPosLast.na = stPos.na; stPosLast.nb = stPos.nb; stPosLast.nc = stPos.nc;
            }
            
            // stPosCur advances every sample, while stPosLast moves only when a point is actually
            // drawn.
            stPosCur.ax = stPosLast.ax; stPosCur.bx = stPosLast.bx; stPosCur.cx = stPosLast.cx;
            stPosCur.ay = stPosLast.ay; stPosCur.by = stPosLast.by; stPosCur.cy = stPosLast.cy;
            stPosCur.na = stPosLast.na; stPosCur.nb = stPosLast.nb; stPosCur.nc = stPosLast.nc;


            // po2 collects the largest y and po1 the smallest y seen since the last drawn point.
            // Both start on the zero line.
            po2.ax = stPosLast.ax; po2.bx = stPosLast.bx; po2.cx = stPosLast.cx;
            po2.ay = ypr; po2.by = ypr; po2.cy = ypr;

            po1.ax = stPosLast.ax; po1.bx = stPosLast.bx; po1.cx = stPosLast.cx;	// min
            po1.ay = ypr; po1.by = ypr; po1.cy = ypr;

            // stOfs is where the last call stopped inside the cycle. B and C read 682 and 341
            // samples ahead in phase mode. In line mode the phase shift is already built into
            // arUa, arUb and arUc, so all three use stOfs.
            int k5 = stOfs;
            int k6 = 682 + stOfs;
            int k7 = 341 + stOfs;
            if (bLine)
            {
                k5 = stOfs;
                k6 = stOfs;
                k7 = stOfs;
            }

            // Each end index is one full cycle (1024 samples) past its start. The same window is
            // replayed once per cycle, and x keeps advancing between cycles.
            int n1 = k5 + 1024;
            int n2 = k6 + 1024;
            int n3 = k7 + 1024;
            int n4 = n1;

            if (bTrg)
            {
                // A trigger mark is drawn at the trace's current x before any samples are added.
                drawTrigger(grp, (int)stPosLast.ax, 20);
            }


            int part1 = 0;
            mm.getSeqEndProgress(seq);

            //		ms¤³Ìßı•ª**
            int m1 = (int)(dCycle + 0.99);
            if (m1 < 1) m1 = 1;

            double xofs = 0.02;

            int zmag = 1;

            // With zmag 1, every sample is visited and x grows by one xPit per sample.
            xofs = zmag * xPit;

            for (int k4 = 0; k4 < m1; k4++)
            {
                //		**¤³Ìßı•ª ms*
                for (int k = k5; k < n1; k = k + zmag)
                {
                    // Stops the phase A trace once its last drawn point is more than 100 px past
                    // wx.
                    if (stPosLast.ax > wx + 100) break;			// ¼Ûİº°À‚wx+100ÆÙÏ“r’f
                    // Only the last partial cycle is cut short. With dCycle 2.5 and k4 = 2, n4 =
                    // k5 + 512, so half a cycle is drawn. When dCycle is a whole number this block
                    // never runs.
                    if (k4 >= (int)dCycle)					//	×°Ìª¸¼Ý’·‚³Ç‚c±ÇÙÏ“r’f ms ï½°Åé¶°Ù
                    {
                        n4 = (int)((n1 - k5) * (dCycle - (int)dCycle));
                        n4 += k5;
                        if (k >= n4)
                        {
                            // Only phase A records where it stopped, and that index becomes the
                            // start offset for the next call.
                            stOfs = k;
                            break;
                        }
                    }

                    if (bLine)
                        zz = arUa[k] + ypr;
                    else
                        zz = arSin[k] + ypr;

                    stPosCur.ax = stPosCur.ax + xofs;
                    stPosCur.ay = zz;
                    // The first sample of the call starts both the min and the max at its own
                    // point.
                    if (k4 == 0 && k == k5)
                    {
                        po2.ax = stPosCur.ax;
                        po2.ay = stPosCur.ay;

                        po1.ax = stPosCur.ax;
                        po1.ay = stPosCur.ay;
                    }
                    if (po2.ay < stPosCur.ay)						// Max
                    {
                        po2.ax = stPosCur.ax;
                        po2.ay = stPosCur.ay;
                    }
                    if (po1.ay > stPosCur.ay)						// min
                    {
                        po1.ax = stPosCur.ax;
                        po1.ay = stPosCur.ay;
                    }

                    // A point is drawn for the first sample and whenever x has moved at least 1 px
                    // past the last drawn x (my0). Samples that share a pixel column are folded
                    // into the min and max instead.
                    if (k4 == 0 && k == k5)
                        part1 = 1;
                    else if (stPosCur.ax >= my0 + 1)
                        part1 = 1;
                    else
                        part1 = 0;

                    if (part1 == 1)					// § U1
                    {
                        // drawLineMinMax draws phase 0 from the last drawn point using the
                        // collected max and min and returns the point reached. The trackers are
                        // then set to pictureMax and pictureMin for the next column.
                        dposxy pox = drawLineMinMax(grp, p, 0, seq, stPosLast, po2, po1);
                        po2.ay = pictureMax; po1.ay = pictureMin; my0 = pox.x;
                        stPosLast.ax = pox.x; stPosLast.ay = pox.y;
                        // The sample index of the last drawn point is kept in na and is returned
                        // in stPos.
                        stPosLast.na = k;
                    }

                }

                // Phase B repeats phase A's steps with its own last-x tracker mx0 and pen p1. It
                // uses a strict greater-than for the 1 px test.
                if (c3ph == 1)
                {
                    //		**¤³Ìßı•ªs*
                    for (int k = k6; k < n2; k = k + zmag)
                    {
                        if (stPosLast.bx > wx + 100) break;		// ¼Ûİº°À‚wx+100ÆÙÏ“r’f
                        if (k4 >= (int)dCycle)				//	×°Ìª¸¼Ý’·‚³Ç‚c±ÇÙÏ“r’f ms ï½°Åé¶°Ù
                        {
                            n4 = (int)((n2 - k6) * (dCycle - (int)dCycle));
                            n4 += k6;
                            // Phase B stops at its own cut-off index but does not update stOfs.
                            if (k >= n4) break;
                        }

                        if (bLine)
                            zz = arUb[k] + ypr;
                        else
                            zz = arSin[k] + ypr;

                        stPosCur.bx = stPosCur.bx + xofs;
                        stPosCur.by = zz;
                        if (k4 == 0 && k == k6)
                        {
                            po2.bx = stPosCur.bx;
                            po2.by = stPosCur.by;
                            po1.bx = stPosCur.bx;
                            po1.by = stPosCur.by;
                        }
                        if (po2.by < stPosCur.by)						// Max
                        {
                            po2.bx = stPosCur.bx;
                            po2.by = stPosCur.by;
                        }
                        if (po1.by > stPosCur.by)						// min
                        {
                            po1.bx = stPosCur.bx;
                            po1.by = stPosCur.by;
                        }
                        if (k4 == 0 && k == k6)
                            part1 = 1;
                        else if (stPosCur.bx > mx0 + 1)
                            part1 = 1;
                        else
                            part1 = 0;

                        if (part1 == 1)					// § U2(Ïİ‚w‘‘‰Á‚Ù°Ú²´ÝÌ×)
                        {
                            dposxy pox = drawLineMinMax(grp, p1, 1, seq, stPosLast, po2, po1);
                            po2.by = pictureMax; po1.by = pictureMin; mx0 = pox.x;
                            stPosLast.bx = pox.x; stPosLast.by = pox.y;
                            stPosLast.nb = k;
                        }
                    }

                } // if (c3ph ==1)

                // Phase C repeats the same steps with zpr as its last drawn x and pen p2.
                if (c3ph == 1)
                {
                    //		**¤³Ìßı•ªs*

                    for (int k = k7; k < n3; k = k + zmag)
                    {
                        if (stPosLast.cx > wx + 100) break;				// ¼Ûİº°À‚wx+100ÆÙÏ“r’f
                        if (k4 >= (int)dCycle)						//	×°Ìª¸¼Ý’·‚³Ç‚c±ÇÙÏ“r’f ms ï½°Åé¶°Ù
                        {
                            n4 = (int)((n3 - k7) * (dCycle - (int)dCycle));
                            n4 += k7;
                            if (k >= n4) break;
                        }

                        if (bLine)
                            zz = arUc[k] + ypr;
                        else
                            zz = arSin[k] + ypr;
                        stPosCur.cx = stPosCur.cx + xofs;
                        stPosCur.cy = zz;
                        if (k4 == 0 && k == k7)
                        {
                            po2.cx = stPosCur.cx;
                            po2.cy = stPosCur.cy;
                            po1.cx = stPosCur.cx;
                            po1.cy = stPosCur.cy;
                        }
                        if (po2.cy < stPosCur.cy)						// Max
                        {
                            po2.cx = stPosCur.cx;
                            po2.cy = stPosCur.cy;
                        }
                        if (po1.cy > stPosCur.cy)						// min
                        {
                            po1.cx = stPosCur.cx;
                            po1.cy = stPosCur.cy;
                        }
                        if (k4 == 0 && k == k7)
                            part1 = 1;
                        else if (stPosCur.cx > zpr + 1)
                            part1 = 1;
                        else
                            part1 = 0;

                        if (part1 == 1)					// § U3(Ïİ‚w°‘‘‰Á‚Ù°Ú²´ÝÌ×)
                        {
                            dposxy pox = drawLineMinMax(grp, p2, 2, seq, stPosLast, po2, po1);
                            po2.cy = pictureMax; po1.cy = pictureMin; zpr = pox.x;
                            stPosLast.cx = pox.x; stPosLast.cy = pox.y;
                            stPosLast.nc = k;
                        }
                    }
                }//if (c3ph == 1)

            } // for (int k4  ..)

            // Draws the tail from the last drawn point to the final sample when their x values
            // differ at 0.001 px resolution, so the trace reaches its true end.
            if ((int)(stPosLast.ax * 1000) != (int)(stPosCur.ax * 1000))
            {
                dDrawLine(grp, p, 0, seq, stPosLast.ax, stPosLast.ay, stPosCur.ax, stPosCur.ay);
            }
            if ((int)(stPosLast.bx * 1000) != (int)(stPosCur.bx * 1000))
            {
                dDrawLine(grp, p1, 1, seq, stPosLast.bx, stPosLast.by, stPosCur.bx, stPosCur.by);
            }
            if ((int)(stPosLast.cx * 1000) != (int)(stPosCur.cx * 1000))
            {
                dDrawLine(grp, p2, 2, seq, stPosLast.cx, stPosLast.cy, stPosCur.cx, stPosCur.cy);
            }

            // x and y are saved from the final sample, but the indices from the last drawn point.
            // The next call then starts its line where this one ended.
            stPos.ax = stPosCur.ax; stPos.ay = stPosCur.ay; stPos.na = stPosLast.na;
            stPos.bx = stPosCur.bx; stPos.by = stPosCur.by; stPos.nb = stPosLast.nb;
            stPos.cx = stPosCur.cx; stPos.cy = stPosCur.cy; stPos.nc = stPosLast.nc;
        }
    }
}
