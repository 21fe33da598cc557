/*
 * Tests the main form's start-up and the jobs that need no instrument connected: opening, saving
 * and reopening bank files, the recent-files menu, exit, the About box, help and the simulation
 * warnings. Each test builds its bank files in its own temporary folder and runs its form work
 * through Ui.Run. A DialogAnswerer records the name of every dialog form and the text of every
 * message box shown, and answers them, with the file name it is given for file dialogs. Tests then
 * click controls by name and check those records, the form's bankData array, its grids and the
 * pixels of the Ua plot. The registry is cleared before every test, so each one starts from no
 * saved settings.
 */
namespace WaveBank.Tests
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

    /// <summary>WaveBank's start and the jobs that need no instrument, driven through FormMain.</summary>
    public class StartAndFileJobsTests : IDisposable
    {
        /// <summary>
        /// A new GUID in the folder name keeps test instances apart; xUnit builds a fresh instance
        /// for every test, so no two tests share files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "wavebank-tests-" + Guid.NewGuid().ToString("N"));

        public StartAndFileJobsTests()
        {
            Directory.CreateDirectory(dir);
            // Clearing here means window state, the last file path and recent files left by an
            // earlier test cannot change what this test's start sees.
            Ui.ClearRegistry();
        }

        public void Dispose()
        {
            // The delete is recursive, so every bank file and saved copy the test wrote goes with
            // the folder.
            Directory.Delete(dir, true);
        }

        // A bank file as the program writes it: a version line, then "index<TAB>value" rows.
        private string BankFile(string name, int rows, Func<int, int> value)
        {
            string path = Path.Combine(dir, name);
            // For rows 300 and value i * 20 - 3000 this writes "Ver1.00", then "0\t-3000", and so
            // on up to "299\t2980".
            File.WriteAllLines(path, new[] { "Ver1.00" }.Concat(Enumerable.Range(0, rows).Select(i => i + "\t" + value(i))));
            return path;
        }

        private static int[] PhaseU(FormMain main)
        {
            // Reads the first 1024 slots of the U phase into a plain array, so that two opens can
            // be compared with one Assert.Equal.
            return Enumerable.Range(0, 1024).Select(i => main.bankData[FormMain.U, i]).ToArray();
        }

        // Blue pixels of the Ua plot, where the waveform is drawn.
        internal static int WavePixels(FormMain main)
        {
            // The control is rendered off screen with DrawToBitmap, so the count works without the
            // window being on top; tests expect 0 before any file is opened and more than 500
            // after a sine wave is opened.
            using (var bmp = new Bitmap(main.pictureBankUa.Width, main.pictureBankUa.Height))
            {
                main.pictureBankUa.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                int n = 0;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        // Only strongly blue pixels count, with blue above 180 and red and green
                        // both below 80.
                        if (c.B > 180 && c.R < 80 && c.G < 80) n++;
                    }
                return n;
            }
        }

        private static void Open(FormMain main, DialogAnswerer answers, string path)
        {
            // The answerer hands this path to the file dialog that the open button shows, so the
            // open needs no user.
            answers.FileName = path;
            Ui.Click(main, "toolButtonOpen");
        }

        [Fact]
        public void Start_WithoutInstrument_WarnsThenIoSettingsLetSimulationGoOn()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    Assert.Equal(new[] { "FormDialog", "FormIoConfig" }, answers.Forms);
                    // The warning's text gets five trailing spaces appended before it is shown, so
                    // the expected string has them too.
                    Assert.Equal(string.Format(Ui.Text("WarnConnect"), "PCR-LE") + "     ", answers.Messages.Single());
                    Assert.True(main.Visible);
                    Assert.True(main.bSimulation);
                    // Simulation knows no wiring, so the one-phase layout stays: only the Ua tab.
                    Assert.Equal(new[] { "Ua" }, Ui.Control<TabControl>(main, "tabBank").TabPages.Cast<TabPage>().Select(t => t.Text));
                    main.Close();
                }
            });
        }

        [Fact]
        public void Start_ConnectCancelled_NetworkErrorThenTheProgramCloses()
        {
            Ui.Run(() =>
            {
                // Every question is answered with no here, which refuses the connection step at
                // start-up.
                using (var answers = new DialogAnswerer { Accept = text => false })
                {
                    FormMain main = Ui.Start();
                    Assert.Equal(string.Format(Ui.Text("WarnNetworkError"), "\r\n"), answers.Messages.Last());
                    // Refusing the connection ends with the main form disposed, not left hidden.
                    Assert.True(main.IsDisposed);
                }
            });
        }

        [Fact]
        public void Open_FillsTableLogAndPlot()
        {
            // With 1024 rows, row 256 is a quarter of the period, where sin is 1, so that row
            // holds 6000.
            string sine = BankFile("sine.txt", 1024, i => (int)Math.Round(6000 * Math.Sin(2 * Math.PI * i / 1024)));
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    Assert.Equal(0, WavePixels(main));
                    Open(main, answers, sine);

                    Assert.Equal(string.Format(Ui.Text("InfoOpenCompleted"), sine), answers.Messages.Last());
                    Assert.Equal(6000, main.bankData[FormMain.U, 256]);
                    // The index column is padded to four characters, so 256 shows as " 256"; the
                    // value column is padded the same way.
                    Assert.Equal(" 256", main.gridBankDataUa.Rows[256].Cells[0].Value);
                    Assert.Equal("6000", main.gridBankDataUa.Rows[256].Cells[1].Value);
                    // The open is logged as the first row of the activity list, and its text is
                    // built from the file path.
                    Assert.Equal(string.Format(Ui.Text("ActOpenFromFile"), sine), main.gridActList.Rows[0].Cells[1].Value);
                    Assert.True(WavePixels(main) > 500);
                    main.Close();
                }
            });
        }

        [Fact]
        public void SaveThenOpen_GivesTheSameTable()
        {
            string ramp = BankFile("ramp.txt", 300, i => i * 20 - 3000);
            string saved = Path.Combine(dir, "saved.txt");
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    Open(main, answers, ramp);
                    int[] opened = PhaseU(main);

                    answers.FileName = saved;
                    Ui.Click(main, "toolButtonSave");
                    Assert.Equal(string.Format(Ui.Text("InfoSaveCompleted"), saved), answers.Messages.Last());
                    // A save writes the same lines the file was opened from, version line
                    // included, so the two files compare equal line by line.
                    Assert.Equal(File.ReadAllLines(ramp), File.ReadAllLines(saved));

                    // Opening a different file in between makes sure the last open really reloads
                    // the table rather than leaving it as it was.
                    Open(main, answers, BankFile("other.txt", 10, i => 1));
                    Open(main, answers, saved);
                    Assert.Equal(opened, PhaseU(main));
                    // Slot 300 lies past the file's 300 rows (0 to 299), and after the reopen it
                    // holds a value below -8192.
                    Assert.True(main.bankData[FormMain.U, 300] < -8192);
                    main.Close();
                }
            });
        }

        [Fact]
        public void RecentFiles_ListTheOpenedFilesAndOpenThem()
        {
            string a = BankFile("a.txt", 20, i => 100 + i);
            string b = BankFile("b.txt", 20, i => -100 - i);
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    Open(main, answers, a);
                    Open(main, answers, b);

                    var recent = (ToolStripMenuItem)Ui.Item(main, "menuFileRecent");
                    recent.ShowDropDown();
                    // The most recently opened file is listed first with the "&0 " prefix, and the
                    // one before it gets "&1 ".
                    Assert.Equal("&0 " + b, Ui.Item(main, "menuFileRecentFile0").Text);
                    Assert.Equal("&1 " + a, Ui.Item(main, "menuFileRecentFile1").Text);
                    // With two files opened, the third recent slot exists but stays hidden.
                    Assert.False(Ui.Item(main, "menuFileRecentFile2").Visible);
                    Ui.Click(main, "menuFileRecentFile1");
                    recent.HideDropDown();

                    Assert.Equal(string.Format(Ui.Text("InfoOpenCompleted"), a), answers.Messages.Last());
                    // Row 19 of a.txt holds 100 + 19, which is 119; b.txt's row 19 would be -119.
                    Assert.Equal(119, main.bankData[FormMain.U, 19]);
                    main.Close();
                }
            });
        }

        [Fact]
        public void BadFile_GivesTheOpenErrorAndTheTableStaysUsable()
        {
            string bad = Path.Combine(dir, "bad.txt");
            // The third line's index "one" is not a number, so the open fails even though the
            // first row is valid.
            File.WriteAllLines(bad, new[] { "Ver1.00", "0\t5", "one\t6" });
            string good = BankFile("good.txt", 4, i => 7 * i);
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    Open(main, answers, bad);
                    Assert.Equal(Ui.Text("WarnFileOpen"), answers.Messages.Last());

                    Open(main, answers, good);
                    Assert.Equal(string.Format(Ui.Text("InfoOpenCompleted"), good), answers.Messages.Last());
                    // Row 3 of good.txt holds 7 * 3 = 21, padded to "  21"; row 4 lies past its
                    // four rows and shows an empty cell.
                    Assert.Equal("  21", main.gridBankDataUa.Rows[3].Cells[1].Value);
                    Assert.Equal("", main.gridBankDataUa.Rows[4].Cells[1].Value);
                    main.Close();
                }
            });
        }

        [Fact]
        public void Exit_WritesWindowStateAndRecentFilesToTheRegistry()
        {
            string a = BankFile("a.txt", 5, i => i);
            Ui.Run(() =>
            {
                // Run as Program.Main runs it, so that Exit has to end the message loop itself.
                using (var answers = new DialogAnswerer())
                using (var work = new Timer { Interval = 50 })
                using (var guard = new Timer { Interval = 5000 })
                {
                    var main = new FormMain();
                    var context = new ApplicationContext(main);
                    // Stays true unless the guard timer fires, which happens only if Exit has not
                    // ended the loop within 5000 ms.
                    bool ended = true;
                    // The timer stops itself first, so the open and the exit happen once; the open
                    // gives the registry a file path and a recent entry to write.
                    work.Tick += (s, e) => { work.Stop(); Open(main, answers, a); Ui.Item(main, "menuFileExit").PerformClick(); };
                    guard.Tick += (s, e) =>
                    {
                        // A loop that missed its end is ended by closing a stand-in main form.
                        guard.Stop();
                        ended = false;
                        var other = new Form();
                        // Swapping in another form as the context's main form and closing it ends
                        // Application.Run, so the test cannot hang.
                        context.MainForm = other;
                        other.Show();
                        other.Close();
                    };
                    // Work starts only after the form is shown, so Exit runs on a fully started
                    // window.
                    main.Shown += (s, e) => work.Start();
                    guard.Start();
                    Application.Run(context);
                    Assert.True(ended, "the program was still running after Exit");
                    Assert.True(main.IsDisposed);
                }
            });
            // The registry is read after Ui.Run returns, when the form has closed and written its
            // settings.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Ui.RegKey))
            {
                Assert.Equal("Normal", key.GetValue("FormState"));
                // The window was never resized in this test, so width and splitter are the values
                // a start with a cleared registry leaves.
                Assert.Equal("770", key.GetValue("FormWidth"));
                Assert.Equal("80", key.GetValue("SplitterH"));
                Assert.Equal(a, key.GetValue("FilePath"));
            }
            using (RegistryKey recent = Registry.CurrentUser.OpenSubKey(Ui.RegKey + @"\Recent"))
            {
                Assert.Equal("&0 " + a, recent.GetValue("0"));
            }
        }

        [Fact]
        public void About_ShowsTitleVersionAndCopyright()
        {
            // The captured texts live outside the lambda so the checks can run after the UI work
            // is over.
            string title = null, copyright = null;
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // The handler is set after start-up, so dialogs shown during start are
                    // answered as usual and only the About box reaches it.
                    answers.Other = f =>
                    {
                        title = Ui.Control<Label>(f, "labelTitleAndVer").Text;
                        copyright = Ui.Control<Label>(f, "labelCopyright").Text;
                        // Pressing OK closes the modal box, letting the click that opened it
                        // return.
                        Ui.Control<Button>(f, "buttonOK").PerformClick();
                    };
                    Ui.Click(main, "menuHelpAboutBox");
                    Assert.Equal("FormAbout", answers.Forms.Last());
                    main.Close();
                }
            });
            Assert.StartsWith("Wave Bank Memory  Ver", title);
            Assert.Equal("Copyright (C) Dorvatix", copyright);
        }

        [Fact]
        public void HelpContents_ManualsShipBesideTheProgramAndAMissingOneIsReported()
        {
            // The folder is taken from the assembly's own location, where the build puts the
            // manuals, not from the test host's start folder.
            string folder = Path.GetDirectoryName(new Uri(typeof(FormMain).Assembly.CodeBase).LocalPath);
            foreach (string lang in new[] { "J", "E" })
            {
                byte[] chm = File.ReadAllBytes(Path.Combine(folder, "WaveBankMemory_" + lang + ".chm"));
                // Each manual must begin with the four bytes expected of a compiled help file,
                // which shows a real file was copied, not an empty one.
                Assert.Equal("ITSF", System.Text.Encoding.ASCII.GetString(chm, 0, 4));
            }
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // The test host's start folder is not the program's, so the manuals are missing there.
                    foreach (string lang in new[] { "J", "E" })
                    {
                        Ui.Click(main, "menuHelpContents" + lang);
                        // The message names a wildcard file pattern and the start folder that was
                        // searched, then gets five trailing spaces.
                        Assert.Equal(string.Format(Ui.Text("ManualChmNotfound"), "WaveBankMemory_" + lang + "*.chm", Application.StartupPath, "\r\n") + "     ",
                            answers.Messages.Last());
                    }
                    main.Close();
                }
            });
        }

        [Fact]
        public void Simulation_InstrumentJobsAnswerWithTheSimulationWarning()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    foreach (string item in new[] { "toolButtonRead", "toolButtonSend", "toolButtonOutput",
                        "menuInstrumentVoltRangeHigh", "menuInstrumentAcMode", "toolButtonPcrSetting" })
                    {
                        // Counting messages before each click lets the check below demand exactly
                        // one new message per click.
                        int shown = answers.Messages.Count;
                        Ui.Click(main, item);
                        // Every listed instrument job gives this same warning while the program
                        // runs in simulation.
                        Assert.Equal(Ui.Text("warnSimulation"), answers.Messages.Skip(shown).Single());
                    }
                    main.Close();
                }
            });
        }

        [Fact]
        public void SecondCopy_ShowsTheMultiInstanceNoticeInsteadOfTheMainWindow()
        {
            // A process with this process's name makes the program's own start see a second copy.
            string name = Process.GetCurrentProcess().ProcessName;
            string fake = Path.Combine(dir, name);
            // Copying an executable under the test process's name gives the process list a second
            // entry with that name; it sleeps for 30 seconds.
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
                            guard.Start();
                            MethodInfo main = typeof(FormMain).Assembly.GetType("WaveBank.Program")
                                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                            // Program.Main is private and static, so it is found and invoked
                            // through reflection, running the real start-up check.
                            main.Invoke(null, null);
                            Assert.Equal(new[] { "FormMultiInstance" }, answers.Forms);
                            Assert.Equal(string.Format(Ui.Text("WarnMultiInstance1"), "\r\n", "\"Wave Bank Memory\""), answers.Messages.Single());
                        }
                        // The notice for a running Talvabex (pattern 2) formats its own text.
                        using (var notice = new FormMultiInstance(2))
                        {
                            // The second notice's text takes a third argument, another program's
                            // quoted name, besides the line break and this program's name.
                            Assert.Equal(string.Format(Ui.Text("WarnMultiInstance2"), "\r\n", "\"Wave Bank Memory\"", "\"Quick Immunity Sequencer 2\""),
                                Ui.Control<Label>(notice, "labelMsg").Text);
                        }
                    });
                }
                finally
                {
                    // Killed in finally, so the sleeping process ends even when an assertion
                    // fails.
                    other.Kill();
                }
            }
        }
    }
}
