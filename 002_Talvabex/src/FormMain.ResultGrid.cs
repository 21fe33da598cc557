/*
 * Keeps the result grid in line with whichever LargeBtn toggle (411, 413, 414, 417, 427, 428, 429,
 * 434) is checked. changeGridResult is the entry point: it checks whether the rows on screen
 * belong to a different mode and clears them if so, offering first to save them. It then picks the
 * column count, hides the unused columns and calls redrawGridResult for headers and colours, then
 * resizeGridResult for widths. ResultDisp runs after a step has produced results: it hands the
 * step to the per-mode writer, then scrolls and selects. initGridResult and ResultDisp both clear
 * bSavedResult, and changeGridResult reads it.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Ivi.Visa.Interop;
using System.Net.Sockets;
using System.Text.RegularExpressions; // Use Regex
using System.Xml; // XmlDocument

// This is for VISA_Debug -----
//------------------------------
namespace Talvabex
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Decides whether the rows now in gridResult belong to the checked mode, clears them if
        /// not (with an optional save prompt), then sets up the columns for that mode. Call it
        /// whenever the mode toggles or the wiring method change, so that the column count, headers
        /// and widths all agree.
        /// </summary>
        public void changeGridResult()
        {
            // Each flag string joins all the item texts of one mode. This lets a single substring
            // search tell whether an item name belongs to that mode.
            string flagdip = uni.VoltDips + uni.VoltShort + uni.VoltVari;

            string flagharm = uni.HarmFlatCurve + uni.HarmOverSwing + uni.HarmFreqSweep + uni.HarmOddNonx3 + uni.HarmOddx3 + uni.HarmEven + uni.HarmInter + uni.HarmMeister;
            string flagfluct = uni.VoltFluct + uni.VoltFluctInterval;
            string flagrect = uni.Rectifier1P + uni.Rectifier3P;
            string flagUnbal = uni.Unbalance;
            string flagVFvall = uni.VariationFreq;
            string flagDipDC = uni.DcVoltDips + uni.DcVoltShort + uni.DcVoltVari;
            string flagDip16A = uni.VoltDips16A + uni.VoltShort16A + uni.VoltVari16A;

            // flag ends up true only when the grid holds something that does not belong to the
            // checked mode. An empty grid never triggers a clear or the save prompt.
            bool flag = false;
            string val = "";
            // Column 3 of row 0 is the Item column in every header layout below, so the item name
            // of the first stored result decides which mode owns the rows.
            if (gridResult[3, 0].Value != null) val = gridResult[3, 0].Value.ToString();
            if (string.IsNullOrEmpty(val)) flag = false;
            else
            {
                // Only the check for the checked toggle applies. If more than one toggle were
                // checked, the last matching line would win. IndexOf is a substring search, so a
                // value found anywhere inside the joined string counts as belonging to the mode.
                if (LargeBtn411.Checked) flag = (flagdip.IndexOf(val) < 0);
                if (LargeBtn413.Checked) flag = (flagharm.IndexOf(val) < 0);
                if (LargeBtn414.Checked) flag = (flagfluct.IndexOf(val) < 0);
                if (LargeBtn417.Checked) flag = (flagrect.IndexOf(val) < 0);
                if (LargeBtn427.Checked) flag = (flagUnbal.IndexOf(val) < 0);
                if (LargeBtn428.Checked) flag = (flagVFvall.IndexOf(val) < 0);
                // The DC dip mode also demands that the item contain "DC". An item listed in
                // flagDipDC but without "DC" still counts as foreign and gets cleared.
                if (LargeBtn429.Checked) flag = ((flagDipDC.IndexOf(val) < 0) || (val.IndexOf("DC") < 0));
                // Same idea for the 16A dip mode: the item must also contain "16", or the rows are
                // treated as foreign.
                if (LargeBtn434.Checked) flag = ((flagDip16A.IndexOf(val) < 0) || (val.IndexOf("16") < 0));
                // Rows already saved are dropped at once, with no prompt. Setting flag back to
                // false skips the save question below, whatever the mode check decided.
                if (bSavedResult)
                {
                    initGridResult();
                    flag = false;
                }
            }
            // Reached only for unsaved rows of another mode. Both branches end in initGridResult,
            // so the old rows are always removed before new columns are set up.
            if (flag)
            {
                // dispOption.bResultFileShowMsg decides whether the user gets a chance to save the
                // foreign rows before they are cleared. With it off, the rows are discarded
                // silently.
                if (dispOption.bResultFileShowMsg)
                {
                    // The using block disposes the dialog once it closes. dlg is a shared member,
                    // so it holds a disposed form after this block.
                    using (dlg = new FormDialog("Question", uni.quesSaveResultFile, 2, getCenter()))
                    {
                        DialogResult dl = dlg.ShowDialog();
                        // Repaints the form under the closed dialog before the save, which may
                        // take time, runs.
                        this.Refresh();
                        if (dl == DialogResult.Yes)
                        {
                            // saveTestResult runs while the old rows are still in the grid.
                            // initGridResult must come after it, or there would be nothing left to
                            // save.
                            saveTestResult();
                        }
                    }
                    initGridResult();            
                }
                else
                {
                    initGridResult();
                }
            }

            // The dip modes (411 and 434) get one more column under three-phase wiring, for phase
            // selection. Changing the wiring method therefore calls for another pass through this
            // method.
            if (gWiringMethod == meth_3P)
            {
                resultItemsCount4_11 = 12;
                resultItemsCount4_34 = 12;
            }
            else
            {
                resultItemsCount4_11 = 11;
                resultItemsCount4_34 = 11;
            }

            // resultItemsCount4_11 is the fallback when no toggle is checked. The same selection
            // chain is repeated in resizeGridResult, so the two must be kept in step.
            int itemsCount = resultItemsCount4_11;
            if (LargeBtn411.Checked) itemsCount = resultItemsCount4_11;
            if (LargeBtn413.Checked) itemsCount = resultItemsCount4_13;
            if (LargeBtn414.Checked) itemsCount = resultItemsCount4_14;
            if (LargeBtn417.Checked) itemsCount = resultItemsCount4_17;
            if (LargeBtn427.Checked) itemsCount = resultItemsCount4_27;
            if (LargeBtn428.Checked) itemsCount = resultItemsCount4_28;
            if (LargeBtn429.Checked) itemsCount = resultItemsCount4_29;
            if (LargeBtn434.Checked) itemsCount = resultItemsCount4_34;

            // Every column is reset first. Blanking the header means any column the chosen mode
            // does not name stays untitled. Visibility follows itemsCount; with 12 items, columns
            // 0 to 11 show and the rest are hidden.
            for (int i = 0; i < gridResult.ColumnCount; i++)
            {
                gridResult.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                gridResult.Columns[i].HeaderText = "";
                gridResult.Columns[i].Visible = (i < itemsCount);
            }
            // Headers are written onto the blanked columns, and widths are set last from the final
            // column count.
            redrawGridResult();

            resizeGridResult();

        }

        /// <summary>
        /// Empties the result grid and returns both progress displays to zero. Called whenever old
        /// results are dropped, and after a save in changeGridResult.
        /// </summary>
        public void initGridResult()
        {
            drawProgress(0d);
            // After Rows.Clear, RowCount = 1 leaves exactly one row, so later reads such as
            // gridResult[3, 0] in changeGridResult still find a row 0.
            gridResult.Rows.Clear();
            gridResult.RowCount = 1;

            drawSendProgress(0f);
            // A fresh grid holds nothing saved, so the flag is cleared along with the rows.
            bSavedResult = false;
        }

        /// <summary>
        /// Applies the shared look (single header borders, centred text, white cells, pale yellow
        /// selection, black text) to every column. It then writes the header texts for the checked
        /// mode. It does not change which columns are visible; changeGridResult does that from the
        /// item count.
        /// </summary>
        public void redrawGridResult()
        {
            // Header styles set below only take effect once visual styles are off for the headers.
            gridResult.EnableHeadersVisualStyles = false;
            gridResult.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            gridResult.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            for (int i = 0; i < gridResult.ColumnCount; ++i)
            {
                gridResult.Columns[i].DefaultCellStyle.BackColor = Color.White;
                // Selected rows keep black text on a pale yellow (255, 255, 212) instead of the
                // system highlight.
                gridResult.Columns[i].DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 255, 212);
                gridResult.Columns[i].DefaultCellStyle.ForeColor = Color.Black;
                gridResult.Columns[i].DefaultCellStyle.SelectionForeColor = Color.Black;
            }

            // The two dip layouts differ only by the PhaseSelect column at index 4 under
            // three-phase wiring. Every later header moves one place right, so UT [V] sits at 5
            // instead of 4.
            if (LargeBtn411.Checked) // DIP
            {
                if (gWiringMethod == meth_3P)
                {
                    gridResult.Columns[0].HeaderText = "No.";
                    gridResult.Columns[1].HeaderText = uni.RepeatAll;
                    gridResult.Columns[2].HeaderText = uni.Seq;
                    gridResult.Columns[3].HeaderText = uni.Item;
                    gridResult.Columns[4].HeaderText = uni.PhaseSelect;
                    gridResult.Columns[5].HeaderText = "UT [V]";
                    gridResult.Columns[6].HeaderText = uni.Level;
                    gridResult.Columns[7].HeaderText = uni.Angle;
                    gridResult.Columns[8].HeaderText = uni.Decreasing;
                    gridResult.Columns[9].HeaderText = uni.ReducedCy;
                    gridResult.Columns[10].HeaderText = uni.Increasing;
                    gridResult.Columns[11].HeaderText = uni.Interval;
                }
                else
                {
                    gridResult.Columns[0].HeaderText = "No.";
                    gridResult.Columns[1].HeaderText = uni.RepeatAll;
                    gridResult.Columns[2].HeaderText = uni.Seq;
                    gridResult.Columns[3].HeaderText = uni.Item;
                    gridResult.Columns[4].HeaderText = "UT [V]";
                    gridResult.Columns[5].HeaderText = uni.Level;
                    gridResult.Columns[6].HeaderText = uni.Angle;
                    gridResult.Columns[7].HeaderText = uni.Decreasing;
                    gridResult.Columns[8].HeaderText = uni.ReducedCy;
                    gridResult.Columns[9].HeaderText = uni.Increasing;
                    gridResult.Columns[10].HeaderText = uni.Interval;
                }
            }

            // Harmonics mode: the radio buttons choose the wording of column 10 only. The other
            // headers are the same for every harmonic test type.
            if (LargeBtn413.Checked) // HARM
            {
                // Earlier radio buttons take priority. If none is checked, flag stays 0 and the
                // flat curve wording is used.
                int flag = 0;
                if (radio413FlatCurve1.Checked) flag = 0;
                else if (radio413OverSwing1.Checked) flag = 1;
                else if (radio413FreqSweep1.Checked) flag = 2;
                else if (radio413OddNonMultiple31.Checked) flag = 3;
                else if (radio413OddMultiple31.Checked) flag = 4;
                else if (radio413EvenHarmonics1.Checked) flag = 5;
                else if (radio413Interharmonics1.Checked) flag = 6;
                else if (radio413MeisterCurve1.Checked) flag = 7;

                gridResult.Columns[0].HeaderText = "No.";
                gridResult.Columns[1].HeaderText = uni.RepeatAll;
                gridResult.Columns[2].HeaderText = uni.Seq;
                gridResult.Columns[3].HeaderText = uni.Item;
                gridResult.Columns[4].HeaderText = "U1 [V]";
                gridResult.Columns[5].HeaderText = uni.Flat;
                gridResult.Columns[6].HeaderText = uni.deltaf2;
                gridResult.Columns[7].HeaderText = uni.Harm;
                gridResult.Columns[8].HeaderText = uni.Level;
                gridResult.Columns[9].HeaderText = uni.Angle;
                gridResult.Columns[11].HeaderText = uni.Interval;
                // Types 0, 1, 3, 4 and 5 label column 10 as a plain duration. Frequency sweep (2),
                // interharmonics (6) and Meister curve (7) label it as a duration per step.
                switch (flag)
                {
                    case 0: // flat curve
                    case 1: // overswing
                    case 3: // odd
                    case 4: // odd
                    case 5: // even
                        gridResult.Columns[10].HeaderText = uni.Duration;
                        break;
                    case 2: // freqSweep
                    case 6: // inter
                    case 7: // meister
                        gridResult.Columns[10].HeaderText = uni.DurationStep;
                        break;
                }
            }

            // Fluctuation mode names 16 columns. The three Delta/Repetition pairs and the two
            // interval columns share one format string each, filled with index 1, 2 or 3.
            if (LargeBtn414.Checked) // FLUCT
            {
                gridResult.Columns[0].HeaderText = "No.";
                gridResult.Columns[1].HeaderText = uni.RepeatAll;
                gridResult.Columns[2].HeaderText = uni.Seq;
                gridResult.Columns[3].HeaderText = uni.Item;
                gridResult.Columns[4].HeaderText = "Un [V]";
                gridResult.Columns[5].HeaderText = "Un [%]";
                // uni.Delta must hold a {0} placeholder for the index. For example, string.Format
                // with 1 puts "1" where {0} stands.
                gridResult.Columns[6].HeaderText = string.Format(uni.Delta, 1);
                gridResult.Columns[7].HeaderText = string.Format(uni.Repetition, 1);
                gridResult.Columns[8].HeaderText = string.Format(uni.Delta, 2);
                gridResult.Columns[9].HeaderText = string.Format(uni.Repetition, 2);
                gridResult.Columns[10].HeaderText = string.Format(uni.Delta, 3);
                gridResult.Columns[11].HeaderText = string.Format(uni.Repetition, 3);
                gridResult.Columns[12].HeaderText = uni.Interval1UnPer;
                gridResult.Columns[13].HeaderText = string.Format(uni.Intervaln, 1);
                gridResult.Columns[14].HeaderText = uni.Interval2UnPer;
                gridResult.Columns[15].HeaderText = string.Format(uni.Intervaln, 2);

            }

            // The 417 layout has eight headers, the shortest of all modes.
            if (LargeBtn417.Checked)
            {
                gridResult.Columns[0].HeaderText = "No.";
                gridResult.Columns[1].HeaderText = uni.RepeatAll;
                gridResult.Columns[2].HeaderText = uni.Seq;
                gridResult.Columns[3].HeaderText = uni.Item;
                gridResult.Columns[4].HeaderText = uni.Udc;
                gridResult.Columns[5].HeaderText = uni.Level;
                gridResult.Columns[6].HeaderText = uni.Duration;
                gridResult.Columns[7].HeaderText = uni.Interval;
            }

            // The 427 layout carries per-phase values and two angles across columns 4 to 14, 15
            // headers in all.
            if (LargeBtn427.Checked)
            {
                gridResult.Columns[0].HeaderText = "No.";
                gridResult.Columns[1].HeaderText = uni.RepeatAll;
                gridResult.Columns[2].HeaderText = uni.Seq;
                gridResult.Columns[3].HeaderText = uni.Item;
                gridResult.Columns[4].HeaderText = "UT [V]";
                gridResult.Columns[5].HeaderText = uni.Freq;
                gridResult.Columns[6].HeaderText = uni.startPhase;
                gridResult.Columns[7].HeaderText = uni.endPhase;
                gridResult.Columns[8].HeaderText = uni.U1;
                gridResult.Columns[9].HeaderText = uni.U2;
                gridResult.Columns[10].HeaderText = uni.U3;
                gridResult.Columns[11].HeaderText = uni.U1Angle;
                gridResult.Columns[12].HeaderText = uni.U2Angle;
                gridResult.Columns[13].HeaderText = uni.Duration;
                gridResult.Columns[14].HeaderText = uni.Interval;

            }

            // The 428 layout numbers its time headers through fnTime and tpnTime. tpnTime index 2
            // sits at column 10, away from the other f1 and f2 groups.
            if (LargeBtn428.Checked)
            {
                gridResult.Columns[0].HeaderText = "No.";
                gridResult.Columns[1].HeaderText = uni.RepeatAll;
                gridResult.Columns[2].HeaderText = uni.Seq;
                gridResult.Columns[3].HeaderText = uni.Item;
                gridResult.Columns[4].HeaderText = "UT [V]";
                gridResult.Columns[5].HeaderText = "f1 [Hz]";
                gridResult.Columns[6].HeaderText = string.Format(uni.fnTime, 1);
                gridResult.Columns[7].HeaderText = string.Format(uni.tpnTime, 1);
                gridResult.Columns[8].HeaderText = uni.DeltaF;
                gridResult.Columns[9].HeaderText = uni.Duration;
                gridResult.Columns[10].HeaderText = string.Format(uni.tpnTime, 2);
                gridResult.Columns[11].HeaderText = "f2 [Hz]";
                gridResult.Columns[12].HeaderText = string.Format(uni.fnTime, 2);
            }

            // The 429 layout is the single-phase dip layout without the angle column, and with
            // ReducedS in place of ReducedCy.
            if (LargeBtn429.Checked)
            {
                gridResult.Columns[0].HeaderText = "No.";
                gridResult.Columns[1].HeaderText = uni.RepeatAll;
                gridResult.Columns[2].HeaderText = uni.Seq;
                gridResult.Columns[3].HeaderText = uni.Item;
                gridResult.Columns[4].HeaderText = "UT [V]";
                gridResult.Columns[5].HeaderText = uni.Level;
                gridResult.Columns[6].HeaderText = uni.Decreasing;
                gridResult.Columns[7].HeaderText = uni.ReducedS;
                gridResult.Columns[8].HeaderText = uni.Increasing;
                gridResult.Columns[9].HeaderText = uni.Interval;
            }

            // The headers match the 411 dip layout exactly, with the same three-phase shift at
            // column 4. Only the widths in resizeGridResult differ between the two.
            if (LargeBtn434.Checked) // DIP 16A
            {
                if (gWiringMethod == meth_3P)
                {
                    gridResult.Columns[0].HeaderText = "No.";
                    gridResult.Columns[1].HeaderText = uni.RepeatAll;
                    gridResult.Columns[2].HeaderText = uni.Seq;
                    gridResult.Columns[3].HeaderText = uni.Item;
                    gridResult.Columns[4].HeaderText = uni.PhaseSelect;
                    gridResult.Columns[5].HeaderText = "UT [V]";
                    gridResult.Columns[6].HeaderText = uni.Level;
                    gridResult.Columns[7].HeaderText = uni.Angle;
                    gridResult.Columns[8].HeaderText = uni.Decreasing;
                    gridResult.Columns[9].HeaderText = uni.ReducedCy;
                    gridResult.Columns[10].HeaderText = uni.Increasing;
                    gridResult.Columns[11].HeaderText = uni.Interval;
                }
                else
                {
                    gridResult.Columns[0].HeaderText = "No.";
                    gridResult.Columns[1].HeaderText = uni.RepeatAll;
                    gridResult.Columns[2].HeaderText = uni.Seq;
                    gridResult.Columns[3].HeaderText = uni.Item;
                    gridResult.Columns[4].HeaderText = "UT [V]";
                    gridResult.Columns[5].HeaderText = uni.Level;
                    gridResult.Columns[6].HeaderText = uni.Angle;
                    gridResult.Columns[7].HeaderText = uni.Decreasing;
                    gridResult.Columns[8].HeaderText = uni.ReducedCy;
                    gridResult.Columns[9].HeaderText = uni.Increasing;
                    gridResult.Columns[10].HeaderText = uni.Interval;
                }
            }
        }

        /// <summary>
        /// Shares the grid width among the visible columns. A plain even split comes first. Each
        /// mode then overrides it with its own width ratios, and column 3 (Item) takes whatever is
        /// left, so the widths add up exactly to the usable width.
        /// </summary>
        public void resizeGridResult()
        {
            // This must pick the same count as changeGridResult, or widths would be set for
            // columns that are hidden, or visible columns would be left out.
            int itemsCount = resultItemsCount4_11;
            if (LargeBtn411.Checked) itemsCount = resultItemsCount4_11;
            if (LargeBtn413.Checked) itemsCount = resultItemsCount4_13;
            if (LargeBtn414.Checked) itemsCount = resultItemsCount4_14;
            if (LargeBtn417.Checked) itemsCount = resultItemsCount4_17;
            if (LargeBtn427.Checked) itemsCount = resultItemsCount4_27;
            if (LargeBtn428.Checked) itemsCount = resultItemsCount4_28;
            if (LargeBtn429.Checked) itemsCount = resultItemsCount4_29;
            if (LargeBtn434.Checked) itemsCount = resultItemsCount4_34;

            // tempValue starts as the full grid width in pixels and, further down, becomes the
            // share for one column.
            double tempValue = gridResult.Width;

            int panel2Width = splitWave.Panel2.Padding.Horizontal;

            // Horizontal scrolling is turned off, so all columns must fit inside the width worked
            // out here.
            gridResult.ScrollBars = ScrollBars.Vertical;
            // Checks whether the rows plus the header and a 2 px border are taller than the grid.
            // If so, a vertical scrollbar will show, and 20 px is kept back for it. With 10 rows
            // of 22 px and a 24 px header, the content needs 246 px, so a grid 200 px high loses
            // 20 px of width.
            if (gridResult.Height < gridResult.RowTemplate.Height * gridResult.RowCount + gridResult.ColumnHeadersHeight + 2)
            {
                tempValue = tempValue - 20;
            }
            // colWidth is the usable width in whole pixels. Every per-mode remainder below is
            // taken from it.
            int colWidth = (int)tempValue; //tempValue
            // how many item at the screen : new number
            tempValue /= (double)itemsCount;

            // Even split first: with colWidth 1000 and 12 items, each column gets 83. Column 0
            // then gets 1000 - 83*11 - 3 = 84. This layout only survives when no mode toggle is
            // checked, because every checked mode overrides it below.
            for (int i = 0; i < itemsCount; i++)
            {
                gridResult.Columns[i].Width = (int)(tempValue);
            }
            // first collum : number column
            gridResult.Columns[0].Width = colWidth - ((int)tempValue * (itemsCount - 1)) - 3;

            if (LargeBtn411.Checked) // Dip
            {

                // colWidth and itemsCount are both int, so this division drops the fraction before
                // the ratios apply. 1000 / 12 gives 83, not 83.33.
                tempValue = colWidth / itemsCount;

                // Three-phase dip widths with tempValue 83: col0 49, col1 74, col2 49, col4 83,
                // col5 83, col6 66, col7 66, col8 99, col9 107, col10 99, col11 99. Together these
                // are 874, so the line that sets column 3 last gives it 1000 - 874 = 126.
                if (gWiringMethod == meth_3P)
                {
                    gridResult.Columns[0].Width = (int)(tempValue * 0.6);
                    gridResult.Columns[1].Width = (int)(tempValue * 0.9);
                    gridResult.Columns[2].Width = (int)(tempValue * 0.6);
                    gridResult.Columns[3].Width = (int)(tempValue * 1.4);
                    gridResult.Columns[4].Width = (int)(tempValue * 1.0);
                    gridResult.Columns[5].Width = (int)(tempValue * 1.0);
                    gridResult.Columns[6].Width = (int)(tempValue * 0.8);
                    gridResult.Columns[7].Width = (int)(tempValue * 0.8);
                    gridResult.Columns[8].Width = (int)(tempValue * 1.2);
                    gridResult.Columns[9].Width = (int)(tempValue * 1.3);
                    gridResult.Columns[10].Width = (int)(tempValue * 1.2);
                    gridResult.Columns[11].Width = (int)(tempValue * 1.2);
                    // The ratio given to column 3 above is overwritten here. Column 3 absorbs all
                    // the rounding, so the visible columns add up to colWidth. Any column added to
                    // this layout must also be subtracted here.
                    gridResult.Columns[3].Width = colWidth - gridResult.Columns[0].Width - gridResult.Columns[1].Width - gridResult.Columns[2].Width - gridResult.Columns[4].Width - gridResult.Columns[5].Width - gridResult.Columns[6].Width - gridResult.Columns[7].Width - gridResult.Columns[8].Width - gridResult.Columns[9].Width - gridResult.Columns[10].Width - gridResult.Columns[11].Width;
                }
                else
                {
                    // The single-phase dip has 11 columns and no phase column, so the ratios move
                    // one place left compared with the three-phase branch.
                    gridResult.Columns[0].Width = (int)(tempValue * 0.6);
                    gridResult.Columns[1].Width = (int)(tempValue * 0.8);
                    gridResult.Columns[2].Width = (int)(tempValue * 0.6);
                    gridResult.Columns[3].Width = (int)(tempValue * 1.6);
                    gridResult.Columns[4].Width = (int)(tempValue * 1.0);
                    gridResult.Columns[5].Width = (int)(tempValue * 0.8);
                    gridResult.Columns[6].Width = (int)(tempValue * 0.8);
                    gridResult.Columns[7].Width = (int)(tempValue * 1.2);
                    gridResult.Columns[8].Width = (int)(tempValue * 1.2);
                    gridResult.Columns[9].Width = (int)(tempValue * 1.2);
                    gridResult.Columns[10].Width = (int)(tempValue * 1.2);
                    gridResult.Columns[3].Width = colWidth - gridResult.Columns[0].Width - gridResult.Columns[1].Width - gridResult.Columns[2].Width - gridResult.Columns[4].Width - gridResult.Columns[5].Width - gridResult.Columns[6].Width - gridResult.Columns[7].Width - gridResult.Columns[8].Width - gridResult.Columns[9].Width - gridResult.Columns[10].Width;
                }
            }

            // Every harmonic test type falls into the same case, and flag defaults to 0, so this
            // width layout always applies in harmonics mode.
            if (LargeBtn413.Checked) // Test Size Setup
            {
                // The radio scan mirrors the one in redrawGridResult, but here every value leads
                // to the same widths.
                int flag = 0;
                if (radio413FlatCurve1.Checked) flag = 0;
                else if (radio413OverSwing1.Checked) flag = 1;
                else if (radio413FreqSweep1.Checked) flag = 2;
                else if (radio413OddNonMultiple31.Checked) flag = 3;
                else if (radio413OddMultiple31.Checked) flag = 4;
                else if (radio413EvenHarmonics1.Checked) flag = 5;
                else if (radio413Interharmonics1.Checked) flag = 6;
                else if (radio413MeisterCurve1.Checked) flag = 7;

                switch (flag)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                        
                        // Same integer division as the other modes: with colWidth 980 and 12
                        // items, tempValue is 81.
                        tempValue = colWidth / itemsCount; // tempvalue setup
                        // 너비 비율로 처리
                        gridResult.Columns[0].Width = (int)(tempValue * 0.7);
                        gridResult.Columns[1].Width = (int)(tempValue * 0.8);
                        gridResult.Columns[2].Width = (int)(tempValue * 0.6);
                        gridResult.Columns[3].Width = (int)(tempValue * 1.9);
                        gridResult.Columns[4].Width = (int)(tempValue * 1.0);
                        gridResult.Columns[5].Width = (int)(tempValue * 0.8);
                        gridResult.Columns[6].Width = (int)(tempValue * 0.7);
                        gridResult.Columns[7].Width = (int)(tempValue * 1.2);
                        gridResult.Columns[8].Width = (int)(tempValue * 1.1);
                        gridResult.Columns[9].Width = (int)(tempValue * 1.1);
                        gridResult.Columns[10].Width = (int)(tempValue * 1.1);
                        gridResult.Columns[11].Width = (int)(tempValue * 1.0);

                        // Column 3 takes what is left after the eleven ratio-sized columns,
                        // covering both its own 1.9 share and all the truncation from the casts.
                        gridResult.Columns[3].Width = colWidth - gridResult.Columns[0].Width - gridResult.Columns[1].Width - gridResult.Columns[2].Width - gridResult.Columns[4].Width - gridResult.Columns[5].Width - gridResult.Columns[6].Width - gridResult.Columns[7].Width - gridResult.Columns[8].Width - gridResult.Columns[9].Width - gridResult.Columns[10].Width - gridResult.Columns[11].Width;
                        break;
                }
            }

            // Fluctuation mode sizes 16 columns. Every column from 4 to 15 gets a single share, so
            // only the first four differ.
            if (LargeBtn414.Checked) // FLUCT
            {
                // tempValue is colWidth integer-divided by the fluctuation item count.
                tempValue = colWidth / itemsCount;

                gridResult.Columns[0].Width = (int)(tempValue * 0.8);
                gridResult.Columns[1].Width = (int)(tempValue * 1.1);
                gridResult.Columns[2].Width = (int)(tempValue * 0.8);
                gridResult.Columns[3].Width = (int)(tempValue * 1.3);
                gridResult.Columns[4].Width = (int)(tempValue * 1.0);
                gridResult.Columns[5].Width = (int)(tempValue * 1.0);
                gridResult.Columns[6].Width = (int)(tempValue * 1.0);
                gridResult.Columns[7].Width = (int)(tempValue * 1.0);
                gridResult.Columns[8].Width = (int)(tempValue * 1.0);
                gridResult.Columns[9].Width = (int)(tempValue * 1.0);
                gridResult.Columns[10].Width = (int)(tempValue * 1.0);
                gridResult.Columns[11].Width = (int)(tempValue * 1.0);
                gridResult.Columns[12].Width = (int)(tempValue * 1.0);
                gridResult.Columns[13].Width = (int)(tempValue * 1.0);
                gridResult.Columns[14].Width = (int)(tempValue * 1.0);
                gridResult.Columns[15].Width = (int)(tempValue * 1.0);

                // All 16 columns must be subtracted here for the total to match colWidth. The
                // subtraction list must keep pace with any change to the header count in
                // redrawGridResult.
                gridResult.Columns[3].Width = colWidth - gridResult.Columns[0].Width - gridResult.Columns[1].Width - gridResult.Columns[2].Width - gridResult.Columns[4].Width - gridResult.Columns[5].Width - gridResult.Columns[6].Width - gridResult.Columns[7].Width - gridResult.Columns[8].Width - gridResult.Columns[9].Width - gridResult.Columns[10].Width - gridResult.Columns[11].Width - gridResult.Columns[12].Width - gridResult.Columns[13].Width - gridResult.Columns[14].Width - gridResult.Columns[15].Width;
            }

            // The 417 layout has eight columns, matching its eight headers.
            if (LargeBtn417.Checked)
            {
                
                tempValue = colWidth / itemsCount;

                gridResult.Columns[0].Width = (int)(tempValue * 0.8);
                gridResult.Columns[1].Width = (int)(tempValue * 1.1);
                gridResult.Columns[2].Width = (int)(tempValue * 0.8);
                gridResult.Columns[3].Width = (int)(tempValue * 1.5);
                gridResult.Columns[4].Width = (int)(tempValue * 0.9);
                gridResult.Columns[5].Width = (int)(tempValue * 0.9);
                gridResult.Columns[6].Width = (int)(tempValue * 1.0);
                gridResult.Columns[7].Width = (int)(tempValue * 1.0);

                gridResult.Columns[3].Width = colWidth - gridResult.Columns[0].Width - gridResult.Columns[1].Width - gridResult.Columns[2].Width - gridResult.Columns[4].Width - gridResult.Columns[5].Width - gridResult.Columns[6].Width - gridResult.Columns[7].Width;
            }

            // The 427 layout has 15 columns. The value and angle columns get a 1.05 share, and
            // column 3 takes the remainder as usual.
            if (LargeBtn427.Checked)
            {
                
                tempValue = colWidth / itemsCount;

                gridResult.Columns[0].Width = (int)(tempValue * 0.7);
                gridResult.Columns[1].Width = (int)(tempValue * 1.1);
                gridResult.Columns[2].Width = (int)(tempValue * 0.7);
                gridResult.Columns[3].Width = (int)(tempValue * 1.3);
                gridResult.Columns[4].Width = (int)(tempValue * 1.0);
                gridResult.Columns[5].Width = (int)(tempValue * 1.0);
                gridResult.Columns[6].Width = (int)(tempValue * 1.05);
                gridResult.Columns[7].Width = (int)(tempValue * 1.05);
                gridResult.Columns[8].Width = (int)(tempValue * 1.05);
                gridResult.Columns[9].Width = (int)(tempValue * 1.05);
                gridResult.Columns[10].Width = (int)(tempValue * 1.0);
                gridResult.Columns[11].Width = (int)(tempValue * 1.05);
                gridResult.Columns[12].Width = (int)(tempValue * 1.05);
                gridResult.Columns[13].Width = (int)(tempValue * 1.0);
                gridResult.Columns[14].Width = (int)(tempValue * 1.0);

                gridResult.Columns[3].Width = colWidth - gridResult.Columns[0].Width - gridResult.Columns[1].Width - gridResult.Columns[2].Width - gridResult.Columns[4].Width - gridResult.Columns[5].Width - gridResult.Columns[6].Width - gridResult.Columns[7].Width - gridResult.Columns[8].Width - gridResult.Columns[9].Width - gridResult.Columns[10].Width - gridResult.Columns[11].Width - gridResult.Columns[12].Width - gridResult.Columns[13].Width - gridResult.Columns[14].Width;
            }
            
            // The 428 layout has 13 columns, all one share apart from the first four.
            if (LargeBtn428.Checked)
            {

                tempValue = colWidth / itemsCount;

                gridResult.Columns[0].Width = (int)(tempValue * 0.6);
                gridResult.Columns[1].Width = (int)(tempValue * 1.1);
                gridResult.Columns[2].Width = (int)(tempValue * 0.7);
                gridResult.Columns[3].Width = (int)(tempValue * 1.6);
                gridResult.Columns[4].Width = (int)(tempValue * 1.0);
                gridResult.Columns[5].Width = (int)(tempValue * 1.0);
                gridResult.Columns[6].Width = (int)(tempValue * 1.0);
                gridResult.Columns[7].Width = (int)(tempValue * 1.0);
                gridResult.Columns[8].Width = (int)(tempValue * 1.0);
                gridResult.Columns[9].Width = (int)(tempValue * 1.0);
                gridResult.Columns[10].Width = (int)(tempValue * 1.0);
                gridResult.Columns[11].Width = (int)(tempValue * 1.0);
                gridResult.Columns[12].Width = (int)(tempValue * 1.0);

                gridResult.Columns[3].Width = colWidth - gridResult.Columns[0].Width - gridResult.Columns[1].Width - gridResult.Columns[2].Width - gridResult.Columns[4].Width - gridResult.Columns[5].Width - gridResult.Columns[6].Width - gridResult.Columns[7].Width - gridResult.Columns[8].Width - gridResult.Columns[9].Width - gridResult.Columns[10].Width - gridResult.Columns[11].Width - gridResult.Columns[12].Width;
            }

            // The 429 layout has 10 columns, with column 3 taking the remainder.
            if (LargeBtn429.Checked)
            {
                tempValue = colWidth / itemsCount;

                gridResult.Columns[0].Width = (int)(tempValue * 0.6);
                gridResult.Columns[1].Width = (int)(tempValue * 1.1);
                gridResult.Columns[2].Width = (int)(tempValue * 0.7);
                gridResult.Columns[3].Width = (int)(tempValue * 1.6);
                gridResult.Columns[4].Width = (int)(tempValue * 1.0);
                gridResult.Columns[5].Width = (int)(tempValue * 1.0);
                gridResult.Columns[6].Width = (int)(tempValue * 1.0);
                gridResult.Columns[7].Width = (int)(tempValue * 1.0);
                gridResult.Columns[8].Width = (int)(tempValue * 1.0);
                gridResult.Columns[9].Width = (int)(tempValue * 1.0);

                gridResult.Columns[3].Width = colWidth - gridResult.Columns[0].Width - gridResult.Columns[1].Width - gridResult.Columns[2].Width - gridResult.Columns[4].Width - gridResult.Columns[5].Width - gridResult.Columns[6].Width - gridResult.Columns[7].Width - gridResult.Columns[8].Width - gridResult.Columns[9].Width;
            }
            // 16A dip widths. The column count matches the 411 layout, but the ratios differ for
            // columns 3, 4, 5 and 8 to 10 under three-phase wiring.
            if (LargeBtn434.Checked) // Dip
            {
                tempValue = colWidth / itemsCount;

                if (gWiringMethod == meth_3P)
                {
                    gridResult.Columns[0].Width = (int)(tempValue * 0.6);
                    gridResult.Columns[1].Width = (int)(tempValue * 0.9);
                    gridResult.Columns[2].Width = (int)(tempValue * 0.6);
                    gridResult.Columns[3].Width = (int)(tempValue * 1.7);
                    gridResult.Columns[4].Width = (int)(tempValue * 1.2);
                    gridResult.Columns[5].Width = (int)(tempValue * 0.9);
                    gridResult.Columns[6].Width = (int)(tempValue * 0.8);
                    gridResult.Columns[7].Width = (int)(tempValue * 0.8);
                    gridResult.Columns[8].Width = (int)(tempValue * 1.0);
                    gridResult.Columns[9].Width = (int)(tempValue * 1.3);
                    gridResult.Columns[10].Width = (int)(tempValue * 1.0);
                    gridResult.Columns[11].Width = (int)(tempValue * 1.2);
                    gridResult.Columns[3].Width = colWidth - gridResult.Columns[0].Width - gridResult.Columns[1].Width - gridResult.Columns[2].Width - gridResult.Columns[4].Width - gridResult.Columns[5].Width - gridResult.Columns[6].Width - gridResult.Columns[7].Width - gridResult.Columns[8].Width - gridResult.Columns[9].Width - gridResult.Columns[10].Width - gridResult.Columns[11].Width;
                }
                else
                {
                    gridResult.Columns[0].Width = (int)(tempValue * 0.6);
                    gridResult.Columns[1].Width = (int)(tempValue * 0.8);
                    gridResult.Columns[2].Width = (int)(tempValue * 0.6);
                    gridResult.Columns[3].Width = (int)(tempValue * 1.6);
                    gridResult.Columns[4].Width = (int)(tempValue * 1.0);
                    gridResult.Columns[5].Width = (int)(tempValue * 0.8);
                    gridResult.Columns[6].Width = (int)(tempValue * 0.8);
                    gridResult.Columns[7].Width = (int)(tempValue * 1.2);
                    gridResult.Columns[8].Width = (int)(tempValue * 1.2);
                    gridResult.Columns[9].Width = (int)(tempValue * 1.2);
                    gridResult.Columns[10].Width = (int)(tempValue * 1.2);
                    gridResult.Columns[3].Width = colWidth - gridResult.Columns[0].Width - gridResult.Columns[1].Width - gridResult.Columns[2].Width - gridResult.Columns[4].Width - gridResult.Columns[5].Width - gridResult.Columns[6].Width - gridResult.Columns[7].Width - gridResult.Columns[8].Width - gridResult.Columns[9].Width - gridResult.Columns[10].Width;
                }
            }
        }
        #region function ResultDispdlg

        /// <summary>
        /// Called with the index of the step just run. The checked mode's ResultDisp writer adds
        /// that step's result rows. Afterwards the grid scrolls to the bottom and the newest result
        /// row is selected. It also marks the grid as showing unsaved results.
        /// </summary>
        private void ResultDisp(int step)
        {
            // Any exception from the writers, the scrolling or the selection is caught and
            // discarded. When that happens, gDispResult and bSavedResult keep their old values.
            try
            {
                // Only the writer for a checked toggle runs. They are tested one after another, so
                // if more than one toggle were checked, each would add its rows.
                if (LargeBtn411.Checked)
                {
                    ResultDisp411(step);
                }

                if (LargeBtn413.Checked)
                {
                    ResultDisp413(step);
                }

                if (LargeBtn414.Checked)
                {
                    ResultDisp414(step);
                }

                if (LargeBtn417.Checked)
                {
                    ResultDisp417(step);
                }

                if (LargeBtn427.Checked)
                {
                    ResultDisp427(step);
                }

                if (LargeBtn428.Checked)
                {
                    ResultDisp428(step);
                }

                if (LargeBtn429.Checked)
                {
                    ResultDisp429(step);
                }

                if (LargeBtn434.Checked)
                {
                    ResultDisp434(step);
                }

                // Scrolls so that the last row of the grid is the first one shown.
                gridResult.FirstDisplayedScrollingRowIndex = gridResult.Rows.Count - 1;
                // resultListCount leaves out the last grid row. With 5 rows, it becomes 4 and row
                // 3 is selected.
                resultListCount = gridResult.Rows.Count - 1;
                // With only one row, resultListCount is 0 and row 0 itself is selected, so the
                // index never goes below zero.
                if (resultListCount > 0)
                {
                    gridResult.Rows[resultListCount - 1].Selected = true;
                }
                else
                {
                    gridResult.Rows[resultListCount].Selected = true;
                }

                // New rows have just been written, so the grid counts as showing results and as
                // unsaved. changeGridResult will then prompt before clearing them for another
                // mode.
                gDispResult = true;
                bSavedResult = false;
            }
            catch
            {
            }
        }

        #endregion
    }
}
