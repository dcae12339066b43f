/*
 * Lists device kinds; with no explicit values, members number from 0 (PowerSupply) to 7 (NOC) in
 * declared order.
 */
using PELNETEC.EvdaZa.Resources.Common;

namespace PELNETEC.EvdaZa.UI.Quantum.DeviceRef
{
    public enum DeviceType
    {
        PowerSupply,
        CPU,
        DI,
        DO,
        AI,
        AO,
        RIO,
        NOC
    }
}
