/*
 * Drives FormMain through its menus, radio buttons, combo boxes and grids to check three
 * behaviours. The Edit menu's class/level items fill the test conditions and sequence ticks.
 * Option > Factory Default resets condition values, input histories, registry values and display
 * options. The 4-13 grids paint without a focus cue and track typing in the current cell. Each
 * test opens the form inside Ui.Run with a DialogAnswerer in scope, whose Messages and Forms lists
 * it inspects afterwards. Protected handlers such as OnKeyDown, OnRowPrePaint and OnPreviewKeyDown
 * are reached through reflection to replay user input.
 */
namespace Talvabex.Tests
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>Edit > Class > Level presets, Option > Factory Default and the 4-13 grids, driven through FormMain.</summary>
    public class PresetAndDefaultJobsTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so clearing the registry here starts each
        /// test with no stored settings or input histories left by another.
        /// </summary>
        public PresetAndDefaultJobsTests()
        {
            Ui.ClearRegistry();
        }

        /// <summary>
        /// Presets are checked partly by which sequence tabs they tick; this reads the tick box of
        /// sequence n, counted from 1.
        /// </summary>
        private static bool Seq(FormMain main, int n)
        {
            return Ui.Control<CheckBox>(main, "checkSeq" + n).Checked;
        }

        // Picks the standard and its test item, then the menu item as the user does: the Edit menu
        // opens (which enables the class/level items that exist for this item) and the item is clicked.
        private static void Preset(FormMain main, string standard, string itemRadio, string menuItem)
        {
            // itemRadio is null for a standard with no item to choose, as 4-27 is used below.
            Ui.Control<RadioButton>(main, "LargeBtn" + standard).PerformClick();
            if (itemRadio != null) Ui.Control<RadioButton>(main, itemRadio).PerformClick();
            // Lets the messages queued by the clicks be handled, so the form has reacted to the
            // new standard and item before the menu is opened.
            Application.DoEvents();
            var edit = (ToolStripMenuItem)Ui.Item(main, "menuEdit");
            edit.ShowDropDown();
            ToolStripItem item = Ui.Item(main, menuItem);
            // Both the level item and the class item that owns it must be enabled, so a preset the
            // open menu would not offer fails here, with the standard and item name as the failure
            // message.
            Assert.True(item.Enabled && item.OwnerItem.Enabled, standard + " " + menuItem);
            edit.HideDropDown();
            item.PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void ClassLevelItem_FillsTheTabsWithThatClassesLevels()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();

                    // 4-13, odd harmonics not multiple of 3, class 3: 12 % at the 5th ... 3 % at the 37th.
                    Preset(main, "413", "radio413OddNonMultiple31", "menuEditClass3Level1");
                    // The chosen class is read back as FlatCurve[0].nOption.
                    Assert.Equal(3, main.TTestCond.FlatCurve[0].nOption);
                    // Indices 0, 6 and 13 sample the start, middle and end of the level row.
                    Assert.Equal(12.0, main.TTestCond.OddNon3xHarm[0].dLevel[0]);
                    Assert.Equal(6.0, main.TTestCond.OddNon3xHarm[0].dLevel[6]);
                    Assert.Equal(3.0, main.TTestCond.OddNon3xHarm[0].dLevel[13]);
                    // The grid mirrors the condition as text with one decimal, in column 2 of row
                    // 0.
                    Assert.Equal("12.0", Ui.Control<DataGridView>(main, "dataGrid413OddNonMultiple")[2, 0].Value);
                    // This preset fills one tab only: sequence 1 is ticked and sequence 2 is not.
                    Assert.True(Seq(main, 1));
                    Assert.False(Seq(main, 2));
                    // The Meister curve has no class 1.
                    Ui.Control<RadioButton>(main, "radio413MeisterCurve1").PerformClick();
                    ((ToolStripMenuItem)Ui.Item(main, "menuEdit")).ShowDropDown();
                    // The Edit menu is opened first because the class items are enabled or
                    // disabled only as it opens.
                    Assert.False(Ui.Item(main, "menuEditClass1").Enabled);
                    ((ToolStripMenuItem)Ui.Item(main, "menuEdit")).HideDropDown();

                    // 4-14, class 2: +8 % and -8 % at Un, -8 % at Un +10 %, +8 % at Un -10 %, in tabs 1 to 4.
                    Preset(main, "414", "radio414VoltageFluctuation1", "menuEditClass2Level1");
                    Assert.Equal(new[] { 100.0, 100.0, 110.0, 90.0 }, main.TTestCond.VoltFluct.Take(4).Select(v => v.dUtPer));
                    // Each tab carries the same signed delta in dDelta1 and dDelta3.
                    Assert.Equal(new[] { 8.0, -8.0, -8.0, 8.0 }, main.TTestCond.VoltFluct.Take(4).Select(v => v.dDelta1));
                    Assert.Equal(new[] { 8.0, -8.0, -8.0, 8.0 }, main.TTestCond.VoltFluct.Take(4).Select(v => v.dDelta3));
                    // Sequences 1 and 4 ticked and 5 not bound the four filled tabs.
                    Assert.True(Seq(main, 1) && Seq(main, 4));
                    Assert.False(Seq(main, 5));
                    // The combo box shows tab 1's delta as "8.0".
                    Assert.Equal("8.0", Ui.Control<ComboBox>(main, "combo414VoltageDelta1").Text);

                    // 4-27, class 3 level 3: the most unbalanced row.
                    Preset(main, "427", null, "menuEditClass3Level3");
                    Assert.Equal(66.0, main.TTestCond.Unbalance[0].dUb);
                    Assert.Equal(71.0, main.TTestCond.Unbalance[0].dUc);
                    Assert.Equal(139, main.TTestCond.Unbalance[0].nAngleAB);
                    Assert.Equal(235, main.TTestCond.Unbalance[0].nAngleAC);
                    Assert.Equal("66.0", Ui.Control<ComboBox>(main, "combo427Ub").Text);
                    // The form is closed before the second answerer is set up with another wiring.
                    main.Close();
                }
                // 4-17 is offered with single-phase wiring: class 1 level 3 is a 10 % ripple.
                using (var answers = new DialogAnswerer { Wiring = "1P2W" })
                {
                    FormMain main = Ui.Start();
                    Preset(main, "417", "radio417Rectifier1P", "menuEditClass1Level3");
                    // dLevel holds the ripple level, and the combo box shows it with one decimal.
                    Assert.Equal(10.0, main.TTestCond.Ripple[0].dLevel);
                    Assert.Equal("10.0", Ui.Control<ComboBox>(main, "combo417Level1P").Text);
                    Assert.True(Seq(main, 1));
                    Assert.False(Seq(main, 2));
                    main.Close();
                }
            });
        }

        [Fact]
        public void FactoryDefault_RestoresTheHistoriesTheConditionsAndTheDisplayOptions()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // The level combo box of the first dips sequence, used to put a value into
                    // both the conditions and the input history.
                    ComboBox level = Ui.Control<ComboBox>(main, "combo411DipsLevel1");
                    level.Text = "55";
                    // OnKeyDown is protected, so it is invoked through reflection with Return to
                    // commit the typed text, as pressing Enter does.
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(level, new object[] { new KeyEventArgs(Keys.Return) });
                    Application.DoEvents();
                    Assert.Equal(55.0, main.TTestCond.VoltDips[0].dLevel);
                    // The committed value is stored as "55.0" and comes first in that box's input
                    // history.
                    Assert.Equal("55.0", main.inputHistory.ComboInput[level].GetCurrentInputValues()[0]);
                    // Display options are written straight into the registry and then loaded with
                    // getRegDispOption, so the warning on close is off before the reset.
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Ui.RegKey))
                    {
                        key.SetValue("OptionWarnAppClose", "False");
                        key.SetValue("OptionWarnTestStart", "True");
                    }
                    Ui.Field<FormDispOption>(main, "op").getRegDispOption();
                    Assert.False(main.dispOption.bWarnAppClose);

                    Ui.Click(main, "menuOptionFactoryDefault");
                    // The first recorded message is skipped. The two after it are the
                    // infoDefaultAll text, with CR LF filled into its placeholder, and then
                    // infoReturnToDefault.
                    Assert.Equal(new[] { string.Format(Ui.Text("infoDefaultAll"), "\r\n"), Ui.Text("infoReturnToDefault") }, answers.Messages.Skip(1));
                    // After the reset the dip level is 70.0 again, both in the conditions and in
                    // the combo box text.
                    Assert.Equal(70.0, main.TTestCond.VoltDips[0].dLevel);
                    Assert.Equal("70.0", level.Text);
                    // 55.0 is gone from the history and from the drop-down list.
                    Assert.DoesNotContain("55.0", main.inputHistory.ComboInput[level].GetCurrentInputValues());
                    Assert.DoesNotContain("55.0", level.Items.Cast<object>());
                    // Both flags end opposite to what was written to the registry.
                    Assert.True(main.dispOption.bWarnAppClose);
                    Assert.False(main.dispOption.bWarnTestStart);
                    main.Close();
                }
            });
            // Checked after Ui.Run has returned: the reset left no OptionWarnAppClose value in the
            // registry.
            Assert.Null(Ui.RegValue("OptionWarnAppClose"));
            // The combo history is kept in the registry under Combo411\Dips\Seq1\Level, one value
            // per entry, and it now holds 70.0 and not 55.0.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Ui.RegKey + @"\Combo411\Dips\Seq1\Level"))
            {
                Assert.DoesNotContain("55.0", key.GetValueNames().Select(n => key.GetValue(n)));
                Assert.Contains("70.0", key.GetValueNames().Select(n => key.GetValue(n)));
            }
        }

        [Fact]
        public void Grids413_PaintWithoutFocusCueAndTrackTheCurrentCell()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    Ui.Control<RadioButton>(main, "LargeBtn413").PerformClick();
                    Ui.Control<RadioButton>(main, "radio413FreqSweep1").PerformClick();
                    Application.DoEvents();
                    // OnRowPrePaint is protected, so it is looked up once and invoked on each
                    // grid.
                    MethodInfo rowPrePaint = typeof(DataGridView).GetMethod("OnRowPrePaint", BindingFlags.NonPublic | BindingFlags.Instance);
                    foreach (string name in new[] { "Swing", "Sweep", "OddNonMultiple", "OddMultiple", "EvenHarmonics", "InterHarm", "MeisterCurve" })
                    {
                        DataGridView grid = Ui.Control<DataGridView>(main, "dataGrid413" + name);
                        // The bitmap only supplies the Graphics for the event arguments, after the
                        // grid is drawn into it.
                        using (var bitmap = new Bitmap(grid.Width, grid.Height))
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
                            // Row 0 is painted as selected with every part requested; after the
                            // grid's handler runs, only the Focus bit may be cleared.
                            var e = new DataGridViewRowPrePaintEventArgs(grid, g, grid.ClientRectangle, grid.GetRowDisplayRectangle(0, false), 0,
                                DataGridViewElementStates.Selected, "", grid.DefaultCellStyle, true, false);
                            e.PaintParts = DataGridViewPaintParts.All;
                            rowPrePaint.Invoke(grid, new object[] { e });
                            Assert.Equal(DataGridViewPaintParts.All & ~DataGridViewPaintParts.Focus, e.PaintParts);
                        }
                    }

                    // A new current cell lets the next grid change ask again, as a click does.
                    DataGridView sweep = Ui.Control<DataGridView>(main, "dataGrid413Sweep");
                    // The form's private field wi is read by reflection. Its bShowChgDialogGrid
                    // flag is set, and moving the current cell must clear it.
                    object wi = Ui.Field<object>(main, "wi");
                    FieldInfo askGrid = wi.GetType().GetField("bShowChgDialogGrid", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                    askGrid.SetValue(wi, true);
                    sweep.CurrentCell = sweep[3, 1];
                    Assert.False((bool)askGrid.GetValue(wi));

                    // A typed level left for another cell without Return is not entered.
                    MethodInfo previewKeyDown = typeof(Control).GetMethod("OnPreviewKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                    sweep.Focus();
                    sweep.CurrentCell = sweep[3, 0];
                    sweep.BeginEdit(true);
                    // Pressing 7 in the editing control through OnPreviewKeyDown marks the cell as
                    // being edited.
                    previewKeyDown.Invoke(sweep.EditingControl, new object[] { new PreviewKeyDownEventArgs(Keys.D7) });
                    Assert.True(main.bCellEditing);
                    // Leaving the cell without Return sets bNotEnter and ends the editing state.
                    sweep.CurrentCell = sweep[3, 2];
                    Assert.True(main.bNotEnter);
                    Assert.False(main.bCellEditing);

                    // Typed, then Run: the run ends the edit and is held back once.
                    sweep.BeginEdit(true);
                    previewKeyDown.Invoke(sweep.EditingControl, new object[] { new PreviewKeyDownEventArgs(Keys.D7) });
                    // The number of forms shown so far; Run must add none while it ends the
                    // pending edit.
                    int shown = answers.Forms.Count;
                    Ui.Click(main, "menuInstrumentRun");
                    Assert.False(main.bCellEditing);
                    Assert.False(main.bNotEnter);
                    Assert.Equal(shown, answers.Forms.Count);
                    main.Close();
                }
            });
        }
    }
}
