/*
 * A status page that draws budget graphs on up to two tabs of its own TabControl, which it also
 * exposes through Tag and TabCtrl. Data and legend calls pick a tab by index, create that tab with
 * a Graph on first use, and then forward to that Graph. The constructor builds the page through
 * the shared creator and starts the base class's fetch timer.
 */
using System.Windows.Controls;
using System.Windows.Media;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Common.Status
{
    public sealed partial class PowerSupplyPage : StatusPageBase
    {
        #region Members

        private readonly TabControl _tab = new TabControl();
        #endregion
        public PowerSupplyPage(string deviceName)
        {
            InitializeComponent();
            IsDianostic = false;
            Tag = _tab;
            HeaderText = deviceName;
            CreateStatusPage(this);
            // The fetch timer's interval is zero at this point, so the first FillData runs on the
            // next dispatcher pass, and SetTimer then applies the regular delay.
            DataFetchTimer.Start();

        }
        #region Methods

        public void DisplayData(string xAxisValue, int index, int totalHeightInPercentage, Color[] colors, int[] fractions, string[] texts, string toptextval, int tabindex)
        {
            // Tab indexes other than 0 and 1 match no case and do nothing.
            switch (tabindex)
            {
                case 0:
                {
                    // Tab 0 is created only when no tab exists yet, and the Graph added here is
                    // the first child that the cast below expects.
                    if (TabCtrl.Tabs.Count == 0)
                    {
                        TabCtrl.AddTab("Power Supply Budget");
                        TabCtrl.Tabs[0].Children.Add(new Graph());
                    }
                    ((Graph)TabCtrl.Tabs[0].Children[0]).DrawGraph(xAxisValue, index, totalHeightInPercentage, colors, fractions, texts, toptextval);
                    break;
                }
                case 1:
                {
                    // Tab 1 is created only when exactly one tab exists, so it assumes tab 0 was
                    // created by an earlier call for index 0.
                    if (TabCtrl.Tabs.Count == 1)
                    {
                        TabCtrl.AddTab("IO Budget");
                        TabCtrl.Tabs[1].Children.Add(new Graph());
                    }
                    ((Graph)TabCtrl.Tabs[1].Children[0]).DrawGraph(xAxisValue, index, totalHeightInPercentage, colors, fractions, texts, toptextval);
                    break;
                }
            }
        }

        public void DisplayLegends(Color[] colors, string[] texts, int tabindex)
        {
            switch (tabindex)
            {
                case 0:
                    {
                        if (TabCtrl.Tabs.Count == 0)
                        {
                            TabCtrl.AddTab("Power Supply Budget");
                            TabCtrl.Tabs[0].Children.Add(new Graph());
                        }
                        ((Graph)TabCtrl.Tabs[0].Children[0]).CreateLegends(colors, texts);
                        break;
                    }
                case 1:
                    {
                        if (TabCtrl.Tabs.Count == 1)
                        {
                            TabCtrl.AddTab("IO Budget");
                            TabCtrl.Tabs[1].Children.Add(new Graph());
                        }
                        ((Graph)TabCtrl.Tabs[1].Children[0]).CreateLegends(colors, texts);
                        break;
                    }
            }
        }
        #endregion

        #region Properties
        public TabControl TabCtrl { get { return _tab; } }
        #endregion

    }
}
