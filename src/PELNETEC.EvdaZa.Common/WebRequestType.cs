/*
 * Lists four web request kinds; PLCInfo is zero, so an unset field holds PLCInfo.
 */
namespace PELNETEC.EvdaZa.Common
{
    public enum WebRequestType
    {
        PLCInfo = 0,
        MemoryRead = 1,
        EthDiagRead = 2,
        GetBusBasedStatusData = 3
    }
}
