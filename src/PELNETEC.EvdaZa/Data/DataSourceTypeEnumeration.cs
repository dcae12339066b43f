/*
 * Defines three data source kinds: XML file, web service and simulation.
 */
using PELNETEC.EvdaZa.Data;
using System.Windows.Threading;
using PELNETEC.EvdaZa.Common;

namespace PELNETEC.EvdaZa.Data
{
    public enum DataSourceTypeEnumeration
    {
        XMLFile,
        WebService,
        Simulation
    }
}
