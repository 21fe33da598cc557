/*
 * Tests that drive Talvabex's FormMain on the UI thread through Ui.Run, with a DialogAnswerer
 * answering in place of the user. Its File gives the path that file dialogs return, Accept answers
 * each question by its text, and Messages keeps every text shown. Each test starts with its own
 * temporary folder and an emptied registry. Tests that start the form twice carry state between
 * runs only through the saved files and the Recent registry key.
 */
namespace Talvabex.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>
    /// Talvabex's test-condition files, driven through FormMain's File menu: Save/Open, the recent
    /// list, New and the save question, the title, unreadable files and the range check on open.
    /// </summary>
    public class ConditionFileJobsTests : IDisposable
    {
        /// <summary>
        /// The window title is this prefix plus the file name, or the localized "Untitled"; an
        /// unsaved change adds " *".
        /// </summary>
        private const string Program = "Quick Immunity Sequencer 2 - ";
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder, and saved
        /// files never collide between tests.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "talvabex-cond-" + Guid.NewGuid().ToString("N"));

        public ConditionFileJobsTests()
        {
            Directory.CreateDirectory(dir);
            // Clearing the registry empties the recent list and the stored options, so nothing
            // from an earlier run changes the start. The recent-files test expects only entry 0 to
            // be visible at first.
            Ui.ClearRegistry();
        }

        public void Dispose()
        {
            // The recursive delete also removes every condition file the test saved.
            Directory.Delete(dir, true);
        }

        private string PathOf(string name)
        {
            return Path.Combine(dir, name);
        }

        // One condition of sequence 7 of each standard. The page shows sequence 1, so the value
        // stays as set here until the file layer changes it.
        private static ref double Edited(structTTestCond c, string std)
        {
            switch (std)
            {
                case "411": return ref c.VoltDips[6].dLevel;
                case "413": return ref c.OddNon3xHarm[6].dLevel[2];
                case "414": return ref c.VoltFluct[6].dDelta2;
                case "417": return ref c.Ripple[6].dLevel;
                case "427": return ref c.Unbalance[6].dUb;
                case "428": return ref c.FreqVari[6].dFreq2;
                case "429": return ref c.DcVoltDips[6].dLevel;
                default: return ref c.VoltDips16A[6].dLevel;
            }
        }

        private static void Select(FormMain main, string std)
        {
            Ui.Control<RadioButton>(main, "LargeBtn" + std).PerformClick();
            // DoEvents runs the work queued by the click, so the page for the new standard is in
            // place before the caller reads or edits values.
            Application.DoEvents();
        }

        [Theory]
        [InlineData("3P", new[] { "411", "413", "414", "427", "428", "434" })]
        [InlineData("1P2W", new[] { "417", "429" })]
        public void SaveAsThenOpen_GivesBackTheConditionsAndTheStandard(string wiring, string[] standards)
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Wiring = wiring })
                {
                    FormMain main = Ui.Start();
                    // Another standard selected before Open is a change: not saved (No).
                    answers.Accept = text => false;
                    foreach (string std in standards)
                    {
                        Select(main, std);
                        // The factory value is read after Select and before the edit, so it is
                        // what New must restore.
                        double factory = Edited(main.TTestCond, std);
                        // Adding 3 makes the saved value differ from the factory one, so the check
                        // after Open proves the value came from the file.
                        Edited(main.TTestCond, std) = factory + 3;
                        answers.File = PathOf(std + ".xml");
                        Ui.Click(main, "menuFileSaveAsTestCondition");
                        Assert.Equal(Program + std + ".xml", main.Text);

                        Ui.Click(main, "menuFileNew");
                        Assert.Equal(factory, Edited(main.TTestCond, std));
                        Assert.Equal(Program + Ui.Text("Untitled"), main.Text);
                        // This picks another standard from the same group: 417 gives 429, 429
                        // gives 417, 411 gives 434, and any other gives 411. For example, std
                        // "414" selects 411, so Open must switch the selection back to 414 from
                        // the file.
                        Select(main, std == "417" || std == "429" ? (std == "417" ? "429" : "417") : (std == "411" ? "434" : "411"));

                        Ui.Click(main, "menuFileOpen");
                        Assert.True(Ui.Control<RadioButton>(main, "LargeBtn" + std).Checked, std);
                        Assert.Equal(factory + 3, Edited(main.TTestCond, std));
                        Assert.Equal(Program + std + ".xml", main.Text);
                    }
                    main.Close();
                }
            });
        }

        [Fact]
        public void RecentFiles_NewestFirstInMenuAndRegistry_EntryOpensItsFile_StartOpensTheLast()
        {
            string a = PathOf("a.xml"), b = PathOf("b.xml");
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // At start, entry 0 is the only visible one and numbered entries are hidden;
                    // after saves, entry 0 hides and the files take its place (see below).
                    Assert.False(Ui.Item(main, "menuFileRecentHistory1").Available);
                    Assert.True(Ui.Item(main, "menuFileRecentHistory0").Available);

                    Select(main, "414");
                    Edited(main.TTestCond, "414") = 12;
                    answers.File = a;
                    Ui.Click(main, "menuFileSaveAsTestCondition");
                    // New clears the 414 edit, so b is saved with 411 selected and factory values,
                    // unlike a.
                    Ui.Click(main, "menuFileNew");
                    Select(main, "411");
                    answers.File = b;
                    Ui.Click(main, "menuFileSaveAsTestCondition");

                    // The newest file takes position 1. The menu labels count from &1 and carry
                    // the full path.
                    Assert.Equal("&1 " + b, Ui.Item(main, "menuFileRecentHistory1").Text);
                    Assert.Equal("&2 " + a, Ui.Item(main, "menuFileRecentHistory2").Text);
                    Assert.False(Ui.Item(main, "menuFileRecentHistory3").Available);
                    Assert.False(Ui.Item(main, "menuFileRecentHistory0").Available);

                    // Opening a from entry 2 moves it to position 1.
                    Ui.Click(main, "menuFileRecentHistory2");
                    Assert.True(main.LargeBtn414.Checked);
                    Assert.Equal(12.0, Edited(main.TTestCond, "414"));
                    Assert.Equal(Program + "a.xml", main.Text);
                    Assert.Equal("&1 " + a, Ui.Item(main, "menuFileRecentHistory1").Text);
                    main.Close();
                }
            });
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Ui.RegKey + @"\Recent"))
            {
                // The registry names count from 0, newest first: after a was reopened, "0" holds a
                // and "1" holds b.
                Assert.Equal(a, key.GetValue("0"));
                Assert.Equal(b, key.GetValue("1"));
            }
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    // A second start opens the file under "0", so the title, the standard and the
                    // edited value all come from a.
                    FormMain main = Ui.Start();
                    Assert.Equal(Program + "a.xml", main.Text);
                    Assert.True(main.LargeBtn414.Checked);
                    Assert.Equal(12.0, Edited(main.TTestCond, "414"));
                    main.Close();
                }
            });
        }

        [Fact]
        public void NewAfterAnEdit_FollowsTheSaveOption_AsksSavesOrNot_ThenResets()
        {
            string file = PathOf("kept.xml");
            // The localized save question, kept so the test can count how often it appears in
            // Messages.
            string ask = Ui.Text("quesTestCondSave");
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    answers.Accept = text => false;
                    ComboBox level = Ui.Control<ComboBox>(main, "combo411DipsLevel1");
                    // Enter commits the combo text into VoltDips[0].dLevel, sequence 1, which is
                    // the one on the page. That marks the conditions as changed.
                    Action edit = () => { level.Text = "40"; Ui.PressEnter(level); };

                    // Unchanged: New asks nothing.
                    Ui.Click(main, "menuFileNew");
                    Assert.DoesNotContain(ask, answers.Messages);

                    // Ask (the first run's option), answered No: reset without saving.
                    edit();
                    Assert.Equal(40.0, main.TTestCond.VoltDips[0].dLevel);
                    Ui.Click(main, "menuFileNew");
                    Assert.Equal(ask, answers.Messages.Last());
                    // 70 is the factory level that New restores; the combo shows it as "70.0".
                    Assert.Equal(70.0, main.TTestCond.VoltDips[0].dLevel);
                    Assert.Equal("70.0", level.Text);
                    Assert.False(main.isChanged);

                    // Answered Yes, then the save dialog cancelled: the edit stays.
                    edit();
                    answers.Accept = text => true;
                    Ui.Click(main, "menuFileNew");
                    Assert.Equal(40.0, main.TTestCond.VoltDips[0].dLevel);
                    // Answering No here clears the pending edit, so the next case starts
                    // unchanged.
                    answers.Accept = text => false;
                    Ui.Click(main, "menuFileNew");

                    // Never save: no question.
                    main.dispOption.nCondFileShowMsg = FormMain.notSave;
                    // Messages accumulates over the whole run, so later checks compare against
                    // this count rather than zero.
                    int asked = answers.Messages.Count(m => m == ask);
                    edit();
                    Ui.Click(main, "menuFileNew");
                    Assert.Equal(asked, answers.Messages.Count(m => m == ask));
                    Assert.Equal(70.0, main.TTestCond.VoltDips[0].dLevel);

                    // Always save: the current file takes the edit without a question.
                    answers.File = file;
                    // Save As gives the form a current file, so the overWrite case has somewhere
                    // to write without a dialog.
                    Ui.Click(main, "menuFileSaveAsTestCondition");
                    main.dispOption.nCondFileShowMsg = FormMain.overWrite;
                    edit();
                    Ui.Click(main, "menuFileNew");
                    Assert.Equal(asked, answers.Messages.Count(m => m == ask));
                    Assert.Equal(70.0, main.TTestCond.VoltDips[0].dLevel);
                    main.Close();
                }
            });
            structTTestCond saved = new structTTestCond();
            // Read fills an initialized structure. Its return of 0 and the level of 40 show that
            // New under overWrite wrote the edit into kept.xml.
            XmlTTestCond.InitTestCond(ref saved);
            int kind = -1;
            Assert.Equal(0, new XmlTTestCond().Read(file, ref saved, ref kind));
            Assert.Equal(40.0, saved.VoltDips[0].dLevel);
        }

        [Fact]
        public void Title_NamesTheFileAndMarksAChange()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    Assert.Equal(Program + Ui.Text("Untitled"), main.Text);
                    CheckBox seq3 = Ui.Control<CheckBox>(main, "checkSeq3");
                    Ui.ClickOn(seq3);
                    // Ticking sequence 3 counts as a change.
                    Assert.Equal(Program + Ui.Text("Untitled") + " *", main.Text);

                    answers.File = PathOf("t.xml");
                    // Save on an untitled form still goes through the file dialog, here answered
                    // with t.xml.
                    Ui.Click(main, "menuFileSaveTestCondition");
                    Assert.Equal(Program + "t.xml", main.Text);
                    Ui.ClickOn(seq3);
                    Assert.Equal(Program + "t.xml *", main.Text);
                    // With notSave set, Close does not stop on the unsaved change.
                    main.dispOption.nCondFileShowMsg = FormMain.notSave;
                    main.Close();
                }
            });
        }

        [Fact]
        public void UnreadableFile_GivesTheReadErrorAndLeavesTheConditions()
        {
            string bad = PathOf("bad.xml");
            File.WriteAllText(bad, "not a condition file");
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // No to the save question, so Open goes straight to the file without saving
                    // the edit.
                    answers.Accept = text => false;
                    ComboBox level = Ui.Control<ComboBox>(main, "combo411DipsLevel1");
                    level.Text = "40";
                    Ui.PressEnter(level);

                    answers.File = bad;
                    Ui.Click(main, "menuFileOpen");
                    Assert.Equal(Ui.Text("warnFileReadErr"), answers.Messages.Last());
                    Assert.Equal(40.0, main.TTestCond.VoltDips[0].dLevel);
                    // The failed read leaves the edit, the "Untitled" name and the change mark.
                    Assert.Equal(Program + Ui.Text("Untitled") + " *", main.Text);
                    main.dispOption.nCondFileShowMsg = FormMain.notSave;
                    main.Close();
                }
            });

            // The last file gone before the next start: the same message, then new conditions.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Ui.RegKey + @"\Recent"))
            {
                // Entry "0" names a file that does not exist, so the next start tries to open it
                // and shows the read error.
                key.SetValue("0", PathOf("gone.xml"));
            }
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    Assert.Contains(Ui.Text("warnFileReadErr"), answers.Messages);
                    // After that failure the form starts with fresh, unchanged conditions.
                    Assert.Equal(Program + Ui.Text("Untitled"), main.Text);
                    main.Close();
                }
            });
        }

        [Fact]
        public void OpenBeyondTheLowRange_AsksToChangeToTheHighRange()
        {
            string high = PathOf("high.xml");
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // A level of 200 on sequence 7 is beyond the low range, and it is saved into
                    // high.xml.
                    main.TTestCond.VoltDips[6].dUT = 200;
                    answers.File = high;
                    Ui.Click(main, "menuFileSaveAsTestCondition");

                    foreach (bool yes in new[] { false, true })
                    {
                        // Each pass starts in the low range, so opening the file raises the range
                        // question again.
                        Ui.Click(main, "menuInstrumentVoltRangeLow");
                        Assert.Equal(FormMain.RANGE.LOW, main.gVoltageRange);
                        Ui.Click(main, "menuFileNew");
                        // Every other question gets Yes; the range question gets the pass's
                        // answer. With yes false, No keeps LOW; with yes true, the range becomes
                        // HIGH.
                        answers.Accept = text => text != Ui.Text("quesChangeToHighRange") || yes;
                        Ui.Click(main, "menuFileOpen");
                        Assert.Equal(Ui.Text("quesChangeToHighRange"), answers.Messages.Last());
                        Assert.Equal(yes ? FormMain.RANGE.HIGH : FormMain.RANGE.LOW, main.gVoltageRange);
                        // Opened either way.
                        Assert.Equal(200.0, main.TTestCond.VoltDips[6].dUT);
                    }
                    main.Close();
                }
            });
        }
    }
}
