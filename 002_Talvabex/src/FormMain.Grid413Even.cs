/*
 * Fills and lays out two grids on the main form. SetDataGrid413EvenHarmValue sets the
 * even-harmonics grid's headings and style and creates its 24 rows. It then gives columns 1 to 5
 * of each row their own InputHistoryData, with factory values and a key built from g_sRegKey, and
 * registers each one with the shared inputHistory field. SetDataGrid413InterSize reads only the
 * width of a given rectangle. From it, it works out the interharmonics grid's column widths and
 * the grid's size, then puts a label 5 px under the grid. The two methods share no state with each
 * other, and either can be called without the other. Inside each method the order of steps
 * matters: rows must exist before their cells are used, and the grid must be resized before the
 * label is placed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvabex
{
public partial class FormMain : Form
{
    /// <summary>
    /// Sets the column headings of the even-harmonics grid, creates its 24 rows and attaches a
    /// saved input history with factory values to columns 1 to 5 of each row. Column 0 (Trigger)
    /// gets no history. The headings are set before RowCount so the cell change event is not raised
    /// while the rows are filled.
    /// </summary>
    public void SetDataGrid413EvenHarmValue()
    {
      // Hide the default RowHeaders
      dataGrid413EvenHarmonics.RowHeadersVisible = false;
      //set column header, not RowHeader
      dataGrid413EvenHarmonics.Columns[0].HeaderText = uni.Trigger;
      // Columns 1 to 5 are the ones given input histories below, so reordering these headings
      // needs the same change in every AddInputHistory call.
      dataGrid413EvenHarmonics.Columns[1].HeaderText = uni.Harm;
      // Reading Columns[2] to Columns[5] needs the grid to have at least six columns already. The
      // column collection indexer throws ArgumentOutOfRangeException for an index past the last
      // column, which would stop the method before any row exists.
      dataGrid413EvenHarmonics.Columns[2].HeaderText = uni.Level;
      dataGrid413EvenHarmonics.Columns[3].HeaderText = uni.Angle;
      dataGrid413EvenHarmonics.Columns[4].HeaderText = uni.Duration;
      dataGrid413EvenHarmonics.Columns[5].HeaderText = uni.Interval;
      // SetDataGridStyle is applied to this grid before any rows exist.
      SetDataGridStyle(dataGrid413EvenHarmonics);
      //set the table row count. if set previous ,will trigger grid cell change event.
      dataGrid413EvenHarmonics.RowCount = 24;
      {
        // Every cell used below as [column, row] has to exist already, which is why RowCount is
        // set before this block. The DataGridView indexer throws ArgumentOutOfRangeException for
        // any row index of 24 or more.
        int l_iRowIndex = 0;

        // These five variables are reused for every row, but each row assigns them new objects
        // before use, so nothing carries over from the row before.
        InputHistoryData l_firstRowHarm = null, l_firstRowLevel = null, l_firstRowAngle = null, l_firstDuration = null, l_firstInterval = null;
        // These strings are the second argument for each column's history: "0" for harmonic order
        // and angle, "0.0" for level, and "0.000" for duration and interval. Changing one changes
        // it for all 24 rows of that column.
        String l_kSection = "0";
        String l_kSection_02 = "0.0";
        // l_kSection_03 holds the same text as l_kSection but is its own variable, so the angle
        // column's string can be changed without also changing the harmonic-order column.
        String l_kSection_03 = "0";
        String l_kSection_04 = "0.000";
        String l_kSection_05 = "0.000";
        // The saved history for this grid lives under g_sRegKey\Combo413\EvenHarmonics. Renaming
        // any part of these paths separates the grid from values stored under the old keys.
        String l_sKeyHarm = this.g_sRegKey + @"\Combo413\EvenHarmonics\Seq{0}\Harm";
        // The Level, Angle, Duration and Interval patterns match the Harm pattern except for the
        // last path part. For any one row, the five keys are the same up to that part.
        String l_sKeyLevel = this.g_sRegKey + @"\Combo413\EvenHarmonics\Seq{0}\Level";
        String l_sKeyAngle = this.g_sRegKey + @"\Combo413\EvenHarmonics\Seq{0}\Angle";
        String l_sKeyDuration = this.g_sRegKey + @"\Combo413\EvenHarmonics\Seq{0}\Duration";
        String l_sKeyInterval = this.g_sRegKey + @"\Combo413\EvenHarmonics\Seq{0}\Interval";

        // Each history object gets its key by appending the row index to the format string, so row
        // 3 ends in Harm3 and no two rows share a saved history. Every cell gets a newly built
        // object, so editing one cell's history cannot affect another cell.
        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        // All five constructors in every row pass the same first and last arguments, 10 and 0.
        // From column to column, only the string argument and the key change.
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 0 is harmonic order 2 with angle 0. Because l_iRowIndex is still 0, the keys of its
        // five histories end in Harm0, Level0, Angle0, Duration0 and Interval0.
        l_firstRowHarm.AddFactoryValue(2);

        // Only rows 0 and 1 get two factory levels (3 and 5). Rows 2 and 3 get 1.5 and 2, and
        // every later row gets 1.5 alone.
        l_firstRowLevel.AddFactoryValue(3);
        // The level history takes two AddFactoryValue calls, 3 first and then 5. The other four
        // histories of this row each take one call.
        l_firstRowLevel.AddFactoryValue(5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        // Column indices 1 to 5 here must match the heading order set above: Harm, Level, Angle,
        // Duration and Interval.
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        // AddInputHistory is given the cell itself, here dataGrid413EvenHarmonics[1, 0], so each
        // history belongs to one cell and not to a whole column.
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        // As a standalone statement, the prefix increment does the same as the postfix form used
        // in later blocks. After this line l_iRowIndex is 1.
        ++l_iRowIndex;

        // Row 1 builds five new objects with keys ending in 1. Reassigning these locals leaves the
        // row 0 cells with the objects they were already given.
        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 1 repeats row 0's harmonic order 2, levels 3 and 5, duration 5 and interval 1. It
        // differs only in the angle set below.
        l_firstRowHarm.AddFactoryValue(2);

        l_firstRowLevel.AddFactoryValue(3);
        l_firstRowLevel.AddFactoryValue(5);
        // Rows 0 to 7 come in pairs with the same harmonic order and level: the first of each pair
        // has angle 0 and the second angle 180. That pairing covers harmonics 2, 4, 6 and 8.
        l_firstRowAngle.AddFactoryValue(180);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        // this.inputHistory is the same field that every other AddInputHistory call in this method
        // uses. The qualifier makes no difference.
        this.inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        // l_iRowIndex becomes 2, so the next block's keys end in 2 and its cells are in row 2.
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 2 is the first row with harmonic order 4. It pairs with row 3, which has the same
        // values apart from angle.
        l_firstRowHarm.AddFactoryValue(4);

        // Harmonic order 4 starts at a lower level than order 2: 1.5, with 2 as the second factory
        // value.
        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowLevel.AddFactoryValue(2);
        // Row 2 keeps angle 0 as the first of its pair. Its duration of 5 and interval of 1 are
        // the same as in every other row.
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        // l_iRowIndex becomes 3 for the second row of the harmonic-4 pair.
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 3 keeps harmonic order 4 and the two levels 1.5 and 2 from row 2. Only its angle
        // below is 180 instead of 0.
        l_firstRowHarm.AddFactoryValue(4);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowLevel.AddFactoryValue(2);
        l_firstRowAngle.AddFactoryValue(180);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        // l_iRowIndex becomes 4. The rows whose level history has two factory values end here,
        // rows 0 to 3.
        l_iRowIndex++;


        // Row 4 starts the harmonic-6 pair. Its keys end in 4, for example Harm4 and Level4.
        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // From harmonic order 6 on, the level history has only the single factory value 1.5.
        l_firstRowHarm.AddFactoryValue(6);

        // This row makes a single AddFactoryValue call for level, so from this method its level
        // history gets only 1.5.
        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        // l_iRowIndex becomes 5.
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 5 is the second row of the harmonic-6 pair. Everything matches row 4 apart from
        // angle 180.
        l_firstRowHarm.AddFactoryValue(6);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(180);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        // l_iRowIndex becomes 6 for the harmonic-8 pair.
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 6 is harmonic order 8 with angle 0. It is the last row whose angle 0 is followed by
        // a 180 partner.
        l_firstRowHarm.AddFactoryValue(8);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 7 is harmonic order 8 with angle 180, the last of the paired rows. Angle 180 appears
        // only in rows 1, 3, 5 and 7.
        l_firstRowHarm.AddFactoryValue(8);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(180);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        // l_iRowIndex becomes 8. Each later row holds one harmonic order, twice the row index
        // minus 6.
        l_iRowIndex++;

        // From here on there is one row per harmonic order, from 10 at row 8 up to 40 at row 23.
        // Each of these rows has level 1.5, angle 0, duration 5 and interval 1.
        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 8 gets harmonic order 10, which is 2 × (8 − 3). The same formula gives every later
        // row's order, up to 2 × (23 − 3) = 40.
        l_firstRowHarm.AddFactoryValue(10);

        l_firstRowLevel.AddFactoryValue(1.5);
        // From this row on, angle stays 0 and no pairing with 180 follows.
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 9 gets harmonic order 12, which is 2 × (9 − 3). Its keys end in 9.
        l_firstRowHarm.AddFactoryValue(12);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 10 gets harmonic order 14, which is 2 × (10 − 3). From here the row index in the
        // keys has two digits, for example Harm10.
        l_firstRowHarm.AddFactoryValue(14);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 11 gets harmonic order 16, which is 2 × (11 − 3).
        l_firstRowHarm.AddFactoryValue(16);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 12 gets harmonic order 18, which is 2 × (12 − 3). Its level history's key ends in
        // Level12.
        l_firstRowHarm.AddFactoryValue(18);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 13 gets harmonic order 20, which is 2 × (13 − 3).
        l_firstRowHarm.AddFactoryValue(20);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 14 gets harmonic order 22, which is 2 × (14 − 3).
        l_firstRowHarm.AddFactoryValue(22);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 15 gets harmonic order 24, which is 2 × (15 − 3).
        l_firstRowHarm.AddFactoryValue(24);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 16 gets harmonic order 26, which is 2 × (16 − 3).
        l_firstRowHarm.AddFactoryValue(26);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 17 gets harmonic order 28, which is 2 × (17 − 3).
        l_firstRowHarm.AddFactoryValue(28);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 18 gets harmonic order 30, which is 2 × (18 − 3).
        l_firstRowHarm.AddFactoryValue(30);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 19 gets harmonic order 32, which is 2 × (19 − 3).
        l_firstRowHarm.AddFactoryValue(32);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 20 gets harmonic order 34, which is 2 × (20 − 3).
        l_firstRowHarm.AddFactoryValue(34);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 21 gets harmonic order 36, which is 2 × (21 − 3).
        l_firstRowHarm.AddFactoryValue(36);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        l_iRowIndex++;

        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 22 gets harmonic order 38, which is 2 × (22 − 3). The increment after this block
        // leaves l_iRowIndex at 23.
        l_firstRowHarm.AddFactoryValue(38);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
        l_iRowIndex++;

        // This is the last row, index 23. No increment follows it, so adding another row needs a
        // new block here and a larger RowCount above.
        l_firstRowHarm = new InputHistoryData(10, l_kSection, l_sKeyHarm + l_iRowIndex, 0);
        l_firstRowLevel = new InputHistoryData(10, l_kSection_02, l_sKeyLevel + l_iRowIndex, 0);
        l_firstRowAngle = new InputHistoryData(10, l_kSection_03, l_sKeyAngle + l_iRowIndex, 0);
        l_firstDuration = new InputHistoryData(10, l_kSection_04, l_sKeyDuration + l_iRowIndex, 0);
        l_firstInterval = new InputHistoryData(10, l_kSection_05, l_sKeyInterval + l_iRowIndex, 0);
        // Row 23 gets harmonic order 40, which is 2 × (23 − 3), the highest order this method
        // sets.
        l_firstRowHarm.AddFactoryValue(40);

        l_firstRowLevel.AddFactoryValue(1.5);
        l_firstRowAngle.AddFactoryValue(0);
        l_firstDuration.AddFactoryValue(5);
        l_firstInterval.AddFactoryValue(1);

        // These five calls fill row 23, ending at cell [5, 23]. In all 24 rows, column 0 gets no
        // history and columns 1 to 5 get one each, 120 histories in total.
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[1, l_iRowIndex], l_firstRowHarm);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[2, l_iRowIndex], l_firstRowLevel);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[3, l_iRowIndex], l_firstRowAngle);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[4, l_iRowIndex], l_firstDuration);
        inputHistory.AddInputHistory(dataGrid413EvenHarmonics[5, l_iRowIndex], l_firstInterval);
      }

    }

    /// <summary>
    /// Sizes the interharmonics grid and its columns to fit inside rect, then places
    /// label413InterHarmonics2 just below it. rect has to be wide enough that every column comes
    /// out at or above its MinimumWidth, otherwise the column Width setter throws
    /// ArgumentOutOfRangeException. Column 0 is a tenth of the grid, so a default minimum of 5
    /// already needs a grid of 50 px, which is a rect of 65 px.
    /// </summary>
    public void SetDataGrid413InterSize(Rectangle rect)
    {
      // 15 px of rect's width is kept free beside the grid. A rect narrower than 15 px makes the
      // grid width negative.
      int l_iWidthGrid = rect.Width - 15;
      // The grid is placed before its size is worked out, because the label below takes its X from
      // this location, which is 10.
      this.dataGrid413InterHarm.Location = new Point(10, 10);
      // The weights used below are 2 + 4.5 + 2.8 + 2.9 + 3.9 + 3.9 = 20, so dividing by 20.0 makes
      // them fractions of the whole grid width. The division is done in floating point so the half
      // shares do not round to zero before being multiplied.
      double l_iWidthTotal = l_iWidthGrid / 20.0;
      // Each (int) cast truncates, so a share can drop just under one pixel. With a 500 px grid
      // the unit is 25: column 0 gets exactly 50, and columns 3, 4 and 5 each drop half a pixel,
      // from 72.5, 97.5 and 97.5.
      dataGrid413InterHarm.Columns[0].Width = (int)(l_iWidthTotal * 2);
      // This value for column 1 is replaced a few lines below. The Width setter still runs here,
      // though, so a share under MinimumWidth throws at this line before the later value is ever
      // computed.
      dataGrid413InterHarm.Columns[1].Width = (int)(l_iWidthTotal * 4.5);
      dataGrid413InterHarm.Columns[2].Width = (int)(l_iWidthTotal * 2.8);
      dataGrid413InterHarm.Columns[3].Width = (int)(l_iWidthTotal * 2.9);
      dataGrid413InterHarm.Columns[4].Width = (int)(l_iWidthTotal * 3.9);
      // Columns 4 and 5 have the same weight, 3.9, so they always come out the same width.
      dataGrid413InterHarm.Columns[5].Width = (int)(l_iWidthTotal * 3.9);
      // Column 1 takes whatever width is left after the other five columns, less 3, so the pixels
      // lost when each share is truncated go to it. For example, a 500 px grid gives a unit of 25.
      // Columns 0, 2, 3, 4 and 5 come out at 50, 70, 72, 97 and 97, so column 1 gets 500 - 386 - 3
      // = 111 instead of 4.5 * 25 = 112. The width set for column 1 just above is replaced here.
      dataGrid413InterHarm.Columns[1].Width = l_iWidthGrid - this.dataGrid413InterHarm.Columns[0].Width - this.dataGrid413InterHarm.Columns[2].Width
          - this.dataGrid413InterHarm.Columns[3].Width - dataGrid413InterHarm.Columns[4].Width - dataGrid413InterHarm.Columns[5].Width - 3;
      // Two pixels are added to the height that getGridHeight returns for this grid.
      int l_iHeightGrid = getGridHeight(this.dataGrid413InterHarm) + 2;
      // Only rect.Width is read in this method. rect.X, rect.Y and rect.Height have no effect, so
      // the grid's height comes from getGridHeight and not from rect. The columns add up to 3 px
      // less than this width.
      dataGrid413InterHarm.Width = l_iWidthGrid;
      // Height is set last, after the columns, and it is the value that Bounds.Bottom reads on the
      // next lines.
      dataGrid413InterHarm.Height = l_iHeightGrid;
      // l_iOffsetX is 10, the X given to the grid earlier in this method, so the label lines up
      // with the grid's left edge.
      int l_iOffsetX = this.dataGrid413InterHarm.Location.X;
      // Bounds.Bottom already includes the Height set just above, so the label has to be placed
      // after the resize, or it would sit under the old height. The label sits 5 px below the grid
      // and aligns with its left edge.
      int l_iOffsetY = dataGrid413InterHarm.Bounds.Bottom + 5;
      // The label is moved but not resized, and only its top-left corner is set. Its width and
      // text stay as they were.
      label413InterHarmonics2.Location = new Point(l_iOffsetX, l_iOffsetY);
    }
}
}
