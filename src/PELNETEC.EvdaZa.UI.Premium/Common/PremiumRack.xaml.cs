/*
 * Draws one rack of a diagnostics layout on a canvas. A rack with a position gets a backplane of
 * slot panels, module units and slot number labels; a rack without one is shown only as the single
 * device it holds. The constructor finds the bus level and drop group that own the rack data and
 * decides whether the rack is extended, and only then builds the visuals. AddBackPlane lays out
 * the panels first, then the modules from last to first, then the labels. Callers later use the
 * slot lookups to place cables and labels and to switch module status from an integer bit word.
 * Setting IsError dims the rack and blocks mouse input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Resources.Premium;
using PELNETEC.EvdaZa.UI.Premium.BackPlane;
using PELNETEC.EvdaZa.UI.Premium.Module;
using PELNETEC.EvdaZa.UIAbstraction;
using System.Text;
using PELNETEC.EvdaZa.UI.Premium.DeviceRef;

namespace PELNETEC.EvdaZa.UI.Premium.Common
{
    public partial class PremiumRack : UserControl, IRack
    {
        /// <summary>
        /// Left padding in pixels, added once to the width after the panels are built; it also sets
        /// how far the slot label boxes sit above the bottom edge, and it is subtracted in
        /// LastElementOffset.
        /// </summary>
        private const double RackOffset = 10;
        /// <summary>
        /// Base for slot numbering: 8 for an extended rack and -1 otherwise. The constructor sets
        /// it before InitializeRack, which reads it through GetOffset and AddSlots.
        /// </summary>
        private readonly int _startSlotIndex = -1;
        /// <summary>
        /// Width of one slot panel; every module's right margin is a multiple of it.
        /// </summary>
        private const int RackWidth = 100;
        /// <summary>
        /// Height of a rack drawn with a backplane; the slot labels are placed relative to it.
        /// </summary>
        private const int RackHeight = 428;
        /// <summary>
        /// Passed to each created device and module unit.
        /// </summary>
        private readonly IVirtualCanvas _parentCanvas;
        private bool _iserror = false;
        /// <summary>
        /// Index into DiagnosticsResource.ConfigData.LayoutLevels; tooltips read the bus attributes
        /// from that level.
        /// </summary>
        private readonly int _busNumber;

        public UIElementFamily RackIdentifier { get; set; }

        public int NumOfElement { get; set; }

        public FrameworkElement Rack { get; set; }

        public bool IsError
        {
            get { return _iserror; }
            set
            {
                // Setting the flag applies the visual state at once through ChangeRackState.
                _iserror = value;
                ChangeRackState();
            }
        }

        public ILayoutLevel Bus { get; set; }

        public ILayoutRackGroup Drop { get; set; }

        /// <summary>
        /// Set by AddFrame when the last layout element is placed: rack width minus that element's
        /// right margin minus RackOffset.
        /// </summary>
        public double LastElementOffset { get; set; }

        public ILayoutRack RackData { get; set; }

        /// <summary>
        /// True when, in its drop, this rack follows a rack with the same "Num" value.
        /// </summary>
        public bool IsExtended { get; set; }
        //Constructor
        public PremiumRack(ILayoutRack rackData, IVirtualCanvas icanvas, int busnum)
        {
            InitializeComponent();
             base.Tag= this;
            _busNumber = busnum;
            _parentCanvas = icanvas;
            NumOfElement = rackData.LayoutElements.Count;
            Rack = this;
            RackData = rackData;
            // The bus is picked by index busnum, and the drop is the first group on that bus whose
            // racks contain this rack data.
            Bus = DiagnosticsResource.ConfigData.LayoutLevels[busnum];
            //Get the device(or package) that has the rackdata in its drops rack data
            foreach (var ds in Bus.LayoutGroupRacks)
            {
                if (ds.LayoutRacks.Contains(RackData))
                {
                    Drop = ds;
                    break;
                }
            }
            //if the same drop contains 2 racks then check if the rack to be placed is an extended
            var count = Drop.LayoutRacks.Count;
            var currentNum = Drop.LayoutRacks[0].NodeInfo["Num"];
            for (var i = 1; i < count; i++)
            {
                var nextNum = Drop.LayoutRacks[i].NodeInfo["Num"];
                if (Drop.LayoutRacks[i] == RackData)
                {
                    IsExtended = currentNum == nextNum;
                    break;
                }
                currentNum = nextNum;
            }
            //SlotIndexStart
            if (IsExtended)
            {
                _startSlotIndex = 8;
            }
            else
            {
                _startSlotIndex = -1;
            }
            // Must run after IsExtended and _startSlotIndex are set, because module offsets and
            // slot labels depend on both.
            InitializeRack();
        }

        //depending of the rack this method  adss items to it
        private void InitializeRack()
        {
            //if the rack is needed then build the backplane, else just add a device of that specific rack
            if (IsRackNeeded())
            {
                LayoutRoot.Background = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
                LayoutRoot.HorizontalAlignment = HorizontalAlignment.Stretch;
                LayoutRoot.VerticalAlignment = VerticalAlignment.Stretch;
                // Width starts at 0 so AddPanel and AddBackPanelOffset can grow it by exact
                // amounts; with 8 slots it ends at 8*100+10 = 810.
                Width = 0;
                LayoutRoot.Width = 0;
                Height = RackHeight;
                InitializeBackPlane();
            }
            else
            {
                //Get the device name  and make it visible
                var name = (RackData.LayoutElements[0]).NodeInfo["Ref"];
                // Without a position the rack is drawn as one device, looked up by the "Ref" of
                // its first element, and the control takes that device's size.
                var deviceContainer = DeviceProvider.GetDevice(name, RackData.LayoutElements[0], _parentCanvas);
                Width = deviceContainer.Element.Width;
                Height = deviceContainer.Element.Height;
                LayoutRoot.Children.Add(deviceContainer.Element);
                SetTooltip(0, deviceContainer);
                // Copies the device's tooltip onto the rack control, so hovering anywhere on the
                // rack shows the same text.
                SetValue(ToolTipService.ToolTipProperty, deviceContainer.Element.GetValue(ToolTipService.ToolTipProperty));
            }
        }

        private bool IsRackNeeded()
        {
            // A backplane is drawn only when the rack has a Position attribute whose value is not
            // "-1".
            var result = DiagnosticsResource.IsAttributePresent(RackData.NodeInfo, DiagnosticsAttribute.Position);
            return (result != null && result != "-1");
        }

        //Make the backplane with the slots with the devices been placed in their respective index
        private void InitializeBackPlane()
        {
            // The rack's "Size" value is the slot count and must parse as an integer.
            AddBackPlane(NumOfElement, Int32.Parse(RackData.NodeInfo["Size"]));
            AddBackPanelOffset(5);
        }

        //backpanel offset of left of 10 "user friendly"
        private void AddBackPanelOffset(int num)
        {
            // Runs after AddBackPlane, so module right margins and LastElementOffset are computed
            // without these extra 10 pixels.
            Width = Width + RackOffset;
            LayoutRoot.Width = LayoutRoot.Width + RackOffset;
        }

        public void AddPanel(int numOfSlots, bool isvisible)
        {
            // Each pass widens the rack by one panel and adds a right-aligned panel whose right
            // margin is the width before the panel was added. The panels therefore stack leftward:
            // the first has margin 0 and the third 200.
            for (var i = 0; i < numOfSlots; i++)
            {
                Width = Width + RackWidth;
                LayoutRoot.Width = LayoutRoot.Width + RackWidth;
                var p = new PremiumBackPlane()
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                    Margin = new Thickness(0, 0, Width - RackWidth, 0)
                };
                LayoutRoot.Children.Add(p);
            }
        }

        public void AddFrame(int i, int offset)
        {
            // Creates the module unit for layout element i, puts it 2 pixels from the top with the
            // given right margin, aligns it right and attaches its tooltip.
            IElement element;
            if (i != 0)
            {
                element = new ModuleUnit(RackData.LayoutElements[i], _parentCanvas, RackData.NodeInfo["Num"]);
                element.Element.Margin = new Thickness(0, 2, offset, 0);
            }
            else
            {
                element = new ModuleUnit(RackData.LayoutElements[i], _parentCanvas, RackData.NodeInfo["Num"]);
                element.Element.Margin = new Thickness(0, 2, offset, 0);
            }
            SetTooltip(i, element);
            element.Element.HorizontalAlignment = HorizontalAlignment.Right;
            LayoutRoot.Children.Add(element.Element);
            // AddBackPlane visits elements from last to first, so this fires on the first call,
            // while Width is still slots*100. With 8 slots and an offset of 600 it gives
            // 800-600-10 = 190.
            if (i == NumOfElement - 1)
                LastElementOffset = Width - offset - RackOffset;
        }

        private void SetTooltip(int deviceIndex, IElement deviceRef)
        {
            // Builds text of the form Bus:x Drop:y Rack:z Slot:s followed by the reference and its
            // description. Labels are localized, and each part appears only when its attribute is
            // present.
            var tooltip = new StringBuilder();
            var busNumber = DiagnosticsResource.IsAttributePresent(DiagnosticsResource.ConfigData.LayoutLevels[_busNumber].NodeInfo, DiagnosticsAttribute.DataStart);
            if (busNumber != null)
                tooltip.Append(LanguageSpecificResourceLoader.Dictionary["Bus"] + ":" + busNumber + " ");

            var parentDrop = DiagnosticsResource.ConfigData.LayoutLevels[_busNumber].LayoutGroupRacks.FirstOrDefault(grp => grp.LayoutRacks.Contains(RackData));
            if (parentDrop != null)
            {
                string dropNumber = DiagnosticsResource.IsAttributePresent(parentDrop.NodeInfo, DiagnosticsAttribute.Header);
                // When the bus's DataStart value is "fipio", in any letter case, the drop is
                // labelled as a connection point.
                if (dropNumber != null)
                    tooltip.Append((busNumber != null && busNumber.ToLower() == "fipio"? LanguageSpecificResourceLoader.Dictionary["Connection_Point"]:LanguageSpecificResourceLoader.Dictionary["Drop"]) + ":" + dropNumber + " ");

            }

            string rackNumber = DiagnosticsResource.IsAttributePresent(RackData.NodeInfo, DiagnosticsAttribute.Header);
            if (rackNumber != null)
                tooltip.Append(LanguageSpecificResourceLoader.Dictionary["Rack"] + ":" + rackNumber + " ");

            var slotOccupied = DiagnosticsResource.IsAttributePresent(RackData.LayoutElements[deviceIndex].NodeInfo, DiagnosticsAttribute.PositionIndex);
            if (slotOccupied != null)
            {
                var refVal = DiagnosticsResource.IsAttributePresent(RackData.LayoutElements[deviceIndex].NodeInfo, DiagnosticsAttribute.Reference);
                if (!string.IsNullOrEmpty(refVal))
                {
                    // XPS and motion second-slot modules show the slot after their PositionIndex,
                    // so index 3 is shown as 4. This matches AddSlots, which numbers their second
                    // slot.
                    if (DeviceReference.IsXPSModule(refVal) || DeviceReference.IsMotionSecondSlotModule(refVal))
                    {
                        var occSlot = int.Parse(slotOccupied) + 1;
                        slotOccupied = occSlot.ToString();
                    }
                }
                tooltip.Append(LanguageSpecificResourceLoader.Dictionary["Slot"] + ":" + slotOccupied + " ");
            }

            var deviceRefVal = DiagnosticsResource.IsAttributePresent(RackData.LayoutElements[deviceIndex].NodeInfo, DiagnosticsAttribute.Reference);
            if (deviceRefVal != null)
            {
                tooltip.Append(deviceRefVal + " ");
                tooltip.Append(DeviceReference.GetDescription(deviceRefVal));
            }
                
            deviceRef.Element.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(tooltip.ToString(), null));
        }

        //To Create Grid
        public void AddBackPlane(int numOfDevices, int numOfSlots)
        {
            // All panels are added first, so Width is final (slots*100) before the modules and
            // labels use it.
            for (var i = 0; i < numOfSlots; i++)
            {
                AddPanel(1, i < numOfSlots - 2);
            }
            var offset = 0;
            for (var i = numOfDevices - 1; i >= 0; i--)
            {
                var posInfo = DiagnosticsResource.IsAttributePresent(RackData.LayoutElements[i].NodeInfo, DiagnosticsAttribute.Position);
                if (posInfo != null)
                {
                    // The offset is a right margin measured from the right edge. With 8 slots, no
                    // Position attribute and GetOffset 0, it is (8-2)*100 = 600, which puts the
                    // module's right edge 200 from the left, in the second panel. Each step in Pos
                    // moves the module one panel right, and Pos -1 lands in the first panel. When
                    // a Position attribute is present, its value minus one is subtracted as well.
                    offset = (numOfSlots - (int.Parse(posInfo) - 1) - (GetOffset(i) + 2)) * RackWidth;
                }
                else
                    offset = (numOfSlots - (GetOffset(i) + 2)) * RackWidth;
                AddFrame(i, offset);
            }
            AddSlots(numOfSlots);
        }
        private int GetOffset(int i)
        {
            //Check for Position value always.
            var offsetValue = int.Parse(RackData.LayoutElements[i].NodeInfo["Pos"]);
            if (IsExtended && offsetValue!=-1)
            {
                offsetValue -= _startSlotIndex;
            }
            return offsetValue;
        }

        /// <summary>
        /// Adding slot numbers at the bottom of the rack
        /// </summary>
        /// <param name="numOfSlots"></param>
        private void AddSlots(int numOfSlots)
        {
            // One label box and number per panel. Panel i is numbered i-1 on a normal rack and i+7
            // on an extended one; on a normal rack the number equals the Pos of the module in that
            // panel. A normal rack's first panel gets no label. On an extended rack the first
            // panel's label is added but stays hidden, because the i != 0 branch is skipped.
            for (var i = 0; i < numOfSlots; i++)
            {
                // Both start hidden; the code below decides visibility from what occupies the
                // numbered slot.
                var rect = new Rectangle() { Visibility = Visibility.Collapsed, Width = 15, Height = 15, HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top, };
                var numberpanel = new TextBlock()
                {
                    Text = IsExtended ? (_startSlotIndex + (i - 1)).ToString() : (_startSlotIndex + i).ToString(),
                    Visibility = Visibility.Collapsed,
                    Width = 15,
                    Height = 15,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = VerticalAlignment.Top,
                    FontSize = 7,
                    Margin = new Thickness(i * RackWidth + 20, Height - 9, 0, 0)
                };
                // Height is 428 here, so the boxes sit 10 pixels and the numbers 9 pixels above
                // the bottom.
                rect.Margin = new Thickness((i * RackWidth) + 20 - 3, Height - RackOffset, 0, 0);
                rect.Stroke = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
                if ((!IsExtended && i >= 1) || IsExtended)
                {
                    LayoutRoot.Children.Add(rect);
                    LayoutRoot.Children.Add(numberpanel);
                }
                if (i!= 0)
                {
                    bool istwoSlotModuleNotXPS = false;
                    // Searches the layout data, not the drawn children, by the label's number,
                    // which uses the same numbering as "Pos".
                    var presentElem = GetElementFromSlotNumber(int.Parse(numberpanel.Text), RackData, out istwoSlotModuleNotXPS);
                    if (presentElem != null)
                    {
                        if (presentElem.NodeInfo["Ref"].Contains("CSY 164"))
                        {
                            Console.WriteLine("sdfsdf");
                        }
                        if (presentElem.NodeInfo.ContainsKey("Size"))
                        {
                            // This is the second slot of a two-slot module other than XPS or
                            // motion, so its number stays hidden and the module shows only its
                            // first slot number.
                            if (istwoSlotModuleNotXPS)
                            {
                                numberpanel.Visibility = Visibility.Collapsed;
                                rect.Visibility = Visibility.Collapsed;
                            }
                            else if (!(presentElem.NodeInfo["Size"] == "2" && i == 1 && DeviceReference.IsPowerSupply(presentElem.NodeInfo["Ref"])))
                            {
                                numberpanel.Visibility = Visibility.Visible;
                                rect.Visibility = Visibility.Visible;

                                // The lookup also matches an XPS or motion second-slot module at
                                // its own Pos, so this hides its first slot's number. Its second
                                // slot, Pos+1, stays numbered.
                                foreach (var elem in RackData.LayoutElements)
                                {
                                    if (DeviceReference.IsXPSModule(elem.NodeInfo["Ref"]) || DeviceReference.IsMotionSecondSlotModule(elem.NodeInfo["Ref"]))
                                    {
                                        if (numberpanel.Text == elem.NodeInfo["Pos"])
                                        {
                                            numberpanel.Visibility = Visibility.Collapsed;
                                            rect.Visibility = Visibility.Collapsed;
                                        }
                                    }
                                }
                            }

                        }
                        else
                        {
                            numberpanel.Visibility = Visibility.Visible;
                            rect.Visibility = Visibility.Visible;
                        }
                    }
                    else
                    {
                        // Empty slots always show their number.
                        numberpanel.Visibility = Visibility.Visible;
                        rect.Visibility = Visibility.Visible;
                    }
                }

            }
        }
        /// <summary>
        /// Gets the position of connecting cables from the device
        /// </summary>
        /// <param name="slotNum"></param>
        /// <returns></returns>
        Point? IRack.GetOffsetToElement(int slotNum)
        {
            // Returns null when no drawn module sits at the slot. X adds up the rack's canvas
            // left, the module's left edge within the rack (LayoutRoot width minus module width
            // minus right margin), 25 pixels and the module's connection offset. Y adds the
            // module's top margin and vertical connection offset.
            IElement element = GetElementFromSlotNumber(slotNum);
            if (element == null)
                return null;
            var pt = new Point((double)GetValue(Canvas.LeftProperty) + (LayoutRoot.Width - element.ElementSize.Width) + 25 - element.Element.Margin.Right + element.GetConnectionHorizontalOffset,
                (double)GetValue(Canvas.TopProperty) + element.Element.Margin.Top + element.GetConnectionVerticalOffset);
            if (element.ElementData != null)
            {
                var refVal = DiagnosticsResource.IsAttributePresent(element.ElementData.NodeInfo, DiagnosticsAttribute.Reference);
                if (DeviceReference.IsCPU(refVal) && DeviceReference.OccupyTwoSlots(refVal))
                {
                    // A CPU that occupies two slots is moved half a panel (50 pixels) left.
                    pt.X = pt.X - (RackWidth / 2);
                }
            }
           
            return pt;
        }

        /// <summary>
        /// Query to the rack wetherthis particular device exists or not
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public IElement Contains(ILayoutElement elem)
        {
            // Searches only children that implement IElement and matches them on their layout
            // data; returns null when none matches.
            return LayoutRoot.Children.OfType<IElement>().FirstOrDefault(e => e.ElementData == elem);
        }
        public IElement GetElementFromSlotNumber(int slotnumber)
        {
            // Slot numbers here are Pos+2 on a normal rack and Pos-7 on an extended rack, so
            // ChangeDeviceStatus reads bit Pos for each module. XPS and motion second-slot modules
            // also answer for the next slot, and power supplies are never returned.
            if (LayoutRoot.Children.Count > 0)
            {
                foreach (var child in LayoutRoot.Children)
                {
                    var ele = child as IElement;
                    if (ele != null && ele.ElementData.NodeInfo.ContainsKey("Pos"))
                    {
                        if (IsExtended)
                        {
                            if (((int.Parse(ele.ElementData.NodeInfo["Pos"]) == ((slotnumber + _startSlotIndex) - 1))
                                || ((DeviceReference.IsXPSModule(ele.ElementData.NodeInfo["Ref"]) ||
                                     DeviceReference.IsMotionSecondSlotModule(ele.ElementData.NodeInfo["Ref"])) &&
                                    (int.Parse(ele.ElementData.NodeInfo["Pos"]) == ((slotnumber + _startSlotIndex) - 2)))) && !DeviceReference.IsPowerSupply(ele.ElementData.NodeInfo["Ref"]))
                            {

                                return ele;
                            }
                        }
                        else
                        {
                            if (int.Parse(ele.ElementData.NodeInfo["Pos"]) + 2 == slotnumber ||
                                ((DeviceReference.IsXPSModule(ele.ElementData.NodeInfo["Ref"]) || DeviceReference.IsMotionSecondSlotModule(ele.ElementData.NodeInfo["Ref"])) && (int.Parse(ele.ElementData.NodeInfo["Pos"]) + 3 == slotnumber)))
                            {
                                if (!DeviceReference.IsPowerSupply(ele.ElementData.NodeInfo["Ref"]))
                                {
                                    return ele;
                                }
                            }
                        }

                    }
                }
                return null;
            }
            else
                return null;
        }

        public ILayoutElement GetElementFromSlotNumber(int slotNumber, ILayoutRack rack, out bool isTwoSlotModuleNotXPS)
        {
            // Matches on "Pos" with the same numbering as the slot labels, and the first element
            // to meet any rule wins. A module at its own Pos comes back unflagged, as does an XPS
            // or motion second-slot module asked for Pos+1. Another two-slot module asked for
            // Pos+1, or a two-slot power supply asked for slot 8, comes back flagged. Returns null
            // on no match or an empty rack.
            isTwoSlotModuleNotXPS = false;
            if (rack.LayoutElements.Count > 0)
            {
                foreach (ILayoutElement ele in rack.LayoutElements)
                {
                    if (ele != null && ele.NodeInfo.ContainsKey("Pos"))
                    {
                        if (int.Parse(ele.NodeInfo["Pos"]) == slotNumber)
                        {
                            return ele;
                        }

                        if (int.Parse(ele.NodeInfo["Pos"]) + 1 == slotNumber)
                        {
                            if (DeviceReference.IsXPSModule(ele.NodeInfo["Ref"]) || DeviceReference.IsMotionSecondSlotModule(ele.NodeInfo["Ref"]))
                            {
                                return ele;
                            }
                        }

                        if ((int.Parse(ele.NodeInfo["Pos"]) + 1 == slotNumber && DeviceReference.OccupyTwoSlots(ele.NodeInfo["Ref"]) && !(DeviceReference.IsXPSModule(ele.NodeInfo["Ref"]) || DeviceReference.IsMotionSecondSlotModule(ele.NodeInfo["Ref"])))
                            || (DeviceReference.IsPowerSupply(ele.NodeInfo["Ref"]) && DeviceReference.OccupyTwoSlots(ele.NodeInfo["Ref"]) && slotNumber == 8))
                        {
                            isTwoSlotModuleNotXPS = true;
                            return ele;
                        }

                    }
                }
            }
            return null;
        }

        public Point GetLebelPosition(int i)
        {
            // Index 0 gives the rack's top centre raised by a quarter of its height (107 for a
            // rack 428 high). Any other index gives the rack's left edge, 50 pixels below its
            // bottom.
            return i == 0 ? new Point((double)GetValue(Canvas.LeftProperty) + (Width / 2), (double)GetValue(Canvas.TopProperty) - Height /4) : new Point((double)GetValue(Canvas.LeftProperty), (double)GetValue(Canvas.TopProperty) + Height +50);
        }

        /// <summary>
        /// Change the rack state depending if the rack is visible or function
        /// </summary>
        private void ChangeRackState()
        {
            // A rack in error is drawn at half opacity and ignores the mouse.
            if (IsError)
            {
                IsHitTestVisible = false;
                Opacity = 0.5;
            }
            else
            {
                IsHitTestVisible = true;
                Opacity = 1;
            }
        }
        public bool ChangeDeviceStatus(string word, int dropnum, bool isgeneric)
        {
            var hasEmptySlots = false;
            if (!isgeneric)
            {
                // In non-generic mode, slots 1 to Size are checked, and each slot with a drawn
                // module reads one bit of the integer word. The bit, as "0" or "1", goes to
                // DiagnosticsResource.IsTrue. A false result marks the module inactive and makes
                // the method return true.
                var length = Int32.Parse(RackData.NodeInfo["Size"]);
                for (var i = 1; i <= length; i++)
                {
                    // An XPS or motion second-slot module is found at both its slots, so its
                    // status is set twice, and the bit of the later slot (Pos+1) is applied last.
                    var elem = GetElementFromSlotNumber(i);
                    if (elem != null)
                    {
                        var val = Int32.Parse(word);
                        // An extended rack with slot 3 holding Pos 10 shifts by 3+8-1 = 10. A
                        // normal rack with slot 4 holding Pos 2 shifts by 2, so word "5" (binary
                        // 101) yields 1.
                        if (IsExtended)
                            val = ((val >> ((i + _startSlotIndex) - 1)) & 1);
                        else
                            val = ((val >> (i - 2)) & 1);
                        if (DiagnosticsResource.IsTrue(val.ToString()))
                        {
                            elem.ChangeModuleStatus(true);
                        }
                        else
                        {
                            elem.ChangeModuleStatus(false);
                            hasEmptySlots = true;
                        }

                    }
                }
                return hasEmptySlots;
            }
            // Generic mode ignores the rack and returns true when bit dropnum of the word is not
            // 1. For word "6" (binary 110), drop 1 gives false and drop 0 gives true.
            hasEmptySlots = (Int32.Parse(word) >> (dropnum) & 1) != 1;
            return hasEmptySlots;
        }
    }
}
