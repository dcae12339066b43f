/*
 * Loading indicator built from eight ellipses and a localized "Loading..." label. Start makes the
 * control visible and runs a storyboard, and Stop collapses it and halts the storyboard. Each time
 * the storyboard completes, the ellipse fills rotate by one position and the storyboard begins
 * again. Repeating this gives a circling effect.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PELNETEC.EvdaZa.Resources.Common;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.Common;

namespace PELNETEC.EvdaZa.UI.Common.GenericUIs
{
    public partial class WaitIndicator : UserControl, IWaitIndicator
    {
        /// <summary>
        /// Ellipses in ring order, with index 0 holding Ellipse1 through index 7 holding Ellipse8,
        /// so fills can be shifted by index.
        /// </summary>
        private readonly System.Windows.Shapes.Ellipse[] _mEllipseArray;
        public WaitIndicator()
        {
            InitializeComponent();
            txbLoading.Text = LanguageSpecificResourceLoader.Dictionary["Loading"].ToString() + "...";
            _mEllipseArray = new System.Windows.Shapes.Ellipse[8];
            _mEllipseArray[0] = Ellipse1;
            _mEllipseArray[1] = Ellipse2;
            _mEllipseArray[2] = Ellipse3;
            _mEllipseArray[3] = Ellipse4;
            _mEllipseArray[4] = Ellipse5;
            _mEllipseArray[5] = Ellipse6;
            _mEllipseArray[6] = Ellipse7;
            _mEllipseArray[7] = Ellipse8;
        }

        public void Start()
        {
            
            LayoutRoot.Visibility = Visibility.Visible;
            Visibility = Visibility.Visible;
            IndicatorStoryboard.Begin();
        }

        public void Stop()
        {
            LayoutRoot.Visibility = Visibility.Collapsed;
            Visibility = Visibility.Collapsed;
            IndicatorStoryboard.Stop();
        }
        /// <summary>
        /// Fills move one step forward, with Ellipse8's fill saved first because the loop
        /// overwrites it at i = 7. The loop runs downward so each source is read before it is
        /// replaced. For example, fills A to H become H, A, B, C, D, E, F, G.
        /// </summary>
        private void IndicatorStoryboardCompleted(object sender, EventArgs e)
        {
            System.Windows.Media.Brush saveEllipse8 = Ellipse8.Fill;
            for (int i = 7; i > 0; i--)
            {
                _mEllipseArray[i].Fill = _mEllipseArray[i - 1].Fill;
            }
            Ellipse1.Fill = saveEllipse8;

            // Restarting here keeps the rotation going for as long as the indicator runs.
            IndicatorStoryboard.Begin();
        }

    }
}
