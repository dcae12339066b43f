/*
 * Singleton handler that renders the full layout into a panel. It loads layout data from the given
 * source type when the caller passes none, and hands the data's level count to the layout
 * generator.
 */
using System.IO;
using System.Windows.Controls;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.DataProvider;
using PELNETEC.EvdaZa.Layouter;

namespace PELNETEC.EvdaZa.ErgonomicsGenerator
{
    public class GlobalViewHandler : ViewHandlerBase, IViewHandler
    {
        private static GlobalViewHandler _view;

        private GlobalViewHandler()
        {
        }

        public static GlobalViewHandler GetInstance()
        {
            // Creates the single instance on first request; the private constructor keeps other
            // code from making more.
            return _view ?? (_view = new GlobalViewHandler());
        }

        #region IViewHandler Members

        public void CreateUI(Panel mainContainer, DataSourceTypeEnumeration dataSourceType)
        {

        }

        public void CreateUI(Panel mainContainer, DataSourceTypeEnumeration dataSourceType, ILayoutData data)
        {
            if (data == null)
            {
                data = GetLayoutData(dataSourceType, null);
            }
            // The depth comes from the data itself, so data holding three LayoutLevels entries
            // passes 3 to the generator.
            LayoutGenerator.GenerateLayout(mainContainer, data, data.LayoutLevels.Count);
        }

        public void CreateUI(Panel mainContainer, DataSourceTypeEnumeration dataSourceType, ILayoutData data, Stream xmlfilestream)
        {
            if (data == null)
            {
                data = GetLayoutData(dataSourceType, xmlfilestream);
            }
            LayoutGenerator.GenerateLayout(mainContainer, data, data.LayoutLevels.Count);
        }

        #endregion
    }
}
