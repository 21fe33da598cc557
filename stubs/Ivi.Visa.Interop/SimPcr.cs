// Stand-in for a device (not part of the product): a simulated PCR-LE programmable AC power
// source. It keeps its settings and 64 waveform banks per phase and answers every query from that
// state. Setting "wiring" (1P2W, 1P3W or 3P4W) gives the wiring method and the number of phases.
namespace Ivi.Visa.Interop
{
    using System;
    using System.Collections.Generic;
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
        /// <summary>[phase, bank, sample], each sample -8192..8191; all start as a sine.</summary>
        public readonly int[,,] Banks = new int[3, BankCount, Samples];

        public SimPcr(IDictionary<string, string> settings)
        {
            string wiring;
            Wiring = settings.TryGetValue("wiring", out wiring) ? wiring.ToUpperInvariant() : "1P2W";
            Phases = Wiring.IndexOf("3P") >= 0 ? 3 : Wiring.IndexOf("3W") >= 0 ? 2 : 1;
            for (int p = 0; p < 3; p++)
            {
                for (int b = 0; b < BankCount; b++)
                {
                    for (int i = 0; i < Samples; i++)
                    {
                        Banks[p, b, i] = (int)Math.Round(8191 * Math.Sin(2 * Math.PI * i / Samples));
                    }
                }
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
            // A range value up to 152.5 selects the low (150 V) range, above it the high (300 V).
            On("VOLT:RANG", c => LowRange = c.Number(0, 0, 305.0) < 152.5);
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
