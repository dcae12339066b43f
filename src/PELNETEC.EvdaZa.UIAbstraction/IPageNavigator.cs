/*
 * Exposes back and next button elements, plus a settable current page number and maximum element
 * count, for paging.
 */
using System.Windows;

namespace PELNETEC.EvdaZa.UIAbstraction
        {
            public interface IPageNavigator
            {
                FrameworkElement BackButton { get; }
                FrameworkElement NextButton { get; }

                int CurrentPageNumber { get; set; }
                int MaxNumOfElement { get; set; }
            }
        }
