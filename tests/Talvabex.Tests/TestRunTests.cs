/*
 * Runs whole tests against simulated instruments set up by Ui.Instruments, driving FormMain as a
 * user would: pick a standard, tick sequences, type conditions and press Enter, then Instrument >
 * Run. The Run helper waits for one of the three end messages and then for bBusy to clear, and
 * Results reads the grid afterwards. Checks look at what the simulated PCR, DSI or IT01 units
 * received and at their program state, and at the result rows. Each answerer declines the
 * save-results prompt so consecutive runs don't stop on it. Dispose clears VISA_SIM_CONFIG and
 * resets SimBus so no test sees another's instruments.
 */
namespace Talvabex.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Ivi.Visa.Interop;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>
    /// Talvabex's main job through FormMain with the simulated instruments: Instrument > Run sends
    /// the selected standard's test and the monitor follows it to its end, filling the result
    /// list; Stop and Abort end it early; the results are saved as the result-file options say.
    /// The conditions are entered in the controls, kept short (a few seconds a run).
    /// </summary>
    public class TestRunTests : IDisposable
    {
        /// <summary>
        /// One folder per instance holds the simulator's sim.conf and any result files a test
        /// saves; Dispose removes it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "talvabex-run-" + Guid.NewGuid().ToString("N"));

        public TestRunTests()
        {
            Directory.CreateDirectory(dir);
            Ui.ClearRegistry();
        }

        public void Dispose()
        {
            // Clearing VISA_SIM_CONFIG and calling SimBus.Reset keep one test's simulated
            // instruments from reaching the next.
            Environment.SetEnvironmentVariable("VISA_SIM_CONFIG", null);
            SimBus.Reset();
            Directory.Delete(dir, true);
        }

        /// <summary>The simulated PCR with the wiring and the other units given; the registry names them.</summary>
        private SimPcr Instruments(string wiring, string units, params string[] registry)
        {
            // Returns the simulated PCR so tests can read what it received and its program state;
            // each registry argument pair is a value name followed by its value.
            return Ui.Instruments(Path.Combine(dir, "sim.conf"), wiring, units, registry);
        }

        /// <summary>Types the value into a condition box and presses Enter, as the user does.</summary>
        private static void Enter(FormMain main, string combo, string value)
        {
            ComboBox c = Ui.Control<ComboBox>(main, combo);
            // OnKeyDown is protected, so reflection delivers a Return key press to the box's
            // handlers; DoEvents lets what they queue run before the next entry.
            c.Focus();
            c.Text = value;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new KeyEventArgs(Keys.Return) });
            Application.DoEvents();
        }

        /// <summary>Enters the box/value pairs on each of the first sequence tabs ("a|b": a on tab 1, b on tab 2).</summary>
        private static void EnterOnTabs(FormMain main, int tabs, params string[] pairs)
        {
            TabControl tabSeq = Ui.Control<TabControl>(main, "tabSeq");
            // Tabs are filled from last to first so tab 1 ends up selected. Tab t takes element
            // min(t, count-1): "70|40" gives 70 to tab 1 and 40 to tab 2, while a plain "1.5" goes
            // to every tab.
            for (int tab = tabs - 1; tab >= 0; tab--)
            {
                tabSeq.SelectedIndex = tab;
                Application.DoEvents();
                // Pairs are read two at a time; a trailing name with no value is ignored.
                for (int i = 0; i + 1 < pairs.Length; i += 2)
                {
                    string[] values = pairs[i + 1].Split('|');
                    Enter(main, pairs[i], values[Math.Min(tab, values.Length - 1)]);
                }
            }
        }

        private static void Until(Func<bool> done, int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Polls every 20 ms while pumping messages and returns silently when time runs out, so
            // callers check the outcome themselves.
            while (!done() && watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Selects the standard and ticks its sequences 1..n only.</summary>
        private static void Select(FormMain main, string std, int sequences)
        {
            Ui.Control<RadioButton>(main, "LargeBtn" + std).PerformClick();
            Application.DoEvents();
            // Unchecking all first means only sequences 1..n run, whatever is ticked beforehand.
            Ui.Control<Button>(main, "buttonUnCheckAll").PerformClick();
            for (int s = 1; s <= sequences; s++)
            {
                Ui.Control<CheckBox>(main, "checkSeq" + s).Checked = true;
            }
            Application.DoEvents();
        }

        /// <summary>Instrument > Run; returns the message the test ends with (or null after the time given).</summary>
        private static string Run(FormMain main, DialogAnswerer answers, int ms)
        {
            // Only messages after this point count, so an end message from an earlier run in the
            // same window isn't taken for this one.
            int shown = answers.Messages.Count;
            string[] ends = { Ui.Text("infoTestEnd"), Ui.Text("infoTestStop"), Ui.Text("infoTestAbort") };
            // Matched with StartsWith, so an end message may carry more text after its localized
            // opening.
            Func<string> end = () => answers.Messages.Skip(shown).FirstOrDefault(m => ends.Any(m.StartsWith));
            Ui.Click(main, "menuInstrumentRun");
            Until(() => end() != null, ms);
            // After the end message, waits up to 2 s more for bBusy to clear, so the next action
            // doesn't find the program still busy.
            Until(() => !main.bBusy, 2000);
            // null when no end message came within ms.
            return end();
        }

        /// <summary>The filled rows of the result list, each as its cells' texts.</summary>
        private static List<string[]> Results(FormMain main)
        {
            DataGridView g = main.gridResult;
            // Rows with an empty first cell are skipped; concatenating with "" turns a null cell
            // into an empty string.
            return Enumerable.Range(0, g.RowCount).Where(r => g[0, r].Value != null)
                .Select(r => Enumerable.Range(0, g.ColumnCount).Select(c => "" + g[c, r].Value).ToArray()).ToList();
        }

        [Theory]
        [InlineData("3P4W", "411 413 414 427 428 434")]
        [InlineData("1P2W", "417 429")]
        public void EachStandard_RunsItsProgramToTheEndAndShowsTheResults(string wiring, string standards)
        {
            // Per standard: the output mode it needs, the boxes that keep it short (an interval of
            // 1.5 s, seen by the 650 ms monitor), and the item its result row names.
            var setup = new Dictionary<string, string[]>
            {
                { "411", new[] { null, "VoltDips", "combo411DipsInterval1", "1.5", "combo411Repeat", "1" } },
                { "413", new[] { null, "HarmFlatCurve", "combo413FlatDuration", "1.5", "combo413FlatInterval", "1.5", "combo413Repeat", "1" } },
                { "414", new[] { null, "VoltFluctInterval", "radio414Interval1", "click", "combo414Interval1", "1.5", "combo414Interval2", "1.5", "combo414Repeat", "1" } },
                { "417", new[] { "menuInstrumentAcDcMode", "Rectifier1P", "combo417Duration1P", "1.5", "combo417Interval1P", "1.5", "combo417Repeat", "1" } },
                { "427", new[] { null, "Unbalance", "combo427Duration1", "1.5", "combo427Interval1", "1.5", "combo427Repeat", "1" } },
                { "428", new[] { null, "VariationFreq", "combo428f12", "1.5", "combo428df2", "1.5", "combo428f22", "1.5", "combo428Repeat", "1" } },
                { "429", new[] { "menuInstrumentDcMode", "DcVoltDips", "combo429dipsInterval", "1.5", "combo429Repeat", "1" } },
                { "434", new[] { null, "VoltDips16A", "combo434DipsInterval", "1.5", "combo434Repeat", "1" } },
            };
            // An empty unit list means only the PCR is simulated.
            SimPcr pcr = Instruments(wiring, "");
            var failures = new List<string>();
            Ui.Run(() =>
            {
                // Accept says no to the save-results prompt and yes to every other question, so
                // consecutive runs don't stop to save.
                using (var answers = new DialogAnswerer { Accept = text => text != Ui.Text("quesSaveResultFile") })
                {
                    FormMain main = Ui.Start();
                    // A connected start outside simulation shows the program found the simulated
                    // PCR.
                    Assert.True(main.bConnect && !main.bSimulation);
                    foreach (string std in standards.Split(' '))
                    {
                        string[] s = setup[std];
                        // Element 0 is the menu item that sets the output mode the standard needs,
                        // null for none; element 1 is the text key the result row's item must
                        // begin with.
                        if (s[0] != null)
                        {
                            Ui.Click(main, s[0]);
                        }
                        Select(main, std, 1);
                        // From element 2 come box/value pairs; "click" marks a radio button to
                        // click instead of a box to type into.
                        for (int i = 2; i < s.Length; i += 2)
                        {
                            if (s[i + 1] == "click")
                            {
                                Ui.Control<RadioButton>(main, s[i]).PerformClick();
                                continue;
                            }
                            Enter(main, s[i], s[i + 1]);
                        }
                        // comboRepeatAll at 1 runs the set once, so the PCR's loop must read 1 at
                        // the end.
                        Enter(main, "comboRepeatAll", "1");
                        // Counts taken before the run limit the checks to this standard's commands
                        // and messages.
                        int sent = pcr.Received.Count, shown = answers.Messages.Count;

                        string end = Run(main, answers, 30000);

                        List<string> received = pcr.Received.Skip(sent).ToList();
                        List<string[]> rows = Results(main);
                        // The program sent: its range once, as edited, then run; the interval step is there.
                        if (end == null || !end.StartsWith(Ui.Text("infoTestEnd"))) failures.Add(std + " ended with " + end + ": " + string.Join(" | ", answers.Messages.Skip(shown)));
                        if (!received.Contains("PROG:LOOP 1") || !received.Contains("PROG:STAT RUN")) failures.Add(std + " program not run");
                        // The 1.5 s value typed in must appear as a program step time, to within
                        // 0.001 s.
                        if (!pcr.Steps.Values.Any(p => Math.Abs(p.Time - 1.5) < 0.001)) failures.Add(std + " has no 1.5 s step");
                        // At the end the program has stopped after one loop with its step at the
                        // last step.
                        if (pcr.Running || pcr.Loop != 1 || pcr.Step != pcr.StepEnd) failures.Add(std + " program did not run to its last step");
                        // One row for sequence 1 of the test's item.
                        if (rows.Count < 1 || rows[0][0] != "1" || rows[0][2] != "1" || !rows[0][3].StartsWith(Ui.Text(setup[std][1])))
                        {
                            // The failure text lists every row, its cells joined by commas.
                            failures.Add(std + " rows: " + string.Join(" / ", rows.Select(r => string.Join(",", r))));
                        }
                    }
                    main.Close();
                }
            });
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }

        [Fact]
        public void Dsi_RunsEachTickedSequenceAsADipEntryAndFillsARowForEach()
        {
            // The DSI is placed at ASRL1::INSTR; the registry pairs turn its use on and give the
            // program that address.
            SimPcr pcr = Instruments("1P2W", "ASRL1::INSTR DSI\n", "DsiUse", "1", "DsiVisaAdrs", "ASRL1::INSTR");
            // SimBus.Find returns the simulated DSI, cast so its received lines can be read.
            var dsi = (SimDsi)SimBus.Find("ASRL1::INSTR");
            string end = null;
            List<string[]> rows = null;
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Accept = text => text != Ui.Text("quesSaveResultFile") })
                {
                    FormMain main = Ui.Start();
                    Assert.True(main.bDsiUsed);
                    Select(main, "411", 2);
                    // Sequence 1 dips to 70 %, sequence 2 to 40 % (levels the DSI has), each once, after its shortest interval.
                    EnterOnTabs(main, 2, "combo411DipsLevel1", "70|40", "combo411DipsInterval1", "10", "combo411Repeat", "1");
                    Enter(main, "comboRepeatAll", "1");
                    // The 30 s limit covers two sequences with a 10 s interval each.
                    end = Run(main, answers, 30000);
                    rows = Results(main);
                    main.Close();
                }
            });
            // The run must end normally, not by Stop or Abort.
            Assert.StartsWith(Ui.Text("infoTestEnd"), end);
            // The DSI was given both sequences and started for each in turn; the PCR ran no program.
            Assert.Contains("DINT 1,0,70,0.5,0,0,0,10,1", dsi.Received);
            Assert.Contains("DINT 2,0,40,0.5,0,0,0,10,1", dsi.Received);
            Assert.True(dsi.Received.IndexOf("ISTART 1") < dsi.Received.IndexOf("ISTART 2"));
            Assert.DoesNotContain("PROG:STAT RUN", pcr.Received);
            // Columns 2 and 5 hold the sequence number and the level: "1:70.0" and "2:40.0",
            // levels with one decimal.
            Assert.Equal(new[] { "1:70.0", "2:40.0" }, rows.Select(r => r[2] + ":" + r[5]));
        }

        [Fact]
        public void RepeatAll_FillsARowForEachSequenceInEachLoop()
        {
            // The returned PCR isn't needed; only the result rows are checked.
            Instruments("1P2W", "");
            var ends = new List<string>();
            var rows = new List<string>();
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Accept = text => text != Ui.Text("quesSaveResultFile") })
                {
                    FormMain main = Ui.Start();
                    // Both tabs get a 1.5 s interval and a repeat of 1, so each sequence is short.
                    EnterOnTabs(main, 2, "combo411DipsInterval1", "1.5", "combo411Repeat", "1");
                    // A repeat-all of 2 runs the selected sequences twice.
                    Enter(main, "comboRepeatAll", "2");
                    // One sequence, then two: loop and sequence number of each row.
                    for (int sequences = 1; sequences <= 2; sequences++)
                    {
                        // Results are read after each run while the window stays open.
                        Select(main, "411", sequences);
                        ends.Add(Run(main, answers, 30000));
                        rows.Add(string.Join(" ", Results(main).Select(r => r[1] + ":" + r[2])));
                    }
                    main.Close();
                }
            });
            Assert.All(ends, end => Assert.StartsWith(Ui.Text("infoTestEnd"), end));
            // Each row is loop:sequence. One sequence over two loops gives "1:1 2:1"; two
            // sequences give four rows, loop by loop, "1:1 1:2 2:1 2:2".
            Assert.Equal(new[] { "1:1 2:1", "1:1 1:2 2:1 2:2" }, rows);
        }

        [Fact]
        public void It01_1P3W_BothUnitsGetTheDipEntries()
        {
            // Two IT01 units on separate GPIB addresses, named by It01VisaAdrs and It01VisaAdrs_V,
            // with DsiChk at 0.
            Instruments("1P3W", "GPIB0::11::INSTR IT01\nGPIB0::12::INSTR IT01\n", "It01Use", "1", "DsiChk", "0",
                "It01VisaAdrs", "GPIB0::11::INSTR", "It01VisaAdrs_V", "GPIB0::12::INSTR");
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Accept = text => text != Ui.Text("quesSaveResultFile") })
                {
                    FormMain main = Ui.Start();
                    Assert.True(main.bIt01Used);
                    Select(main, "411", 1);
                    Enter(main, "comboRepeatAll", "1");
                    // The run is sent and started, then aborted.
                    Run(main, answers, 3000);
                    // The short Run returns whether or not the test ended, its result unused;
                    // Abort then stops the program before the window closes.
                    Ui.Click(main, "menuInstrumentAbort");
                    main.Close();
                }
            });
            var u = (SimIt01)SimBus.Find("GPIB0::11::INSTR");
            var v = (SimIt01)SimBus.Find("GPIB0::12::INSTR");
            // The first unit holds three dip entries, and the second the same entries in the same
            // order.
            Assert.Equal(3, u.Entries.Count);
            Assert.Equal(u.Entries.Values.Select(e => string.Join(",", e)), v.Entries.Values.Select(e => string.Join(",", e)));
        }

        [Fact]
        public void StopAndAbort_EndTheRunningProgram_AbortTurnsTheOutputOff()
        {
            SimPcr pcr = Instruments("1P2W", "");
            var ends = new List<string>();
            var running = new List<bool>();
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Accept = text => text != Ui.Text("quesSaveResultFile") })
                {
                    FormMain main = Ui.Start();
                    Select(main, "411", 1);
                    // A 30 s interval keeps the program running long enough to press Stop or Abort
                    // partway through.
                    Enter(main, "combo411DipsInterval1", "30");
                    foreach (string item in new[] { "menuInstrumentStop", "menuInstrumentAbort" })
                    {
                        int shown = answers.Messages.Count;
                        Ui.Click(main, "menuInstrumentRun");
                        // Waits until the PCR runs and exec has moved past step 0, so the command
                        // reaches a running program.
                        Until(() => pcr.Running && main.exec.Step > 0, 10000);
                        running.Add(pcr.Running);
                        Ui.Click(main, item);
                        string[] texts = { Ui.Text("infoTestStop"), Ui.Text("infoTestAbort") };
                        // Exact texts are expected here, not prefixes.
                        Until(() => answers.Messages.Skip(shown).Any(texts.Contains), 5000);
                        ends.Add(answers.Messages.Skip(shown).FirstOrDefault(texts.Contains));
                        running.Add(pcr.Running);
                        running.Add(pcr.Output);
                    }
                    main.Close();
                }
            });
            // Stop: the program stops, the output is left on; Abort: stopped and output off.
            Assert.Equal(new[] { Ui.Text("infoTestStop"), Ui.Text("infoTestAbort") }, ends);
            // Three values per item, running before, running after and output after: Stop gives
            // true, false, true and Abort gives true, false, false.
            Assert.Equal(new[] { true, false, true, true, false, false }, running);
            Assert.Contains("WAVE:GEN:SIN 0", pcr.Received);
        }

        [Fact]
        public void SaveTestResult_TheFileReadsBackAsTheResultListWithEachSeparator()
        {
            Instruments("1P2W", "");
            // Index i is stored as the separator option; even i saves as UTF-8 .txt and odd i as
            // code page 932 .csv.
            string[] separators = { ",", ";", "\t", ", ", "; " };
            var grid = new List<string[]>();
            var offers = new List<string>();
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Accept = text => text != Ui.Text("quesSaveResultFile") })
                {
                    FormMain main = Ui.Start();
                    Select(main, "411", 2);
                    EnterOnTabs(main, 2, "combo411DipsInterval1", "1.5", "combo411Repeat", "1");
                    Enter(main, "comboRepeatAll", "1");
                    Run(main, answers, 20000);
                    // The next Run offers to save them first: Yes saves, then the run goes on.
                    // Mono's save dialog: the name typed without extension, then Save.
                    answers.File = Path.Combine(dir, "offered");
                    // Accept now says yes to everything, the save offer included.
                    answers.Accept = text => true;
                    int before = answers.Messages.Count;
                    Run(main, answers, 20000);
                    offers.AddRange(answers.Messages.Skip(before));
                    // Back to refusing the save offer for the Save As loop.
                    answers.Accept = text => text != Ui.Text("quesSaveResultFile");
                    DataGridView g = main.gridResult;
                    // The header row comes first, with empty headings left out.
                    grid.Add(Enumerable.Range(0, g.ColumnCount).Select(c => g.Columns[c].HeaderText).Where(h => h.Length > 0).ToArray());
                    // Each row is cut to the header count and its empty cells dropped, to match
                    // the fields written to the file.
                    grid.AddRange(Results(main).Select(r => r.Take(grid[0].Length).Where(v => v.Length > 0).ToArray()));

                    for (int sep = 0; sep < separators.Length; sep++)
                    {
                        // The options are written to the registry directly before each Save As
                        // instead of through the options dialog.
                        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Ui.RegKey))
                        {
                            key.SetValue("ResultOptionSeprator", sep.ToString());
                            key.SetValue("ResultOptionCharCode", (sep % 2).ToString());
                            key.SetValue("ResultOptionExtension", (sep % 2).ToString());
                        }
                        answers.File = Path.Combine(dir, "result" + sep);
                        Ui.Click(main, "menuFileSaveAsTestResult");
                    }
                    main.Close();
                }
            });
            // Header plus two result rows, one per sequence.
            Assert.True(grid.Count == 3, "two result rows");
            for (int sep = 0; sep < separators.Length; sep++)
            {
                string file = Path.Combine(dir, "result" + sep + (sep % 2 == 0 ? ".txt" : ".csv"));
                string[] lines = File.ReadAllLines(file, sep % 2 == 0 ? Encoding.UTF8 : Encoding.GetEncoding(932));
                // The file opens with the standard's title line, then one line per grid row;
                // splitting on the exact separator with StringSplitOptions.None keeps empty
                // fields.
                Assert.Equal("IEC61000-4-11", lines[0]);
                Assert.Equal(grid, lines.Skip(1).Select(l => l.Split(new[] { separators[sep] }, StringSplitOptions.None)).ToList());
            }
            // The second Run asked to save the earlier results, and the offered file was saved
            // with .txt, before any extension option was stored.
            Assert.Contains(Ui.Text("quesSaveResultFile"), offers);
            Assert.True(File.Exists(Path.Combine(dir, "offered.txt")));
        }
    }
}
