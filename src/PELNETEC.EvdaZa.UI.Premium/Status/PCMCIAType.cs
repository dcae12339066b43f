/*
 * Lists PCMCIA card modes, each with an explicit code from 0 through 7.
 */
namespace PELNETEC.EvdaZa.UI.Premium.Status
{
    public enum PCMCIAType
    {
        CharMode = 0,
        UnitelWayMaster = 1,
        UnitelWaySlave = 2,
        Fipway = 3,
        ModbusMaster = 4,
        ModbusSlave = 5,
        ModbusPlus = 6,
        CANOpen = 7,
    }
}
