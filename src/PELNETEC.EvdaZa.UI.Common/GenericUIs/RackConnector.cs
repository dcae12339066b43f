/*
 * Supplies the ICable for back-panel connector lines. It is a WPF Line given the connector
 * thickness and the default cable colour from the global resource dictionary, plus the bus, drop
 * and rack it belongs to and an error flag. Here Cable is a public property. ChangeCableState
 * leaves the stroke alone, so the line keeps the colour set at construction.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Common.Resources;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Resources.Common;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Common.GenericUIs
{
    public class RackConnector:ICable
    {
        private readonly Line _cableLine = new Line();

        public ILayoutLevel Bus
        {
            get;
            set;
        }

        public ILayoutRackGroup Drop
        {
            get;
            set;
        }

        public IRack Rack
        {
            get; set;
        }

        public RackConnector()
        {
            InitializeCable();
        }


        private void InitializeCable()
        {
            _cableLine.HorizontalAlignment = HorizontalAlignment.Left;
            _cableLine.VerticalAlignment = VerticalAlignment.Top;
            // The cast to double fails if the resource is missing or holds another type.
            _cableLine.StrokeThickness = (double)GlobalResourceLoader.Dictionary["BackPanelConnectorCableThickness"];
            _cableLine.Stroke = GlobalResourceLoader.Dictionary["DefaultCableColor"] as Brush;
        }

        public Line Cable
        {
            get { return _cableLine; }
        }

        public bool IsError { get; set; }

        /// <summary>
        /// Empty, so the disabled or enabled state does not change how this connector is drawn.
        /// </summary>
        public void ChangeCableState(bool isdisable)
        {
        }
    }
}
