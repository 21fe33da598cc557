// Stand-in for a device (not part of the product): a simulated PCR-LE programmable AC power
// source. It keeps its settings and 64 waveform banks per phase and answers every query from that
// state. Setting "wiring" (1P2W, 1P3W or 3P4W) gives the wiring method and the number of phases.
// The firmware version (4.50) passes every version gate of both programs. The limit and protection
// settings answer "? MAX"/"? MIN" with their range. The sequence program it is sent (PROG:EDIT
// steps, jumps, loop count and step range) runs in real time on PROG:STAT RUN: each step lasts its
// time and sets output and bank, a jump sends it back its count of times, the range repeats its
// loop count, and then the program stops; PROG:EXEC? answers from that execution. The WAVE:GEN
// harmonic, gain and peak-clip settings are kept per bank.
namespace Ivi.Visa.Interop
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;

    public class SimPcr : SimInstrument
    {
        public const int BankCount = 64;
        public const int Samples = 1024;

        public readonly string Wiring;
        public readonly int Phases;
        public bool Remote;
        public bool Output;
        public string Coupling = "AC";
        public bool LowRange;
        public double Volt = 100.0;
        public double Offset;
        public double Freq = 50.0;
        public int Bank;
        /// <summary>STAT:QUES:COND bits (e.g. 0x02 OC), latched until OUTP:PROT:CLE.</summary>
        public int Alarm;
        /// <summary>The program: its steps by number, jumps by the step they follow (dest, count), loop count and range.</summary>
        public readonly SortedDictionary<int, ProgStep> Steps = new SortedDictionary<int, ProgStep>();
        public readonly Dictionary<int, int[]> Jumps = new Dictionary<int, int[]>();
        public int Loops = 1, StepStart, StepEnd;
        public bool Running;
        /// <summary>The pass (1-based) and step being executed, or last executed.</summary>
        public int Loop;
        public int Step;
        private readonly Dictionary<int, int> jumpsDone = new Dictionary<int, int>();
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private double runStart, stepStart, elapsed;
        /// <summary>WAVE:GEN settings per bank: HARM order -> {percent, degrees}, GAIN percent, PCL level.</summary>
        public readonly Dictionary<int, SortedDictionary<double, double[]>> Harmonics = new Dictionary<int, SortedDictionary<double, double[]>>();
        public readonly double[] Gain = new double[BankCount];
        public readonly double[] PeakClip = new double[BankCount];
        public int Trace;
        public bool CurrentProtection;
        public string TriggerPolarity = "POS";
        public int WatchdogDelay;
        public bool PhaseOn;
        public bool Impedance;
        public bool SoftStart;
        /// <summary>SYST:CONF:SSUP, kept as sent around runs.</summary>
        public bool Ssup;
        public string Sensing = "OFF";
        public string Response = "FAST";
        public double PhaseUOffset, PhaseV = 120.0, PhaseW = 240.0;
        /// <summary>Limit and protection settings by their full header, e.g. "VOLT:LIM:UPP".</summary>
        public readonly Dictionary<string, double> Limits = new Dictionary<string, double>();
        /// <summary>[phase, bank, sample], each sample -8192..8191; all start as a sine.</summary>
        public readonly int[,,] Banks = new int[3, BankCount, Samples];

        public SimPcr(IDictionary<string, string> settings)
        {
            string wiring;
            Wiring = settings.TryGetValue("wiring", out wiring) ? wiring.ToUpperInvariant() : "1P2W";
            Phases = Wiring.IndexOf("3P") >= 0 ? 3 : Wiring.IndexOf("3W") >= 0 ? 2 : 1;
            for (int b = 0; b < BankCount; b++)
            {
                Sine(b);
            }

            Query("*IDN", c => "SIMULATED,PCR-LE-SIM,SN000001,4.50");
            On("*CLS", c => ClearErrors());
            On("SYST:REM", c => Remote = true);
            On("SYST:LOC", c => Remote = false);
            Query("SYST:ERR", c => NextError());
            Query("SYST:CONF:WIR:METH", c => Wiring);
            On("OUTP", c => Output = c.Bool(0));
            Query("OUTP", c => Output ? "1" : "0");
            On("OUTP:COUP", c => Coupling = c.Choice(0, "AC", "ACDC", "DC"));
            Query("OUTP:COUP", c => Coupling);
            // A range value below 152.5 selects the low (150 V) range, else the high (300 V); the
            // settings are held within the range chosen.
            On("VOLT:RANG", c =>
            {
                LowRange = c.Number(0, 0, 305.0) < 152.5;
                Volt = Math.Min(Volt, LowRange ? 152.5 : 305.0);
                Offset = Math.Max(Math.Min(Offset, LowRange ? 215.5 : 431.0), LowRange ? -215.5 : -431.0);
            });
            Query("VOLT:RANG", c => LowRange ? "150" : "300");
            On("VOLT", c => Volt = c.Number(0, 0, LowRange ? 152.5 : 305.0));
            Query("VOLT", c => Volt.ToString("0.0###", Inv));
            On("VOLT:OFFS", c => Offset = c.Number(0, LowRange ? -215.5 : -431.0, LowRange ? 215.5 : 431.0));
            Query("VOLT:OFFS", c => Offset.ToString("0.0###", Inv));
            On("FREQ", c => Freq = c.Number(0, 1.0, 999.9));
            Query("FREQ", c => Freq.ToString("0.00##", Inv));
            On("WAVE:BANK", c => Bank = c.Integer(0, 0, BankCount - 1));
            On("WAVE:GEN:USER:DATA", Upload);
            Query("WAVE:GEN:USER:DATA", Download);

            Query("WAVE:BANK", c => Bank.ToString(Inv));
            On("WAVE:GEN:SIN", c => Sine(c.Integer(0, 0, BankCount - 1)));
            On("SYST:CONF:TRAC", c => Trace = c.Integer(0, 0, 1));
            Query("SYST:CONF:TRAC", c => Trace.ToString(Inv));
            On("CURR:PROT:STAT", c => CurrentProtection = c.Bool(0));
            Query("CURR:PROT:STAT", c => CurrentProtection ? "1" : "0");
            On("SYST:CONF:TRIG:OUTP:POL", c => TriggerPolarity = c.Choice(0, "POS", "NEG"));
            Query("SYST:CONF:TRIG:OUTP:POL", c => TriggerPolarity);
            On("OUTP:PROT:WDOG:DEL", c => WatchdogDelay = c.Integer(0, 1, 3600));
            Query("OUTP:PROT:WDOG:DEL", c => WatchdogDelay.ToString(Inv));
            On("OUTP:PHAS:ON", c => PhaseOn = c.Bool(0));
            Query("OUTP:PHAS:ON", c => PhaseOn ? "1" : "0");
            On("OUTP:IMP", c => Impedance = c.Bool(0));
            Query("OUTP:IMP", c => Impedance ? "1" : "0");
            On("OUTP:SST", c => SoftStart = c.Bool(0));
            Query("OUTP:SST", c => SoftStart ? "1" : "0");
            On("SYST:CONF:SSUP", c => Ssup = c.Bool(0));
            On("OUTP:PROT:CLE", c => Alarm = 0);
            Query("STAT:QUES:COND", c => Alarm.ToString(Inv));
            On("SYST:CONF:SENS:MODE", c => Sensing = c.Choice(0, "OFF", "SENS1", "SENS2", "RADJ"));
            Query("SYST:CONF:SENS:MODE", c => Sensing);
            On("SYST:CONF:RESP", c => Response = c.Choice(0, "SLOW", "MED", "FAST"));
            Query("SYST:CONF:RESP", c => Response);
            On("SYST:CONF:PHAS:UOFF:INIT", c => PhaseUOffset = 0);
            On("SYST:CONF:PHAS:UV", c => PhaseV = c.Number(0, 0, 359.9));
            On("SYST:CONF:PHAS:UW", c => PhaseW = c.Number(0, 0, 359.9));
            // The output's present value: the AC part unless coupled DC, the DC part unless coupled AC.
            Query("READ:VOLT:AC", c => (Output && Coupling != "DC" ? Volt : 0.0).ToString("0.0##", Inv));
            Query("READ:VOLT", c => (Output && Coupling != "AC" ? Offset : 0.0).ToString("0.0##", Inv));
            On("PROG:CLE", c => { Stop(); Steps.Clear(); Jumps.Clear(); });
            On("PROG:EDIT", c => Steps[c.Integer(0, 0, 999)] = new ProgStep
            {
                Number = c.Integer(0, 0, 999), Freq = c.Number(2, 1.0, 999.9), Acv = c.Number(4, 0, 305.0), Dcv = c.Number(6, -431.0, 431.0),
                Time = c.Number(7, 0, 999999.9999), Bank = c.Integer(8, 0, BankCount - 1), Out = c.Bool(12),
            });
            // The step's phase and per-phase voltage settings, kept as sent.
            foreach (string h in new[] { "PHAS:STAR", "PHAS:STOP", "PHAS:UV", "PHAS:UW", "PHAS:UOFF", "PHAS:RAMP", "VOLT" })
            {
                string name = h;
                On("PROG:EDIT:" + name, c => Edited(c).Settings[name == "VOLT" ? name + (Phase(c) + 1) : name] = string.Join(",", c.Args.Skip(1)).Replace(" ", ""));
            }
            // A count of 0 or less is no jump.
            On("PROG:EDIT:JUMP", c => Jumps[Edited(c).Number] = new[] { c.Integer(2, 0, 999), c.Integer(3, int.MinValue, 9999) });
            On("PROG:LOOP", c => Loops = c.Integer(0, 1, 9999));
            On("PROG:STEP:STAR", c => StepStart = c.Integer(0, 0, 999));
            On("PROG:STEP:END", c => StepEnd = c.Integer(0, 0, 999));
            On("PROG:STAT", c => { if (c.Choice(0, "RUN", "STOP") == "RUN") Run(); else Stop(); });
            Query("PROG:EXEC", c => string.Format(Inv, "{0},{1:0.0000},{2},{3}", Running ? "RUN" : "STOP",
                Running ? clock.Elapsed.TotalSeconds - runStart : elapsed, Loop, Step));
            On("WAVE:GEN:HARM", c => HarmonicTable(c)[c.Number(1, 0.01, 100)] = new[] { c.Number(2, 0, 100.0), c.Number(3, -360.0, 360.0) });
            On("WAVE:GEN:GAIN", c => Gain[BankOf(c)] = c.Number(1, 0, 100.0));
            On("WAVE:GEN:PCL", c => PeakClip[BankOf(c)] = c.Number(1, 0, 1.414));

            Setting("0.0", 305.0, 0.0, 305.0, "VOLT:LIM:UPP", "VOLT:LIM");
            Setting("0.0", 0.0, 0.0, 305.0, "VOLT:LIM:LOW");
            Setting("0.0", 431.0, -431.0, 431.0, "VOLT:OFFS:LIM:UPP", "VOLT:OFFS:LIM");
            Setting("0.0", -431.0, -431.0, 431.0, "VOLT:OFFS:LIM:LOW");
            Setting("0.00", 20.0, 1.0, 21.0, "CURR");
            Setting("0.00", 20.0, 1.0, 21.0, "CURR:OFFS");
            Setting("0.00", 80.0, 1.0, 84.0, "CURR:PEAK:UPP", "CURR:PEAK");
            Setting("0.00", -80.0, -84.0, -1.0, "CURR:PEAK:LOW");
            Setting("0", 0, 0, 10, "CURR:PROT:TRIP:TIME");
            Setting("0.0", 320.0, 0.0, 320.0, "VOLT:PROT:LEV:UPP", "VOLT:PROT:LEV");
            Setting("0.0", 0.0, 0.0, 320.0, "VOLT:PROT:LEV:LOW");
            Setting("0.0", 450.0, -450.0, 450.0, "VOLT:OFFS:PROT:LEV:UPP", "VOLT:OFFS:PROT:LEV");
            Setting("0.0", -450.0, -450.0, 450.0, "VOLT:OFFS:PROT:LEV:LOW");
        }

        /// <summary>
        /// A numeric setting within min..max, under each header given (the first names it in
        /// Limits); its query answers the value, or with parameter MAX or MIN the range end.
        /// </summary>
        private void Setting(string format, double initial, double min, double max, params string[] headers)
        {
            string name = headers[0];
            Limits[name] = initial;
            foreach (string header in headers)
            {
                On(header, c => Limits[name] = format == "0" ? c.Integer(0, (int)min, (int)max) : c.Number(0, min, max));
                Query(header, c => (c.Args.Length == 0 ? Limits[name] : c.Choice(0, "MAX", "MIN") == "MAX" ? max : min).ToString(format, Inv));
            }
        }

        /// <summary>One program step as PROG:EDIT sent it, with its PROG:EDIT:... settings.</summary>
        public class ProgStep
        {
            public int Number;
            public double Freq, Acv, Dcv, Time;
            public int Bank;
            public bool Out;
            public readonly Dictionary<string, string> Settings = new Dictionary<string, string>();
        }

        /// <summary>The step a PROG:EDIT:... command names in its first parameter; it must have been edited.</summary>
        private ProgStep Edited(Command c)
        {
            ProgStep step;
            if (!Steps.TryGetValue(c.Integer(0, 0, 999), out step))
            {
                throw new Error(-221, "Settings conflict");
            }
            return step;
        }

        private int BankOf(Command c)
        {
            return c.Integer(0, 0, BankCount - 1);
        }

        private SortedDictionary<double, double[]> HarmonicTable(Command c)
        {
            SortedDictionary<double, double[]> table;
            if (!Harmonics.TryGetValue(BankOf(c), out table))
            {
                Harmonics[BankOf(c)] = table = new SortedDictionary<double, double[]>();
            }
            return table;
        }

        /// <summary>PROG:STAT RUN: the first pass starts at the range's first step, which takes effect at once.</summary>
        private void Run()
        {
            if (!Steps.ContainsKey(StepStart) || !Steps.ContainsKey(StepEnd) || StepEnd < StepStart
                || Jumps.Values.Any(j => j[1] > 0 && !Steps.ContainsKey(j[0])))
            {
                throw new Error(-221, "Settings conflict");
            }
            Running = true;
            Loop = 1;
            jumpsDone.Clear();
            runStart = stepStart = clock.Elapsed.TotalSeconds;
            Enter(StepStart);
        }

        private void Stop()
        {
            if (Running)
            {
                Running = false;
                elapsed = clock.Elapsed.TotalSeconds - runStart;
            }
        }

        private void Enter(int step)
        {
            Step = step;
            Output = Steps[step].Out;
            Bank = Steps[step].Bank;
        }

        /// <summary>
        /// Each step ends after its time: a jump from it goes back to its destination until it has
        /// been taken its count of times (then it re-arms), else the next step follows; after the
        /// range's last step the next pass starts, and after the last pass the program stops with
        /// the last step's output and bank.
        /// </summary>
        protected override void Advance()
        {
            double now = clock.Elapsed.TotalSeconds;
            while (Running && now - stepStart >= Steps[Step].Time)
            {
                stepStart += Steps[Step].Time;
                int[] jump;
                int done;
                jumpsDone.TryGetValue(Step, out done);
                if (Jumps.TryGetValue(Step, out jump) && done < jump[1])
                {
                    jumpsDone[Step] = done + 1;
                    Enter(jump[0]);
                    continue;
                }
                jumpsDone.Remove(Step);
                int next = Step == StepEnd ? -1 : Steps.Keys.Where(k => k > Step && k <= StepEnd).DefaultIfEmpty(-1).First();
                if (next >= 0)
                {
                    Enter(next);
                }
                else if (Loop < Loops)
                {
                    Loop++;
                    jumpsDone.Clear();
                    Enter(StepStart);
                }
                else
                {
                    Running = false;
                    elapsed = stepStart - runStart;
                }
            }
        }

        /// <summary>Bank b of every phase as one sine period of full amplitude.</summary>
        private void Sine(int b)
        {
            for (int p = 0; p < 3; p++)
            {
                for (int i = 0; i < Samples; i++)
                {
                    Banks[p, b, i] = (int)Math.Round(8191 * Math.Sin(2 * Math.PI * i / Samples));
                }
            }
        }

        private int Phase(Command c)
        {
            if (c.Suffix < 1 || c.Suffix > Phases)
            {
                throw new Error(-114, "Header suffix out of range");
            }
            return c.Suffix - 1;
        }

        /// <summary>WAVE[n]:GEN:USER:DATA bank,#800002048 + 1024 big-endian 14-bit two's-complement samples.</summary>
        private void Upload(Command c)
        {
            int phase = Phase(c);
            int bank = c.Integer(0, 0, BankCount - 1);
            byte[] data = c.Data(1, 2 * Samples);
            for (int i = 0; i < Samples; i++)
            {
                int raw = ((data[2 * i] << 8) | data[2 * i + 1]) & 0x3FFF;
                Banks[phase, bank, i] = (raw & 0x2000) != 0 ? raw - 0x4000 : raw;
            }
        }

        /// <summary>WAVEn:GEN:USER:DATA? bank: "#800002048", 1024 big-endian 16-bit signed samples (then "\n").</summary>
        private string Download(Command c)
        {
            int phase = Phase(c);
            int bank = c.Integer(0, 0, BankCount - 1);
            StringBuilder s = new StringBuilder("#800002048");
            for (int i = 0; i < Samples; i++)
            {
                short v = (short)Banks[phase, bank, i];
                s.Append((char)((v >> 8) & 0xFF)).Append((char)(v & 0xFF));
            }
            return s.ToString();
        }
    }
}
