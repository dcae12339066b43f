/*
 * Picks a layout data source at run time. GetData records the requested type,
 * AssignDataSourceProvider maps it to a provider singleton, and that provider's
 * ConvertToLayoutData builds the result. The type and provider are static fields, so every caller
 * shares them and they carry over between calls.
 */
using PELNETEC.EvdaZa.DataAbstraction;

namespace PELNETEC.EvdaZa.DataProvider
{
    public enum DataSourceTypeEnumeration
    {
        XMLFile,
        WebService,
        Simulation,
        /// <summary>
        /// Has the same value as XMLFile, so it selects the XML provider.
        /// </summary>
        LayoutDataSource = XMLFile
    }

    public interface IDataProvider
    {
        ILayoutData ConvertToLayoutData();
    }
    
    public static class LayoutDataProvider
    {
        private static DataSourceTypeEnumeration _datasourcetype = DataSourceTypeEnumeration.Simulation;
        private static IDataProvider _dataProvider;

        public static ILayoutData GetData(DataSourceTypeEnumeration sourcetype, object param)
        {
            _datasourcetype = sourcetype;

            // param is passed on only when the XML provider is chosen; the other sources ignore
            // it.
            AssignDataSourceProvider(param);

            return _dataProvider.ConvertToLayoutData();
        }

        private static void AssignDataSourceProvider(object param)
        {
            // A value that matches no branch leaves _dataProvider unchanged, so the previous
            // call's provider is reused; on the first call it is still null.
            if (_datasourcetype == DataSourceTypeEnumeration.Simulation)
                _dataProvider = SimulationDataProvider.GetInstance();
            else if (_datasourcetype == DataSourceTypeEnumeration.WebService)
                _dataProvider = WebServiceDataProvider.GetInstance();
            else if (_datasourcetype == DataSourceTypeEnumeration.XMLFile)
                _dataProvider = XMLDataProvider.GetInstance(param);
        }
    }
}
