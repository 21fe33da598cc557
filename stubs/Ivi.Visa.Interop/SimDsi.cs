// Stand-in for a device (not part of the product): a simulated DSI voltage dip simulator, as
// Talvabex drives it with line commands ended by "\n". It keeps standby, line-voltage mode,
// frequency selection and the dip entries it is given, and answers STB? (and ReadSTB) with its
// status bits: 0x01 standby, 0x02 running, 0x04 entry done, 0x08 stopped (end alarm), 0x10, 0x20,
// 0x40 cable, other and overheat errors. ISTART n runs dip entry n in real time, its repeat count
// times (dip cycles at the selected frequency plus the interval), then shows it done; IABORT stops
// it. The error bits show only when a test sets them in Status.
namespace Ivi.Visa.Interop
{
    using System.Collections.Generic;
    using System.Diagnostics;

    public class SimDsi : SimInstrument
    {
        public const short Standby = 0x01, Before = 0x02, Ready = 0x04, EndAlarm = 0x08;

        public bool InStandby;
        public bool LineVolt;
        public bool Hz60;
        /// <summary>The status bits other than standby.</summary>
        public short Status;
        public int Entry;
        /// <summary>DINT entries by number: their parameters as sent.</summary>
        public readonly Dictionary<int, string[]> Entries = new Dictionary<int, string[]>();
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private double runEnd;

        public SimDsi()
        {
            Query("*IDN", c => "DORVATIX,DSI-SIM,SN000001,VER1.00");
            // Standby on or off re-arms: done, stopped and error bits clear.
            On("STANDBY", c => { InStandby = c.Bool(0); Status &= Before; });
            Query("STANDBY", c => InStandby ? "1" : "0");
            On("LINEVOLT", c => LineVolt = c.Bool(0));
            Query("LINEVOLT", c => LineVolt ? "1" : "0");
            On("FSEL", c => Hz60 = c.Bool(0));
            On("IREADY", c => Status &= Before);
            // Abort stops a running entry (end alarm), else it clears what was latched.
            On("IABORT", c => Status = (Status & Before) != 0 ? EndAlarm : (short)0);
            On("DCLR", c => Entries.Clear());
            On("DINT", c => Entries[c.Integer(0, 1, 10)] = c.Args);
            On("ISTART", c => Start(c.Integer(0, 1, 10)));
            Query("STB", c => ReadStb().ToString(Inv));
            Query("STA", c => Entry.ToString(Inv));
            Query("ERR", c => NextError().Split(',')[0]);
        }

        /// <summary>DINT n,mem,percent,dip cycles,angle,trigger out,trigger in,interval s,repeat.</summary>
        private void Start(int n)
        {
            string[] e;
            if (!Entries.TryGetValue(n, out e))
            {
                throw new Error(-221, "Settings conflict");
            }
            Command c = new Command(string.Join(",", e), null);
            Entry = n;
            Status = Before;
            runEnd = clock.Elapsed.TotalSeconds + c.Integer(8, 1, 9999) * (c.Number(3, 0, 9999) / (Hz60 ? 60 : 50) + c.Number(7, 0, 99999));
        }

        protected override void Advance()
        {
            if ((Status & Before) != 0 && clock.Elapsed.TotalSeconds >= runEnd)
            {
                Status = (short)((Status & ~Before) | Ready);
            }
        }

        public override short ReadStb()
        {
            lock (this)
            {
                Advance();
            }
            return (short)(Status | (InStandby ? Standby : 0));
        }
    }
}
