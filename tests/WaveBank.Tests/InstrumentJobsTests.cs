/*
 * Tests drive WaveBank's main form on the shared UI thread through Ui.Run, with a DialogAnswerer
 * answering each modal form a step opens, then check what the form shows and what the simulated
 * instrument at Address received or now holds. Each test starts with its own temp folder, an
 * emptied program registry key and a SimBus.Reset; Dispose undoes the folder and the config
 * variable. Pcr must run before Ui.Start when a test wants to skip the first-run dialogs, because
 * it saves Address as the program's VISA address. Instruments points VISA_SIM_CONFIG at a file
 * listing the simulated instruments; without it the default set is used.
 */
namespace WaveBank.Tests
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Ivi.Visa.Interop;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>WaveBank's instrument jobs, driven through FormMain, with the simulated PCR.</summary>
    public class InstrumentJobsTests : IDisposable
    {
        /// <summary>
        /// The same resource string is saved in the registry by Pcr and looked up in SimBus, so the
        /// program and the test talk about one simulated instrument.
        /// </summary>
        private const string Address = "TCPIP0::localhost::inst0::INSTR";
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each test instance has a folder
        /// of its own.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "wavebank-pcr-" + Guid.NewGuid().ToString("N"));

        public InstrumentJobsTests()
        {
            Directory.CreateDirectory(dir);
            // With the key gone, Ui.Start behaves as a first run unless Pcr saves an address
            // afterwards.
            Ui.ClearRegistry();
            SimBus.Reset();
        }

        public void Dispose()
        {
            // Unset before the folder is deleted, so a later test without Instruments does not
            // read a config file that no longer exists.
            Environment.SetEnvironmentVariable("VISA_SIM_CONFIG", null);
            Directory.Delete(dir, true);
        }

        /// <summary>Lists the simulated instruments (default: the README's one PCR, 1P2W).</summary>
        private void Instruments(params string[] lines)
        {
            string conf = Path.Combine(dir, "visa-sim.conf");
            // Each argument becomes one line of the config file, in order.
            File.WriteAllLines(conf, lines);
            Environment.SetEnvironmentVariable("VISA_SIM_CONFIG", conf);
        }

        /// <summary>The PCR at Address, with that address saved as the program's VISA address.</summary>
        private static SimPcr Pcr()
        {
            // CreateSubKey opens or creates the key, so this works right after ClearRegistry
            // deleted it.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Ui.RegKey))
            {
                key.SetValue("PcrVisaAdrs", Address);
            }
            return (SimPcr)SimBus.Find(Address);
        }

        /// <summary>Opens a menu as the user would (its Opening handler runs), reads an item's tick, closes it.</summary>
        private static bool Ticked(FormMain main, string menuName, string itemName)
        {
            var menu = (ToolStripMenuItem)Ui.Item(main, menuName);
            menu.ShowDropDown();
            // DoEvents lets the queued messages from showing the menu run before Checked is read.
            Application.DoEvents();
            bool ticked = ((ToolStripMenuItem)Ui.Item(main, itemName)).Checked;
            menu.HideDropDown();
            // The menu is closed and its messages run so that no drop-down stays open for the next
            // click.
            Application.DoEvents();
            return ticked;
        }

        [Fact]
        public void Start_FirstRun_IoDialogListsTheSimulatedInstrumentsAndConnects()
        {
            // The instrument at Address is listed first with wiring 1P3W, then a serial one; the
            // combo items are expected in this order.
            Instruments(Address + " PCR wiring=1P3W", "ASRL3::INSTR PCR");
            object[] listed = null;
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    // Replaces the default answer, which ticks Simulation: here the list is
                    // recorded and OK is pressed with Simulation left as it is.
                    answers.IoConfig = io =>
                    {
                        listed = Ui.Control<ComboBox>(io, "comboResourcePCR").Items.Cast<object>().ToArray();
                        Ui.Control<Button>(io, "buttonOK").PerformClick();
                    };
                    FormMain main = Ui.Start();
                    // A first run shows a FormDialog and then the IO configuration form, in that
                    // order.
                    Assert.Equal(new[] { "FormDialog", "FormIoConfig" }, answers.Forms);
                    Assert.True(main.bConnect);
                    Assert.Equal(new[] { "Ua", "Ub" }, Ui.Control<TabControl>(main, "tabBank").TabPages.Cast<TabPage>().Select(t => t.Text));
                    main.Close();
                }
            });
            // listed is filled on the UI thread and only checked after Ui.Run has returned.
            Assert.Equal(new object[] { Address, "ASRL3::INSTR" }, listed);
            SimPcr pcr = Pcr();
            // The connection sequence is expected as the first six commands the instrument
            // received.
            Assert.Equal(new[] { "*IDN?", "SYST:REM", "*CLS", "SYST:CONF:WIR:METH?", "OUTP:COUP?", "OUTP?" }, pcr.Received.Take(6));
            // The second listed instrument must have received no command at all.
            Assert.Equal(0, ((SimPcr)SimBus.Find("ASRL3::INSTR")).Received.Count);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Ui.RegKey))
            {
                Assert.Equal(Address, key.GetValue("PcrVisaAdrs"));
            }
        }

        [Fact]
        public void Read_BankGoesToTableLogAndPlot()
        {
            SimPcr pcr = Pcr();
            // Fills bank 5 of the first index: i = 0 gives -8192, i = 1 gives -8176, i = 1023
            // gives 8176.
            for (int i = 0; i < 1024; i++) pcr.Banks[0, 5, i] = 16 * i - 8192;
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Bank = 5 })
                {
                    FormMain main = Ui.Start();
                    // The saved address lets Start connect without any dialog.
                    Assert.Empty(answers.Forms);
                    Ui.Click(main, "toolButtonRead");

                    Assert.Equal(Ui.Text("InfoReadCompleted"), answers.Messages.Last());
                    Assert.Equal(Enumerable.Range(0, 1024).Select(i => 16 * i - 8192), Enumerable.Range(0, 1024).Select(i => main.bankData[FormMain.U, i]));
                    // The grid holds the value as text, so the first point appears as "-8192".
                    Assert.Equal("-8192", main.gridBankDataUa.Rows[0].Cells[1].Value);
                    Assert.Equal(string.Format(Ui.Text("ActGotFromBank"), 5), main.gridActList.Rows[0].Cells[1].Value);
                    Assert.True(StartAndFileJobsTests.WavePixels(main) > 500);
                    main.Close();
                }
            });
            // The read used the query for bank 5, the bank the answerer picked.
            Assert.Contains("WAVE1:GEN:USER:DATA? 5", pcr.Received);
        }

        [Fact]
        public void Send_EachPhaseByWiring_AnEmptyPhaseGivesTheNoDataWarning()
        {
            Instruments(Address + " PCR wiring=3P4W");
            SimPcr pcr = Pcr();
            // Each phase gets a different wave: for p = 0, i = 1023 gives 3069 % 16000 - 8000 =
            // -4931.
            Func<int, int, int> value = (p, i) => (i * (p + 3) % 16000) - 8000;
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Bank = 9 })
                {
                    FormMain main = Ui.Start();
                    for (int i = 0; i < 1024; i++)
                    {
                        // Only two of the three phases of 3P4W are filled, so the send must warn
                        // that phase Uc has no data.
                        main.bankData[FormMain.U, i] = value(0, i);
                        main.bankData[FormMain.V, i] = value(1, i);
                    }
                    Ui.Click(main, "toolButtonSend");
                    Assert.Equal(string.Format(Ui.Text("WarnNoDataPhase"), "Uc"), answers.Messages.Last());
                    Assert.Equal(8191, pcr.Banks[2, 9, 256]);

                    // With the third phase filled too, the second send completes without a
                    // warning.
                    for (int i = 0; i < 1024; i++) main.bankData[FormMain.W, i] = value(2, i);
                    Ui.Click(main, "toolButtonSend");
                    Assert.Equal(Ui.Text("InfoWriteCompleted"), answers.Messages.Last());
                    Assert.Equal(string.Format(Ui.Text("ActSentToBank"), 9), main.gridActList.Rows[0].Cells[1].Value);
                    main.Close();
                }
            });
            // After the second send all three phases of bank 9 match value point by point.
            for (int p = 0; p < 3; p++)
                Assert.Equal(Enumerable.Range(0, 1024).Select(i => value(p, i)), Enumerable.Range(0, 1024).Select(i => pcr.Banks[p, 9, i]));
            Assert.Contains("WAVE3:GEN:USER:DATA 9,#", pcr.Received);
        }

        [Fact]
        public void Output_OnWithTheChosenBankThenOff()
        {
            SimPcr pcr = Pcr();
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Bank = 3 })
                {
                    FormMain main = Ui.Start();
                    // Turning output on asks for a bank through FormSelectBank, answered with 3.
                    Ui.Click(main, "toolButtonOutput");
                    Assert.Equal("FormSelectBank", answers.Forms.First());
                    Assert.Equal(string.Format(Ui.Text("InfoOutputOn"), 3), answers.Messages.Last());
                    Assert.True(pcr.Output);
                    Assert.Equal(3, pcr.Bank);
                    // The output indicator uses image 1 while on and image 0 while off.
                    Assert.Equal(1, main.labelIndiOutput.ImageIndex);

                    Ui.Click(main, "toolButtonOutput");
                    Assert.Equal(Ui.Text("InfoOutputOff"), answers.Messages.Last());
                    Assert.False(pcr.Output);
                    Assert.Equal(0, main.labelIndiOutput.ImageIndex);
                    main.Close();
                }
            });
        }

        [Fact]
        public void VoltageRange_LowThenHigh_TheMenuShowsTheInstrumentsRange()
        {
            SimPcr pcr = Pcr();
            Ui.Run(() =>
            {
                using (new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // Each range click is checked on the instrument and on the menu tick, which is
                    // read after the menu's Opening handler.
                    Ui.Click(main, "menuInstrumentVoltRangeLow");
                    Assert.True(pcr.LowRange);
                    Assert.True(Ticked(main, "menuInstrumentVoltRange", "menuInstrumentVoltRangeLow"));

                    Ui.Click(main, "menuInstrumentVoltRangeHigh");
                    Assert.False(pcr.LowRange);
                    Assert.True(Ticked(main, "menuInstrumentVoltRange", "menuInstrumentVoltRangeHigh"));
                    main.Close();
                }
            });
        }

        [Fact]
        public void Coupling_AcAcDcDc_TheMenuTicksTheInstrumentsCoupling()
        {
            SimPcr pcr = Pcr();
            Ui.Run(() =>
            {
                using (new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // DC, ACDC and AC are clicked in turn; each must reach the instrument and tick
                    // its own item.
                    foreach (var c in new[] { Tuple.Create("menuInstrumentDcMode", "DC"), Tuple.Create("menuInstrumentAcDcMode", "ACDC"), Tuple.Create("menuInstrumentAcMode", "AC") })
                    {
                        Ui.Click(main, c.Item1);
                        Assert.Equal(c.Item2, pcr.Coupling);
                        Assert.True(Ticked(main, "menuInstrument", c.Item1));
                    }
                    main.Close();
                }
            });
        }

        [Fact]
        public void PcrSettings_ShowsTheInstrumentsValuesAndSendsTheNewOnes_ANonNumberIsRefused()
        {
            SimPcr pcr = Pcr();
            // The dialog must show these values: 120.5 formatted "f1" in the current culture and
            // the 60 Hz button ticked.
            pcr.Volt = 120.5;
            pcr.Freq = 60.0;
            string shownVolt = null;
            // warnedWhileTyping starts true, so the final assertion fails if the answer never ran.
            bool shown60 = false, openAfterWarning = false, warnedWhileTyping = true;
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    answers.Other = f =>
                    {
                        shownVolt = Ui.Control<ComboBox>(f, "comboAcVolt").Text;
                        shown60 = Ui.Control<RadioButton>(f, "radio60Hz").Checked;
                        // Typing a digit into the cleared box is no wrong entry yet.
                        ComboBox volt = Ui.Control<ComboBox>(f, "comboAcVolt");
                        int messages = answers.Messages.Count;
                        volt.Text = "";
                        // OnKeyDown is protected, so reflection calls it with the 1 key; any
                        // message added during the call counts as a warning.
                        typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(volt, new object[] { new KeyEventArgs(Keys.D1) });
                        warnedWhileTyping = answers.Messages.Count > messages;
                        // Formatted in the current culture, as the shown value was.
                        volt.Text = 150.0.ToString("f1");
                        // Other is chosen before the frequency text 45.25 is typed.
                        Ui.Control<RadioButton>(f, "radioOther").PerformClick();
                        Ui.Control<ComboBox>(f, "comboFreq").Text = 45.25.ToString("f2");
                        Ui.Control<Button>(f, "buttonOK").PerformClick();
                    };
                    Ui.Click(main, "toolButtonPcrSetting");
                    Assert.Equal("FormPcrVset", answers.Forms.Last());

                    answers.Other = f =>
                    {
                        Ui.Control<ComboBox>(f, "comboAcVolt").Text = "abc";
                        Ui.Control<Button>(f, "buttonOK").PerformClick();
                        // After the refused OK the form must still be open; Cancel then closes it
                        // so the step can end.
                        openAfterWarning = f.Visible;
                        Ui.Control<Button>(f, "buttonCancel").PerformClick();
                    };
                    Ui.Click(main, "toolButtonPcrSetting");
                    // The refusal is the last message recorded by the answerer.
                    Assert.Equal(Ui.Text("WarnInputAcVolt"), answers.Messages.Last());
                    main.Close();
                }
            });
            // The captured values are checked here, after Ui.Run, outside the UI thread.
            Assert.Equal(120.5.ToString("f1", CultureInfo.CurrentCulture), shownVolt);
            Assert.True(shown60);
            Assert.True(openAfterWarning);
            Assert.False(warnedWhileTyping);
            Assert.Equal(150.0, pcr.Volt);
            Assert.Equal(45.25, pcr.Freq);
            // The OK sends these commands even though the answer never touched range or coupling.
            Assert.Contains("VOLT:RANG 200", pcr.Received);
            Assert.Contains("OUTP:COUP AC", pcr.Received);
        }

        [Fact]
        public void InstrumentError_IsShownInTheCommandErrorDialog()
        {
            SimPcr pcr = Pcr();
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // Low range with 200 V still in the box: the PCR refuses the voltage.
                    answers.Other = f =>
                    {
                        Ui.Control<RadioButton>(f, "radioVoltRangeLow").PerformClick();
                        Ui.Control<ComboBox>(f, "comboAcVolt").Text = 200.0.ToString("f1");
                        Ui.Control<Button>(f, "buttonOK").PerformClick();
                    };
                    Ui.Click(main, "toolButtonPcrSetting");
                    // The dialog text is built from the instrument's error code and text, the
                    // command named with it and a line break.
                    Assert.Equal(string.Format(Ui.Text("WarnCommandError"), -222, "Data out of range", "FREQ 50.0", "\n"), answers.Messages.Last());
                    Assert.Equal(0, main.err.cnt);
                    main.Close();
                }
            });
            // The low range took effect while the 200 V value did not, leaving 100.0.
            Assert.True(pcr.LowRange);
            Assert.Equal(100.0, pcr.Volt);
        }

        [Fact]
        public void Exit_ReturnsThePcrToLocal()
        {
            SimPcr pcr = Pcr();
            Ui.Run(() =>
            {
                using (new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // Connecting at start has put the instrument in remote.
                    Assert.True(pcr.Remote);
                    // Start shows the form with Show and no Application.Run, so Click's caution
                    // about ending Application.Run does not apply here.
                    Ui.Click(main, "menuFileExit");
                    Assert.True(main.IsDisposed);
                }
            });
            Assert.False(pcr.Remote);
            // Leaving the program sends SYST:LOC as the very last command.
            Assert.Equal("SYST:LOC", pcr.Received.Last());
        }
    }
}
