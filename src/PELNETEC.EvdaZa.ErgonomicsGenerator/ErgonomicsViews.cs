/*
 * Selects which view handler the provider hands back for layout generation.
 */
namespace PELNETEC.EvdaZa.ErgonomicsGenerator
{
    public enum ErgonomicsViews
    {
        SingleView,
        GlobalView
    }
}
