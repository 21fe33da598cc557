// Stand-in for a device (not part of the product): a simulated IT01 dip unit, one per phase, as
// Talvabex drives it with line commands ended by "\r\n". "IDN?" (the old form) and "*IDN?" both
// identify it, with firmware 2.10. It keeps standby, master/slave role and frequency selection;
// its status byte (ReadSTB) is 0 when idle, bits 0x01 executing, 0x02 armed, 0x08, 0x10, 0x20
// errors, and 0x44 at program end. No program runs here; a test sets Status to show one.
namespace Ivi.Visa.Interop
{
    public class SimIt01 : SimInstrument
    {
        public bool InStandby;
        public bool Slave;
        public bool Hz60;
        public short Status;

        public SimIt01()
        {
            Query("IDN", c => "SIMULATED,IT01-PCR-SIM,SN000001,VER2.10");
            Query("*IDN", c => "SIMULATED,IT01-PCR-SIM,SN000001,2.10");
            On("STANDBY", c => InStandby = c.Bool(0));
            Query("STANDBY", c => InStandby ? "1" : "0");
            On("SLAVE", c => Slave = c.Bool(0));
            On("FSEL", c => Hz60 = c.Bool(0));
            On("IABORT", c => Status = 0);
        }

        public override short ReadStb()
        {
            return Status;
        }
    }
}
