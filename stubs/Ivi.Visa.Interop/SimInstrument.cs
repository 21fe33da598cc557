// Stand-in for a device (not part of the product): the common part of the simulated instruments
// behind the VISA stand-in. It splits the bytes a session writes into messages (lines ended by
// "\n", with IEEE 488.2 definite-length blocks "#<n><length><data>" taken whole, so the data may
// hold newline bytes), matches each header to a registered command or query (case-insensitive,
// long or short SCPI form, numeric suffix as in "WAVE2:"), and keeps the SCPI error queue. Replies
// end in "\n", or "\r\n" at a serial (ASRL) address; a block reply always ends in "\n".
// A kind of instrument derives from it, registers its commands with On and Query, and brings what
// runs in time up to date in Advance, which is called before each message.
namespace Ivi.Visa.Interop
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    public abstract class SimInstrument
    {
        protected static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private readonly Dictionary<string, Func<Command, string>> handlers = new Dictionary<string, Func<Command, string>>();
        private readonly Queue<string> errors = new Queue<string>();

        /// <summary>Every non-empty message received, as text (a block shows as "#").</summary>
        public readonly List<string> Received = new List<string>();

        public string Address { get; internal set; }
        internal string Spec { get; set; }

        /// <summary>A command without a reply.</summary>
        protected void On(string header, Action<Command> set)
        {
            handlers[Key(header)] = c => { set(c); return null; };
        }

        /// <summary>A query: the handler's text goes back with the terminator appended.</summary>
        protected void Query(string header, Func<Command, string> get)
        {
            handlers[Key(header) + "?"] = get;
        }

        public virtual short ReadStb()
        {
            return 0;
        }

        /// <summary>Brings what runs in time (a program, a dip entry) up to now; called before each message.</summary>
        protected virtual void Advance()
        {
        }

        protected void ClearErrors()
        {
            errors.Clear();
        }

        /// <summary>SYST:ERR? reply: the oldest queued error, or 0 when none.</summary>
        protected string NextError()
        {
            return errors.Count > 0 ? errors.Dequeue() : "0,\"No error\"";
        }

        internal void Input(SimSession session, byte[] buffer, int count)
        {
            lock (this)
            {
                List<byte> p = session.Pending;
                for (int k = 0; k < count; k++)
                {
                    p.Add(buffer[k]);
                }
                StringBuilder text = new StringBuilder();
                byte[] block = null;
                int start = 0;
                for (int i = 0; i < p.Count; )
                {
                    if (p[i] == '#' && i + 1 < p.Count && p[i + 1] > '0' && p[i + 1] <= '9')
                    {
                        int digits = p[i + 1] - '0';
                        if (i + 2 + digits > p.Count)
                        {
                            break;
                        }
                        int length = int.Parse(Encoding.ASCII.GetString(p.GetRange(i + 2, digits).ToArray()), Inv);
                        if (i + 2 + digits + length > p.Count)
                        {
                            break;
                        }
                        block = p.GetRange(i + 2 + digits, length).ToArray();
                        text.Append('#');
                        i += 2 + digits + length;
                        continue;
                    }
                    if (p[i] == '\n')
                    {
                        Execute(session, text.ToString().Trim(), block);
                        text.Length = 0;
                        block = null;
                        start = i + 1;
                    }
                    else
                    {
                        text.Append((char)p[i]);
                    }
                    i++;
                }
                p.RemoveRange(0, start);
            }
        }

        private void Execute(SimSession session, string line, byte[] block)
        {
            if (line.Length == 0)
            {
                return;
            }
            Received.Add(line);
            Advance();
            int space = line.IndexOfAny(new[] { ' ', '\t' });
            string header = space < 0 ? line : line.Substring(0, space);
            string args = space < 0 ? "" : line.Substring(space + 1).Trim();
            Command c = new Command(args, block);
            string key = Key(header, c);
            try
            {
                Func<Command, string> handler;
                if (!handlers.TryGetValue(key, out handler))
                {
                    throw new Error(-113, "Undefined header");
                }
                string reply = handler(c);
                if (reply != null)
                {
                    bool serial = Address != null && Address.IndexOf("ASRL", StringComparison.OrdinalIgnoreCase) >= 0 && !reply.StartsWith("#");
                    session.Reply(SimSession.Bytes.GetBytes(reply + (serial ? "\r\n" : "\n")));
                }
            }
            catch (Error e)
            {
                errors.Enqueue(string.Format(Inv, "{0},\"{1}\"", e.Code, e.Message));
            }
        }

        /// <summary>
        /// The header in SCPI short form: upper case, each node cut to four letters (three when
        /// the fourth is a vowel) and without its numeric suffix, which goes to c.Suffix.
        /// </summary>
        private static string Key(string header, Command c = null)
        {
            string[] nodes = header.Trim(':').ToUpperInvariant().Split(':');
            bool query = nodes[nodes.Length - 1].EndsWith("?");
            for (int n = 0; n < nodes.Length; n++)
            {
                string node = nodes[n].TrimEnd('?');
                if (!node.StartsWith("*"))
                {
                    string word = node.TrimEnd("0123456789".ToCharArray());
                    if (word.Length < node.Length && c != null)
                    {
                        c.Suffix = int.Parse(node.Substring(word.Length), Inv);
                    }
                    node = word.Length > 4 ? word.Substring(0, "AEIOU".IndexOf(word[3]) >= 0 ? 3 : 4) : word;
                }
                nodes[n] = node;
            }
            return string.Join(":", nodes) + (query ? "?" : "");
        }

        /// <summary>An SCPI error: queued with its code instead of a reply.</summary>
        public class Error : Exception
        {
            public readonly int Code;

            public Error(int code, string text) : base(text)
            {
                Code = code;
            }
        }

        /// <summary>One received command: its parameters, block and header suffix.</summary>
        public class Command
        {
            public readonly string[] Args;
            public readonly byte[] Block;
            public int Suffix = 1;

            public Command(string args, byte[] block)
            {
                Args = args.Length == 0 ? new string[0] : args.Split(',');
                Block = block;
            }

            public string Text(int i)
            {
                if (i >= Args.Length)
                {
                    throw new Error(-109, "Missing parameter");
                }
                return Args[i].Trim().ToUpperInvariant();
            }

            public double Number(int i, double min, double max)
            {
                double v;
                if (!double.TryParse(Text(i), NumberStyles.Float, Inv, out v))
                {
                    throw new Error(-104, "Data type error");
                }
                if (v < min || v > max)
                {
                    throw new Error(-222, "Data out of range");
                }
                return v;
            }

            public int Integer(int i, int min, int max)
            {
                double v = Number(i, min, max);
                if (v != Math.Floor(v))
                {
                    throw new Error(-104, "Data type error");
                }
                return (int)v;
            }

            public bool Bool(int i)
            {
                string s = Text(i);
                if (s == "ON")
                {
                    return true;
                }
                if (s == "OFF")
                {
                    return false;
                }
                return Integer(i, int.MinValue, int.MaxValue) != 0;
            }

            public string Choice(int i, params string[] words)
            {
                string s = Text(i);
                if (Array.IndexOf(words, s) < 0)
                {
                    throw new Error(-224, "Illegal parameter value");
                }
                return s;
            }

            public byte[] Data(int i, int length)
            {
                if (Text(i) != "#" || Block == null)
                {
                    throw new Error(-104, "Data type error");
                }
                if (Block.Length != length)
                {
                    throw new Error(-223, "Too much data");
                }
                return Block;
            }
        }
    }
}
