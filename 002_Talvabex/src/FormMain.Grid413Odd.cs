/*
 * Fills two grids with fixed rows and sizes two grids to a given rectangle.
 * SetDataGrid413OddNonValue and SetDataGrid413OddValue each work the same way: set column headers
 * from uni, apply SetDataGridStyle, fix the row count, write a number into column 1 of every row,
 * and bind columns 2 to 5 of that row to their own InputHistoryData through the shared
 * inputHistory object, keyed by a path under g_sRegKey. SetDataGrid413OddSize and
 * SetDataGrid413EvenHarmSize place their grid at (10,10), fit its height to the content or the
 * rectangle, and split its width by percentages, with column 1 taking what is left. Every grid
 * touched here must already have at least six columns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvabex
{
    public partial class FormMain : Form
    {
        #region SetData

        /// <summary>
        /// Builds the 14 fixed rows of dataGrid413OddNonMultiple. Column 1 holds 5, 5, 7, 7, 11,
        /// 13, 17, 19, 23, 25, 29, 31, 35, 37: all odd and none divisible by 3. Only the 5 and 7
        /// rows appear twice, and each twin differs from the first copy only in its angle value (0
        /// against 180). Column 0, under the uni.Trigger header, is not written here.
        /// </summary>
        public void SetDataGrid413OddNonValue()
        {
            // Hiding the row headers keeps the six data columns as the only visible columns, and
            // the width split in the size methods assumes exactly that.
            this.dataGrid413OddNonMultiple.RowHeadersVisible = false;
            // Headers are assigned by column index, so the designer's column order must be
            // Trigger, Harm, Level, Angle, Duration, Interval. Indexing past the existing columns
            // throws ArgumentOutOfRangeException.
            this.dataGrid413OddNonMultiple.Columns[0].HeaderText = uni.Trigger;
            this.dataGrid413OddNonMultiple.Columns[1].HeaderText = uni.Harm;
            this.dataGrid413OddNonMultiple.Columns[2].HeaderText = uni.Level;
            this.dataGrid413OddNonMultiple.Columns[3].HeaderText = uni.Angle;
            this.dataGrid413OddNonMultiple.Columns[4].HeaderText = uni.Duration;
            this.dataGrid413OddNonMultiple.Columns[5].HeaderText = uni.Interval;
            SetDataGridStyle(this.dataGrid413OddNonMultiple);
            // The row count has to be set before any row is indexed below, and it has to match the
            // number of row blocks. The cell indexer [column, row] throws for a row at or above
            // RowCount, so adding a block without raising this value fails at run time.
            this.dataGrid413OddNonMultiple.RowCount = 14;
            // These four locals are reassigned for every row. Each row creates fresh objects, so a
            // later reassignment never changes the objects already passed to AddInputHistory for
            // an earlier row.
            InputHistoryData data, data2, data3, data4;
            // The strings follow .NET custom numeric format syntax. "0.0" shows one decimal, so
            // 4.5 reads 4.5. "0" shows no decimals, so 180 reads 180. "0.000" shows three
            // decimals, so 5 reads 5.000.
            String sLevelFmt = "0.0";
            String sAngleFmt = "0";
            String sTimeFmt = "0.000";
            String sIntervalFmt = "0.000";
            // The row index is concatenated onto the end of these path strings, after the last
            // segment. For row 3, for example, the level path ends in "Level3". This gives each
            // row and column a distinct key.
            String sLevelPath = g_sRegKey + "\\Combo413\\OddNonMultiple\\Seq{0}\\Level";
            String sAnglePath = g_sRegKey + "\\Combo413\\OddNonMultiple\\Seq{0}\\Angle";
            String sTimePath = g_sRegKey + "\\Combo413\\OddNonMultiple\\Seq{0}\\Duration";
            String sIntervalPath = g_sRegKey + "\\Combo413\\OddNonMultiple\\Seq{0}\\Interval";
            // The index i is advanced by hand between the blocks below. It is both the grid row
            // and the suffix appended to each path, so the two stay in step only while every block
            // ends with i++.
            int i = 0;
            // The number is stored as a string, not as a number. Any code that reads it back as a
            // number has to parse it.
            dataGrid413OddNonMultiple[1, i].Value = "5";
            // Each of the four columns gets its own object, and every object is constructed with
            // 10 as its first argument, the column's format string and its row-suffixed path.
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            // The level column of the first 5 row receives three factory values: 4.5, 9 and 12.
            data.AddFactoryValue(4.5);
            data.AddFactoryValue(9);
            data.AddFactoryValue(12);
            // The angle column gets 0 here and 180 in the next row. That is the only difference
            // between the two rows for order 5.
            data2.AddFactoryValue(0);
            // Duration 5 and interval 1 are the same in every row of both fill methods. Only the
            // level and angle values vary.
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            // Columns 2 to 5 of row i are linked one to one with the level, angle, duration and
            // interval objects, in that order. Swapping the arguments would pair a cell with the
            // wrong format and path.
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[5, i], data4);
            i++;
            dataGrid413OddNonMultiple[1, i].Value = "5";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            data.AddFactoryValue(4.5);
            data.AddFactoryValue(9);
            data.AddFactoryValue(12);
            data2.AddFactoryValue(180);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[5, i], data4);
            i++;
            // The rows for order 7 repeat the pattern of the rows for 5: the same cells are bound,
            // with lower level presets 4.5, 7.5 and 10, and angle 0 here and 180 in the next row.
            dataGrid413OddNonMultiple[1, i].Value = "7";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            data.AddFactoryValue(4.5);
            data.AddFactoryValue(7.5);
            data.AddFactoryValue(10);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[5, i], data4);
            i++;
            dataGrid413OddNonMultiple[1, i].Value = "7";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            data.AddFactoryValue(4.5);
            data.AddFactoryValue(7.5);
            data.AddFactoryValue(10);
            data2.AddFactoryValue(180);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[5, i], data4);
            i++;
            // From order 11 onward, each order has a single row, and its angle preset is 0.
            dataGrid413OddNonMultiple[1, i].Value = "11";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            data.AddFactoryValue(4.5);
            data.AddFactoryValue(5);
            data.AddFactoryValue(7);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[5, i], data4);
            i++;
            dataGrid413OddNonMultiple[1, i].Value = "13";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            // For order 13 the level presets are 4, 4.5 and 7, given in ascending order like every
            // other row.
            data.AddFactoryValue(4);
            data.AddFactoryValue(4.5);
            data.AddFactoryValue(7);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[5, i], data4);
            i++;
            dataGrid413OddNonMultiple[1, i].Value = "17";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            // From order 17 onward, each level column receives two presets instead of three.
            data.AddFactoryValue(3);
            data.AddFactoryValue(6);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[5, i], data4);
            i++;
            dataGrid413OddNonMultiple[1, i].Value = "19";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            // Orders 19, 23 and 25 share the level presets 2 and 6.
            data.AddFactoryValue(2);
            data.AddFactoryValue(6);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[5, i], data4);
            i++;
            dataGrid413OddNonMultiple[1, i].Value = "23";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            data.AddFactoryValue(2);
            data.AddFactoryValue(6);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[5, i], data4);
            i++;
            dataGrid413OddNonMultiple[1, i].Value = "25";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            data.AddFactoryValue(2);
            data.AddFactoryValue(6);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[5, i], data4);
            i++;
            dataGrid413OddNonMultiple[1, i].Value = "29";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            // Orders 29 to 37 start their level presets at 1.5. The second preset is 5 for order
            // 29 and 3 for orders 31, 35 and 37.
            data.AddFactoryValue(1.5);
            data.AddFactoryValue(5);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[5, i], data4);
            i++;
            dataGrid413OddNonMultiple[1, i].Value = "31";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            data.AddFactoryValue(1.5);
            data.AddFactoryValue(3);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[5, i], data4);
            i++;
            dataGrid413OddNonMultiple[1, i].Value = "35";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            data.AddFactoryValue(1.5);
            data.AddFactoryValue(3);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[5, i], data4);
            i++;
            dataGrid413OddNonMultiple[1, i].Value = "37";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            data.AddFactoryValue(1.5);
            data.AddFactoryValue(3);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            // This is the last block, row 13. It fills the final row allowed by RowCount 14.
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddNonMultiple[5, i], data4);
        }
        /// <summary>
        /// Sizes dataGrid413OddMultiple, not dataGrid413OddNonMultiple, to fit rect with a 15-pixel
        /// margin, and reserves space for a vertical scroll bar only when the content is taller
        /// than the space available.
        /// </summary>
        public void SetDataGrid413OddSize(Rectangle rect)
        {
            // Subtracting 15 from each dimension leaves a margin around the grid, which is placed
            // 10 pixels from the top-left corner.
            int nWidth = rect.Width - 15;
            int nHeight = rect.Height - 15;
            this.dataGrid413OddMultiple.Location = new Point(10, 10);
            int nVScrollWidth = 0;
            // The content height comes from getGridHeight with 2 pixels added, and it decides
            // between the two branches below.
            int cHeight = getGridHeight(this.dataGrid413OddMultiple) + 2;
            // If the content does not fit, the grid is clipped to the available height and
            // nVScrollWidth takes the system scroll bar width, so the columns are later laid out
            // over the narrower client area. Otherwise the grid shrinks to its content and all of
            // nWidth goes to the columns.
            if (cHeight > nHeight)
            {
                nVScrollWidth = SystemInformation.VerticalScrollBarWidth;
                this.dataGrid413OddMultiple.Width = nWidth;
                this.dataGrid413OddMultiple.Height = nHeight;
            }
            else
            {
                this.dataGrid413OddMultiple.Width = nWidth;
                this.dataGrid413OddMultiple.Height = cHeight;
            }
            // cPer is one percent of the usable width. For example, with nWidth 600 and no scroll
            // bar, cPer is 6, and the percentages 12, 11, 17, 18, 21, 21 give widths of 72, 66,
            // 102, 108, 126 and 126.
            double cPer = (double)(nWidth - nVScrollWidth) / 100;
            // Each cast to int truncates, so the sum of the six widths can fall short of the
            // usable width. The last line makes up for this by recomputing column 1.
            this.dataGrid413OddMultiple.Columns[0].Width = (int)(cPer * 12);
            this.dataGrid413OddMultiple.Columns[1].Width = (int)(cPer * 11);
            this.dataGrid413OddMultiple.Columns[2].Width = (int)(cPer * 17);
            this.dataGrid413OddMultiple.Columns[3].Width = (int)(cPer * 18);
            this.dataGrid413OddMultiple.Columns[4].Width = (int)(cPer * 21);
            this.dataGrid413OddMultiple.Columns[5].Width = (int)(cPer * 21);
            // Column 1 is overwritten with whatever width the other five columns leave, less 3
            // pixels. In the 600-pixel example this gives 600 − (72+102+108+126+126) − 3 = 63.
            // With a 17-pixel scroll bar and nWidth 583, cPer is 5.66 and the other columns become
            // 67, 96, 101, 118 and 118, so column 1 is 566 − 500 − 3 = 63 rather than the
            // truncated 62. A rectangle so narrow that this result drops below the column's
            // MinimumWidth makes DataGridView throw ArgumentOutOfRangeException.
            this.dataGrid413OddMultiple.Columns[1].Width = nWidth - nVScrollWidth - this.dataGrid413OddMultiple.Columns[0].Width - this.dataGrid413OddMultiple.Columns[2].Width - this.dataGrid413OddMultiple.Columns[3].Width - this.dataGrid413OddMultiple.Columns[4].Width - this.dataGrid413OddMultiple.Columns[5].Width - 3;
        }
        /// <summary>
        /// Builds the 9 fixed rows of dataGrid413OddMultiple with the same per-row steps as
        /// SetDataGrid413OddNonValue, but under the OddMultiple path. The column 1 values 3, 3, 9,
        /// 9, 15, 21, 27, 33, 39 are all odd multiples of 3. Only 3 and 9 have two rows, each pair
        /// differing in angle (0 then 180).
        /// </summary>
        public void SetDataGrid413OddValue()
        {
            this.dataGrid413OddMultiple.RowHeadersVisible = false;
            this.dataGrid413OddMultiple.Columns[0].HeaderText = uni.Trigger;
            this.dataGrid413OddMultiple.Columns[1].HeaderText = uni.Harm;
            this.dataGrid413OddMultiple.Columns[2].HeaderText = uni.Level;
            this.dataGrid413OddMultiple.Columns[3].HeaderText = uni.Angle;
            this.dataGrid413OddMultiple.Columns[4].HeaderText = uni.Duration;
            this.dataGrid413OddMultiple.Columns[5].HeaderText = uni.Interval;
            SetDataGridStyle(this.dataGrid413OddMultiple);
            // Nine row blocks follow, for indices 0 to 8, so this count must change together with
            // them.
            this.dataGrid413OddMultiple.RowCount = 9;
            InputHistoryData data, data2, data3, data4;
            String sLevelFmt = "0.0";
            String sAngleFmt = "0";
            String sTimeFmt = "0.000";
            String sIntervalFmt = "0.000";
            // These paths use the OddMultiple branch, so their keys differ from those of the other
            // grid, even for the same row index.
            String sLevelPath = g_sRegKey + "\\Combo413\\OddMultiple\\Seq{0}\\Level";
            String sAnglePath = g_sRegKey + "\\Combo413\\OddMultiple\\Seq{0}\\Angle";
            String sTimePath = g_sRegKey + "\\Combo413\\OddMultiple\\Seq{0}\\Duration";
            String sIntervalPath = g_sRegKey + "\\Combo413\\OddMultiple\\Seq{0}\\Interval";
            int i = 0;
            dataGrid413OddMultiple[1, i].Value = "3";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            // The order 3 rows take level presets 4.5, 8 and 9.
            data.AddFactoryValue(4.5);
            data.AddFactoryValue(8);
            data.AddFactoryValue(9);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[5, i], data4);
            i++;
            dataGrid413OddMultiple[1, i].Value = "3";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            data.AddFactoryValue(4.5);
            data.AddFactoryValue(8);
            data.AddFactoryValue(9);
            // The angle 180 for the second order 3 row is the only thing that sets it apart from
            // row 0.
            data2.AddFactoryValue(180);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[5, i], data4);
            i++;
            dataGrid413OddMultiple[1, i].Value = "9";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            // The order 9 rows take level presets 2, 2.5 and 4, with angle 0 here and 180 in the
            // next row.
            data.AddFactoryValue(2);
            data.AddFactoryValue(2.5);
            data.AddFactoryValue(4);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[5, i], data4);
            i++;
            dataGrid413OddMultiple[1, i].Value = "9";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            data.AddFactoryValue(2);
            data.AddFactoryValue(2.5);
            data.AddFactoryValue(4);
            data2.AddFactoryValue(180);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[5, i], data4);
            i++;
            // From order 15 onward, each level column receives a single preset: 3 for order 15 and
            // 2 for every later order.
            dataGrid413OddMultiple[1, i].Value = "15";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            // The level column here gets one factory value, where the earlier rows got three.
            data.AddFactoryValue(3);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[5, i], data4);
            i++;
            dataGrid413OddMultiple[1, i].Value = "21";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            data.AddFactoryValue(2);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[5, i], data4);
            i++;
            dataGrid413OddMultiple[1, i].Value = "27";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            data.AddFactoryValue(2);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[5, i], data4);
            i++;
            dataGrid413OddMultiple[1, i].Value = "33";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            data.AddFactoryValue(2);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[5, i], data4);
            i++;
            // This is the last block, row 8. It uses the final row allowed by RowCount 9.
            dataGrid413OddMultiple[1, i].Value = "39";
            data = new InputHistoryData(10, sLevelFmt, sLevelPath + i);
            data2 = new InputHistoryData(10, sAngleFmt, sAnglePath + i);
            data3 = new InputHistoryData(10, sTimeFmt, sTimePath + i);
            data4 = new InputHistoryData(10, sIntervalFmt, sIntervalPath + i);
            data.AddFactoryValue(2);
            data2.AddFactoryValue(0);
            data3.AddFactoryValue(5);
            data4.AddFactoryValue(1);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[2, i], data);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[3, i], data2);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[4, i], data3);
            inputHistory.AddInputHistory(dataGrid413OddMultiple[5, i], data4);
        }

        /// <summary>
        /// Sizes dataGrid413EvenHarmonics with the same margin, height and scroll bar logic as
        /// SetDataGrid413OddSize, but with its own column percentages.
        /// </summary>
        public void SetDataGrid413EvenHarmSize(Rectangle rect)
        {
            int nWidth = rect.Width - 15;
            int nHeight = rect.Height - 15;
            this.dataGrid413EvenHarmonics.Location = new Point(10, 10);
            int nVScrollWidth = 0;
            // As in SetDataGrid413OddSize, a content height taller than nHeight clips the grid and
            // reserves nVScrollWidth for the scroll bar.
            int cHeight = getGridHeight(dataGrid413EvenHarmonics) + 2;
            if (cHeight > nHeight)
            {
                nVScrollWidth = SystemInformation.VerticalScrollBarWidth;
                this.dataGrid413EvenHarmonics.Width = nWidth;
                this.dataGrid413EvenHarmonics.Height = nHeight;
            }
            else
            {
                this.dataGrid413EvenHarmonics.Width = nWidth;
                this.dataGrid413EvenHarmonics.Height = cHeight;
            }
            // With nWidth 600 and no scroll bar, cPer is 6 and the first pass gives 72, 90, 96,
            // 96, 126 and 126.
            double cPer = (double)(nWidth - nVScrollWidth) / 100;
            // Column 1's width from this pass lasts only until the last line of the method, which
            // replaces it with the remainder.
            this.dataGrid413EvenHarmonics.Columns[0].Width = (int)(cPer * 12);
            this.dataGrid413EvenHarmonics.Columns[1].Width = (int)(cPer * 15);
            this.dataGrid413EvenHarmonics.Columns[2].Width = (int)(cPer * 16);
            this.dataGrid413EvenHarmonics.Columns[3].Width = (int)(cPer * 16);
            this.dataGrid413EvenHarmonics.Columns[4].Width = (int)(cPer * 21);
            this.dataGrid413EvenHarmonics.Columns[5].Width = (int)(cPer * 21);
            // Column 1 ends up as the width left after the other five columns, less 3 pixels. In
            // the 600-pixel example this is 600 − (72+96+96+126+126) − 3 = 81, not the 90 set a
            // few lines above. As in SetDataGrid413OddSize, a result below the column's
            // MinimumWidth makes DataGridView throw.
            this.dataGrid413EvenHarmonics.Columns[1].Width = nWidth - nVScrollWidth - this.dataGrid413EvenHarmonics.Columns[0].Width - this.dataGrid413EvenHarmonics.Columns[2].Width - this.dataGrid413EvenHarmonics.Columns[3].Width - this.dataGrid413EvenHarmonics.Columns[4].Width - this.dataGrid413EvenHarmonics.Columns[5].Width - 3;
        }
        #endregion
    }
}
