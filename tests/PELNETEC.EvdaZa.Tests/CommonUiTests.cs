/*
 * Checks common UI pieces in isolation: the scaling panel's zoom and bounds, the cable's colours
 * against the global resource dictionary, the variable tooltip text, and the status pop-up page.
 * The first class shares a collection with other tests that replace the static
 * DiagnosticsResource.ConfigData, so they never run alongside it. The pop-up test touches the page
 * only through Ui and polls its scale, because the page reaches its size over time.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Common.Resources;
using PELNETEC.EvdaZa.Data.Data;
using PELNETEC.EvdaZa.UI.Common;
using PELNETEC.EvdaZa.UI.Common.GenericUIs;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.UIAbstraction;
using Xunit;

namespace PELNETEC.EvdaZa.Tests
{
    /// <summary>The common UI's rules. In the collection of the other tests that set DiagnosticsResource.ConfigData.</summary>
    [Collection("Layout data")]
    public class CommonUiTests
    {
        [Fact]
        public void ZoomIsTheProductOfTheScaleStepsBetweenFixedBounds()
        {
            var panel = new ScalingPanel();
            // Only scale steps count toward the zoom: 2 × 0.75 gives 1.5, and the translation
            // between them leaves it unchanged.
            panel.AddTransforn(new ScaleTransform { ScaleX = 2, ScaleY = 2 });
            panel.AddTransforn(new TranslateTransform { X = 40 });
            panel.AddTransforn(new ScaleTransform { ScaleX = 0.75, ScaleY = 0.75 });

            Assert.Equal(1.5, panel.ScaleValue);
            Assert.Equal((0.1, 2.0), (panel.MinScaleValue, panel.MaxScaleValue));
            panel.ResetTransformValues();
            Assert.Equal(1.0, panel.ScaleValue);
        }

        [Fact]
        public void CableStartsGreyAndTurnsRedOnErrorGreenWhenHealthy()
        {
            // The cable is built after a fresh LayoutData is put in the shared static.
            DiagnosticsResource.ConfigData = new LayoutData();
            ICable cable = new Cable();
            Func<Color> colour = () => ((SolidColorBrush)cable.Cable.Stroke).Color;

            // Expected colours come from the same dictionary keys, so the test follows whatever
            // the resources define: default before any state, red for true, green for false.
            Assert.Equal(((SolidColorBrush)GlobalResourceLoader.Dictionary["DefaultCableColor"]).Color, colour());
            cable.ChangeCableState(true);
            Assert.Equal(((SolidColorBrush)GlobalResourceLoader.Dictionary["RedBrush"]).Color, colour());
            cable.ChangeCableState(false);
            Assert.Equal(((SolidColorBrush)GlobalResourceLoader.Dictionary["GreenBrush"]).Color, colour());
        }

        [Fact]
        public void VariableTooltipShowsDashesForMissingPartsAndStatusInPlaceOfValue()
        {
            // A null forced status prints as dashes, and the address argument does not appear in
            // the text.
            Assert.Equal("Variable Name: Pump /Forced Status: -- /Value: 5", Utility.GetVariableNameTooltipString("Pump", "%MW3", null, "5"));
            // With the last argument true the Status label replaces Value; an empty name or status
            // prints dashes.
            Assert.Equal("Variable Name: -- /Forced Status: Forced /Status: --", Utility.GetVariableNameTooltipString("", "", "Forced", "", true));
        }
    }

    /// <summary>StatusPageCreator needs the program's RootVisual: on the UI thread of the communication tests' plug-in.</summary>
    [Collection("Communication")]
    public class StatusPagePopUpTests
    {
        private static T Ui<T>(Func<T> function) => System.Windows.Hosting.PlugIn.Invoke(function);

        [Fact]
        public void APageGrowsToItsPopUpSizeBlockingClicksAndCloseHidesItAndAllowsThem()
        {
            var page = Ui(() =>
            {
                // A root is set only when none exists, so a root already installed in this
                // collection is kept.
                if (Application.Current.RootVisual == null) Application.Current.RootVisual = new UserControl { Content = new Grid() };
                var created = new PowerSupplyPage("TSX PSY 2600M");
                created.SetParent(null);
                StatusPageCreator.ChangeToPopUpScreen(created);
                return created;
            });
            // The page's zoom is the X scale of the first transform in its render-transform group.
            Func<double> scale = () => Ui(() => ((ScaleTransform)((TransformGroup)page.RenderTransform).Children[0]).ScaleX);

            // Waits up to five seconds for the scale to pass 0.79 before checking 0.8 to six
            // digits.
            Assert.True(SpinWait.SpinUntil(() => scale() > 0.79, 5000));
            Assert.Equal(0.8, scale(), 6);
            Assert.Equal((true, false, false), Ui(() => (StatusPageCreator.IsOpened, GlobalStatusInfo.IsClickAllowed, page.IsCollapsed)));
            Ui(() => { StatusPageCreator.CloseButtonClick(null, null); return true; });
            // Closing drops the scale to 0, collapses the page and allows clicks again.
            Assert.Equal(0, scale());
            Assert.Equal((false, true, true), Ui(() => (StatusPageCreator.IsOpened, GlobalStatusInfo.IsClickAllowed, page.IsCollapsed)));
        }
    }
}
