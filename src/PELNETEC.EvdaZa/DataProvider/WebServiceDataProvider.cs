/*
 * Provider for the WebService source, kept as one lazily created instance in the same way as the
 * simulation provider.
 */
using PELNETEC.EvdaZa.DataAbstraction;

namespace PELNETEC.EvdaZa.DataProvider
{
    public class WebServiceDataProvider : IDataProvider
    {
        #region Singleton
        private static WebServiceDataProvider _webServiceDataProvider;

        private WebServiceDataProvider() { }

        public static WebServiceDataProvider GetInstance()
        {
            return _webServiceDataProvider = _webServiceDataProvider ?? new WebServiceDataProvider();
        }
        #endregion

        public ILayoutData ConvertToLayoutData()
        {
            // GetData returns this null directly to its caller.
            return null;
        }
    }
}
