/*
 * Lists four CPU states; zero is Undefined, the value an unset field holds.
 */
namespace PELNETEC.EvdaZa.Common
{
    public enum HotStandVyCpuStatus
    {
        Undefined = 0,
        Primary = 1,
        Standby = 2,
        Offline = 3
    }
}
