/*
 * Maps an ErgonomicsViews value to the shared instance of the matching view handler, and keeps the
 * last requested view in static state so that later parameterless calls return the same kind of
 * handler.
 */
namespace PELNETEC.EvdaZa.ErgonomicsGenerator
{
    public static class ErgonomicsViewProvider
    {
        #region Private variables
        
        private static IViewHandler _viewHandler;
        private static ErgonomicsViews _view;
        
        #endregion

        #region public methods

        /// <summary>
        /// Get default viewhandler
        /// </summary>
        public static IViewHandler GetViewHandler()
        {
            // Uses the stored view. Before any typed call this is SingleView, the enum's first
            // member; after one, it is whatever view was last requested.
            AssignViewHandler();
            return _viewHandler;
        }

        /// <summary>
        /// Get viewhandler for specified view type.
        /// </summary>
        public static IViewHandler GetViewHandler(ErgonomicsViews providedview)
        {
            _view = providedview;
            AssignViewHandler();
            return _viewHandler;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Assigns viewhandler based on the provided view type.
        /// </summary>
        private static void AssignViewHandler()
        {
            // Both cases return per-class singletons, so repeated calls hand back the same object
            // rather than building a new one.
            switch (_view)
            {
                case ErgonomicsViews.GlobalView:
                    _viewHandler = GlobalViewHandler.GetInstance();
                    break;

                case ErgonomicsViews.SingleView:
                    _viewHandler = SingleViewHandler.GetInstance();
                    break;
                
                default:
                    break;
            }
        }

        #endregion
    }
}
