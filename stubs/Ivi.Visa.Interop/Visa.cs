// Stand-in for the VISA COM interop library Ivi.Visa.Interop (not part of the product; no registry
// serves the real one). Only the members that WaveBank and Talvabex call. Failures raise COMException
// with the VISA HRESULTs that the programs map. The resources it finds and opens are the simulated
// instruments listed in SimBus's settings file.
namespace Ivi.Visa.Interop
{
    using System;
    using System.Runtime.InteropServices;

    public enum AccessMode { NO_LOCK = 0, EXCLUSIVE_LOCK = 1, SHARED_LOCK = 2, LOAD_CONFIG = 4 }
    public enum SerialParity { ASRL_PAR_NONE = 0, ASRL_PAR_ODD = 1, ASRL_PAR_EVEN = 2, ASRL_PAR_MARK = 3, ASRL_PAR_SPACE = 4 }
    public enum SerialStopBits { ASRL_STOP_ONE = 10, ASRL_STOP_ONE5 = 15, ASRL_STOP_TWO = 20 }
    public enum SerialFlowControl { ASRL_FLOW_NONE = 0, ASRL_FLOW_XON_XOFF = 1, ASRL_FLOW_RTS_CTS = 2, ASRL_FLOW_DTR_DSR = 4 }
    public enum SerialEndConst { ASRL_END_NONE = 0, ASRL_END_LAST_BIT = 1, ASRL_END_TERMCHAR = 2, ASRL_END_BREAK = 3 }
    public enum BufferMask { IO_IN_BUF = 16, IO_OUT_BUF = 32 }

    public interface IVisaSession
    {
        int Timeout { get; set; }
        void LockRsrc(AccessMode type = AccessMode.EXCLUSIVE_LOCK, int lockTimeout = 2000, string requestedKey = "");
        void UnlockRsrc();
        void Close();
    }

    public interface IMessage : IVisaSession
    {
        int WriteString(string data);
        string ReadString(int count);
        byte[] Read(int count);
        int Write(ref byte[] buffer, int count);
        short ReadSTB();
        void SetBufferSize(BufferMask mask, int size);
    }

    public interface ISerial : IMessage
    {
        int BaudRate { get; set; }
        short DataBits { get; set; }
        SerialStopBits StopBits { get; set; }
        SerialParity Parity { get; set; }
        SerialFlowControl FlowControl { get; set; }
        SerialEndConst EndIn { get; set; }
    }

    public interface IResourceManager
    {
        IVisaSession Open(string resourceName, AccessMode mode = AccessMode.NO_LOCK, int openTimeout = 2000, string optionString = "");
    }

    public interface IResourceManager3 : IResourceManager
    {
        string[] FindRsrc(string expression);
    }

    /// <summary>VISA status codes as HRESULTs, raised as COMException.</summary>
    public static class VisaError
    {
        public const int RsrcNotFound = unchecked((int)0x80040011);
        public const int Timeout = unchecked((int)0x80040015);
        public const int IoError = unchecked((int)0x8004003E);
        public const int ConnectionLost = unchecked((int)0x800400A6);
        public const int InvalidObject = unchecked((int)0x8004000E);

        public static COMException Raise(int code, string text) { return new COMException(text, code); }
    }

    public class ResourceManagerClass : IResourceManager3
    {
        public string[] FindRsrc(string expression)
        {
            System.Text.RegularExpressions.Regex pattern = SimBus.Pattern(expression);
            string[] found = SimBus.Instruments().ConvertAll(d => d.Address).FindAll(a => pattern.IsMatch(a)).ToArray();
            if (found.Length == 0)
            {
                throw VisaError.Raise(VisaError.RsrcNotFound, "No resource matches " + expression);
            }
            return found;
        }

        /// <summary>
        /// Here mode, openTimeout and optionString are ignored, and each call returns a new session
        /// to the instrument. The real VISA Open can take an exclusive or shared lock through mode
        /// and waits up to openTimeout for it.
        /// </summary>
        public IVisaSession Open(string resourceName, AccessMode mode = AccessMode.NO_LOCK, int openTimeout = 2000, string optionString = "")
        {
            SimInstrument device = SimBus.Find(resourceName);
            if (device == null)
            {
                throw VisaError.Raise(VisaError.RsrcNotFound, "Resource not found: " + resourceName);
            }
            return new SimSession(device);
        }
    }
}
