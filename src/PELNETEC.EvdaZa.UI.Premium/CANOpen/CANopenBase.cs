/*
 * A clickable CANopen device tile, drawn on a virtual canvas, that opens a status page for its
 * device. Pressing the left button resets the status page scale and captures the mouse. Releasing
 * it creates the status page if needed, sends a ReadModule request and shows a wait indicator
 * while the parent canvas ignores mouse input. Every instance built with the two-argument
 * constructor listens to the same completion event. The _isClicked flag lets only the clicked tile
 * react to the response: it stops the indicator, re-enables the canvas and turns the status page
 * into a pop-up if the result matches this element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.UI.Common.GenericUIs;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.UI.Premium.DeviceRef;
using PELNETEC.EvdaZa.UI.Premium.Status;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.DataAbstraction;
using System.Windows.Shapes;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen
{
    public class CANopenBase : UserControl, PELNETEC.EvdaZa.UIAbstraction.IElement
    {
        /// <summary>
        /// Set on mouse release and cleared by the first ReadModule response that follows, so only
        /// the clicked tile reacts to that response.
        /// </summary>
        private bool _isClicked;
        #region Implementation of IElement

        public PELNETEC.EvdaZa.DataAbstraction.ILayoutElement ElementData { get; set; }

        public void InitializeLayoutElementData(PELNETEC.EvdaZa.DataAbstraction.ILayoutElement data)
        {
        }

        #endregion

         #region Implementation of IElement

        public FrameworkElement Element
        {
            get { return this; }
        }

        #endregion
         #region Implementation of IElement

        public Shape ModuleColorBar { get; set; }
        public TextBlock ModuleName { get; set; }
        public TextBlock ModuleNumber { get; set; }
        public TextBlock ModuleType { get; set; }
        public TextBlock ModuleStatus { get; set; }

        /// <summary>
        /// Connection point is horizontally centred; for example, Width 80 gives 40.
        /// </summary>
        public double GetConnectionHorizontalOffset { get { return (Width / 2); } }
        /// <summary>
        /// The connection point sits 10 units above the bottom edge; for example, Height 60 gives
        /// 50.
        /// </summary>
        public double GetConnectionVerticalOffset { get { return Height - 10; } }

        #endregion

        #region Implementation of IElement

        public IStatusPage ElementStatusPage { get; set; }

        #endregion

        #region Implementation of IElement

        public IVirtualCanvas VisualParent { get; set; }

        #endregion


        #region Implementation of IElement

        public Size ElementSize
        {
            get { return new Size(Width, Height); }
        }

        #endregion

        #region Implementation of IElement

        /// <summary>
        /// Always "-1"; this value is passed both to the status page provider and to the response
        /// validity check.
        /// </summary>
        public String RackNumber
        {
            get { return "-1"; }
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public CANopenBase()
        {

        }

        /// <summary>
        /// Only this constructor wires the mouse and communication handlers, so a tile built with
        /// the parameterless constructor does not react to clicks.
        /// </summary>
        public CANopenBase(ILayoutElement elem, IVirtualCanvas parent)
        {
            ElementData = elem;
            VisualParent = parent;
            Cursor = Cursors.Hand;

            MouseLeftButtonUp += CaNopenBaseMouseLeftButtonUp;
            MouseLeftButtonDown += CaNopenBaseMouseLeftButtonDown;

            // Every tile subscribes here; the key and _isClicked checks in the handler filter out
            // responses meant for other requests or tiles.
            HandleRequest.CommunicationCompleted += HandleRequestReadModuleCompleted;
        }

        private void CaNopenBaseMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var mousePosition = e.GetPosition(this);

            if (ElementStatusPage != null)
            {
                // The existing status page gets its scale reset before a new request is made for
                // it.
                StatusPageCreator.ResetScale(ElementStatusPage);
            }

            // Capturing keeps the following button release delivered to this tile even if the
            // pointer leaves it.
            CaptureMouse();
        }
        private void CaNopenBaseMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The status page must exist before the request goes out, because the response handler
            // only shows an already created page.
            InitializeElement();
            _isClicked = true;
            SendLEDRequest(ElementData);

            var app = Application.Current.RootVisual as UserControl;
            if (app != null)
            {
                var cp = app.Content as Panel;
                // Reuses the first wait indicator already in the root panel, so repeated clicks do
                // not stack indicators.
                var waitier = GetWaitIndicator(cp);
                if (waitier == null)
                {
                    waitier = new WaitIndicator();
                    (waitier as IWaitIndicator).Start();
                    // Canvas mouse input stays off until the matching response arrives and
                    // re-enables it.
                    VisualParent.HandleMouseEvent(false);
                    cp.Children.Add(waitier);
                }
                else
                {
                    (waitier as IWaitIndicator).Start();
                    VisualParent.HandleMouseEvent(false);
                }
            }
        }
         private void InitializeElement()
        {
            // The page is built once and reused on later clicks; ModuleStatus is handed to the
            // provider with it.
            if (ElementStatusPage == null)
            {

                ElementStatusPage = StatusPageProvider.GetInstance().GetStatusPage(ElementData, RackNumber, false, false, false, ModuleStatus, false, false, false);
                // Attaches the page to the canvas only if it has no parent yet; this assumes the
                // page is a UserControl.
                if (ElementStatusPage != null && ((UserControl)ElementStatusPage).Parent == null)
                {
                    ElementStatusPage.SetParent(VisualParent.MyVirtualCanvas);
                }
            }
        }


         /// <summary>
         /// A null value clears the text but keeps the previous colour; true shows green "ON" and
         /// false shows red "OFF"; ModuleStatus must already be set.
         /// </summary>
         public void ChangeModuleStatus(bool? isOn)
         {
             if(isOn==null)
             {
                 ModuleStatus.Text = "";
             }
             else if(isOn == true)
             {
                 ModuleStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                 ModuleStatus.Text = "ON";
             }
             else
             {
                 ModuleStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                 ModuleStatus.Text = "OFF";
             }
         }
        public void ChangeModuleRunStatus(bool isOn)
        {
        }
        #region HR

        private void HandleRequestReadModuleCompleted(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // Only a ReadModule response arriving after this tile was clicked is handled; the flag
            // is cleared at once, so later responses are ignored.
            if (result.Key.ToString() == DiagnosticsResource.ReadModule && _isClicked)
            {
                _isClicked = false;
                var app = Application.Current.RootVisual as UserControl;
                if (app != null)
                {
                    var cp = app.Content as Panel;
                    var waitier = GetWaitIndicator(cp);
                    if (waitier != null)
                    {
                        (waitier as IWaitIndicator).Stop();
                        VisualParent.HandleMouseEvent(true);
                    }
                }

                // A null Value is rejected before the device validity check runs.
                if (result.Value != null && DeviceReference.IsStatusPageValid(result, ElementData, RackNumber))
                {
                    if (ElementStatusPage != null)
                    {
                        // The page created on click is shown as a pop-up only when the response
                        // belongs to this element and rack.
                        StatusPageCreator.ChangeToPopUpScreen(ElementStatusPage);
                    }
                }
            }
        }

        /// <summary>
        /// To send LED Request
        /// </summary>
        /// <param name="elementData">Current Element</param>
        protected void SendLEDRequest(ILayoutElement elementData)
        {
            ushort bus, drop, rack, slot, subslot;
            // Derives the bus, drop, rack, slot and subslot address of the device from its layout
            // data.
            DeviceReference.FindBusLevelInformation(out bus, out drop, out rack, out slot, out subslot, elementData);
            
            // The ReadModule key tags this request; the completion handler matches on it.
            HandleRequest.ReadModule(bus, drop, rack, slot, subslot, DiagnosticsResource.ReadModule);
        }
        #endregion
        /// <summary>
        /// Returns the first child of the root panel that implements IWaitIndicator, or null if
        /// there is none.
        /// </summary>
        private static FrameworkElement GetWaitIndicator(Panel rootPanel)
        {
            return rootPanel.Children.Cast<FrameworkElement>()
                .Select(elem => new
                {
                    elem,
                    ie = elem as IWaitIndicator
                })
                .Where(e => e.ie != null)
                .Select(e => e.elem)
                .FirstOrDefault();
        }

        #region Explicit Power Supply

        public bool ShowContextMenu { get; set; }

        public void DisplayPowerSupply() { }

        public IStatusPage PowerSupplyStatusPage { get; set; }

        #endregion
    }
}
