/*
 * Shared base that lets handlers fetch layout data through the provider; subclasses may override
 * the fetch.
 */
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.DataProvider;

namespace PELNETEC.EvdaZa.ErgonomicsGenerator
{
    public abstract class ViewHandlerBase
    {
        protected virtual ILayoutData GetLayoutData(DataSourceTypeEnumeration dataSourceType, object param)
        {
            return LayoutDataProvider.GetData(dataSourceType, param);
        }
    }
}
