namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
    using System.Windows;
    using System.Windows.Controls;
    using PELNETEC.EvdaZa.DataAbstraction;
    using PELNETEC.EvdaZa.UIAbstraction;
    using PELNETEC.EvdaZa.UI.Premium.CANOpen.Common;

    /// <summary>
    /// This class defines the CANopen device control for the STB I/O island.
    /// </summary>
    public partial class STB : CANopenBase
    {
        /// <summary>Initializes a new instance of the <see cref="STB" /> class.</summary>
        /// <param name="refnum">Reference name.</param>
        /// <param name="elem">ILayoutElement instance.</param>
        /// <param name="parent">IVirtualCanvas parent.</param>
        public STB(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            // The width is set before the XAML loads. "2212 32W" gets 500, and "2212  8W" with two
            // spaces gets 380. Any other reference falls back to 250.
            if (refnum.Contains("2212 32W"))
            {
                this.Width = 500;
            }
            else if (refnum.Contains("2212  8W"))
            {
                this.Width = 380;
            }
            else
            {
                this.Width = 250;
            }

            this.InitializeComponent();
            this.ModuleName = this.DeviceName;
            // The label shows underscores as spaces, but the width and plate checks use the raw
            // reference.
            this.ModuleName.Text = refnum.Replace('_', ' ');
            this.AddSTBBasePlates(refnum);
        }

        /// <summary>
        /// This method creates all the Base Plate special controls for probing.
        /// </summary>
        /// <param name="referenceName">The reference name of the module.</param>
        private void AddSTBBasePlates(string referenceName)
        {
            int count = 0;

            // The "32W" test has to stay ahead of "2W", because every "32W" reference also
            // contains "2W". A reference matching none of the three gets zero plates.
            if (referenceName.Contains("32W"))
            {
                count = 8;
            }
            else if (referenceName.Contains("2W"))
            {
                count = 2;
            }
            else if (referenceName.Contains("8W"))
            {
                count = 5;
            }

            // The plates start at x=146 and are spaced 40 apart, so with count 5 they sit at 146,
            // 186, 226, 266 and 306.
            for (int i = 0; i < count; i++)
            {
                STBBasePlate p = new STBBasePlate()
                {
                    Margin = new Thickness(146 + (i * 40), 0, 0, 0),
                    HorizontalAlignment = HorizontalAlignment.Left
                };

                this.panelGrid.Children.Add(p);
            }

            // The corner sits 4 past the last plate, at 146 + 40·count + 4. That is 354 for 5
            // plates and 150 when there are no plates.
            this.CornerPath.Margin = new Thickness(146 + (count * 40) + 4, 0.82, 0, 0);
        }
    }
}
