/*
 * Draws one M340 rack as a row of fixed-width slot panels with its power supply and modules placed
 * on top, and maps slot numbers and status words back to those modules. The constructor stores the
 * rack layout and its bus level, then InitializeRack builds everything once, growing Width and
 * LayoutRoot.Width as it goes. It draws backplane panels, one frame per layout element, slot
 * labels and a final narrow offset strip. Panels and frames are right-aligned and placed by their
 * right margin, so their positions are measured from the rack's right edge, while slot labels are
 * left-aligned. Afterwards callers look modules up by slot number (layout Pos plus 3), either to
 * get connection points or to set each module's status from a bit in a status word.
 */
namespace PELNETEC.EvdaZa.UI.M340.Common
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using PELNETEC.EvdaZa.Common;
    using PELNETEC.EvdaZa.DataAbstraction;
    using PELNETEC.EvdaZa.Resources.M340;
    using PELNETEC.EvdaZa.UI.M340.DeviceRef;
    using PELNETEC.EvdaZa.UI.M340.Module;
    using PELNETEC.EvdaZa.UIAbstraction;

    /// <summary>
    /// Implements the Rack for M340.
    /// </summary>
    public partial class M340Rack : UserControl, IRack
    {
        /// <summary>
        /// Extra width added once after all slot panels; AddBackPanelOffset also uses it as the
        /// per-panel width of the offset strip.
        /// </summary>
        private const double RackOffset = 10;

        /// <summary>
        /// Width of one slot; every panel adds this to the rack width, and frame offsets and slot
        /// labels are spaced by it.
        /// </summary>
        private const int Devicewidth = 60;

        /// <summary>
        /// Fixed rack height; slot labels sit at half of it plus 80, and label positions are
        /// measured from it.
        /// </summary>
        private const int Deviceheight = 200;

        /// <summary>
        /// Canvas handed to every power supply and module created for this rack.
        /// </summary>
        private readonly IVirtualCanvas _parentCanvas;

        /// <summary>
        /// Index into the configured layout levels, used again when building tooltips to read the
        /// bus offset and find this rack's drop group.
        /// </summary>
        private readonly int _busNumber;

        /// <summary>
        /// Initializes a new instance of the M340Rack class.
        /// </summary>
        /// <param name="rackData">
        /// The input rack Data.
        /// </param>
        /// <param name="icanvas">
        /// The canvas.
        /// </param>
        /// <param name="busnum">
        /// The bus number to which the rack is connected.
        /// </param>
        public M340Rack(ILayoutRack rackData, IVirtualCanvas icanvas, int busnum)
        {
            this.InitializeComponent();
            // The control is its own Tag and, below, its own Rack, so code holding only the
            // element can reach the IRack.
            this.Tag = this;
            this._busNumber = busnum;
            this._parentCanvas = icanvas;
            // The element count is fixed here; it is the number of frames drawn and also gates
            // label skipping for multi-slot modules.
            this.NumOfElement = rackData.LayoutElements.Count;
            this.Rack = this;
            this.RackData = rackData;
            // busnum must be a valid index into the configured layout levels.
            this.Bus = DiagnosticsResource.ConfigData.LayoutLevels[busnum];
            // Must run last, because building the backplane reads RackData, NumOfElement and the
            // bus number set above.
            this.InitializeRack();
        }

        /// <summary>
        /// Gets or sets number of element.
        /// </summary>
        public int NumOfElement { get; set; }

        /// <summary>
        /// Gets or sets Rack.
        /// </summary>
        public FrameworkElement Rack { get; set; }

        /// <summary>
        /// Gets or sets RackData.
        /// </summary>
        public ILayoutRack RackData { get; set; }

        /// <summary>
        /// Gets or sets layout data of the bus.
        /// </summary>
        public ILayoutLevel Bus { get; set; }

        public ILayoutRackGroup Drop { get; set; }

        public UIElementFamily RackIdentifier { get; set; }

        public bool IsError { get; set; }

        /// <summary>
        /// The module on this rack that shows the given layout element, or null.
        /// </summary>
        public IElement Contains(ILayoutElement elem)
        {
            // Matches by reference, since == on an interface type cannot use an overload; only
            // children that implement IElement are checked.
            return this.LayoutRoot.Children.OfType<IElement>().FirstOrDefault(e => e.ElementData == elem);
        }

        /// <summary>
        /// Intializes the rack for a M340.
        /// </summary>
        private void InitializeRack()
        {
            this.LayoutRoot.HorizontalAlignment = HorizontalAlignment.Left;
            this.LayoutRoot.VerticalAlignment = VerticalAlignment.Stretch;

            // Widths start at zero and are grown by each panel and by the final offset, so the
            // rack's size comes only from what is added.
            this.Width = 0;
            this.LayoutRoot.Width = 0;
            this.Height = Deviceheight;
            this.InitializeBackPlane();
        }

        /// <summary>
        /// Intializes the backplane.
        /// </summary>
        private void InitializeBackPlane()
        {
            // The rack's "Size" attribute gives the slot count and must parse as an integer;
            // NumOfElement frames are then drawn over those slots.
            this.AddBackPlane(this.NumOfElement, int.Parse(this.RackData.NodeInfo["Size"]));
            // Runs after the panels so its width is added on top of the full slot width; 5 gives a
            // strip 5 × 10 = 50 wide.
            this.AddBackPanelOffset(5);
        }

        /// <summary>
        /// Adds addition offset to beyond the first 5 panel.
        /// </summary>
        /// <param name="num">
        /// The number of panel present.
        /// </param>
        private void AddBackPanelOffset(int num)
        {
            // Width grows only by RackOffset, not by the strip's width, so the 50-wide strip
            // overlaps panels already present.
            this.Width = this.Width + RackOffset;
            this.LayoutRoot.Width = this.LayoutRoot.Width + RackOffset;

            var aBpWithoutBack = new BackPlane.M340BackPlane(false);
            // A negative z-index places the strip behind the panels and frames.
            aBpWithoutBack.SetValue(Canvas.ZIndexProperty, -10);
            aBpWithoutBack.Width = RackOffset * num;
            aBpWithoutBack.HorizontalAlignment = HorizontalAlignment.Right;
            // With right alignment, a right margin of Width − 50 puts the strip's left edge at
            // zero; e.g. 10 slots give Width 610, margin 560, strip spanning 0–50.
            aBpWithoutBack.Margin = new Thickness(
                                                 0,
                                                 0,
                                                 this.Width - (RackOffset * num),
                                                 0);
            this.LayoutRoot.Children.Add(aBpWithoutBack);
        }

        /// <summary>
        /// Adds a panel.
        /// </summary>
        /// <param name="numOfSlots">
        /// The number of slots.
        /// </param>
        /// <param name="isvisible">
        /// The visibility status.
        /// </param>
        private void AddPanel(int numOfSlots, bool isvisible)
        {
            // Each pass widens the rack by one slot and places a new panel whose right margin
            // equals the width before it was added, so the first panel is rightmost and each later
            // one sits one slot further left.
            for (int i = 0; i < numOfSlots; i++)
            {
                this.Width = this.Width + Devicewidth;
                this.LayoutRoot.Width = this.LayoutRoot.Width + Devicewidth;

                // true draws the full backplane panel, false draws a panel without the back.
                BackPlane.M340BackPlane bp = isvisible ? new BackPlane.M340BackPlane(true) : new BackPlane.M340BackPlane(false);
                bp.HorizontalAlignment = HorizontalAlignment.Right;
                bp.Margin = new Thickness(
                    0,
                   0,
                    this.Width - Devicewidth,
                    0);
                this.LayoutRoot.Children.Add(bp);
            }
        }

        /// <summary>
        /// Adds frame in Rack.
        /// </summary>
        /// <param name="slotNum">
        /// The numOfslot.
        /// </param>
        /// <param name="offset">
        /// The offset.
        /// </param>
        private void AddFrame(int slotNum, int offset)
        {
            IElement device;

            // slotNum indexes RackData.LayoutElements, not the physical slot; the physical
            // position comes in through offset.
            var type = this.RackData.LayoutElements[slotNum].NodeInfo;

            // Power supplies take 20 off the right margin and other modules 10, shifting them
            // right of their slot's edge by that amount.
            if (DeviceReference.IsPowerSupply(type.IsAttributePresent(DiagnosticsAttribute.Reference)))
            {
                device = new PowerSupply.PowerSupply(RackData.LayoutElements[slotNum], this._parentCanvas, RackData.NodeInfo["Num"]);
                device.Element.Margin = new Thickness(0, 2, offset - 20, 0);
            }
            else
            {
                device = new ModuleUnit(RackData.LayoutElements[slotNum], this._parentCanvas, RackData.NodeInfo["Num"]);
                device.Element.Margin = new Thickness(0, 2, offset - 10, 0);
            }

            this.SetTooltip(slotNum, device);
            // Right alignment makes offset a distance from the rack's right edge, matching how the
            // panels are placed.
            device.Element.HorizontalAlignment = HorizontalAlignment.Right;
            this.LayoutRoot.Children.Add(device.Element);
        }

        /// <summary>
        /// Sets tool tip.
        /// </summary>
        /// <param name="deviceIndex">
        /// The device index.
        /// </param>
        /// <param name="deviceRef">
        /// The device reference.
        /// </param>
        private void SetTooltip(int deviceIndex, IElement deviceRef)
        {
            // Builds text like "Bus:… Drop:… Rack:… Slot:… reference description", adding each
            // part only when its attribute is non-null; labels come from the language dictionary.
            StringBuilder sb = new StringBuilder();

            var num = DiagnosticsResource.ConfigData.LayoutLevels[this._busNumber].NodeInfo.IsAttributePresent(DiagnosticsAttribute.Offset);
            if (num != null)
            {
                sb.Append(LanguageSpecificResourceLoader.Dictionary["Bus"] + ":"
                          + num + " ");
            }

            // The drop is the first group on this bus whose rack list contains this rack; with
            // none, no drop part is written.
            var group = DiagnosticsResource.ConfigData.LayoutLevels[this._busNumber].LayoutGroupRacks.FirstOrDefault(grp => grp.LayoutRacks.Contains(this.RackData));
            string aDrop;
            if (group != null)
            {
                aDrop = group.NodeInfo.IsAttributePresent(DiagnosticsAttribute.Name);
                if (aDrop != null)
                {
                    sb.Append(LanguageSpecificResourceLoader.Dictionary["Drop"] + ":" + aDrop + " ");
                }
            }

            var rack = this.RackData.NodeInfo.IsAttributePresent(DiagnosticsAttribute.Name);
            if (rack != null)
            {
                sb.Append(LanguageSpecificResourceLoader.Dictionary["Rack"] + ":" + rack + " ");
            }

            var slot = this.RackData.LayoutElements[deviceIndex].NodeInfo.IsAttributePresent(DiagnosticsAttribute.Position);
            if (slot != null)
            {
                sb.Append(LanguageSpecificResourceLoader.Dictionary["Slot"] + ":" + slot + " ");
            }

            var type = this.RackData.LayoutElements[deviceIndex].NodeInfo.IsAttributePresent(DiagnosticsAttribute.Reference);
            if (type != null)
            {
                sb.Append(type + " ");
                sb.Append(DeviceReference.GetDescription(type));
            }

            // Set through ToolTipService so hovering the frame shows the text.
            deviceRef.Element.SetValue(
                ToolTipService.ToolTipProperty,
                DiagnosticsResource.CreateToolTip(sb.ToString(),null));
        }

        /// <summary>
        /// Adds a backplane to rack.
        /// </summary>
        /// <param name="numOfDevices">
        /// The numOfdevices.
        /// </param>
        /// <param name="numOfSlots">
        /// The number of solts.
        /// </param>
        private void AddBackPlane(int numOfDevices, int numOfSlots)
        {
            // The last two panels (i ≥ numOfSlots − 2) are drawn without the back; since later
            // panels sit further left, these are the two leftmost slots, which also get no slot
            // label.
            for (int i = 0; i < numOfSlots; i++)
            {
                this.AddPanel(1, i < (numOfSlots - 2));
            }

            // Frames are added after all panels so they draw above them, in reverse element order.
            for (int i = numOfDevices - 1; i >= 0; i--)
            {
                // Right-margin offset from the element's "Pos": e.g. 12 slots and Pos 2 give (12 −
                // 5) × 60 = 420, the same Pos + 3 mapping that GetElementFromSlotNumber uses.
                int offset = (numOfSlots - (int.Parse(this.RackData.LayoutElements[i].NodeInfo["Pos"]) + 3)) * Devicewidth;
                this.AddFrame(i, offset);
            }

            this.AddSlotsNumbers(numOfSlots);
        }

        /// <summary>
        /// Draws a small numbered box under each slot from the third slot on, numbered from 0 and
        /// left-aligned 60 apart, 20 in from each slot's left edge.
        /// </summary>
        private void AddSlotsNumbers(int numOfSlots)
        {           
            for (int i = 0; i < numOfSlots; i++)
            {
                // The first two slots get no label.
                if (i > 1)
                {
                    var line = new Rectangle();
                    var count = new TextBlock
                    {
                        Width = line.Width = 15,
                        Height = line.Height = 15,
                        HorizontalAlignment = line.HorizontalAlignment = HorizontalAlignment.Left,
                        VerticalAlignment = line.VerticalAlignment = VerticalAlignment.Center,
                        Text = (i - 2).ToString(), 
                        FontSize = 7,
                        Margin = new Thickness(((i) * Devicewidth) + 20, (this.Height / 2) + 80, 0, 0)
                    };

                    line.Margin = new Thickness(((i) * Devicewidth) + 20 - 3, (this.Height / 2) + 80, 0, 0);
                    line.Stroke = new System.Windows.Media.SolidColorBrush
                    (System.Windows.Media.Color.FromArgb(255, 0, 0, 0));

                    this.LayoutRoot.Children.Add(line);
                    this.LayoutRoot.Children.Add(count);

                    // When an element at Pos i + 1 has a "Size", the index jumps by Size − 1 so
                    // the slots it spans get no label; e.g. i = 4 with Pos 5 and Size 2 makes i 5,
                    // the loop step makes it 6, and label 3 is skipped.
                    if (i < this.NumOfElement)
                    {
                        foreach(var width in RackData.LayoutElements.Where(elem => elem.NodeInfo["Pos"] == (i + 1).ToString()).Where(elem => elem.NodeInfo.ContainsKey("Size")).Select(elem => int.Parse(elem.NodeInfo["Size"])))
                        {
                            i += (width - 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the offset point to the position in rack.
        /// </summary>
        /// <param name="slotNum">
        /// The slot Num.
        /// </param>
        /// <returns>
        /// The offset point.
        /// </returns>
        public Point? GetOffsetToElement(int slotNum)
        {
            // The slot number is the layout Pos plus 3; with no module there, no point is
            // returned.
            var element = this.GetElementFromSlotNumber(slotNum);
            if (element == null)
            {
                return null;
            }

            // Because the element is right-aligned, LayoutRoot.Width − Margin.Right −
            // ElementSize.Width is its left edge inside the rack. Adding the rack's Canvas.Left,
            // 25 and the element's connection offset gives X; Y adds the top margin and vertical
            // connection offset to the rack's Canvas.Top. Both attached properties must therefore
            // be set on the rack.
            return new Point(
                (double)this.GetValue(Canvas.LeftProperty) + 
                this.LayoutRoot.Width - 
			element.ElementSize.Width + 25 -                
                element.Element.Margin.Right +
                element.GetConnectionHorizontalOffset, 
                        (double)this.GetValue(Canvas.TopProperty) + element.Element.Margin.Top + element.GetConnectionVerticalOffset);
        }

        /// <summary>
        /// Gets the module in rack with slot number.
        /// </summary>
        /// <param name="slotnumber">
        /// The numOfemement in layout.
        /// </param>
        /// <returns>
        /// The module.
        /// </returns>
        public IElement GetElementFromSlotNumber(int slotnumber)
        {
            // Slots below 3 never map to a module; slot n maps to the first child whose Pos is n −
            // 3, e.g. slot 5 gives Pos 2. Children without a "Pos" key are dropped before parsing.
            if (slotnumber >= 3 && this.LayoutRoot.Children.Count != 0)
            {
                return
                    (from ie in
                         (from ui in this.LayoutRoot.Children.OfType<IElement>()
                          where ui.ElementData.NodeInfo.ContainsKey("Pos")
                          select ui)
                     where int.Parse(ie.ElementData.NodeInfo["Pos"]) + 3 == slotnumber
                     select ie).FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Gets lebel Position.
        /// </summary>
        /// <param name="i">
        /// The i.
        /// </param>
        /// <returns>
        /// label Posiotion.
        /// </returns>
        public Point GetLebelPosition(int i)
        {
            // Label 0 is centred above the rack, a quarter of its height (50) over the top; any
            // other index gets the rack's left edge, 50 below its bottom.
            if (i == 0)
            {
                return
                    new Point(
                        (double)this.GetValue(Canvas.LeftProperty) + (this.Width / 2),
                        (double)this.GetValue(Canvas.TopProperty) - (this.Height / 4));
            }

            return new Point(
                (double)this.GetValue(Canvas.LeftProperty),
                (double)this.GetValue(Canvas.TopProperty) + this.Height + 50);
        }

        /// <summary>
        /// Change the module status in a rack.
        /// </summary>
        /// <param name="word">
        /// The word to be updated.
        /// </param>
        /// <param name="dropnum">
        /// The drop number.
        /// </param>
        /// <param name="isgeneric">
        /// The value to be generic.
        /// </param>
        /// <returns>
        /// The status.
        /// </returns>
        public bool ChangeDeviceStatus(string word, int dropnum, bool isgeneric)
        {
            // Becomes true once any module found reads as not OK.
            bool status = false;
            if (!isgeneric)
            {
                // Walks slots 1 to the rack's Size; only slots holding a module (3 and up) read a
                // bit.
                for (int i = int.Parse(this.RackData.NodeInfo["Size"]), sc = 1; sc <= i; sc++)
                {
                    var element = this.GetElementFromSlotNumber(sc);
                    if (element != null)
                    {
                        // The word must be integer text; it is parsed again for each module.
                        int pos = int.Parse(word);

                        // ERIO buses count bits from the top: slot 3 reads bit 15 and slot 5 reads
                        // bit 13. Other buses count from the bottom: slot 3 reads bit 0 and slot 5
                        // reads bit 2.
                        if (DiagnosticsResource.IsERIO(this.Bus))
                        {
                            pos = (pos >> (15 - sc + 3)) & 1;
                        }
                        else
                        {
                            pos = (pos >> (sc - 3)) & 1;
                        }

                        // A bit that IsTrue accepts marks the module as OK; otherwise it is marked
                        // not OK and the method will return true.
                        if (DiagnosticsResource.IsTrue(pos.ToString()))
                        {
                            element.ChangeModuleStatus(true);
                        }
                        else
                        {
                            element.ChangeModuleStatus(false);
                            status = true;
                        }
                    }
                }

                return status;
            }

            // Generic mode ignores the modules and tests one bit of the word for the drop, wrapped
            // to 0–15: dropnum 18 reads bit 2, and the result is true when that bit is 0.
            dropnum = dropnum % 16;
            status = ((int.Parse(word) >> (dropnum)) & 1) != 1;
            return status;
        }
    }
}
