/*
 * A user control that stands in for one layout rack as a single tile without slots. The
 * constructor records the element count and the rack data, and points Rack at the control itself.
 * GetOffsetToElement gives the tile's bottom-centre point, whatever head position is passed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.Common.Logos;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Quantum.HMI
{
    public partial class Magelis : UserControl,IRack,IBaseElement
    {
        public Magelis(ILayoutRack rackData)
        {
            InitializeComponent();
            // This reads rackData before storing it, so a null rackData or a null LayoutElements
            // throws here.
            NumOfElement = rackData.LayoutElements.Count;
            // Callers that place the rack through its FrameworkElement get this control itself.
            Rack = this;
            RackData = rackData;
            InitializeRack();
        }

        private void InitializeRack()
        {
            
        }
        #region IRack Members

        public int NumOfElement { get; set; }

        public void AddElement(IElement elem)
        {
            
        }

        public void RemoveElement(IElement elem)
        {
            
        }

        public FrameworkElement Rack { get; set; }
        public ILayoutRack RackData { get; set; }

        Point? IRack.GetOffsetToElement(int headpos)
        {
            // For example, Width 100 and Height 40 give (50, 40). If Width or Height was never set
            // explicitly, they are NaN and so is the point.
            return new Point(this.Width/2, this.Height);
        }

        IElement IRack.Contains(ILayoutElement elem)
        {
            return null;
        }

        #endregion

        #region IRack Members


        public IElement GetElementFromSlotNumber(int slotnumber)
        {
            throw new NotImplementedException();
        }

        public Point GetLebelPosition(int i)
        {
            throw new NotImplementedException();
        }

        public bool ChangeDeviceStatus(string word, int dropnum, bool isgeneric)
        {
            // The tile holds no slots, so none is reported empty.
            return false;
        }

        #endregion
        UIElementFamily IRack.RackIdentifier
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }


        #region IBaseElement Members

        /// <summary>
        /// IsError and Bus are plain stored values with no side effects.
        /// </summary>
        public bool IsError { get; set; }

        public ILayoutLevel Bus { get; set; }

        public ILayoutRackGroup Drop
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion

    }
}
