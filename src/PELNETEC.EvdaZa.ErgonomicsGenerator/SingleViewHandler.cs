/*
 * Singleton handler that renders a single-view layout, passing fixed values to the layout
 * generator instead of the data's level count.
 */
using System.IO;
using System.Windows.Controls;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.DataProvider;
using PELNETEC.EvdaZa.Layouter;

namespace PELNETEC.EvdaZa.ErgonomicsGenerator
{
    public class SingleViewHandler : ViewHandlerBase, IViewHandler
    {
        private static SingleViewHandler _view;

        private SingleViewHandler()
        {
        }

        public static SingleViewHandler GetInstance()
        {
            return _view ?? (_view = new SingleViewHandler());
        }


        #region IViewHandler Members

        public void CreateUI(Panel mainContainer, DataSourceTypeEnumeration dataSourceType)
        {
            // With no data given, layout data is loaded from the source type and 1 is passed as
            // the generator's last argument.
            LayoutGenerator.GenerateLayout(mainContainer, GetLayoutData(dataSourceType, null), 1);
        }

        public void CreateUI(Panel mainContainer, DataSourceTypeEnumeration dataSourceType, ILayoutData data)
        {
            // Supplied data is rendered as given with 0 as the last argument, and nothing is
            // fetched.
            LayoutGenerator.GenerateLayout(mainContainer, data, 0);
        }

        public void CreateUI(Panel mainContainer, DataSourceTypeEnumeration dataSourceType, ILayoutData data, Stream xmlfilestream)
        {

        }

        #endregion
    }
}
