/*
 * Draws one rack module as a clickable front panel and opens its status and power pages on demand.
 * InitializeLayoutElementData reads the module's "Ref" string once. From it, it picks a port
 * indicator, fills the number and name text, colors the bar, applies a wide J89 layout and wires
 * the mouse handlers. Each indicator property adds its identifier to LayoutRoot at most once. A
 * left press records the pointer and captures the mouse; the release builds the status page lazily
 * and pops it up only if the pointer has not moved, while a right press hands the status page to
 * DestroyPage and the release moves a shared button to the pointer. DisplayPowerSupply fills one
 * reused PowerSupplyPage with a bar chart per tab: consumption for ordinary modules, or used
 * against available supply for power supply units.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.Common;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Resources.Common;
using PELNETEC.EvdaZa.UI.Quantum.Common;
using PELNETEC.EvdaZa.UI.Quantum.Status;
using StatusPageCreator = PELNETEC.EvdaZa.UI.Common.Status.StatusPageCreator;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.UI.Quantum.DeviceRef;
using System.Collections.Generic;
using System.Windows.Input;

namespace PELNETEC.EvdaZa.UI.Quantum.Module
{
    public partial class ModuleUnit : UserControl,IElement
    {
        # region Objects/Variables

        #region Private Member Variables

        /// <summary>
        /// Represents the ModuleIO port
        /// </summary>
        private Grid _moduleIOPort;

        /// <summary>
        /// Indicator for a power supply unit. It is non-null exactly when IsPowerSupplyUnit reports
        /// true, which also decides which branch DisplayPowerSupply takes.
        /// </summary>
        private Grid _powerSupplyUnit;

        /// <summary>
        /// Represents the NOG IO port
        /// </summary>
        private Grid _nogUnit;

        /// <summary>
        /// Represents the NOM IO port
        /// </summary>
        private Grid _nomUnit;

        /// <summary>
        /// Represents the PTQ IO port
        /// </summary>
        private Grid _ptqUnit;

        /// <summary>
        /// Identifier shown for CRP 312 and CRA 312 modules; it is created by IsCRP312PortVisible.
        /// </summary>
        private Grid _crpUnit;

        /// <summary>
        /// Identifier for NOC 78 modules. It is also a CRP312Identifier and is created by
        /// IsNOCIOPortVisible.
        /// </summary>
        private Grid _nocUnit;

        /// <summary>
        /// Set in InitializeLayoutElementData before IsCRP312PortVisible is assigned, because that
        /// setter reads it once, when it creates the identifier, to mark the identifier as a CRA.
        /// </summary>
        private bool _isCra312;

        /// <summary>
        /// Pointer position, relative to this control, at the last left or right button press.
        /// FrontPanelMouseLeftButtonUp compares the release position with it to tell a click from a
        /// drag.
        /// </summary>
        private Point _startposition;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// racknumber is stored after the layout data is set up. It is first read when a left click
        /// builds the status page, so this order has no effect during construction.
        /// </summary>
        public ModuleUnit(ILayoutElement data, IVirtualCanvas parent,string racknumber)
        {
            InitializeComponent();

            this.Cursor = System.Windows.Input.Cursors.Hand;

            // Must be set before any click, since both the status page and the power page are
            // attached to its MyVirtualCanvas.
            this.VisualParent = parent;

            InitializeLayoutElementData(data);
            RackNumber = racknumber;
        }

        /// <summary>
        /// Every decision below rests on substring tests of NodeInfo["Ref"]. The order of the
        /// else-if branches therefore decides which single indicator a module gets when its string
        /// matches several codes.
        /// </summary>
        public void InitializeLayoutElementData(ILayoutElement data)
        {
            ElementData = data;

            // An empty string matches none of the tests below and leaves both the number and the
            // name text blank.
            string title = ElementData.NodeInfo["Ref"];
            // The CRP test is a separate if, so a CRP 312 module still runs through the chain
            // below. It also sets the static DiagnosticsResource.ContainsERIOHead flag, which
            // nothing here clears.
            if (title.Contains("CRP"))
            {
                if (title.Contains("312"))
                {
                    IsCRP312PortVisible = true;
                    DiagnosticsResource.ContainsERIOHead = true;
                }
            }
            // Any CRA string ends the chain here, whether or not it contains 312, so a CRA module
            // gets none of the NOG, NOE, NOC, NOM or PTQ indicators.
            if (title.Contains("CRA"))
            {
                if(title.Contains("312"))
                {
                    // Must come before the next line, because the CRP312 setter reads _isCra312
                    // only at the moment it creates the identifier.
                    _isCra312 = true;
                    IsCRP312PortVisible = true;
                }
            }
            else if (title.Contains("NOG"))
            {
                IsNOGIOPortVisible = true;
            }
            else if (title.Contains("NOE") && title.Contains("771")  || title.Contains("NWM"))
            {
                // The condition groups as (NOE and 771) or NWM, because && binds tighter than ||.
                IsModuleIOPortVisible = true;
            }
            else if (title.Contains("NOC") && title.Contains("78"))
            {
                IsNOCIOPortVisible = true;
            }
            else if (title.Contains("NOM") || (title.Contains("CPU") && (title.Contains("311") || title.Contains("434") || title.Contains("534"))))
            {
                // A CPU module gets the NOM indicator only when its string also contains 311, 434
                // or 534.
                IsNOMIOPortVisible = true;
            }
            else if (title.Contains("PTQ"))
            {
                IsPTQIOPortVisible = true;

            }
            else if (!(title.Contains("ACI") || title.Contains("ACO") || title.Contains("AII") || title.Contains("AIO") || title.Contains("AMM")
                    || title.Contains("ARI") || title.Contains("ATI") || title.Contains("AVI") || title.Contains("AVO")
                    || title.Contains("ANA") || title.Contains("DAI") || title.Contains("DAM") || title.Contains("DAO") || title.Contains("DDI")
                    || title.Contains("DDM") || title.Contains("DDO") || title.Contains("DII") || title.Contains("DIO") || title.Contains("DRA")
                    || title.Contains("DRC") || title.Contains("DSI") || title.Contains("DVO") || title.Contains("GEN IO")))
            {
                IsModuleIOPortVisible = false;
            }


            // Splits on single spaces and keeps empty entries, so the array always has at least
            // one element and tokenizedText[0] is safe. Example: "140 CPU 311 10" gives the number
            // "140" and the name "CPU 311 10".
            string[] tokenizedText = title.Split(new string[] { " " }, StringSplitOptions.None);
            ModuleFrontPanel.moduleNumber.Text = tokenizedText[0];
            string temp = "";

            // Only tokens 1 to 3 form the name; any further tokens are dropped.
            if (tokenizedText.Length > 3)
            {
                temp = tokenizedText[1] + " " + tokenizedText[2] + " " + tokenizedText[3];
            }
            else if (tokenizedText.Length > 2)
                temp = tokenizedText[1] + " " + tokenizedText[2];
            else if (tokenizedText.Length > 1)
                temp = tokenizedText[1];
            // Strings containing J8 also keep the first token in front of the name, so the number
            // text appears twice on the panel.
            ModuleFrontPanel.moduleName.Text = title.Contains("J8") ? tokenizedText[0] + " " + temp : temp;

            // Runs only when the string has three or more tokens. It tests the status text already
            // on the panel, not the string, and accepts only the four case spellings of ON;
            // anything else, including empty text, turns it red.
            if (tokenizedText.Length > 2)
                ModuleFrontPanel.moduleStatus.Foreground = (ModuleFrontPanel.moduleStatus.Text == "ON" || ModuleFrontPanel.moduleStatus.Text == "On" || ModuleFrontPanel.moduleStatus.Text == "on" || ModuleFrontPanel.moduleStatus.Text == "oN") ?
                    new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)) : new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));

            //Set the brush color as required
            ModuleColorBar.Stroke = DeviceReference.GetBarBrushForDevice(title);

            // Left-button handlers are attached for every module; the right-button ones below are
            // attached only when SetContextMenu allows the menu.
            this.MouseLeftButtonDown += FrontPanelMouseLeftButtonDown;
            this.MouseLeftButtonUp += FrontPanelMouseLeftButtonUp;

            // Must run before the check below, which reads the ShowContextMenu value set there.
            SetContextMenu();


            if (ShowContextMenu)
            {
                this.MouseRightButtonDown += ModuleUnitMouseRightButtonDown;
                this.MouseRightButtonUp += ModuleUnitMouseRightButtonUp;
            }

            // J89 modules get a wider panel. The frame is stretched three times horizontally, and
            // the texts and color bar are recentred and moved to fit the 300-wide front panel.
            if (title.Contains("J89"))
            {
                
                LayoutRoot.Width = 305;
                ModuleFrontPanel.Width = 300;

                this.PFrame.RenderTransform =
                    new ScaleTransform() { ScaleX = 3, CenterX = 3 };
                ModuleFrontPanel.Margin = new Thickness(5, 10, 0, 0);
                ModuleStatus.HorizontalAlignment = HorizontalAlignment.Center;
                ModuleName.HorizontalAlignment = HorizontalAlignment.Center;
                ModuleColorBar.Margin = new Thickness(235, 6, 0, 0);
                ModuleName.Margin = new Thickness(120, 18, 0, 0);
                ModuleNumber.HorizontalAlignment = HorizontalAlignment.Center;
            }

            // Must come after moduleName.Text is filled above, because the setter collapses the
            // indicator when that text contains CRA. Assigning false does nothing, so other
            // modules simply keep no indicator.
            this.IsPowerSupplyUnit = title.Contains("CPS") || title.Contains("140 CRA 21X");
        }
        #endregion

        /// <summary>
        /// Turns off the right-click menu for modules whose string contains any of the listed
        /// codes. 3240 and 410 use Equals, so they match only when the whole string is exactly that
        /// text.
        /// </summary>
        private void SetContextMenu()
        {
            string title = ElementData.NodeInfo["Ref"];
            
            if (title.Contains("B877") || title.Contains("B816") || title.Contains("B886")
                || title.Contains("B887") || title.Contains("B888") || title.Contains("J89") || title.Contains("3220") || title.Equals("3240") || title.Equals("410"))
            {
                this.ShowContextMenu = false;
            }
            else
            {
                this.ShowContextMenu = true;
            }
        }

        /// <summary>
        /// Invoked when an unhandled right mouse button event reaches a module
        /// </summary>
        /// <param name="sender">The module receiving input from the Mouse</param>
        /// <param name="e">Event Information</param>
        void ModuleUnitMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Looks up one shared Button in the root visual by the name stored in the application
            // resource PowerButtonName. If no such button is found, the handler does nothing.
            Button contextmenu = ((FrameworkElement)Application.Current.RootVisual).FindName(Application.Current.Resources["PowerButtonName"]
                as string) as Button;

            if (contextmenu != null)
            {
                contextmenu.Visibility = Visibility.Visible;
                // Places the button's top-left corner at the pointer position, measured in root
                // visual coordinates.
                contextmenu.Margin =
                    new Thickness(e.GetPosition(Application.Current.RootVisual).X,
                        e.GetPosition(Application.Current.RootVisual).Y, 0, 0);
                // The Tag links the shared button to the module right-clicked last, replacing any
                // earlier module.
                contextmenu.Tag = this;
            }

        }

        /// <summary>
        /// Invoked when an unhandled right mouse button event reaches a module
        /// </summary>
        /// <param name="sender">The module receiving input from the Mouse</param>
        /// <param name="e">Event Information</param>
        void ModuleUnitMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // This also overwrites the left-press position. A right press between a left press and
            // its release can therefore change whether that release counts as a click.
            _startposition = e.GetPosition(this);
            // An existing status page is handed to StatusPageCreator.DestroyPage; the
            // ElementStatusPage property itself keeps its reference.
            if (ElementStatusPage != null)
                StatusPageCreator.DestroyPage(ElementStatusPage);

            // Marking the right press handled stops it from bubbling further. The platform raises
            // MouseRightButtonUp for an element only when its right button down was handled.
            e.Handled = true;

        }

        /// <summary>
        /// Invoked when an mouse button event left button up
        /// </summary>
        /// <param name="sender">The module receiving input from the Mouse</param>
        /// <param name="e">Event Information</param>
        void FrontPanelMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Builds the status page on the first release if needed. This runs on every release,
            // including one that ends a drag.
            this.InitializeElement();
            if (ElementStatusPage != null)
            {
                
                Point endposition=e.GetPosition(this);
                // Uses exact Point equality, so any pointer movement between press and release,
                // however small, suppresses the pop-up.
                if (_startposition == endposition)
                {
                   
                    StatusPageCreator.ChangeToPopUpScreen(ElementStatusPage);
                }
            }
        }

        /// <summary>
        /// Creates the status page of the module if it does not exist yet
        /// </summary>
        private void InitializeElement()
        {

            // Builds the page only once and keeps it in ElementStatusPage for later clicks.
            if (ElementStatusPage == null)
            {
                
                // Passes the rack number and the status text block to the provider, with every
                // other flag false. If the provider returns null, the next release tries again.
                ElementStatusPage = StatusPageProvider.GetInstance().GetStatusPage(ElementData, RackNumber, false,false,false,ModuleStatus,false,false,false);

                if (ElementStatusPage != null)
                    if (((UserControl)ElementStatusPage).Parent == null)
                    {
                        // The cast requires MyVirtualCanvas to be a Panel, or an
                        // InvalidCastException is thrown. A page that already has a parent is left
                        // where it is.
                        ElementStatusPage.SetParent((Panel)this.VisualParent.MyVirtualCanvas);
                    }
            }
        }

        void FrontPanelMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Records where the press happened, for the click test in FrontPanelMouseLeftButtonUp.
            _startposition = e.GetPosition(this);
            // An existing status page goes through StatusPageCreator.ResetScale on every press,
            // before the release decides whether to pop it up.
            if (ElementStatusPage != null)
                StatusPageCreator.ResetScale(ElementStatusPage);
            // Capturing the mouse makes the release arrive at this control even if the pointer has
            // left it, so the click test still runs.
            CaptureMouse();
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the associated element-data
        /// </summary>
        public ILayoutElement ElementData { get; set; }

        /// <summary>
        /// The color-bar element of the module
        /// </summary>
        public Shape ModuleColorBar
        {
            get
            {
                return ModuleFrontPanel.moduleColorBar;
            }
            set
            {
                // The setter casts to Line, so assigning any other Shape throws
                // InvalidCastException.
                ModuleFrontPanel.moduleColorBar = (Line)value;
            }
        }

        /// <summary>
        /// The text block name of the module
        /// </summary>
        public TextBlock ModuleName
        {
            get
            {
                return ModuleFrontPanel.moduleName;
            }
            set
            {
                ModuleFrontPanel.moduleName = value;
            }
        }

        /// <summary>
        /// The text block number of the module
        /// </summary>
        public TextBlock ModuleNumber
        {
            get
            {
                return ModuleFrontPanel.moduleNumber;
            }
            set
            {
                ModuleFrontPanel.moduleNumber = value;
            }
        }

        /// <summary>
        /// The textblock type of the module
        /// </summary>
        public TextBlock ModuleType
        {
            get
            {
                return ModuleFrontPanel.moduleType;
            }
            set
            {
                ModuleFrontPanel.moduleType = value;
            }
        }

        /// <summary>
        /// The text block status of the module
        /// </summary>
        public TextBlock ModuleStatus
        {
            get
            {
                return ModuleFrontPanel.moduleStatus;
            }
            set
            {
                ModuleFrontPanel.moduleStatus = value;
            }

        }

        /// <summary>
        /// Gets the module as a Load-Element
        /// </summary>
        public FrameworkElement Element
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Gets the horizontal offset for element connection points
        /// </summary>
        public double GetConnectionHorizontalOffset
        {
            get
            {
                // These offsets are fixed and do not follow ElementSize, including the widened J89
                // layout.
                return 30;

            }
        }

        /// <summary>
        /// Gets the vertical offset for element connection points
        /// </summary>
        public double GetConnectionVerticalOffset
        {
            get
            {
                return 615;
            }
        }

        /// <summary>
        /// Reports whether the power supply indicator exists. The setter acts only on true and
        /// creates the indicator once, so it is never removed and the property never returns to
        /// false. The indicator properties below follow the same pattern.
        /// </summary>
        public bool IsPowerSupplyUnit
        {
            get
            {
                if (_powerSupplyUnit == null)
                    return false;
                return true;
            }
            set
            {
                if (value == true)
                {
                    if (_powerSupplyUnit == null)
                    {
                        _powerSupplyUnit = new PowerSupplyIdentifier();

                        // ModuleName.Text must already be filled, which
                        // InitializeLayoutElementData ensures. A CRA power module still counts as
                        // a power supply unit, but its indicator is collapsed.
                        if (ModuleName.Text.Contains("CRA"))
                        {
                            _powerSupplyUnit.Visibility = Visibility.Collapsed;
                        }

                        // If IOPortStyle is missing from Resources, the as-cast yields null and
                        // the identifier gets no style.
                        _powerSupplyUnit.Style = Resources["IOPortStyle"] as Style;
                        LayoutRoot.Children.Add(_powerSupplyUnit);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets information about module if the I/O module is visible
        /// </summary>
        public bool IsModuleIOPortVisible
        {
            get
            {
                if (_moduleIOPort == null)
                    return false;
                return true;
            }
            set
            {
                if (value == true)
                {
                    if (_moduleIOPort == null)
                    {
                        _moduleIOPort = new ModuleIOPort();
                        _moduleIOPort.Style = Resources["IOPortStyle"] as Style;
                        LayoutRoot.Children.Add(_moduleIOPort);
                    }
                }
            }

        }

        /// <summary>
        /// Gets or sets information about module if the NOM I/O module is visible
        /// </summary>
        public bool IsNOMIOPortVisible
        {
            get
            {
                if (_nomUnit == null)
                    return false;
                return true;
            }
            set
            {
                if (value == true)
                {
                    if (_nomUnit == null)
                    {
                        _nomUnit = new NOMIdentifier();
                        _nomUnit.Style = Resources["IOPortStyle"] as Style;
                        LayoutRoot.Children.Add(_nomUnit);
                    }
                }
            }
        }

        public bool IsCRP312PortVisible
        {
            get
            {
                if (_crpUnit == null)
                    return false;
                return true;
            }
            set
            {
                if (value == true)
                {
                    if (_crpUnit == null)
                    {
                        _crpUnit = new CRP312Identifier();
                        _crpUnit.Style = Resources["IOPortStyle"] as Style;
                        // IsCRA is set only here at creation, so _isCra312 must already be true
                        // before the first assignment of true.
                        if (_isCra312)
                            ((CRP312Identifier)_crpUnit).IsCRA = true;
                        LayoutRoot.Children.Add(_crpUnit);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets information about module if the NOG I/O module is visible
        /// </summary>
        public bool IsNOGIOPortVisible
        {
            get
            {
                if (_nogUnit == null)
                    return false;
                return true;
            }
            set
            {
                if (value == true)
                {
                    if (_nogUnit == null)
                    {
                        _nogUnit = new NOGIdentifier();
                        // Unlike the other indicators, the NOG identifier uses the NOGStyle
                        // resource.
                        _nogUnit.Style = Resources["NOGStyle"] as Style;
                        LayoutRoot.Children.Add(_nogUnit);
                    }
                }
            }
        }
        public bool IsPTQIOPortVisible
        {
            get
            {
                if (_ptqUnit == null)
                    return false;
                return true;
            }
            set
            {
                if (value == true)
                {
                    if (_ptqUnit == null)
                    {
                        _ptqUnit = new PTQIdentifier();
                        _ptqUnit.Style = Resources["IOPortStyle"] as Style;
                        LayoutRoot.Children.Add(_ptqUnit);
                    }
                }
            }
        }

        public bool IsNOCIOPortVisible
        {
            get
            {
                if (_nocUnit == null)
                    return false;
                return true;
            }
            set
            {
                if (value == true)
                {
                    if (_nocUnit == null)
                    {
                        // NOC modules reuse the CRP312 identifier visual, with IsCRA left unset.
                        _nocUnit = new CRP312Identifier();
                        _nocUnit.Style = Resources["IOPortStyle"] as Style;
                        LayoutRoot.Children.Add(_nocUnit);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the status page associated with the current module
        /// </summary>
        public IStatusPage ElementStatusPage { get; set; }

        /// <summary>
        /// Gets the parent of the current module
        /// </summary>
        public IVirtualCanvas VisualParent { get; set; }

        /// <summary>
        /// Gets the size of the module
        /// </summary>
        public Size ElementSize
        {
            get
            {
                // Reflects the front panel's own width and height, which is 300 wide after the J89
                // adjustment.
                return new Size(ModuleFrontPanel.Width, ModuleFrontPanel.Height);
            }
        }


        /// <summary>
        /// Set and get the RackNumber
        /// </summary>
        public string RackNumber
        {
            get;
            set;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Changes the displayed status of the module.
        /// </summary>
        /// <param name="isOn">
        /// true status is on
        /// false status is off
        /// null status is missing
        /// </param>
        public void ChangeModuleStatus(bool? isOn)
        {
            // The status text is made visible in every case. Null clears the text and keeps the
            // previous colour. True and false write ON in green or OFF in red, the same spelling
            // and colours InitializeLayoutElementData tests for.
            ModuleStatus.Visibility = Visibility.Visible;

            if (isOn == null)
            {
                ModuleStatus.Text = "";
            }
            else if (isOn == true)
            {
                ModuleStatus.Text = "ON";
                ModuleStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
            }
            else
            {
                ModuleStatus.Text = "OFF";
                ModuleStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
            }
        }
        

        public void ChangeModuleRunStatus(bool isOn)
        {
        }

        /// <summary>
        /// Gets or sets the value for context menu to be displayed for the element or not
        /// </summary>
        public bool ShowContextMenu { get; set; }

        /// <summary>
        /// Fills the power page from the attribute string returned for Power_Supply. Ordinary
        /// modules show each tab's values as full green bars with a Consumption legend. Power
        /// supply units compare each value with the rack totals and add Used, Available,
        /// Insufficient and external supply legends.
        /// </summary>
        public void DisplayPowerSupply()
        {
            bool isValidStatusPage = false;
            // Closes any status page currently shown, passing a null sender and null args, before
            // the power page is displayed.
            StatusPageCreator.CloseButtonClick(null, null);
            string title = DiagnosticsResource.IsAttributePresent(this.ElementData.NodeInfo, DiagnosticsAttribute.Power_Supply);
            // The branch depends on whether InitializeLayoutElementData created the power supply
            // indicator.
            if (!IsPowerSupplyUnit)
            {
                // With zero tabs nothing is drawn and the page is not shown. Once created, the
                // page is reused and keeps the title it was built with.
                int tabCount = PowerSupplyInfo.GetTabCount(title);
                if (tabCount > 0)
                {
                    isValidStatusPage = true;
                    if (PowerSupplyStatusPage == null)
                    {
                        PowerSupplyStatusPage = new PowerSupplyPage(ModuleNumber.Text + " " + ModuleName.Text);
                        PowerSupplyStatusPage.SetParent((Panel)this.VisualParent.MyVirtualCanvas);
                    }
                }
                // Each x-axis key becomes one full green bar, labelled with its value from
                // GetXAxisValue.
                for (int i = 0; i < tabCount; i++)
                {
                    string tabName = PowerSupplyInfo.GetTabName(title, i);
                    List<string> xAxis = PowerSupplyInfo.GetXAxisKeys(title, tabName);
                    for (int j = 0; j < xAxis.Count; j++)
                    {
                        ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxis[j], j, 100, new Color[]{PowerSupplyInfo.GreenBrush}, new int[]{100}, new string[]{PowerSupplyInfo.GetXAxisValue(title,tabName,xAxis[j])}, "", i);
                    }
                    ((PowerSupplyPage)PowerSupplyStatusPage).DisplayLegends(new Color[]{PowerSupplyInfo.GreenBrush}, new string[]{LanguageSpecificResourceLoader.Dictionary["Consumption"].ToString()}, i);
                }
            }
            else
            {
                bool isEIA=false;
                bool isInsufficient=false;
                List<Color> legends=new List<Color>();
                List<string> legendText=new List<string>();
                // The as-cast yields null when Tag is not an ILayoutRack, and that null is then
                // passed to the PowerSupplyInfo calls.
                ILayoutRack rack=ElementData.Tag as ILayoutRack;
                int tabCount = PowerSupplyInfo.GetTabCount(title);
                if (tabCount > 0)
                {
                    isValidStatusPage = true;
                    if (PowerSupplyStatusPage == null)
                    {
                        PowerSupplyStatusPage = new PowerSupplyPage(ModuleNumber.Text + " " + ModuleName.Text);
                        PowerSupplyStatusPage.SetParent((Panel)this.VisualParent.MyVirtualCanvas);
                    }
                }
                // Checked once per call. When true, every tab gets an extra 30V bar and an
                // external supply legend.
                isEIA=PowerSupplyInfo.IsEIAModulePresent(rack);
                // The Used and Available legends are added unconditionally for power supply units.
                legends.Add(PowerSupplyInfo.GreenBrush);
                legends.Add(PowerSupplyInfo.YellowBrush);
                legendText.Add(LanguageSpecificResourceLoader.Dictionary["Used"].ToString());
                legendText.Add(LanguageSpecificResourceLoader.Dictionary["Available"].ToString());
                for (int i = 0; i < tabCount; i++)
                {
                    string tabName = PowerSupplyInfo.GetTabName(title, i);
                    List<string> xAxis = PowerSupplyInfo.GetXAxisKeys(title, tabName);
                    int index = 0;
                    for (int j = 0; j < xAxis.Count; j++)
                    {
                        // The rack total for this tab and key is compared with the capacity read
                        // from the attribute. The green share shows the total and the yellow share
                        // shows the remainder.
                        decimal totalPowerSupply=PowerSupplyInfo.GetTotalPowerSupply(rack,tabName,xAxis[j]);
                        // Strings containing 140 CRA 21X X0 get a fixed 0.6 added to the total
                        // before the comparison.
                        if (title.Contains("140 CRA 21X X0"))
                            totalPowerSupply += 0.6M;
                        string tabPSValue=PowerSupplyInfo.GetTabAttributeValue(title,tabName,xAxis[j]);
                        // A trailing non-digit is treated as a unit and stripped before parsing
                        // with the invariant culture, so "." is the decimal mark. Example: "5.1V"
                        // parses to 5.1, while "12" parses whole to 12.
                        decimal tabPowerSupply=Convert.ToDecimal(char.IsDigit(tabPSValue[tabPSValue.Length-1]) ? tabPSValue : tabPSValue.Substring(0,tabPSValue.Length-1), CultureInfo.InvariantCulture);
                        // temp keeps the unit letter for the labels. The next line blanks it when
                        // the last character is a digit, so "5.1V" gives "V" and "12" gives "".
                        string temp=tabPSValue.Substring(tabPSValue.Length-1,1);
                        int intTemp=0;
                        if(int.TryParse(tabPSValue.Substring(tabPSValue.Length-1,1),out intTemp)) { temp="";}
                        // The four branches cover every ordering of the two values, so each key
                        // draws exactly one bar. A zero total with non-zero capacity gives a full
                        // yellow bar; a lower total splits green and yellow; equal values give a
                        // full green bar; a higher total gives an oversized red bar.
                        if (totalPowerSupply == 0 && tabPowerSupply!=0)
                        {
                            ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxis[j], index++, 100, new Color[] { PowerSupplyInfo.YellowBrush }, new int[] { 100 }, new string[] { tabPSValue }, tabPSValue, i);
                            
                        }
                        else if (totalPowerSupply < tabPowerSupply)
                        {
                            // Both values are rounded to int before an integer division. Example:
                            // total 2.4 and capacity "5.1V" give 2 * 100 / 5 = 40, a 40/60
                            // green/yellow split labelled with the total and the remainder plus
                            // the unit.
                            int per = (Convert.ToInt32(totalPowerSupply) * 100) / Convert.ToInt32(tabPowerSupply);
                            ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxis[j], index++, 100, new Color[]{PowerSupplyInfo.GreenBrush,PowerSupplyInfo.YellowBrush},new int[]{per,100-per},new string[]{totalPowerSupply.ToString()+temp,(tabPowerSupply-totalPowerSupply).ToString()+temp},tabPSValue,i);
                        }
                        else if (totalPowerSupply == tabPowerSupply)
                        {
                            ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxis[j], index++, 100, new Color[] { PowerSupplyInfo.GreenBrush }, new int[] { 100 }, new string[] { tabPSValue },tabPSValue,i);
                        }
                        else if (totalPowerSupply > tabPowerSupply)
                        {
                            // Both the bar's maximum and its length become the percentage, so the
                            // bar grows past 100. Example: a total of 6 against a capacity of 5
                            // gives 120.
                            decimal per = ((totalPowerSupply * 100) / tabPowerSupply);
                            ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxis[j], index++, Convert.ToInt32(per), new Color[]{PowerSupplyInfo.RedBrush},new int[]{Convert.ToInt32(per)},new string[]{totalPowerSupply+temp},tabPSValue,i);
                            // Marks the tab so the red Insufficient legend is added after its
                            // bars.
                            isInsufficient = true;
                        }
                    }
                    if (isInsufficient)
                    {
                        legends.Add(PowerSupplyInfo.RedBrush);
                        legendText.Add(LanguageSpecificResourceLoader.Dictionary["Insufficient"].ToString());
                    }
                    // The external supply bar is drawn at index 1 with a maximum of 120 and
                    // labelled with the rack's 30V total followed by "V".
                    if (isEIA)
                    {
                        ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData("30V", 1, 120, new Color[]{PowerSupplyInfo.ExternalPowerSupplyBrush},new int[]{120},new string[]{PowerSupplyInfo.GetTotalPowerSupply(rack,tabName,"30V")+"V"},"",i);
                        legends.Add(PowerSupplyInfo.ExternalPowerSupplyBrush);
                        legendText.Add(LanguageSpecificResourceLoader.Dictionary["External_power_supply_required"].ToString());
                    }
                    ((PowerSupplyPage)PowerSupplyStatusPage).DisplayLegends(legends.ToArray(), legendText.ToArray(),i);
                }
            }

            // The page is shown only if the attribute string yielded at least one tab, which is
            // also when the page was created or reused.
            if (isValidStatusPage && PowerSupplyStatusPage != null)
            {
                StatusPageCreator.ChangeToPopUpScreen(this.PowerSupplyStatusPage);

            }
        }

        /// <summary>
        /// Holds the power page between calls. It is created on the first DisplayPowerSupply call
        /// that finds tabs and is attached to VisualParent.MyVirtualCanvas.
        /// </summary>
        public IStatusPage PowerSupplyStatusPage { get; set; }
        #endregion
    }
}
