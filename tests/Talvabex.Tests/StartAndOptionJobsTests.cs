/*
 * Drives the application's start and its instrument-free menu jobs through FormMain inside Ui.Run,
 * with a DialogAnswerer answering and recording each form and message the program shows. Each test
 * gets a fresh folder and a call to Ui.ClearRegistry before it runs, so the option values it reads
 * are the first-run ones. Controls are found by name with Ui.Control and operated directly, and
 * Application.DoEvents lets queued handlers run before anything is checked. Dialog contents are
 * read or set in answers.Other while the modal dialog is open. Stored values are read from the
 * registry once the window has closed; tests that change conditions set nCondFileShowMsg to
 * notSave first.
 */
namespace Talvabex.Tests
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>Talvabex's start and the jobs that need no instrument, driven through FormMain.</summary>
    public class StartAndOptionJobsTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name gives every test instance its own folder; the About test writes its
        /// helper script and that script's output file here, and Dispose removes it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "talvabex-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test: it makes the
        /// folder and calls Ui.ClearRegistry, on which the first-run defaults asserted below rely.
        /// </summary>
        public StartAndOptionJobsTests()
        {
            Directory.CreateDirectory(dir);
            Ui.ClearRegistry();
        }

        public void Dispose()
        {
            // Deletes recursively, since the folder may still hold the script and the file it
            // wrote.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Start_WithoutInstrument_AsksForTheResourceThenSimulationOpensTheMainWindow()
        {
            // The answerer's default replies let the start finish: the recorded forms show the
            // infoSetVisaResource message first and the I/O configuration dialog second, after
            // which the main window opens in simulation with three-phase wiring.
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    Assert.Equal(new[] { "FormDialog", "FormIoConfiguration" }, answers.Forms);
                    Assert.Equal(Ui.Text("infoSetVisaResource"), answers.Messages.Single());
                    Assert.True(main.Visible);
                    Assert.True(main.bSimulation);
                    Assert.Equal(FormMain.meth_3P, main.gWiringMethod);
                    // Usable: 4-11 selected, its page on the first of the ten sequence tabs.
                    Assert.True(main.LargeBtn411.Checked);
                    Assert.True(Ui.Control<Panel>(main, "panel411Seq1").Visible);
                    Assert.Equal(10, Ui.Control<TabControl>(main, "tabSeq").TabCount);
                    // Nothing was changed in this test, so it closes without setting
                    // nCondFileShowMsg.
                    main.Close();
                }
            });
        }

        /// <summary>
        /// Each wiring lists the standards whose buttons must be enabled under it; the answerer's
        /// Wiring value is what the start is given. Every listed standard is clicked in turn and
        /// must show its first-sequence page filling its area and its figure at a usable size.
        /// </summary>
        [Theory]
        [InlineData("3P", new[] { "411", "413", "414", "427", "428", "434" })]
        [InlineData("1P2W", new[] { "417", "429" })]
        public void SelectStandard_ShowsItsPanelAndFigure(string wiring, string[] standards)
        {
            // Maps each standard number to the picture box its first page shows; a standard
            // missing here makes the lookup throw KeyNotFoundException, so a new InlineData entry
            // needs its figure added.
            var figure = new System.Collections.Generic.Dictionary<string, string>
            {
                { "411", "picture411Dips1" }, { "413", "picture413Flat" }, { "414", "picture414Voltage" }, { "417", "picture417Rectifier1P" },
                { "427", "picture427Unbalance" }, { "428", "picture428Variation" }, { "429", "picture429Dips" }, { "434", "picture434Dips" },
            };
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Wiring = wiring })
                {
                    FormMain main = Ui.Start();
                    foreach (string std in standards)
                    {
                        RadioButton button = Ui.Control<RadioButton>(main, "LargeBtn" + std);
                        // Passing std as the message names the standard that failed.
                        Assert.True(button.Enabled, std);
                        button.PerformClick();
                        // DoEvents runs what the click queued, so the page and figure are visible
                        // before they are checked.
                        Application.DoEvents();
                        Assert.True(button.Checked, std);
                        Panel page = Ui.Control<Panel>(main, "panel" + std + "Seq1");
                        Assert.True(page.Visible, std);
                        Assert.Equal(DockStyle.Fill, page.Dock);
                        PictureBox picture = Ui.Control<PictureBox>(main, figure[std]);
                        // Requiring more than 100 pixels each way catches a figure that is visible
                        // but laid out collapsed.
                        Assert.True(picture.Visible && picture.Width > 100 && picture.Height > 100, std);
                    }
                    // Only the three-phase case lists 413. Its button is clicked again because the
                    // loop ended on 434; choosing the first frequency-sweep option then replaces
                    // the flat-curve figure with the sweep grid of five rows.
                    if (standards.Contains("413"))
                    {
                        Ui.Control<RadioButton>(main, "LargeBtn413").PerformClick();
                        Ui.Control<RadioButton>(main, "radio413FreqSweep1").PerformClick();
                        Application.DoEvents();
                        DataGridView grid = Ui.Control<DataGridView>(main, "dataGrid413Sweep");
                        Assert.True(grid.Visible);
                        Assert.Equal(5, grid.RowCount);
                        Assert.False(Ui.Control<PictureBox>(main, "picture413Flat").Visible);
                    }
                    // Another standard selected is a change of the conditions; close without saving.
                    main.dispOption.nCondFileShowMsg = FormMain.notSave;
                    main.Close();
                }
            });
        }

        [Fact]
        public void EditValue_ConfirmedChangeReachesTheConditionsAndTheInputHistory()
        {
            // Captured inside the run and checked after it, together with the registry, once the
            // window has closed.
            string message = null;
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // With bChgValSeqTab on, committing a value raises a prompt that the
                    // answerer's Accept function replies to; the prompt checked at the end names
                    // tab 1 and the Level item.
                    main.dispOption.bChgValSeqTab = true;
                    ComboBox level = Ui.Control<ComboBox>(main, "combo411DipsLevel1");
                    // 70 is the level held for sequence tab 1 on a fresh registry, the baseline
                    // both edits are compared with.
                    Assert.Equal(70.0, main.TTestCond.VoltDips[0].dLevel);

                    // Cancel keeps the stored level and puts it back into the box.
                    answers.Accept = text => false;
                    level.Text = "40";
                    Ui.PressEnter(level);
                    Assert.Equal(70.0, main.TTestCond.VoltDips[0].dLevel);

                    // Accepting the same entry stores 40 in TTestCond and records it in the box's
                    // input history formatted with one decimal, "40.0"; isChanged then marks the
                    // conditions as unsaved.
                    answers.Accept = text => true;
                    level.Text = "40";
                    Ui.PressEnter(level);
                    // The last message is the confirmation prompt that was just accepted.
                    message = answers.Messages.Last();
                    Assert.Equal(40.0, main.TTestCond.VoltDips[0].dLevel);
                    Assert.Equal("40.0", main.inputHistory.ComboInput[level].GetCurrentInputValues()[0]);
                    Assert.True(main.isChanged);
                    // isChanged is set, so closing would otherwise ask about saving the
                    // conditions.
                    main.dispOption.nCondFileShowMsg = FormMain.notSave;
                    main.Close();
                }
            });
            // The prompt is infoChangeTabValue formatted with tab number 1 and the localized Level
            // label; StartsWith allows more text after it.
            Assert.StartsWith(string.Format(Ui.Text("infoChangeTabValue"), 1, Ui.Text("Level")), message);
            // After closing, the input history is found in the registry under
            // Combo411\Dips\Seq1\Level, the newest entry under the value name "0".
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Ui.RegKey + @"\Combo411\Dips\Seq1\Level"))
            {
                Assert.Equal("40.0", key.GetValue("0"));
            }
        }

        [Fact]
        public void CopyAndPasteSequenceTab_CarriesTheConditionsToTheOtherTab()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    TabControl tabs = Ui.Control<TabControl>(main, "tabSeq");
                    // Edited in the boxes: the program takes what they show into TTestCond.
                    ComboBox level = Ui.Control<ComboBox>(main, "combo411DipsLevel1"), repeat = Ui.Control<ComboBox>(main, "combo411Repeat");
                    // Each value is committed with Enter before Copy, so TTestCond holds 40 and 7
                    // when the tab is copied.
                    level.Text = "40";
                    Ui.PressEnter(level);
                    repeat.Text = "7";
                    Ui.PressEnter(repeat);
                    Ui.Click(main, "menuEditCopy");

                    // Index 3 is the fourth tab, still at the default level of 70 before the
                    // paste.
                    tabs.SelectedIndex = 3;
                    Application.DoEvents();
                    Assert.Equal(70.0, main.TTestCond.VoltDips[3].dLevel);
                    Ui.Click(main, "menuEditPaste");
                    // Refresh and DoEvents let the pasted conditions reach the controls before the
                    // box text is read.
                    main.Refresh();
                    Application.DoEvents();

                    Assert.Equal(40.0, main.TTestCond.VoltDips[3].dLevel);
                    Assert.Equal(7, main.TTestCond.VoltDips[3].nRepeat);
                    // The box read by name shows the pasted level with one decimal while the
                    // fourth tab is selected.
                    Assert.Equal("40.0", Ui.Control<ComboBox>(main, "combo411DipsLevel1").Text);
                    // The other tabs keep their own conditions.
                    Assert.Equal(70.0, main.TTestCond.VoltDips[2].dLevel);
                    main.dispOption.nCondFileShowMsg = FormMain.notSave;
                    main.Close();
                }
            });
        }

        [Fact]
        public void Colors_ChosenColorIsStoredAndUsedByThePensAndTheTabIcon()
        {
            // An opaque colour unlike the defaults; it is compared through ToArgb throughout
            // because Color equality also weighs how the colour was created, not only its
            // channels.
            Color chosen = Color.FromArgb(255, 10, 200, 30);
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // Other is the reply for a dialog with no fixed answer; here it sets the Seq1
                    // Ua button colour and presses OK, so the form takes the button colours as the
                    // choice.
                    answers.Other = f =>
                    {
                        // What the colour dialog of the Seq1 Ua button gives back.
                        Ui.Control<Button>(f, "buttonUaSeq1").BackColor = chosen;
                        Ui.Control<Button>(f, "buttonOK").PerformClick();
                    };
                    Ui.Click(main, "menuOptionColor");
                    Assert.Equal("FormColor", answers.Forms.Last());
                    // penWaveUa[0] is the Ua pen of sequence 1, matching the Seq1 button.
                    Assert.Equal(chosen.ToArgb(), main.penWaveUa[0].Color.ToArgb());
                    // Three-phase tab icons: Ua in the top band of the 16x16 image.
                    Bitmap icon = (Bitmap)Ui.Control<TabControl>(main, "tabSeq").ImageList.Images[0];
                    // Pixel (8, 3) is the middle column inside the top band of the first tab's
                    // image.
                    Assert.Equal(chosen.ToArgb(), icon.GetPixel(8, 3).ToArgb());
                    main.Close();
                }
            });
            // The colour is stored as its ARGB integer under GraphPenColorUaSeq1, read once the
            // window has closed.
            Assert.Equal(chosen.ToArgb(), Ui.RegValue("GraphPenColorUaSeq1"));
        }

        [Fact]
        public void DisplayOptions_FirstRunDefaultsThenTheDialogStoresTheChoice()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // Read on a first run, with no option stored yet.
                    Assert.True(main.dispOption.bWarnAppStart);
                    Assert.True(main.dispOption.bWarnAppClose);
                    Assert.True(main.dispOption.bResultFileShowMsg);
                    // bChgValRepeatAll is off on a first run, unlike the three options above.
                    Assert.False(main.dispOption.bChgValRepeatAll);

                    // Read while the dialog is open and asserted after it has closed.
                    bool shownAsStored = false;
                    answers.Other = f =>
                    {
                        // Both first-run values must show as selected when the dialog opens, so
                        // the dialog reflects the current options.
                        shownAsStored = Ui.Control<RadioButton>(f, "radioResultFileSaveMsg").Checked
                            && Ui.Control<CheckBox>(f, "checkWarnAppStart").Checked;
                        // Ui.ClickOn flips each box: confirmation of tab edits goes on and the
                        // close warning off, as the checks after OK show.
                        Ui.ClickOn(Ui.Control<CheckBox>(f, "checkChgValSeqTab"));
                        Ui.ClickOn(Ui.Control<CheckBox>(f, "checkWarnAppClose"));
                        Ui.Control<Button>(f, "buttonOK").PerformClick();
                    };
                    Ui.Click(main, "menuOptionMessageShow");
                    Assert.Equal("FormDispOption", answers.Forms.Last());
                    Assert.True(shownAsStored);
                    Assert.True(main.dispOption.bChgValSeqTab);
                    Assert.False(main.dispOption.bWarnAppClose);
                    main.Close();
                }
            });
            // Booleans are written to the registry as the strings "True" and "False".
            Assert.Equal("True", Ui.RegValue("OptionChgValSeqTab"));
            Assert.Equal("False", Ui.RegValue("OptionWarnAppClose"));
        }

        [Fact]
        public void ResultFileOptions_StoredChoiceSelectsTheSaveDialogFilter()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    answers.Other = f =>
                    {
                        // Each click picks the second choice of its group, stored as "1" according
                        // to the checks at the end, so the registry holds zero-based indices.
                        Ui.Control<RadioButton>(f, "radioSemicolon").PerformClick();
                        Ui.Control<RadioButton>(f, "radioJapanese").PerformClick();
                        Ui.Control<RadioButton>(f, "radioExtCsv").PerformClick();
                        Ui.Control<Button>(f, "buttonOK").PerformClick();
                    };
                    Ui.Click(main, "menuFileResultFileOptions");
                    Assert.Equal("FormResultFileOption", answers.Forms.Last());
                    // The save dialog takes the stored extension as its filter index (stored value + 1).
                    string[] filter = Ui.Field<SaveFileDialog>(main, "saveResultFileDialog").Filter.Split('|');
                    // The filter alternates descriptions and patterns, so filter index n, counted
                    // from 1, has its pattern at element 2n-1: stored extension 1 gives index 2
                    // and element 3, "*.csv".
                    Assert.Equal("*.csv", filter[2 * (int.Parse((string)Ui.RegValue("ResultOptionExtension")) + 1) - 1]);
                    main.Close();
                }
            });
            // Read back after the window has closed, each as the string "1".
            Assert.Equal("1", Ui.RegValue("ResultOptionSeprator"));
            Assert.Equal("1", Ui.RegValue("ResultOptionCharCode"));
            Assert.Equal("1", Ui.RegValue("ResultOptionExtension"));
        }

        [Fact]
        public void ResponseSettings_OkStoresTheResponseAndKeepSensing()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    answers.Other = f =>
                    {
                        // The three clicks choose slow for Exc, medium for 429 and flip Keep
                        // sensing on.
                        Ui.Control<RadioButton>(f, "radioExcSlow").PerformClick();
                        Ui.Control<RadioButton>(f, "radio429Med").PerformClick();
                        Ui.ClickOn(Ui.Control<CheckBox>(f, "checkKeepSensing"));
                        Ui.Control<Button>(f, "buttonOK").PerformClick();
                    };
                    Ui.Click(main, "menuOptionResponse");
                    Assert.Equal("FormResponse", answers.Forms.Last());
                    // The choices reach respon.gResponse as the strings SLOW and MED.
                    Assert.Equal("SLOW", main.respon.gResponse.s_Exc);
                    Assert.Equal("MED", main.respon.gResponse.s_429);
                    Assert.True(main.respon.gbKeepSensing);
                    main.Close();
                }
            });
            // They are also stored under the Response subkey, the keep-sensing flag as the string
            // "True".
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Ui.RegKey + @"\Response"))
            {
                Assert.Equal("SLOW", key.GetValue("PcrResponseExc"));
                Assert.Equal("MED", key.GetValue("PcrResponse429"));
                Assert.Equal("True", key.GetValue("KeepSensing"));
            }
        }

        [Fact]
        public void About_ShowsTitleVersionCopyrightAndSimulation_LinkGoesToTheDesktop()
        {
            // Filled in by the About dialog's handler and compared after the run.
            string product = null, copyright = null, pcr = null, link = null;
            // A stand-in xdg-open on the PATH notes what it was given.
            File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" > \"" + Path.Combine(dir, "opened") + "\"\n");
            // chmod makes the script runnable, and WaitForExit makes sure that is done before the
            // dialog opens.
            Process.Start("chmod", "+x " + Path.Combine(dir, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Putting the folder first on PATH makes the link click start this script; the old
            // PATH is put back after the run.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    answers.Other = f =>
                    {
                        product = Ui.Control<Label>(f, "labelProduct").Text;
                        copyright = Ui.Control<Label>(f, "labelCopyright").Text;
                        pcr = Ui.Control<Label>(f, "labelPcrLe").Text;
                        LinkLabel hp = Ui.Control<LinkLabel>(f, "linkLabelHP");
                        link = hp.Text;
                        try
                        {
                            // OnLinkClicked is protected, so reflection raises the click as a
                            // mouse click would; an exception from the program's handler comes
                            // back wrapped in TargetInvocationException.
                            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                                .Invoke(hp, new object[] { new LinkLabelLinkClickedEventArgs(hp.Links[0]) });
                        }
                        catch (TargetInvocationException)
                        {
                            // Nothing was handed on; the check below fails.
                        }
                        Ui.Control<Button>(f, "buttonOK").PerformClick();
                    };
                    // Help > About opens the dialog, whose handler above reads the labels and
                    // clicks the link.
                    Ui.Click(main, "menuHelpAbout");
                    Assert.Equal("FormAbout", answers.Forms.Last());
                    main.Close();
                }
            });
            Assert.Equal("Quick Immunity Sequencer 2  Ver2.0.0", product);
            Assert.Equal("Copyright (C) Dorvatix", copyright);
            // In simulation the firmware label carries the localized simulation text in place of a
            // version.
            Assert.Equal(Ui.Text("PcrFirmwareVer") + " : " + Ui.Text("SimulationKakko"), pcr);
            Environment.SetEnvironmentVariable("PATH", path);
            string opened = Path.Combine(dir, "opened");
            // The script runs in its own process, so the file is polled for up to 50 × 100 ms,
            // five seconds, before its content is compared with the link text.
            for (int i = 0; i < 50 && !File.Exists(opened); i++) System.Threading.Thread.Sleep(100);
            Assert.Equal(link, File.ReadAllText(opened).Trim());
        }

        [Fact]
        public void Help_LooksForTheShippedFilesInTheProgramFolder()
        {
            // The help and the manuals are shipped beside the program.
            string programFolder = Path.GetDirectoryName(new Uri(typeof(FormMain).Assembly.CodeBase).LocalPath);
            // Each file name is the program name followed by a language and format suffix.
            foreach (string file in new[] { "_J.chm", "_E.chm", "_J.pdf", "_E.pdf" })
            {
                Assert.True(File.Exists(Path.Combine(programFolder, "QuickImmunitySequncer2" + file)), file);
            }
            // Started from the test host, the program's folder is the host's, which has none of them:
            // each item says which file it looked for and where.
            string folder = Application.StartupPath;
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // Messages shown during the start are counted and skipped, leaving only the
                    // four help replies in click order.
                    int shown = answers.Messages.Count;
                    foreach (string item in new[] { "menuHelpContentsJ", "menuHelpContentsE", "menuHelpUsersManualJ", "menuHelpUsersManualE" })
                    {
                        Ui.Click(main, item);
                    }
                    // Each reply is a localized not-found text formatted with the wildcard pattern
                    // looked for, the folder and a CRLF, then five spaces.
                    Assert.Equal(new[]
                    {
                        string.Format(Ui.Text("ManualChmNotfound"), "QuickImmunitySequncer2_J*.chm", folder, "\r\n") + "     ",
                        string.Format(Ui.Text("ManualChmNotfound"), "QuickImmunitySequncer2_E*.chm", folder, "\r\n") + "     ",
                        string.Format(Ui.Text("ManualPdfNotfound"), "QuickImmunitySequncer2_J*.pdf", folder, "\r\n") + "     ",
                        string.Format(Ui.Text("ManualPdfNotfound"), "QuickImmunitySequncer2_E*.pdf", folder, "\r\n") + "     ",
                    }, answers.Messages.Skip(shown));
                    main.Close();
                }
            });
        }

        [Fact]
        public void SecondCopy_ShowsTheMultiInstanceNoticeInsteadOfTheMainWindow()
        {
            // A process with this process's name makes the program's own start see a second copy.
            string fake = Path.Combine(dir, Process.GetCurrentProcess().ProcessName);
            // The copy of /bin/sleep runs under this process's name for 30 seconds, outlasting the
            // check; the finally block kills it either way.
            File.Copy("/bin/sleep", fake);
            using (Process other = Process.Start(new ProcessStartInfo(fake, "30") { UseShellExecute = false }))
            {
                try
                {
                    Ui.Run(() =>
                    {
                        using (var answers = new DialogAnswerer())
                        using (var guard = new Timer { Interval = 5000 })
                        {
                            // Should the main window open after all, close it so that the test ends.
                            guard.Tick += (s, e) => Application.OpenForms.OfType<FormMain>().ToList().ForEach(f => f.Close());
                            // The timer fires after 5 s only if Main hasn't returned; closing
                            // every FormMain ends Main, so the test fails on the forms check
                            // instead of hanging.
                            guard.Start();
                            // Program.Main is non-public and static with no parameters, so it is
                            // invoked with null arguments.
                            typeof(FormMain).Assembly.GetType("Talvabex.Program")
                                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                            Assert.Equal(new[] { "FormMultiInstance" }, answers.Forms);
                            // The notice text is WarnMultiInstance1 formatted with a CRLF and the
                            // quoted program name.
                            Assert.Equal(string.Format(Ui.Text("WarnMultiInstance1"), "\r\n", "\"Quick Immunity Sequencer 2\""), answers.Messages.Single());
                        }
                        // The notice for a running WaveBank (pattern 2) formats its own text.
                        using (var notice = new FormMultiInstance(2))
                        {
                            // Pattern 2 uses WarnMultiInstance2, which takes a second quoted
                            // program name.
                            Assert.Equal(string.Format(Ui.Text("WarnMultiInstance2"), "\r\n", "\"Quick Immunity Sequencer 2\"", "\"Wave Bank Memory\""),
                                Ui.Control<Label>(notice, "labelMsg").Text);
                        }
                    });
                }
                finally
                {
                    other.Kill();
                }
            }
        }

        [Fact]
        public void Exit_WritesTheWindowStateToTheRegistry()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // The size is set directly and display B unchecked; File > Exit then closes
                    // the window, which writes the window state.
                    main.Size = new Size(1000, 760);
                    Ui.Control<CheckBox>(main, "checkDispB").Checked = false;
                    Ui.Click(main, "menuFileExit");
                    // IsDisposed shows the exit finished with no prompt holding the window open.
                    Assert.True(main.IsDisposed);
                }
            });
            // Read after the run: the size that was set, WindowState 0 (FormWindowState.Normal),
            // the stored splitter position, and the display boxes as "1" for checked A and "0" for
            // unchecked B.
            Assert.Equal(1000, Ui.RegValue("FormWidth"));
            Assert.Equal(760, Ui.RegValue("FormHeight"));
            Assert.Equal(0, Ui.RegValue("WindowState"));
            Assert.Equal(306, Ui.RegValue("Splitter1"));
            Assert.Equal("1", Ui.RegValue("DispA"));
            Assert.Equal("0", Ui.RegValue("DispB"));
        }
    }
}
