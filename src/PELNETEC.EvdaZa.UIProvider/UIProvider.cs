/*
 * Serves as a single shared factory for the diagram's WPF pieces and as a set of layout helpers
 * for them. Most getters build a fresh control on every call. GetRack chooses a rack type from the
 * configured label category. GetConnectionPoint and ConnectBackPanel compute cable endpoints from
 * canvas positions and rack sizes. GetHeadPos resolves a bus head position from node attributes
 * and the global configuration in DiagnosticsResource.ConfigData.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

using Navigation =PELNETEC.EvdaZa.UI.Common.GenericUIs.Navigation;
using VirtualCanvas =PELNETEC.EvdaZa.UI.Common.GenericUIs.VirtualCanvas;
using Cable =PELNETEC.EvdaZa.UI.Common.GenericUIs.Cable;
using RackConnector =PELNETEC.EvdaZa.UI.Common.GenericUIs.RackConnector;
using PremiumRack =PELNETEC.EvdaZa.UI.Premium.Common.PremiumRack;
using DeviceReference =PELNETEC.EvdaZa.UI.Premium.DeviceRef.DeviceReference;
using Help = PELNETEC.EvdaZa.UI.Common.GenericUIs.Help;
using ScalingPanel = PELNETEC.EvdaZa.UI.Common.GenericUIs.ScalingPanel;
using CustomCombobox = PELNETEC.EvdaZa.UI.Common.GenericUIs.CustomComboBox;
using ErrorSymbol = PELNETEC.EvdaZa.UI.Common.GenericUIs.ErrorSymbol;
using ZoomCombobox = PELNETEC.EvdaZa.UI.Common.GenericUIs.CustomZoomOption;


namespace PELNETEC.EvdaZa.UIProvider
{
    public class UIProvider : IUIProvider
    {
        #region Class Variables

        /// <summary>
        /// Created on the first GetInstance call and handed back unchanged on every later call.
        /// </summary>
        private static IUIProvider _uiprovider;

        #endregion

        #region Class Properties

        /// <summary>
        /// Each read builds a new control, so two reads never return the same object.
        /// </summary>
        public ISlider GetSlider
        {
            get { return new Navigation(); }
        }

        public IHelp GetHelp
        {
            get { return new Help(); }
        }

        public ComboBox CustomComboBox
        {
            get { return new CustomCombobox(); }
        }

        public ComboBox ZoomComboBox
        {
            get { return new ZoomCombobox(); }
        }

        #endregion

        #region Class Methods

        public static IUIProvider GetInstance()
        {
            // The null-coalescing assignment creates the provider only while the field is still
            // null; later calls return the stored object.
            return _uiprovider ?? (_uiprovider = new UIProvider());
        }

        #region Constructor

        /// <summary>
        /// Private, so GetInstance is the only way to obtain a provider.
        /// </summary>
        private UIProvider()
        {
        }

        #endregion

        /// <summary>
        /// To get instance of virtual canvas instance
        /// </summary>
        public IVirtualCanvas GetVirtualCanvas()
        {
            return new VirtualCanvas();
        }

        /// <summary>
        /// To get instance of cable
        /// </summary>
        /// <returns>ICable</returns>
        public ICable GetConnectingCable(ILayoutLevel bus)
        {
            return new Cable {Bus = bus};
        }

        /// <summary>
        /// Returns a two-slot array: the element point inside the rack that holds headpos, and a
        /// point straight below it at that rack's bottom edge; both slots stay null when the panel
        /// is empty or no rack reaches headpos.
        /// </summary>
        public Point?[] GetConnectionPoint(Panel container, int headpos)
        {
            var points = new Point?[2];
            if (container.Children.Count != 0)
            {
                // Getting offset value to reach to the element position
                var offsetValue = 0;
                // Only IRack children count; racks are walked in child order, and each one's
                // "Size" attribute is parsed with int.Parse, which throws on a missing or
                // non-numeric value.
                foreach (var iterator in container.Children.OfType<IRack>())
                {
                    // Skips a rack whose end still lies before headpos, e.g. sizes 4 and 6 with
                    // headpos 7: the first rack gives 0+4<7, so offset becomes 4, and the second
                    // gives 10, which is not below 7.
                    if (offsetValue +
                        int.Parse(iterator.RackData.NodeInfo["Size"]) < headpos)
                    {
                        offsetValue +=
                            int.Parse(iterator.RackData.NodeInfo["Size"]);
                        continue;
                    }

                    // The position is made relative to the chosen rack, e.g. 7-4=3 in the example
                    // above.
                    points[0] = iterator.GetOffsetToElement(headpos - offsetValue);

                    // Keeps the same X and drops to the rack's Canvas.Top plus its Height, giving
                    // a vertical segment.
                    points[1] =
                        new Point(points[0].Value.X, (double) iterator.Rack.GetValue(Canvas.TopProperty) +
                                                     iterator.Rack.Height);
                    break;
                }
            }
            return points;
        }

        /// <summary>
        /// To get scaling panel UI
        /// </summary>
        public IScalingPanel GetScalingPanel()
        {
            return new ScalingPanel();
        }

        /// <summary>
        /// To connect backpanels if it is not present
        /// </summary>
        public void ConnectBackPanel(Panel parent, FrameworkElement elem1,
                                     FrameworkElement elem2)
        {
            // Whichever element has the smaller Canvas.Left becomes the left end, so p1 is always
            // its right-edge midpoint and p2 the other's left-edge midpoint; equal Left values
            // take the else branch.
            Point p1, p2;

            if ((double)elem1.GetValue(Canvas.LeftProperty) < (double)elem2.GetValue(Canvas.LeftProperty))
            {
                p1 =
                    new Point(
                        (double) elem1.GetValue(Canvas.LeftProperty) + elem1.Width,
                        (double) elem1.GetValue(Canvas.TopProperty) + elem1.Height/2);
                p2 =
                    new Point(
                        (double) elem2.GetValue(Canvas.LeftProperty),
                        (double) elem2.GetValue(Canvas.TopProperty) + elem2.Height/2);
            }
            else
            {
                p2 =
                   new Point(
                       (double)elem1.GetValue(Canvas.LeftProperty),
                       (double)elem1.GetValue(Canvas.TopProperty) + elem1.Height / 2);
                p1 =
                    new Point(
                        (double)elem2.GetValue(Canvas.LeftProperty) + elem2.Width,
                        (double)elem2.GetValue(Canvas.TopProperty) + elem2.Height / 2);
                
            }

            // A cable counts as already present only when all four coordinates match exactly as
            // doubles, which prevents a second identical line.
            bool isConnected = (from iterator in parent.Children.OfType<ICable>()
                                where iterator.Cable.X1 == p1.X
                                && iterator.Cable.X2 == p2.X
                                && iterator.Cable.Y1 == p1.Y
                                && iterator.Cable.Y2 == p2.Y
                                select iterator).Any();

            if (isConnected) return;

            var connector = new RackConnector();

            connector.Cable.X1 = p1.X;
            connector.Cable.X2 = p2.X;
            connector.Cable.Y1 = p1.Y;
            connector.Cable.Y2 = p2.Y;

            // Only the connector's line is added to the panel, not the connector object itself.
            parent.Children.Add(connector.Cable);
        }

        /// <summary>
        /// To get coordinates of the labels, this method is used
        /// </summary>
        public Point GetLocation(FrameworkElement frameworkElement, int i)
        {
            // An element that is not an IRack yields the default point (0,0).
            var rack = frameworkElement as IRack;
            return rack == null ? new Point() : rack.GetLebelPosition(i);
        }

        public FrameworkElement GetErrorObject()
        {
            return new ErrorSymbol();
        }

        /// <summary>
        /// To get specific rack
        /// </summary>
        IRack IUIProvider.GetRack(ILayoutRack rackData, IVirtualCanvas icanvas, int busnum)
        {
            // Returns a PremiumRack only when the rack has elements and the configured category
            // matches Premium; in every other case, including any exception that ExceptionHandler
            // receives, the result is null.
            try
            {
                if (rackData.LayoutElements.Count != 0)
                {
                    var platformCategory =
                        DiagnosticsResource.IsAttributePresent(DiagnosticsResource.ConfigData.NodeInfo,
                                                               DiagnosticsAttribute.
                                                                   UIElementLabelCategory);
                    // Spaces are removed so that a spaced category value still compares equal to
                    // the enum name, ignoring case.
                    platformCategory = platformCategory.Replace(" ", "");
                    //Checking the UI element family
                    if (platformCategory.Equals(UIElementFamily.Premium.ToString(), StringComparison.OrdinalIgnoreCase))
                        return new PremiumRack(rackData,
                                               icanvas, busnum);
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
            }
            return null;
        }


        public int GetHeadPos(ILayoutLevel level)
        {
            // HeadPos is parsed before the type check, so a missing or non-numeric value throws
            // even for FipIO levels.
            int headpos = int.Parse(level.NodeInfo["HeadPos"]);

            // For FipIO, the first rack of the first group of the first level is scanned, and the
            // first element whose driver DeviceReference reports as a CPU yields its Pos + 2, e.g.
            // Pos 0 gives 2; this return skips the negative check below.
            if (level.NodeInfo["Type"].Equals("FipIO",StringComparison.OrdinalIgnoreCase))
            {
                var layoutElements = DiagnosticsResource.ConfigData.LayoutLevels[0].LayoutGroupRacks[0].LayoutRacks[0].LayoutElements;
                foreach (var iterator in layoutElements)
                {
                    var driver = DiagnosticsResource.IsAttributePresent(iterator.NodeInfo, DiagnosticsAttribute.Driver);
                    if(driver==null)
                        continue;
                                      
                    if(DeviceReference.IsCPU(driver))
                    {
                        return int.Parse(iterator.NodeInfo["Pos"]) + 2;       
                    }
                }
            }
            
            // Any negative head position is replaced by 2, e.g. -1 becomes 2.
            if (headpos < 0)
                headpos = 2;
            return headpos;
        }

        #region Configuration Model

        public string GetPlatformBasedResoureInfo(string resourceKey)
        {
            // Resource lookup always goes through the premium reference table, whatever platform
            // is configured.
            return DeviceReference.GetPremiumResourceInformation(resourceKey);
        }

        #endregion

        #endregion
    }
}
