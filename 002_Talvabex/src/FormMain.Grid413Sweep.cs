/*
 * Wires click events of the sequence and per-test trigger checkboxes to one shared handler, and
 * resizes the combo boxes of the selected test page in steps based on the tab's width. It also
 * lays out and fills two grids. Column widths are set as fractions of the space given, and one
 * column takes whatever is left so the columns add up exactly. Grid heights come from summing the
 * header height and every row's height. SetDataGrid413SweepValue creates five sweep rows and links
 * each editable cell to an input-history entry with a per-row key and factory defaults.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Ivi.Visa.Interop;

namespace Talvabex
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        #region Seqest
        /// <summary>
        /// Every sequence checkbox and every trigger checkbox of the 411, 413, 417, 428, 429 and
        /// 434 pages shares the single checkClick handler. Handlers are added with +=, so calling
        /// this method a second time would attach checkClick again and it would run twice per
        /// click.
        /// </summary>
        private void setCheckBoxEvent()
        {
            this.checkSeq1.Click += new System.EventHandler(checkClick);
            this.checkSeq2.Click += new System.EventHandler(checkClick);
            this.checkSeq3.Click += new System.EventHandler(checkClick);
            this.checkSeq4.Click += new System.EventHandler(checkClick);
            this.checkSeq5.Click += new System.EventHandler(checkClick);
            this.checkSeq6.Click += new System.EventHandler(checkClick);
            this.checkSeq7.Click += new System.EventHandler(checkClick);
            this.checkSeq8.Click += new System.EventHandler(checkClick);
            this.checkSeq9.Click += new System.EventHandler(checkClick);
            this.checkSeq10.Click += new System.EventHandler(checkClick);
            this.checkSeqEndOutOff.Click += new System.EventHandler(checkClick);

            // Test : Voltage Dips and Shorts Interruptions
            this.check411Trigger1Seq1.Click += new System.EventHandler(checkClick);
            this.check411Trigger2Seq1.Click += new System.EventHandler(checkClick);
            this.check411Trigger3Seq1.Click += new System.EventHandler(checkClick);
            this.check411Trigger4Seq1.Click += new System.EventHandler(checkClick);


            this.check413Trigger1Seq1.Click += new System.EventHandler(checkClick);
            this.check413Trigger2Seq1.Click += new System.EventHandler(checkClick);
            this.check413Trigger3Seq1.Click += new System.EventHandler(checkClick);
            this.check413Trigger4Seq1.Click += new System.EventHandler(checkClick);

            this.check417Trigger1Seq1.Click += new System.EventHandler(checkClick);
            this.check417Trigger2Seq1.Click += new System.EventHandler(checkClick);
            this.check417Trigger3Seq1.Click += new System.EventHandler(checkClick);
            this.check417Trigger4Seq1.Click += new System.EventHandler(checkClick);

            this.check428Trigger1Seq1.Click += new System.EventHandler(checkClick);
            this.check428Trigger2Seq1.Click += new System.EventHandler(checkClick);
            this.check428Trigger3Seq1.Click += new System.EventHandler(checkClick);
            this.check428Trigger4Seq1.Click += new System.EventHandler(checkClick);

            this.check429Trigger1Seq1.Click += new System.EventHandler(checkClick);
            this.check429Trigger2Seq1.Click += new System.EventHandler(checkClick);
            this.check429Trigger3Seq1.Click += new System.EventHandler(checkClick);
            this.check429Trigger4Seq1.Click += new System.EventHandler(checkClick);

            // 434 : Voltage Dips, short interuptions and voltage variations on d.c output power port of battery charging systems
            this.check434Trigger1Seq1.Click += new System.EventHandler(checkClick);
            this.check434Trigger2Seq1.Click += new System.EventHandler(checkClick);
            this.check434Trigger3Seq1.Click += new System.EventHandler(checkClick);
            this.check434Trigger4Seq1.Click += new System.EventHandler(checkClick);
        }

        /// <summary>
        /// Picks the combo group to resize from the index returned by getSelectedLargeBtn and sets
        /// widths in four tiers by tabSeq.Width: below 600, below 700, below 800, and 800 or more.
        /// An index outside 0 to 7 matches no case and leaves every combo unchanged.
        /// </summary>
        private void setComboBoxWidth()
        {
            int minWidth = 60;
            int maxWidth = 70;
            int midWidth = 75;
            int cxWidth = 80;
            int sdWidth = 85;
            int bgWidth = 90;

            int selWidth = minWidth;
            int sel1Width = maxWidth;

            int width = tabSeq.Width;

            int lmIndex = getSelectedLargeBtn();
            switch (lmIndex)
            {
                case 0:
                    // Example: a 650-pixel tab gives sel1Width 70 and selWidth 75. All six combos
                    // become 70 wide, and the two interval combos are then widened to 75.
                    if (width < 600) { sel1Width = minWidth; selWidth = maxWidth; }
                    else if (width < 700) { sel1Width = maxWidth; selWidth = midWidth; }
                    else if (width < 800) { sel1Width = cxWidth; selWidth = sdWidth; }
                    else { sel1Width = sdWidth; selWidth = bgWidth; }
                    ComboBox[] combo411Array = new ComboBox[]
                    {
                        combo411DipsInterval1, combo411ShortInterval1, combo411VariationFall1,
                        combo411VariationReduced1, combo411VariationRise1, combo411VariationInterval1,
                    };
                    foreach (ComboBox combo in combo411Array)
                    {
                        combo.Width = sel1Width;
                        // Resetting SelectionLength to 0 leaves no text highlighted in the combo
                        // after its width changes.
                        combo.SelectionLength = 0;
                    }
                    // These assignments come after the loop so they overwrite the sel1Width the
                    // loop gave these two combos.
                    combo411DipsInterval1.Width = selWidth;
                    combo411ShortInterval1.Width = selWidth;
                    break;

                case 1:
                    // From 700 pixels upward, both remaining branches give 85, so the widest tier
                    // matches the third.
                    if (width < 600) selWidth = midWidth;
                    else if (width < 700) selWidth = cxWidth;
                    else if (width < 800) selWidth = sdWidth;
                    else selWidth = sdWidth;
                    ComboBox[] combo413Array = new ComboBox[]
                    {
                        combo413FlatDuration, combo413FlatInterval,
                        combo413SwingDuration, combo413SwingInterval,
                    };
                    foreach (ComboBox combo in combo413Array)
                    {
                        combo.Width = selWidth;
                        combo.SelectionLength = 0;
                    }
                    break;

                case 2:
                    if (width < 600) selWidth = midWidth;
                    else if (width < 700) selWidth = cxWidth;
                    else if (width < 800) selWidth = sdWidth;
                    else selWidth = sdWidth;
                    ComboBox[] combo414Array = new ComboBox[]
                    {
                        combo414VoltageRepetition1, combo414VoltageRepetition2, combo414VoltageRepetition3,
                        combo414Interval1, combo414Interval2,
                    };
                    foreach (ComboBox combo in combo414Array)
                    {
                        combo.Width = selWidth;
                        combo.SelectionLength = 0;
                    }
                    break;

                case 3:
                    if (width < 600) { sel1Width = maxWidth; selWidth = midWidth; }
                    else if (width < 700) { sel1Width = midWidth; selWidth = cxWidth; }
                    else if (width < 800) { sel1Width = cxWidth; selWidth = sdWidth; }
                    else { sel1Width = sdWidth; selWidth = bgWidth; }
                    // Duration combos get selWidth and interval combos get sel1Width. For a
                    // 550-pixel tab that is 75 and 70.
                    combo417Duration1P.Width = selWidth;
                    combo417Interval1P.Width = sel1Width;
                    combo417Duration3P.Width = selWidth;
                    combo417Interval3P.Width = sel1Width;
                    combo417Duration1P.SelectionLength = 0;
                    combo417Interval1P.SelectionLength = 0;
                    combo417Duration3P.SelectionLength = 0;
                    combo417Interval3P.SelectionLength = 0;
                    break;

                case 4:
                    // Tabs under 700 pixels both get 75, under 800 get 80, and wider tabs get 85.
                    if (width < 600) selWidth = midWidth;
                    else if (width < 700) selWidth = midWidth;
                    else if (width < 800) selWidth = cxWidth;
                    else selWidth = sdWidth;
                    ComboBox[] combo427Array = new ComboBox[]
                    {
                        combo427Duration1, combo427Interval1,
                    };
                    foreach (ComboBox combo in combo427Array)
                    {
                        combo.Width = selWidth;
                        combo.SelectionLength = 0;
                    }
                    break;

                case 5:
                    // The eight 428 combos use the narrowest tiers: 60 below 700 pixels, 70 below
                    // 800, and 75 beyond.
                    if (width < 600) selWidth = minWidth;
                    else if (width < 700) selWidth = minWidth;
                    else if (width < 800) selWidth = maxWidth;
                    else selWidth = midWidth;
                    ComboBox[] combo428Array = new ComboBox[]
                    {
                        combo428f11, combo428f21, combo428df1, combo428f12,
                        combo428tp1, combo428tp2, combo428df2, combo428f22,
                    };
                    foreach (ComboBox combo in combo428Array)
                    {
                        combo.Width = selWidth;
                        combo.SelectionLength = 0;
                    }
                    break;

                case 6:
                    // The 429 combos step through 70, 75, 85 and 90 as the tab widens.
                    if (width < 600) selWidth = maxWidth;
                    else if (width < 700) selWidth = midWidth;
                    else if (width < 800) selWidth = sdWidth;
                    else selWidth = bgWidth;
                    ComboBox[] combo429Array = new ComboBox[]
                    {
                        combo429dipsDuration, combo429dipsInterval,
                        combo429ShortDuration, combo429ShortInterval,
                        combo429VariDec, combo429VariRed, combo429VariInc, combo429VariInterval,
                    };
                    foreach (ComboBox combo in combo429Array)
                    {
                        combo.Width = selWidth;
                        combo.SelectionLength = 0;
                    }
                    break;

                case 7:
                    // Uses the same tiers as case 0. All six combos get sel1Width, and then the
                    // two interval combos are raised to selWidth.
                    if (width < 600) { sel1Width = minWidth; selWidth = maxWidth; }
                    else if (width < 700) { sel1Width = maxWidth; selWidth = midWidth; }
                    else if (width < 800) { sel1Width = cxWidth; selWidth = sdWidth; }
                    else { sel1Width = sdWidth; selWidth = bgWidth; }
                    ComboBox[] combo434Array = new ComboBox[]
                    {
                        combo434DipsInterval, combo434ShortInterval, combo434VoltFall,
                        combo434VoltReduced, combo434VoltRise, combo434VoltInterval,
                    };
                    foreach (ComboBox combo in combo434Array)
                    {
                        combo.Width = sel1Width;
                        combo.SelectionLength = 0;
                    }
                    combo434DipsInterval.Width = selWidth;
                    combo434ShortInterval.Width = selWidth;
                    break;
            }
        }
        #endregion

        #region Sweep
        /// <summary>
        /// Adds RowHeadersWidth even when row headers are hidden. It also adds every column in the
        /// collection, because the loop does not check visibility. An empty grid returns just the
        /// row header width.
        /// </summary>
        public int getGridWidth(DataGridView grid)
        {
            int gridWidth = 0;            // 컬럼의 넓이를 합산하기 위해 초기화 한다.            // row header의 넓이를 합산한다.
            gridWidth += grid.RowHeadersWidth;            // 각각의 컬럼의 넓이를 합산한다.
            foreach (DataGridViewColumn clmn in grid.Columns)
            {
                gridWidth += clmn.Width;
            }
            return gridWidth;
        }

        /// <summary>
        /// Returns the column header height plus each row's height in the Rows collection. With no
        /// rows, only the header height is returned.
        /// </summary>
        public int getGridHeight(DataGridView grid)
        {
            int gridHeight = 0;            // 행의 높이를 합산하기 위해 초기화 한다.            // 컬럼 헤더의 높이를 합산한다.
            gridHeight += grid.ColumnHeadersHeight;            // 각각의 행의 높이를 합산한다.
            foreach (DataGridViewRow rw in grid.Rows)
            {
                gridHeight += rw.Height;
            }
            return gridHeight;
        }

        /// <summary>
        /// Sizes the sweep grid to the given rectangle less 15 pixels, splits the width across five
        /// columns in tenths, and places label413Sweep2 below the grid.
        /// </summary>
        public void SetDataGrid413SweepSize(Rectangle rect)
        {
            int width = rect.Width - 15;
            dataGrid413Sweep.Location = new Point(10, 10);
            // Example: rect.Width 415 gives width 400 and unitx 40. Columns 0, 2, 3 and 4 become
            // 48, 60, 80 and 100.
            double unitx = width / 10.0;
            dataGrid413Sweep.Columns[0].Width = (int)(unitx * 1.2);
            // This first width for column 1 is overwritten a few lines below. It has no effect on
            // the final layout.
            dataGrid413Sweep.Columns[1].Width = (int)(unitx * 2.8);
            dataGrid413Sweep.Columns[2].Width = (int)(unitx * 1.5);
            dataGrid413Sweep.Columns[3].Width = (int)(unitx * 2.0);
            dataGrid413Sweep.Columns[4].Width = (int)(unitx * 2.5);
            // Column 1 takes the remaining space, so pixels lost when each (int) cast truncates
            // end up here. In the 400-pixel example it becomes 400 - 48 - 60 - 80 - 100 - 3 = 109,
            // and the columns total width - 3.
            dataGrid413Sweep.Columns[1].Width = width
                - dataGrid413Sweep.Columns[0].Width
                - dataGrid413Sweep.Columns[2].Width
                - dataGrid413Sweep.Columns[3].Width
                - dataGrid413Sweep.Columns[4].Width
                - 3;

            // The height fits the header and all rows present at call time, plus 2 pixels. More
            // rows make the grid taller instead of adding a vertical scroll.
            int grid2Height = getGridHeight(dataGrid413Sweep) + 2;
            dataGrid413Sweep.Width = width;
            dataGrid413Sweep.Height = grid2Height;

            int x = dataGrid413Sweep.Location.X;
            // Bounds.Bottom is read after Height is set, so the label sits 5 pixels below the
            // grid's new bottom edge, aligned with its left side.
            int y = dataGrid413Sweep.Bounds.Bottom + 5;
            label413Sweep2.Location = new Point(x, y);
        }

        /// <summary>
        /// Sets localized headers from uni, applies the shared grid style, and builds five fixed
        /// rows. Each row shows a range label in column 1. Columns 2, 3 and 4 are each linked to an
        /// InputHistoryData whose registry path ends in Delta, Level or Duration followed by the
        /// row index.
        /// </summary>
        public void SetDataGrid413SweepValue()
        {
            dataGrid413Sweep.RowHeadersVisible = false;
            dataGrid413Sweep.Columns[0].HeaderText = uni.Trigger;
            dataGrid413Sweep.Columns[1].HeaderText = uni.HarmOrder;
            dataGrid413Sweep.Columns[2].HeaderText = uni.deltaf2;
            dataGrid413Sweep.Columns[3].HeaderText = uni.Level;
            dataGrid413Sweep.Columns[4].HeaderText = uni.TimeBlock;
            SetDataGridStyle(dataGrid413Sweep);

            // RowCount must be 5 before the cells are indexed below. Rows 0 to 4 are addressed
            // directly, and any missing row would make the indexer throw.
            dataGrid413Sweep.RowCount = 5;
            string deltaControlValue = "0.0";
            string levelControlValue = "0.0";
            string durationControlValue = "0.000";

            string regControlDelta = g_sRegKey + "\\Combo413\\Sweep\\Seq{0}\\Delta";
            string regControlLevel = g_sRegKey + "\\Combo413\\Sweep\\Seq{0}\\Level";
            string regControlDuration = g_sRegKey + "\\Combo413\\Sweep\\Seq{0}\\Duration";
            int row = 0;           
            // Formatting with the current culture makes the range labels use the user's decimal
            // separator. For example, 0.33 shows as "0,33" in cultures that use a comma.
            CultureInfo tmpCultureInfo = CultureInfo.CurrentCulture;
            // Row 0's label reads "0.33 ~ 2.0" in a culture with a dot separator. Later rows cover
            // 2 to 10, 10 to 20, 20 to 30 and 30 to 40.
            dataGrid413Sweep[1, row].Value = String.Format("{0} ~ {1}",
                0.33.ToString("f2", tmpCultureInfo), 2.0.ToString("f1", tmpCultureInfo));
            // The row number is appended to the end of each path string, so row 0's delta entry is
            // keyed by a path ending in "Delta0". Each row and column therefore keeps separate
            // stored history.
            InputHistoryData dataType = new InputHistoryData(10, deltaControlValue,
                String.Format("{0}{1}", regControlDelta, row), 0);
            InputHistoryData levelType = new InputHistoryData(10, levelControlValue,
                String.Format("{0}{1}", regControlLevel, row), 0);
            InputHistoryData durationType = new InputHistoryData(10, durationControlValue,
                String.Format("{0}{1}", regControlDuration, row), 0);
            // Row 0's factory values are delta 0.1, levels 2.0, 3.0 and 4.5, and duration 300.0.
            // Every later row uses 150.0 for duration.
            dataType.AddFactoryValue(0.1);
            levelType.AddFactoryValue(2.0);
            levelType.AddFactoryValue(3.0);
            levelType.AddFactoryValue(4.5);
            durationType.AddFactoryValue(300.0);
            // Each cell is registered with its own history object, so the cell at column 2, 3 or 4
            // of a row draws on that row's defaults.
            inputHistory.AddInputHistory(dataGrid413Sweep[2, row], dataType);
            inputHistory.AddInputHistory(dataGrid413Sweep[3, row], levelType);
            inputHistory.AddInputHistory(dataGrid413Sweep[4, row], durationType);

            row++;
            dataGrid413Sweep[1, row].Value = String.Format("{0} ~ {1}",
                2.0.ToString("f1", tmpCultureInfo), 10.0.ToString("f1", tmpCultureInfo));
            // New InputHistoryData objects are created for every row. If the previous objects were
            // reused, AddFactoryValue would add this row's defaults to the previous row's.
            dataType = new InputHistoryData(10, deltaControlValue,
                String.Format("{0}{1}", regControlDelta, row), 0);
            levelType = new InputHistoryData(10, levelControlValue,
                String.Format("{0}{1}", regControlLevel, row), 0);
            durationType = new InputHistoryData(10, durationControlValue,
                String.Format("{0}{1}", regControlDuration, row), 0);
            dataType.AddFactoryValue(0.2);
            // Row 1 uses delta 0.2 with levels 5.0, 9.0 and 14.0.
            levelType.AddFactoryValue(5.0);
            levelType.AddFactoryValue(9.0);
            levelType.AddFactoryValue(14.0);
            durationType.AddFactoryValue(150.0);
            inputHistory.AddInputHistory(dataGrid413Sweep[2, row], dataType);
            inputHistory.AddInputHistory(dataGrid413Sweep[3, row], levelType);
            inputHistory.AddInputHistory(dataGrid413Sweep[4, row], durationType);

            row++;
            dataGrid413Sweep[1, row].Value = String.Format("{0} ~ {1}",
                10.0.ToString("f1", tmpCultureInfo), 20.0.ToString("f1", tmpCultureInfo));
            dataType = new InputHistoryData(10, deltaControlValue,
                String.Format("{0}{1}", regControlDelta, row), 0);
            levelType = new InputHistoryData(10, levelControlValue,
                String.Format("{0}{1}", regControlLevel, row), 0);
            durationType = new InputHistoryData(10, durationControlValue,
                String.Format("{0}{1}", regControlDuration, row), 0);
            dataType.AddFactoryValue(0.2);
            // Row 2 keeps delta 0.2, with levels 4.0, 4.5 and 9.0.
            levelType.AddFactoryValue(4.0);
            levelType.AddFactoryValue(4.5);
            levelType.AddFactoryValue(9.0);
            durationType.AddFactoryValue(150.0);
            inputHistory.AddInputHistory(dataGrid413Sweep[2, row], dataType);
            inputHistory.AddInputHistory(dataGrid413Sweep[3, row], levelType);
            inputHistory.AddInputHistory(dataGrid413Sweep[4, row], durationType);

            row++;
            dataGrid413Sweep[1, row].Value = String.Format("{0} ~ {1}",
                20.0.ToString("f1", tmpCultureInfo), 30.0.ToString("f1", tmpCultureInfo));
            dataType = new InputHistoryData(10, deltaControlValue,
                String.Format("{0}{1}", regControlDelta, row), 0);
            levelType = new InputHistoryData(10, levelControlValue,
                String.Format("{0}{1}", regControlLevel, row), 0);
            durationType = new InputHistoryData(10, durationControlValue,
                String.Format("{0}{1}", regControlDuration, row), 0);
            // Rows 3 and 4 use delta 0.5 and only two level defaults each: 2.0 and 6.0 here.
            dataType.AddFactoryValue(0.5);
            levelType.AddFactoryValue(2.0);
            levelType.AddFactoryValue(6.0);
            durationType.AddFactoryValue(150.0);
            inputHistory.AddInputHistory(dataGrid413Sweep[2, row], dataType);
            inputHistory.AddInputHistory(dataGrid413Sweep[3, row], levelType);
            inputHistory.AddInputHistory(dataGrid413Sweep[4, row], durationType);

            row++;
            dataGrid413Sweep[1, row].Value = String.Format("{0} ~ {1}",
                30.0.ToString("f1", tmpCultureInfo), 40.0.ToString("f1", tmpCultureInfo));
            dataType = new InputHistoryData(10, deltaControlValue,
                String.Format("{0}{1}", regControlDelta, row), 0);
            levelType = new InputHistoryData(10, levelControlValue,
                String.Format("{0}{1}", regControlLevel, row), 0);
            durationType = new InputHistoryData(10, durationControlValue,
                String.Format("{0}{1}", regControlDuration, row), 0);
            dataType.AddFactoryValue(0.5);
            // The last row's levels are 2.0 and 4.0, with the same 150.0 duration.
            levelType.AddFactoryValue(2.0);
            levelType.AddFactoryValue(4.0);
            durationType.AddFactoryValue(150.0);
            inputHistory.AddInputHistory(dataGrid413Sweep[2, row], dataType);
            inputHistory.AddInputHistory(dataGrid413Sweep[3, row], levelType);
            inputHistory.AddInputHistory(dataGrid413Sweep[4, row], durationType);
        }
        #endregion

        #region Oddnon
        /// <summary>
        /// Fits the odd/non-multiple grid inside the rectangle less 15 pixels each way. When the
        /// rows do not fit, it caps the height and reserves room for a vertical scrollbar. It then
        /// shares the remaining width across six columns in hundredths.
        /// </summary>
        public void SetDataGrid413OddNonSize(Rectangle rect)
        {
            int width = rect.Width - 15;
            int height = rect.Height - 15;
            dataGrid413OddNonMultiple.Location = new Point(10, 10);
            int addWidth = 0;
            // The content height is measured from the current rows and header, before the column
            // widths below are changed.
            int grid2Height = getGridHeight(dataGrid413OddNonMultiple) + 2;
            // If the rows need more than the available height, the grid is capped at that height
            // and addWidth keeps the system scrollbar width clear of the columns. Otherwise the
            // grid shrinks to its content and addWidth stays 0.
            if (grid2Height > height)
            {
                addWidth = SystemInformation.VerticalScrollBarWidth;
                dataGrid413OddNonMultiple.Width = width;
                dataGrid413OddNonMultiple.Height = height;
            }
            else
            {
                dataGrid413OddNonMultiple.Width = width;
                dataGrid413OddNonMultiple.Height = grid2Height;
            }
            // Example: rect 515 by 315 gives width 500 and height 300. If the rows need 350 pixels
            // and the scrollbar is 17 pixels, unitx is 483 / 100 = 4.83. Columns 0, 2, 3, 4 and 5
            // then become 57, 82, 86, 96 and 96.
            double unitx = (width - addWidth) / 100.0;
            dataGrid413OddNonMultiple.Columns[0].Width = (int)(unitx * 12);
            // The percentages 12, 13, 17, 18, 20 and 20 total 100. This first value for column 1
            // is replaced by the remainder below.
            dataGrid413OddNonMultiple.Columns[1].Width = (int)(unitx * 13);
            dataGrid413OddNonMultiple.Columns[2].Width = (int)(unitx * 17);
            dataGrid413OddNonMultiple.Columns[3].Width = (int)(unitx * 18);
            dataGrid413OddNonMultiple.Columns[4].Width = (int)(unitx * 20);
            dataGrid413OddNonMultiple.Columns[5].Width = (int)(unitx * 20);
            // Column 1 absorbs the truncation losses and any scrollbar allowance. In the example
            // it becomes 500 - 17 - 57 - 82 - 86 - 96 - 96 - 3 = 63.
            dataGrid413OddNonMultiple.Columns[1].Width = width
                - addWidth
                - dataGrid413OddNonMultiple.Columns[0].Width
                - dataGrid413OddNonMultiple.Columns[2].Width
                - dataGrid413OddNonMultiple.Columns[3].Width
                - dataGrid413OddNonMultiple.Columns[4].Width
                - dataGrid413OddNonMultiple.Columns[5].Width
                - 3;
        }
        #endregion
    }
}
