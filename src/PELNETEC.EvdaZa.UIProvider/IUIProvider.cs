/*
 * Declares the contract a UI provider fulfils: supplying WPF controls, racks, cables, canvases and
 * scaling panels built from layout abstractions, plus resource lookup and geometry helpers for
 * placing and connecting elements.
 */
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

using System.Windows.Controls;
using System.Windows;

namespace PELNETEC.EvdaZa.UIProvider
{
    public interface IUIProvider
    {
        ISlider GetSlider { get; }

        IHelp GetHelp { get; }

        ComboBox CustomComboBox { get; }

        ComboBox ZoomComboBox { get; }

        FrameworkElement GetErrorObject();

        string GetPlatformBasedResoureInfo(string resourceKey);

        IRack GetRack(ILayoutRack rack,IVirtualCanvas ic, int busnum); 

        IVirtualCanvas GetVirtualCanvas();

        ICable GetConnectingCable(ILayoutLevel bus);

        /// <summary>
        /// Elements of the returned array are nullable, so callers must handle entries that hold no
        /// point.
        /// </summary>
        System.Windows.Point?[] GetConnectionPoint(Panel container,int headpos);

        IScalingPanel GetScalingPanel();

        int GetHeadPos(ILayoutLevel level);

        void ConnectBackPanel(Panel parentPanel, FrameworkElement elem1, FrameworkElement elem2);

        System.Windows.Point GetLocation(FrameworkElement frameworkElement,int i);
    }
}
