/*
 * Drives FormMain on the shared UI thread against simulated instruments reached through SimBus,
 * with DialogAnswerer answering modal forms. Each test writes a simulator config and registry
 * values through Instruments, then starts the main window. It clicks menu and toolbar items and
 * checks the command strings each simulated unit received, the indicator image indexes and the
 * program's fields. The constructor clears the program's registry key, so each test starts like a
 * first run. Dispose unsets VISA_SIM_CONFIG, resets the bus and deletes the config file. Until
 * polls the message loop for steps that show only on a later status-monitor tick.
 */
namespace Talvabex.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using Ivi.Visa.Interop;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>
    /// Talvabex's instrument jobs, driven through FormMain, with the simulated PCR, DSI and IT01
    /// units of the VISA stand-in; each test checks what reached the instruments and what the
    /// program shows.
    /// </summary>
    public class InstrumentJobsTests : IDisposable
    {
        /// <summary>
        /// The DSI appears in every config, but only the exit test enables it through the registry.
        /// </summary>
        private const string DsiAdrs = "ASRL1::INSTR";
        private readonly string conf = Path.Combine(Path.GetTempPath(), "talvabex-sim-" + Guid.NewGuid().ToString("N") + ".conf");

        public InstrumentJobsTests()
        {
            Ui.ClearRegistry();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("VISA_SIM_CONFIG", null);
            SimBus.Reset();
            File.Delete(conf);
        }

        /// <summary>
        /// A PCR with the wiring, a DSI and three IT01 units (GPIB0::11..13) answer; the registry
        /// holds the PCR's address and the name/value pairs given.
        /// </summary>
        private SimPcr Instruments(string wiring, params string[] registry)
        {
            // Ui.Instruments writes the PCR line first; these lines add the DSI and three IT01
            // units at GPIB0::11, ::12 and ::13.
            return Ui.Instruments(conf, wiring, DsiAdrs + " DSI\n"
                + "GPIB0::11::INSTR IT01\nGPIB0::12::INSTR IT01\nGPIB0::13::INSTR IT01\n", registry);
        }

        private static SimIt01 It01(int n)
        {
            // n runs from 1 to 3; for example, n = 2 gives "GPIB0::12::INSTR".
            return (SimIt01)SimBus.Find("GPIB0::1" + n + "::INSTR");
        }

        /// <summary>Lets the program's timers run (the status monitor ticks every 650 ms) until done, or 5 s.</summary>
        private static void Until(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // On timeout the loop simply ends without throwing; the assert that follows each call
            // reports the failure.
            while (!done() && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static void ClickOn(Control c)
        {
            // Calling the protected OnClick through reflection toggles check boxes and radio
            // buttons and runs their Click handlers, which setting Checked directly would not.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        private static void DropDown(ComboBox c)
        {
            // Raising OnDropDown runs the handlers that fill the list without opening it; no
            // DoEvents follows, so the list is read at once.
            typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        private static int Image(FormMain main, string indicator)
        {
            // Indicators are labels whose ImageIndex shows their state, so the tests compare image
            // indexes.
            return Ui.Control<Label>(main, indicator).ImageIndex;
        }

        [Fact]
        public void Start_ConnectsToThePcrAndTheIt01UnitsWithoutADialog()
        {
            // The registry pairs turn the IT01 units on and give the U, V and W addresses, so
            // Start connects them with no dialog.
            SimPcr pcr = Instruments("3P4W", "It01Use", "1", "DsiChk", "0",
                "It01VisaAdrs", "GPIB0::11::INSTR", "It01VisaAdrs_V", "GPIB0::12::INSTR", "It01VisaAdrs_W", "GPIB0::13::INSTR");
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    Assert.Empty(answers.Forms);
                    Assert.True(main.bConnect && main.bConnectItAll && main.bIt01Used);
                    Assert.Equal("PCR-LE-SIM", main.pcrName);
                    Assert.Equal(FormMain.meth_3P, main.gWiringMethod);
                    Assert.Equal(2, Image(main, "indicatorMethod"));
                    main.Close();
                }
            });
            // Take compares only the first nine PCR commands, in this exact order; commands sent
            // later are not checked.
            string[] connect = { "*IDN?", "SYST:CONF:TRAC 0", "SYST:REM", "*CLS", "SYST:CONF:WIR:METH?", "CURR:PROT:STAT 1",
                "PROG:EXEC?", "SYST:CONF:TRIG:OUTP:POL NEG", "OUTP:PROT:WDOG:DEL 60" };
            Assert.Equal(connect, pcr.Received.Take(connect.Length));
            Assert.Equal(new[] { "IDN?", "*IDN?", "STANDBY 1", "SLAVE 0" }, It01(1).Received.Take(4));
            // Unit 1 receives SLAVE 0, while units 2 and 3 are expected to end as slaves.
            Assert.True(It01(2).Slave && It01(3).Slave && !It01(1).Slave);
        }

        [Fact]
        public void IoConfiguration_ListsTheInstrumentsWarnsOfAnAddressUsedTwiceAndConnectsTheChosenUnit()
        {
            Instruments("1P2W");
            string[] units = null;
            string keptV = null;
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    Assert.False(main.bIt01Used);
                    // The IoConfig lambda reads unit when it runs. The first pass types the PCR's
                    // own address for unit U, which draws the duplicate-address warning.
                    string unit = Ui.PcrAdrs;
                    answers.IoConfig = io =>
                    {
                        if (!Ui.Control<CheckBox>(io, "checkUseDsiIt").Checked)
                        {
                            ClickOn(Ui.Control<CheckBox>(io, "checkUseDsiIt"));
                        }
                        ClickOn(Ui.Control<RadioButton>(io, "radioIt01"));
                        ComboBox combo = Ui.Control<ComboBox>(io, "comboResourceIt01_U");
                        // The list is read right after DropDown fills it and before Text is
                        // changed.
                        DropDown(combo);
                        units = combo.Items.Cast<string>().ToArray();
                        combo.Text = unit;
                        // The address typed for unit V stays when its list is opened again.
                        ComboBox v = Ui.Control<ComboBox>(io, "comboResourceIt01_V");
                        v.Text = "GPIB0::13::INSTR";
                        DropDown(v);
                        keptV = v.Text;
                        Ui.Control<Button>(io, "buttonOK").PerformClick();
                    };
                    // The duplicate-address warning keeps the dialog open; it is then cancelled.
                    string twice = string.Format(Ui.Text("warnSameVisaName"), "\r\n");
                    answers.Accept = text =>
                    {
                        if (text == twice)
                        {
                            // A one-shot timer presses the I/O dialog's Cancel 200 ms later, after
                            // this answer has pressed OK on the warning. It disposes itself on its
                            // first tick, so Cancel is pressed only once.
                            var later = new System.Windows.Forms.Timer { Interval = 200 };
                            later.Tick += (s, e) => { later.Dispose(); Ui.Control<Button>(main.io, "buttonCancel").PerformClick(); };
                            later.Start();
                        }
                        return true;
                    };
                    Ui.Click(main, "menuInstrumentIoConfig");
                    Assert.Contains(twice, answers.Messages);
                    Assert.False(main.io.Visible);
                    Assert.False(main.bIt01Used);

                    // The second pass chooses unit 2's address, which is free; it connects and is
                    // saved as It01VisaAdrs.
                    unit = "GPIB0::12::INSTR";
                    Ui.Click(main, "menuInstrumentIoConfig");
                    Assert.True(main.bIt01Used && main.bConnectIt01[0]);
                    Assert.Equal("IT01-PCR-SIM", main.modelNameIt01U);
                    main.Close();
                }
            });
            // These asserts run outside Ui.Run, on values captured by the lambdas. Unit 1 appears
            // in the list but is never chosen, so it receives nothing.
            Assert.Equal(new[] { "GPIB0::11::INSTR", "GPIB0::12::INSTR", "GPIB0::13::INSTR" }, units);
            Assert.Equal("GPIB0::13::INSTR", keptV);
            Assert.Equal(new[] { "IDN?", "*IDN?", "STANDBY 1" }, It01(2).Received.Take(3));
            Assert.Empty(It01(1).Received);
            Assert.Equal("GPIB0::12::INSTR", Ui.RegValue("It01VisaAdrs"));
        }

        [Fact]
        public void ManualControl_OutputRangeModeAndAlarmClearReachThePcrAndTheIndicatorsFollow()
        {
            SimPcr pcr = Instruments("1P2W");
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // The indicators follow on the status monitor's next tick.
                    Ui.Click(main, "toolButtonOutput");
                    // Output on sets the PCR at once, to the first sequence's 100 V. The indicator
                    // changes only on a later monitor tick, hence Until.
                    Assert.True(pcr.Output);
                    Assert.Equal(100.0, pcr.Volt);
                    Until(() => Image(main, "indicatorOutput") == 2);
                    Assert.Equal(2, Image(main, "indicatorOutput"));
                    Ui.Click(main, "toolButtonOutput");
                    Assert.False(pcr.Output);
                    Until(() => Image(main, "indicatorOutput") == 1);
                    Assert.Equal(1, Image(main, "indicatorOutput"));

                    Ui.Click(main, "toolButtonRange");
                    Assert.True(pcr.LowRange);
                    Until(() => Image(main, "indicatorRange") == FormMain.indiRangeL);
                    Assert.Equal(FormMain.indiRangeL, Image(main, "indicatorRange"));
                    Ui.Click(main, "menuInstrumentVoltRangeHigh");
                    Assert.False(pcr.LowRange);
                    Until(() => Image(main, "indicatorRange") == FormMain.indiRangeH);
                    Assert.Equal(FormMain.indiRangeH, Image(main, "indicatorRange"));

                    // Clearing here means the Contains check below sees a command sent by the DC
                    // mode step, and the alarm-clear check after Close sees only later commands.
                    pcr.Received.Clear();
                    Ui.Click(main, "menuInstrumentDcMode");
                    Assert.Equal("DC", pcr.Coupling);
                    // The output-mode indicator is checked with no Until, so it is expected to
                    // change as soon as the click is handled.
                    Assert.Equal(7, Image(main, "indicatorOutMode"));
                    Assert.Contains("VOLT:OFFS:LIM 431.0", pcr.Received);
                    Ui.Click(main, "menuInstrumentAcDcMode");
                    Assert.Equal("ACDC", pcr.Coupling);
                    Assert.Equal(6, Image(main, "indicatorOutMode"));
                    Ui.Click(main, "menuInstrumentAcMode");
                    Assert.Equal("AC", pcr.Coupling);
                    Assert.Equal(5, Image(main, "indicatorOutMode"));

                    // The alarm is set directly on the simulator and is shown only after the
                    // monitor reads it.
                    pcr.Alarm = 0x02;
                    Until(() => Ui.Control<Label>(main, "indicatorAlarm").Visible);
                    Assert.True(Ui.Control<Label>(main, "indicatorAlarm").Visible);
                    Ui.Click(main, "toolButtonAlarmClear");
                    Assert.Equal(0, pcr.Alarm);
                    Until(() => !Ui.Control<Label>(main, "indicatorAlarm").Visible);
                    Assert.False(Ui.Control<Label>(main, "indicatorAlarm").Visible);
                    Assert.True(Ui.Control<Label>(main, "indicatorOutput").Visible);
                    Assert.Empty(answers.Forms);
                    main.Close();
                }
            });
            Assert.Contains("OUTP:PROT:CLE", pcr.Received);
        }

        [Fact]
        public void LimitSettings_ReadFromThePcrWrittenBackOnOkAndAVoltageBeyondThemIsRefused()
        {
            SimPcr pcr = Instruments("1P2W");
            // The form is expected to show this preset limit as read from the PCR.
            pcr.Limits["VOLT:LIM:UPP"] = 250.0;
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    decimal[] shown = null;
                    // The limit dialog keeps its NumericUpDown controls in private arrays, read by
                    // reflection. shown holds the first upper value and its maximum, the third
                    // upper value, and the first current limit's maximum.
                    answers.Other = f =>
                    {
                        NumericUpDown[] upper = Ui.Field<NumericUpDown[]>(f, "numAcVoltLimitUpp");
                        shown = new[] { upper[0].Value, upper[0].Maximum, upper[2].Value, Ui.Field<NumericUpDown[]>(f, "numAcCurrLimit")[0].Maximum };
                        upper[0].Value = 90;
                        Ui.Control<Button>(f, "buttonOK").PerformClick();
                    };
                    Ui.Click(main, "menuInstrumentSettingLimit");
                    Assert.Equal(new[] { 250m, 305m, 250m, 21m }, shown);
                    Assert.Equal(90.0, pcr.Limits["VOLT:LIM:UPP"]);

                    // Output on asks for the first sequence's 100 V, beyond the new limit.
                    Ui.Click(main, "toolButtonOutput");
                    // The warning is formatted with the requested "100.0", 0, the new limit 90 and
                    // the separator. The output stays off and VOLT 100.0 is never sent.
                    Assert.Equal(string.Format(Ui.Text("warnOutofLimit"), "100.0", 0, 90, "\r\n    "), answers.Messages.Last());
                    Assert.False(pcr.Output);
                    main.Close();
                }
            });
            Assert.DoesNotContain("VOLT 100.0", pcr.Received);
            // The new 90.0 is saved only under the current wiring's key, while the _3P key is
            // expected to hold 250.0.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Ui.RegKey + @"\Limits\_1P2W"))
            {
                Assert.Equal("90.0", key.GetValue("AcVoltLimitUpp"));
            }
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Ui.RegKey + @"\Limits\_3P"))
            {
                Assert.Equal("250.0", key.GetValue("AcVoltLimitUpp"));
            }
        }

        [Fact]
        public void Response_ChosenResponseGoesToThePcrAndKeptSensingIsRestoredAtExit()
        {
            SimPcr pcr = Instruments("1P2W");
            // Sensing is SENS2 before Start and OFF after it. With Keep Sensing ticked, SENS2 is
            // expected back after Close, along with FAST response and OUTP:SST 0.
            pcr.Sensing = "SENS2";
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    Assert.Equal("OFF", pcr.Sensing);
                    answers.Other = f =>
                    {
                        ClickOn(Ui.Control<RadioButton>(f, "radioExcSlow"));
                        ClickOn(Ui.Control<CheckBox>(f, "checkKeepSensing"));
                        Ui.Control<Button>(f, "buttonOK").PerformClick();
                    };
                    Ui.Click(main, "menuOptionResponse");
                    Until(() => Image(main, "indicatorResponse") == FormMain.PcrResponseVal.SLOW);
                    Assert.Equal("SLOW", pcr.Response);
                    Assert.Equal(FormMain.PcrResponseVal.SLOW, Image(main, "indicatorResponse"));
                    main.Close();
                }
            });
            Assert.Equal("SENS2", pcr.Sensing);
            Assert.Equal("FAST", pcr.Response);
            Assert.Contains("OUTP:SST 0", pcr.Received);
        }

        [Fact]
        public void StatusMonitor_ShowsThePcrAlarmStateAndBank()
        {
            SimPcr pcr = Instruments("1P2W");
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    // Clearing after Start leaves only commands sent by the status monitor in
                    // Received.
                    pcr.Received.Clear();
                    pcr.Alarm = 0x10;
                    pcr.Bank = 3;
                    Until(() => main.outpBank == 3 && Ui.Control<Label>(main, "indicatorAlarm").Visible);
                    Label alarm = Ui.Control<Label>(main, "indicatorAlarm");
                    Assert.True(alarm.Visible);
                    // Alarm 0x10 is expected to show as "OHP"; the output indicator hides and the
                    // alarm-clear button appears.
                    Assert.Equal("OHP", alarm.Text);
                    Assert.False(Ui.Control<Label>(main, "indicatorOutput").Visible);
                    Assert.True(Ui.Item(main, "toolButtonAlarmClear").Visible);
                    Assert.Equal(3, main.outpBank);
                    Assert.Equal(Ui.Text("stateStop"), main.labelRemain.Text);
                    main.Close();
                }
            });
            // Intersect keeps the distinct matches in the order they first appear in Received, so
            // each of the three queries must be sent, first in this order.
            Assert.Equal(new[] { "STAT:QUES:COND?", "PROG:EXEC?", "WAVE:BANK?" }, pcr.Received.Intersect(new[] { "STAT:QUES:COND?", "PROG:EXEC?", "WAVE:BANK?" }));
        }

        [Fact]
        public void Exit_StopsTheSequenceTakesTheDsiOutOfStandbyAndReturnsThePcrToLocal()
        {
            // DsiUse and DsiVisaAdrs make Start connect the DSI and put it into standby.
            SimPcr pcr = Instruments("1P2W", "DsiUse", "1", "DsiVisaAdrs", DsiAdrs);
            SimDsi dsi = (SimDsi)SimBus.Find(DsiAdrs);
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer())
                {
                    FormMain main = Ui.Start();
                    Assert.True(main.bConnectDsi && main.bDsiUsed);
                    Assert.True(dsi.InStandby);
                    Assert.True(pcr.Remote);
                    Ui.Click(main, "menuFileExit");
                    Assert.True(main.IsDisposed);
                }
            });
            Assert.False(dsi.InStandby);
            Assert.Equal("STANDBY?", dsi.Received.Last());
            // Where keeps only PROG:STAT and SYST:LOC commands. Exit must send exactly one stop
            // followed by exactly one return to local.
            Assert.Equal(new[] { "PROG:STAT STOP", "SYST:LOC" }, pcr.Received.Where(r => r.StartsWith("PROG:STAT") || r.StartsWith("SYST:LOC")));
            Assert.False(pcr.Remote);
        }
    }
}
