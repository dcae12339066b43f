/*
 * Builds the WPF Line that draws one cable in the layout and exposes it through ICable, together
 * with the bus, drop and rack it links and an error flag. The constructor styles the line from the
 * global resource dictionary and thins it for some rack models. ChangeCableState later swaps only
 * the stroke brush.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Common.Resources;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Common.GenericUIs
{
    public class Cable : ICable
    {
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

        private readonly Line _cableLine = new Line();

        public Cable()
        {
            InitializeCable();
        }

        /// <summary>
        /// Explicit interface implementation, so the Line can be reached only through an ICable
        /// reference.
        /// </summary>
        Line ICable.Cable
        {
            get { return _cableLine; }
        }

        public bool IsError { get; set; }

        private void InitializeCable()
        {
            _cableLine.HorizontalAlignment = HorizontalAlignment.Left;
            _cableLine.VerticalAlignment = VerticalAlignment.Top;
            _cableLine.StrokeThickness = (double)GlobalResourceLoader.Dictionary["CableThickness"];
            // If the node info carries a rack model id containing "Micro" or "M340", the base
            // thickness is divided by 2.5; for example, 5 becomes 2. A null tag keeps the full
            // thickness.
            var configTag = DiagnosticsResource.IsAttributePresent(DiagnosticsResource.ConfigData.NodeInfo, DiagnosticsAttribute.VELRANEX_RACK_MODEL_ID);
            if(configTag!=null)
            {
                if (configTag.Contains("Micro") || configTag.Contains("M340"))
                {
                    _cableLine.StrokeThickness /= 2.5;
                }
            }
            _cableLine.Stroke = GlobalResourceLoader.Dictionary["DefaultCableColor"] as Brush;
            // The Line's Tag refers back to this Cable, so code that holds only the Line can reach
            // its owner.
            _cableLine.Tag = this;
        }

        public void ChangeCableState(bool isdisable)
        {
            // Passing false selects the normal fill brush and passing true selects the disabled
            // one. No other property of the line changes.
            if(!isdisable)
                _cableLine.Stroke =GlobalResourceLoader.Dictionary["CableFillBrush"] as Brush;
            else
                _cableLine.Stroke = GlobalResourceLoader.Dictionary["DisabledCableFillBrush"] as Brush;
            
        }
    }
}
