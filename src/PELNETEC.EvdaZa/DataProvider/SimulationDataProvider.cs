/*
 * Supplies layout data for the Simulation source. GetInstance creates one instance lazily and then
 * reuses it, and ConvertToLayoutData returns a newly constructed LayoutData on every call.
 */
using PELNETEC.EvdaZa.Data.Data;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Data;

namespace PELNETEC.EvdaZa.DataProvider
{
    public class SimulationDataProvider : IDataProvider
    {
        #region Singleton
        private static SimulationDataProvider _simulationDataProvider;

        private SimulationDataProvider() { }

        public static SimulationDataProvider GetInstance()
        {
            // The first call stores a new instance, and later calls return that same stored one.
            return _simulationDataProvider = _simulationDataProvider ?? new SimulationDataProvider();
        }
        #endregion

        public ILayoutData ConvertToLayoutData()
        {
            //Create Simulation data 
            return CreateSampleData();
        }
        private static ILayoutData CreateSampleData()
        {
            ILayoutData ldata = new LayoutData();
            return ldata;
        }
    }
}
