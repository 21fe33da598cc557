// Stand-in for a device (not part of the product): a simulated IT01 dip unit, one per phase, as
// Talvabex drives it with line commands ended by "\r\n". "IDN?" (the old form) and "*IDN?" both
// identify it, with firmware 2.10. It keeps standby, master/slave role and frequency selection;
// its status byte (ReadSTB) is 0 when idle, bits 0x01 executing, 0x02 armed, 0x08, 0x10, 0x20
// errors, and 0x44 at program end. ISTART runs its DINT entries 1..3 one after another in real
// time (dip cycles at the selected frequency plus the interval each), then shows program end;
// IABORT makes it idle. The error bits show only when a test sets them in Status.
namespace Ivi.Visa.Interop
{
    using System.Collections.Generic;
    using System.Diagnostics;

    public class SimIt01 : SimInstrument
    {
        public const short Executing = 0x01, ProgramEnd = 0x44;

        public bool InStandby;
        public bool Slave;
        public bool Hz60;
        public short Status;
        /// <summary>DINT entries by number: their parameters as sent.</summary>
        public readonly Dictionary<int, string[]> Entries = new Dictionary<int, string[]>();
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private double runEnd;

        public SimIt01()
        {
            Query("IDN", c => "SIMULATED,IT01-PCR-SIM,SN000001,VER2.10");
            Query("*IDN", c => "SIMULATED,IT01-PCR-SIM,SN000001,2.10");
            On("STANDBY", c => InStandby = c.Bool(0));
            Query("STANDBY", c => InStandby ? "1" : "0");
            On("SLAVE", c => Slave = c.Bool(0));
            On("FSEL", c => Hz60 = c.Bool(0));
            On("IABORT", c => Status = 0);
            On("DINT", c => Entries[c.Integer(0, 1, 3)] = c.Args);
            On("ISTART", c => Start());
        }

        /// <summary>DINT n, level, dip cycles, angle, trigger out, trigger in, interval s.</summary>
        private void Start()
        {
            if (Entries.Count == 0)
            {
                throw new Error(-221, "Settings conflict");
            }
            double time = 0;
            foreach (string[] e in Entries.Values)
            {
                Command c = new Command(string.Join(",", e), null);
                time += c.Number(2, 0, 9999) / (Hz60 ? 60 : 50) + c.Number(6, 0, 99999);
            }
            Status = Executing;
            runEnd = clock.Elapsed.TotalSeconds + time;
        }

        protected override void Advance()
        {
            if (Status == Executing && clock.Elapsed.TotalSeconds >= runEnd)
            {
                Status = ProgramEnd;
            }
        }

        public override short ReadStb()
        {
            lock (this)
            {
                Advance();
            }
            return Status;
        }
    }
}
