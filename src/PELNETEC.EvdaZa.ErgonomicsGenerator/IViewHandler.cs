/*
 * Contract each view handler fulfils: draw into the given panel from a data source type,
 * optionally with supplied layout data and an XML stream used when loading it.
 */
using System.IO;
using System.Windows.Controls;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.DataProvider;

namespace PELNETEC.EvdaZa.ErgonomicsGenerator
{
    public interface IViewHandler
    {
        void CreateUI(Panel mainContainer, DataSourceTypeEnumeration dataSourceType);
        void CreateUI(Panel mainContainer, DataSourceTypeEnumeration dataSourceType, ILayoutData data);
        void CreateUI(Panel mainContainer, DataSourceTypeEnumeration dataSourceType, ILayoutData data, Stream xmlfilestream);
    }
}
