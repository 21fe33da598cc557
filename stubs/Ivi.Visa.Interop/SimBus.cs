// Stand-in for a device (not part of the product): which simulated instruments answer at which
// VISA addresses. They are listed in a settings file, the one named by the environment variable
// VISA_SIM_CONFIG or else visa-sim.conf beside the program, one per line:
//     <address> <kind> [setting=value ...]        e.g.  TCPIP0::localhost::inst0::INSTR PCR wiring=1P2W
// '#' starts a comment. Kinds: PCR (SimPcr), DSI (SimDsi), IT01 (SimIt01). An instrument keeps its
// state while its line stays the same; Reset powers every instrument off and on.
namespace Ivi.Visa.Interop
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;

    public static class SimBus
    {
        private static readonly Dictionary<string, SimInstrument> live = new Dictionary<string, SimInstrument>(StringComparer.OrdinalIgnoreCase);

        public static string ConfigPath
        {
            get
            {
                return Environment.GetEnvironmentVariable("VISA_SIM_CONFIG")
                    ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "visa-sim.conf");
            }
        }

        /// <summary>The instruments the settings file lists now, in its order.</summary>
        public static List<SimInstrument> Instruments()
        {
            lock (live)
            {
                List<SimInstrument> found = new List<SimInstrument>();
                string[] lines = File.Exists(ConfigPath) ? File.ReadAllLines(ConfigPath) : new string[0];
                foreach (string line in lines)
                {
                    string spec = line.Split('#')[0].Trim();
                    string[] f = spec.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (f.Length < 2)
                    {
                        continue;
                    }
                    SimInstrument dev;
                    if (!live.TryGetValue(f[0], out dev) || dev.Spec != spec)
                    {
                        dev = Create(f);
                        if (dev == null)
                        {
                            continue;
                        }
                        dev.Address = f[0];
                        dev.Spec = spec;
                        live[f[0]] = dev;
                    }
                    found.Add(dev);
                }
                return found;
            }
        }

        public static SimInstrument Find(string address)
        {
            return Instruments().Find(d => string.Equals(d.Address, address, StringComparison.OrdinalIgnoreCase));
        }

        public static void Reset()
        {
            lock (live)
            {
                live.Clear();
            }
        }

        private static SimInstrument Create(string[] f)
        {
            Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 2; i < f.Length; i++)
            {
                string[] kv = f[i].Split(new[] { '=' }, 2);
                settings[kv[0]] = kv.Length > 1 ? kv[1] : "";
            }
            switch (f[1].ToUpperInvariant())
            {
                case "PCR":
                    return new SimPcr(settings);
                case "DSI":
                    return new SimDsi();
                case "IT01":
                    return new SimIt01();
                default:
                    return null;
            }
        }

        /// <summary>
        /// A VISA resource expression as a .NET regex over the whole name: '?' is any one
        /// character, '*' and '+' repeat what precedes, '|', '()', '[]' as usual, '\' escapes.
        /// </summary>
        public static Regex Pattern(string expr)
        {
            StringBuilder re = new StringBuilder("^");
            bool inClass = false;
            for (int i = 0; i < expr.Length; i++)
            {
                char ch = expr[i];
                if (ch == '\\' && i + 1 < expr.Length)
                {
                    re.Append(Regex.Escape(expr[++i].ToString()));
                }
                else if (inClass || ch == '[')
                {
                    inClass = ch != ']';
                    re.Append(ch);
                }
                else if (ch == '?')
                {
                    re.Append('.');
                }
                else
                {
                    re.Append("*+|()".IndexOf(ch) >= 0 ? ch.ToString() : Regex.Escape(ch.ToString()));
                }
            }
            return new Regex(re.Append('$').ToString(), RegexOptions.IgnoreCase);
        }
    }
}
