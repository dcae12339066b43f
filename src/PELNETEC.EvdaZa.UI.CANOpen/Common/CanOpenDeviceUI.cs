using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Resources;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Common
{
    /// <summary>
    /// Represents a CANopen device rack
    /// </summary>
    public class CanOpenDeviceUI : Grid, IRack, IBaseElement
    {
        #region constructors
        /// <summary>
        /// Initializes an instance of CanOpenDeviceUI
        /// </summary>
        /// <param name="rackData"></param>
        /// <param name="parent"></param>
        /// <param name="busNum"></param>
        public CanOpenDeviceUI(ILayoutRack rackData, IVirtualCanvas parent, int busNum)
        {
            // This is the count taken at construction and it is not updated afterwards.
            NumOfElement = rackData.LayoutElements.Count;
            // busNum must be a valid index into LayoutLevels.
            Bus = DiagnosticsResource.ConfigData.LayoutLevels[busNum];
            // If the Tag is not an ILayoutRackGroup, Drop is null and ChangeDeviceStatus fails
            // later.
            Drop = ((ILayoutDataInfoManupulator)rackData).Tag as ILayoutRackGroup;
            Rack = this;
            RackData = rackData;
            // Width is read before any size is set here, so this usually holds NaN.
            LastElementOffset = Width;
        }
        #endregion

        #region IRack interface implementation

        /// <summary>
        /// get or set rack identifier
        /// </summary>
        public UIElementFamily RackIdentifier { get; set; }

        /// <summary>
        /// Get or set number of element
        /// </summary>
        public int NumOfElement { get; set; }

        /// <summary>
        /// Get or set reference to the owner bus
        /// </summary>
        public ILayoutLevel Bus { get; set; }

        /// <summary>
        /// Get the drop number of this rack
        /// </summary>
        public ILayoutRackGroup Drop { get; set; }

        /// <summary>
        /// Get or set a framework element object which represents this rack
        /// </summary>
        public FrameworkElement Rack { get; set; }

        /// <summary>
        /// Get or set rack data
        /// </summary>
        public ILayoutRack RackData { get; set; }

        /// <summary>
        /// Get or set the last element of the rack
        /// </summary>
        public double LastElementOffset { get; set; }

        /// <summary>
        /// Get or set the rack is error or not
        /// </summary>
        public bool IsError { get; set; }

        /// <summary>
        /// Get the offset of the element that located within this rack
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        public Point? GetOffsetToElement(int offset)
        {
            // The argument is ignored, and the position always comes from the first child, which
            // must be an IElement.
            IElement element = GetElementFromSlotNumber(0);
            // Canvas.Left and Canvas.Top must be set, and the 25 is a fixed horizontal shift.
            return new Point((double)GetValue(Canvas.LeftProperty) + Width - element.ElementSize.Width +
              25 - element.Element.Margin.Right + element.GetConnectionHorizontalOffset,
              (double)GetValue(Canvas.TopProperty) + element.Element.Margin.Top + element.GetConnectionVerticalOffset);
        }

        /// <summary>
        /// Determine whether contains a specified element
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public IElement Contains(ILayoutElement elem)
        {
            // Elements are matched by reference, and the first match wins.
            return Children.OfType<IElement>().FirstOrDefault(e => e.ElementData == elem);
        }

        /// <summary>
        /// Get the element which slot number is slotnumber
        /// </summary>
        /// <param name="slotnumber"></param>
        /// <returns></returns>
        public IElement GetElementFromSlotNumber(int slotnumber)
        {
            // The slot number is ignored, so this always returns the first child, or null if that
            // child is not an IElement.
            return this.Children[0] as IElement;
        }
        /// <summary>
        /// Get the label position
        /// </summary>
        public Point GetLebelPosition(int i)
        {
            // Any nonzero index places the label at the left edge, 50 below the bottom.
            if (i != 0)
                return new Point((double)GetValue(Canvas.LeftProperty),
                    (double)GetValue(Canvas.TopProperty) + Height + 50);

            // Index 0 centres the label horizontally, a quarter of the height above the top.
            return new Point((double)GetValue(Canvas.LeftProperty) + Width / 2,
                  (double)GetValue(Canvas.TopProperty) - Height / 4);
        }
        /// <summary>
        /// change rack status
        /// </summary>
        /// <param name="word"></param>
        /// <param name="dropnum"></param>
        /// <param name="isgeneric"></param>
        /// <returns></returns>
        public bool ChangeDeviceStatus(string word, int dropnum, bool isgeneric)
        {
            // The Address attribute of the drop gives the node number used to pick a status bit.
            string refinfo = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)Drop).NodeInfo,
                DiagnosticsAttribute.Address);
            int result;
            // A missing or non-numeric address reports false.
            if (int.TryParse(refinfo, out result))
            {
                // Address n reads bit (n-1) mod 16 of the word, so address 3 reads bit 2 and
                // address 17 reads bit 0. The word must be a valid int, otherwise int.Parse
                // throws.
                long readresult = (int.Parse(word) >> (result - 1) % 16) & 1;
                // A set bit returns false and a clear bit returns true.
                if (readresult == 1)
                    return false;
                return true;
            }
            return false;
        }
        #endregion
    }
}
