using System.IO;
using System.Windows.Controls;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.DataProvider;

namespace PELNETEC.EvdaZa.ErgonomicsGenerator
{
    /// <summary>
    /// Static state is shared by all callers; each call overwrites the stored container and
    /// handler.
    /// </summary>
    public static class ErgonomicsHandler
    {
        #region Private variables

        private static IViewHandler _viewHandler;
        private static Panel _mainContainer;
        private static DataSourceTypeEnumeration _dataSourceType = DataSourceTypeEnumeration.LayoutDataSource;
        
        #endregion

        #region public methods

        /// <summary>
        /// Public wrapper method to handle the ergonomic UI display.
        /// Initializes main container, adds common UI and creates ergonomics.
        /// </summary>
        /// <param name="mainContainer">The main container.</param>
        /// <param name="data">The layout data.</param>
        public static void HandleErgonomics(Panel mainContainer, ILayoutData data)
        {
            // A null container makes the call return silently, so nothing is built and no error is
            // raised.
            if (mainContainer == null) return;

            // The container must be stored first, because CreateErgonomics reads it from the
            // static field rather than from a parameter.
            InitializeMainContainer(mainContainer);
            AddCommonUIToMainContainer();
            CreateErgonomics(data);
         
        }
        


        public static void HandleErgonomics(Panel mainContainer, ILayoutData data, Stream xmlfilestream)
        {
            if (mainContainer == null) return;

            InitializeMainContainer(mainContainer);
            AddCommonUIToMainContainer();
            CreateErgonomics(data, xmlfilestream);

        }
        #endregion

        #region Private methods
       
        /// <summary>
        /// Creates the ergonomics.
        /// </summary>
        /// <param name="data">The layout data.</param>
        /// <param name="xmlfilestream">The xml file stream.</param>
        private static void CreateErgonomics(ILayoutData data, Stream xmlfilestream)
        {
            // The data source type is reset here, while the other overload reads whatever value
            // the field currently holds.
            _dataSourceType = DataSourceTypeEnumeration.LayoutDataSource;
            //Get global viewhandler
            _viewHandler = ErgonomicsViewProvider.GetViewHandler(ErgonomicsViews.GlobalView);
            //Create UI
            _viewHandler.CreateUI(_mainContainer, _dataSourceType, data, xmlfilestream);
        }

        /// <summary>
        /// Creates the ergonomics.
        /// </summary>
        /// <param name="data">The layout data.</param>
        private static void CreateErgonomics(ILayoutData data)
        {
            //Get global viewhandler
            _viewHandler = ErgonomicsViewProvider.GetViewHandler(ErgonomicsViews.GlobalView);
            //Create UI
            _viewHandler.CreateUI(_mainContainer, _dataSourceType, data);
        }

        private static void AddCommonUIToMainContainer()
        {
        }

        /// <summary>
        /// Initializes the main container.
        /// </summary>
        /// <param name="mainContainer">The main container.</param>
        private static void InitializeMainContainer(Panel mainContainer)
        {
            _mainContainer = mainContainer;
        }
        #endregion
    }
}
