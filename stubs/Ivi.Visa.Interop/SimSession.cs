// Stand-in for a device (not part of the product): the VISA session that ResourceManagerClass.Open
// returns for a simulated instrument. It hands the bytes written to the instrument object and gives
// back the replies the instrument queued. Each write and read is atomic per session, and each reply
// goes to the thread that sent the query. A read with nothing to answer raises the VISA timeout.
namespace Ivi.Visa.Interop
{
    using System.Collections.Generic;
    using System.Text;
    using System.Threading;

    public class SimSession : ISerial
    {
        internal static readonly Encoding Bytes = Encoding.GetEncoding(28591);

        private readonly SimInstrument device;
        private readonly object io = new object();
        private readonly object rsrcLock = new object();
        private readonly List<KeyValuePair<int, byte[]>> replies = new List<KeyValuePair<int, byte[]>>();
        private bool closed;

        /// <summary>Bytes written but not yet a complete message.</summary>
        internal readonly List<byte> Pending = new List<byte>();

        public SimSession(SimInstrument device)
        {
            this.device = device;
            Timeout = 2000;
        }

        public int Timeout { get; set; }
        public int BaudRate { get; set; }
        public short DataBits { get; set; }
        public SerialStopBits StopBits { get; set; }
        public SerialParity Parity { get; set; }
        public SerialFlowControl FlowControl { get; set; }
        public SerialEndConst EndIn { get; set; }

        public int WriteString(string data)
        {
            byte[] buffer = Bytes.GetBytes(data);
            return Write(ref buffer, buffer.Length);
        }

        public int Write(ref byte[] buffer, int count)
        {
            lock (io)
            {
                Check();
                device.Input(this, buffer, count);
            }
            return count;
        }

        public string ReadString(int count)
        {
            return Bytes.GetString(Read(count));
        }

        /// <summary>Up to count bytes of the oldest reply to this thread; the rest stays for the next read.</summary>
        public byte[] Read(int count)
        {
            lock (io)
            {
                Check();
                int thread = Thread.CurrentThread.ManagedThreadId;
                int i = replies.FindIndex(r => r.Key == thread);
                if (i < 0)
                {
                    throw VisaError.Raise(VisaError.Timeout, "Timeout expired before operation completed");
                }
                byte[] reply = replies[i].Value;
                if (reply.Length <= count)
                {
                    replies.RemoveAt(i);
                    return reply;
                }
                byte[] part = new byte[count];
                byte[] rest = new byte[reply.Length - count];
                System.Array.Copy(reply, part, count);
                System.Array.Copy(reply, count, rest, 0, rest.Length);
                replies[i] = new KeyValuePair<int, byte[]>(thread, rest);
                return part;
            }
        }

        /// <summary>Called by the instrument, inside Write, with the reply to a query.</summary>
        internal void Reply(byte[] data)
        {
            replies.Add(new KeyValuePair<int, byte[]>(Thread.CurrentThread.ManagedThreadId, data));
        }

        public short ReadSTB()
        {
            lock (io)
            {
                Check();
                return device.ReadStb();
            }
        }

        public void SetBufferSize(BufferMask mask, int size)
        {
        }

        /// <summary>A re-entrant lock held by the calling thread until UnlockRsrc.</summary>
        public void LockRsrc(AccessMode type = AccessMode.EXCLUSIVE_LOCK, int lockTimeout = 2000, string requestedKey = "")
        {
            if (!Monitor.TryEnter(rsrcLock, lockTimeout))
            {
                throw VisaError.Raise(VisaError.Timeout, "Lock not acquired");
            }
        }

        public void UnlockRsrc()
        {
            if (Monitor.IsEntered(rsrcLock))
            {
                Monitor.Exit(rsrcLock);
            }
        }

        public void Close()
        {
            closed = true;
        }

        private void Check()
        {
            if (closed)
            {
                throw VisaError.Raise(VisaError.InvalidObject, "Session closed");
            }
        }
    }
}
