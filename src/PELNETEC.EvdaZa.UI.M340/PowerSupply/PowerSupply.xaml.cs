/*
 * Draws a power-supply module on a rack canvas with its reference as the name, and turns a right
 * click into a shared power button placed at the pointer that carries this module in its Tag.
 * DisplayPowerSupply fills a chart page with one tab per configured tab entry. For each key it
 * compares the power the rack uses against the value available and colours the bar as used,
 * available, needing an external supply or over the limit. The page is made on the first call,
 * kept and reused, then shown as a pop-up.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using PELNETEC.EvdaZa.UIAbstraction;

using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;

using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.Resources.Common;

using PELNETEC.EvdaZa.UI.M340.DeviceRef;

namespace PELNETEC.EvdaZa.UI.M340.PowerSupply
{
    public partial class PowerSupply : UserControl, IElement
    {
        #region Local Methods

        public PowerSupply(ILayoutElement iLayoutElement, IVirtualCanvas parentCanvas, string rackNumber)
        {
            // Required to initialize variables
            InitializeComponent();

            this.Cursor = Cursors.Hand;

            ElementData = iLayoutElement;
            VisualParent = parentCanvas;
            RackNumber = rackNumber;
            this.InitializeLayoutElementData(iLayoutElement);
        }

        public void InitializeLayoutElementData(ILayoutElement data)
        {
            this.ElementData = data;
            // The text shown as the device name is the element's "Ref" entry; the element data
            // must also implement ILayoutDataInfoManupulator or this cast throws.
            string refNo = ((ILayoutDataInfoManupulator)this.ElementData).NodeInfo["Ref"];
            DeviceName.Text = refNo;

            this.MouseRightButtonDown += new MouseButtonEventHandler(this.ModuleUnitMouseRightButtonDown);
            this.MouseRightButtonUp += new MouseButtonEventHandler(this.ModuleUnitMouseRightButtonUp);
        }

        private void ModuleUnitMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The button is looked up by a name stored in application resources, so it is one
            // control shared by every power-supply module; if the resource or control is missing,
            // nothing happens.
            Button buttonTemp = (Application.Current.RootVisual as FrameworkElement).FindName(Application.Current.Resources["PowerButtonName"] as string) as Button;
            if (buttonTemp != null)
            {
                buttonTemp.Visibility = Visibility.Visible;

                // The margin places the button's top-left corner at the release point, measured
                // against the root visual, so the root visual's layout must let the margin act as
                // an offset.
                buttonTemp.Margin = new Thickness(e.GetPosition(Application.Current.RootVisual).X, e.GetPosition(Application.Current.RootVisual).Y, 0, 0);
                // The Tag lets the button's own handler know which module was clicked.
                buttonTemp.Tag = this;
            }
        }

        private void ModuleUnitMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point point = e.GetPosition(this);
            // A status page left open from an earlier interaction is destroyed before the context
            // button appears.
            if (this.ElementStatusPage != null)
            {
                StatusPageCreator.DestroyPage(this.ElementStatusPage);
            }
            // Silverlight raises MouseRightButtonUp on this element only when the down event was
            // handled, and handling it also stops the default right-click menu.
            e.Handled = true;

        }

        public void ChangeModuleStatus(bool? isOn)
        {
        }

        public void ChangeModuleRunStatus(bool isOn)
        {
        }

        #endregion Local Methods

        #region IElement

        public FrameworkElement Element
        {
            get { return this as FrameworkElement; }
        }

        public Shape ModuleColorBar { get; set; }
        public TextBlock ModuleName
        {
            get
            {
                return this.DeviceName;
            }
            set
            {
                this.DeviceName = value;
            }
        }
        public TextBlock ModuleNumber { get; set; }

        public TextBlock ModuleType { get; set; }
        public TextBlock ModuleStatus
        {
            get
            {
                return this.LED.ellRunLED;
            }
            set
            {
                this.LED.ellRunLED = value;
            }
        }

        public double GetConnectionHorizontalOffset
        {
            get
            {
                // The connection point sits 20 units left of the horizontal centre, for example 30
                // for a width of 100.
                return this.Width / 2 - 20;
            }
        }

        public double GetConnectionVerticalOffset
        {
            get
            {
                return this.Height - 3;
            }
        }

        public IStatusPage ElementStatusPage { get; set; }

        public IVirtualCanvas VisualParent { get; set; }

        public Size ElementSize { get { return new Size(this.Width, this.Height); } }

        public string RackNumber { get; set; }

        public ILayoutElement ElementData { get; set; }

        #endregion IElement

        public bool ShowContextMenu { get; set; }

        public void DisplayPowerSupply()
        {
            // Any status page already open is closed first; the null sender and arguments show the
            // handler does not rely on them.
            StatusPageCreator.CloseButtonClick(null, null);

            // The page is built once, titled with the device name current at that time, and reused
            // on later calls.
            if (PowerSupplyStatusPage == null)
            {
                PowerSupplyStatusPage = new PowerSupplyPage(DeviceName.Text);
                (PowerSupplyStatusPage as PowerSupplyPage).SetParent(VisualParent.MyVirtualCanvas);
            }
            bool displaySupplyLegend = false;
            string tabRef = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)ElementData).NodeInfo, DiagnosticsAttribute.TabRef);
            List<System.Windows.Media.Color> legendCollection = new List<System.Windows.Media.Color>();
            List<string> legendList = new List<string>();
            // The rack whose consumption is summed comes from the element data's Tag.
            ILayoutRack myRack = ((ILayoutDataInfoManupulator)ElementData).Tag as ILayoutRack;

            // Colours and labels form parallel lists. They start with the Used/Available pair and
            // are never cleared inside the loop, so each tab's legend also holds the entries added
            // for earlier tabs.
            int tabCount = PowerSupplyInfo.GetTabCount(tabRef);
            legendCollection.Add(PowerSupplyInfo.GreenBrush);
            legendCollection.Add(PowerSupplyInfo.YellowBrush);

            legendList.Add(LanguageSpecificResourceLoader.Dictionary["Used"].ToString());
            legendList.Add(LanguageSpecificResourceLoader.Dictionary["Available"].ToString());

            for (int k = 0; k < tabCount; k++)
            {
                string tab = PowerSupplyInfo.GetTabName(tabRef, k);
                List<string> xAxisKeys = PowerSupplyInfo.GetXAxisKeys(tabRef, tab);
                // j numbers the bars drawn within the current tab; keys that produce no bar do not
                // advance it.
                int j = 0;
                for (int i = 0; i < xAxisKeys.Count; i++)
                {

                    decimal usedUnit = PowerSupplyInfo.GetTotalPowerSupply(myRack, tab, xAxisKeys[i]);
                    string availableUnit = PowerSupplyInfo.GetTabAttributeValue(tabRef, tab, xAxisKeys[i]);
                    decimal availableValue = 0;
                    string oppendingText = "";
                    if (!string.IsNullOrEmpty(availableUnit) && availableUnit != "0")
                    {
                        // A trailing non-digit is treated as a unit and cut off before parsing,
                        // e.g. "24W" gives 24 and "24" gives 24; parsing uses the invariant
                        // culture, so a dot is the decimal separator.
                        availableValue = Convert.ToDecimal(char.IsDigit(availableUnit[availableUnit.Length - 1]) ? availableUnit : availableUnit.Substring(0, availableUnit.Length - 1), CultureInfo.InvariantCulture);
                        oppendingText = availableUnit.Substring(availableUnit.Length - 1, 1);
                        int chkValue = 0;
                        // The unit suffix is dropped when the last character is a digit, so "24"
                        // gives an empty suffix and "24W" keeps "W".
                        if (int.TryParse(availableUnit.Substring(availableUnit.Length - 1, 1), out chkValue))
                        {
                            oppendingText = "";
                        }
                    }

                    // When nothing is used but power is available, the bar is full length and
                    // entirely yellow.
                    if (usedUnit == 0 && availableValue != 0)
                    {

                        (PowerSupplyStatusPage as PowerSupplyPage).DisplayData(xAxisKeys[i], j++, 100,
                        new System.Windows.Media.Color[] { PowerSupplyInfo.YellowBrush }, new int[] { 100 },
                        new string[] { availableValue.ToString() + oppendingText }, availableUnit, k);
                    }
                    else if (availableValue == 0)
                    {
                        // When there is no available value, only a used amount draws a bar, shown
                        // at length 120 in the external-supply colour.
                        if (usedUnit > 0)
                        {
                            (PowerSupplyStatusPage as PowerSupplyPage).DisplayData(xAxisKeys[i], j++, 120,
                            new System.Windows.Media.Color[] { PowerSupplyInfo.ExternalPowerSupplyBrush },
                            new int[] { 120 },
                            new string[] { PowerSupplyInfo.GetTotalPowerSupply(myRack, tab, xAxisKeys[i]) +
                                        oppendingText },
                            "", k);
                            legendCollection.Add(PowerSupplyInfo.ExternalPowerSupplyBrush);

                            legendList.Add(LanguageSpecificResourceLoader.Dictionary["External_power_supply_required"].ToString());
                        }
                    }
                    else if (usedUnit < availableValue)
                    {

                        // The branches below run only when availableValue is non-zero, so this
                        // division is safe; e.g. 6 used of 24 gives 25% green and 75% yellow.
                        decimal greenPercentage = usedUnit * Convert.ToDecimal(100) / availableValue;
                        (PowerSupplyStatusPage as PowerSupplyPage).DisplayData(xAxisKeys[i], j++, 100,
                        new System.Windows.Media.Color[] { PowerSupplyInfo.GreenBrush, PowerSupplyInfo.YellowBrush },
                        new int[] { Convert.ToInt32(greenPercentage), 100 - Convert.ToInt32(greenPercentage) },
                        new string[] { usedUnit.ToString() + oppendingText, (availableValue - usedUnit).ToString() + oppendingText }, availableUnit, k);
                    }
                    else if (usedUnit == availableValue)
                    {
                        (PowerSupplyStatusPage as PowerSupplyPage).DisplayData(xAxisKeys[i], j++, 100,
                        new System.Windows.Media.Color[] { PowerSupplyInfo.GreenBrush },
                        new int[] { 100 },
                        new string[] { usedUnit.ToString() + oppendingText }, availableUnit, k);
                    }
                    else if (usedUnit > availableValue)
                    {
                        // Over the limit, the bar is longer than 100 in proportion, e.g. 30 used
                        // of 24 draws a red bar of length 125.
                        decimal redPercentage = usedUnit * 100 / availableValue;
                        (PowerSupplyStatusPage as PowerSupplyPage).DisplayData(xAxisKeys[i], j++, Convert.ToInt32(redPercentage),
                        new System.Windows.Media.Color[] { PowerSupplyInfo.RedBrush },
                        new int[] { Convert.ToInt32(redPercentage) },
                        new string[] { usedUnit + oppendingText }, availableUnit, k);
                        // Once set, this flag stays set for the later tabs in this call.
                        displaySupplyLegend = true;
                    }
                }
                if (displaySupplyLegend)
                {
                    legendCollection.Add(PowerSupplyInfo.RedBrush);
                    legendList.Add(LanguageSpecificResourceLoader.Dictionary["Insufficient"].ToString());
                }
                if (k == 0)
                {
                    // Abbreviation labels are added only for the first tab and have no matching
                    // colour, so the label list ends up longer than the colour list.
                    legendList.AddRange(from t in xAxisKeys
                                        where PowerSupplyInfo.LegendAbbResources.ContainsKey(t)
                                        select PowerSupplyInfo.LegendAbbResources[t]);
                }
                (PowerSupplyStatusPage as PowerSupplyPage).DisplayLegends(legendCollection.ToArray(), legendList.ToArray(), k);
            }



            // The filled page is shown as a pop-up only after every tab and legend has been drawn.
            StatusPageCreator.ChangeToPopUpScreen(PowerSupplyStatusPage);
        }

        /// <summary>
        /// This keeps the page made on the first DisplayPowerSupply call so later calls redraw into
        /// the same page.
        /// </summary>
        public IStatusPage PowerSupplyStatusPage { get; set; }

    }
}
