using System.Windows.Controls;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.UIAbstraction;
using System.Windows.Media;

namespace PELNETEC.EvdaZa.UI.Common.GenericUIs
{
    /// <summary>
    /// This panel would wrap all the scaling contents. 
    /// This will be shared by all. So the same transform will be carried. 
    /// </summary>
    public class ScalingPanel : Grid, IScalingPanel
    {
        #region Constructor
        /// <summary>
        /// constructor for the Scaling panel.
        /// </summary>
        public ScalingPanel()
        {
            // The panel starts with an empty TransformGroup. The add, remove and calculate methods
            // cast RenderTransform to TransformGroup, so it must always hold one.
            RenderTransform = new TransformGroup();
        }
        #endregion Constructor

        #region Interface methods
        /// <summary>
        /// so that max/min limits can be set according to the topology size selected
        /// </summary>
        public double ScaleLimit { get; set; }

        /// <summary>
        /// The Scaling panel
        /// </summary>
        public Panel MyScalingPanel
        {
            get { return this; }
            set { }
        }

        /// <summary>
        /// Zoom order of this panel
        /// </summary>
        public int ZoomOrder { get; set; }

        /// <summary>
        /// Scale value
        /// </summary>
        public double ScaleValue
        {
            // The value is always derived from the transforms, so the setter ignores assignments.
            get { return CalculateOverallScale(true); }
            set { }
        }

        /// <summary>
        /// MinScale value
        /// </summary>
        public double MinScaleValue
        {
            // The zoom range is fixed from 0.1 to 2, whatever the topology size.
            get { return 0.1; }
        }

        /// <summary>
        /// Maxscale value
        /// </summary>
        public double MaxScaleValue
        {
            get { return 2; }
        }

        /// <summary>
        /// Previous value
        /// </summary>
        public double PrevScaleValue
        {
            get
            {
                return CalculateOverallScale(false);
            }
            set
            {
            }
        }

        /// <summary>
        /// sets the scale limit
        /// </summary>
        /// <param name="maxsize">The size of the topology selected</param>
        public void SetScaleLimit(double maxsize)
        {
            // The limit grows with topology size. A size of 4000 gives a limit of 2, and a size of
            // 0 gives 0.
            ScaleLimit = maxsize / 2000;
        }

        /// <summary>
        /// Closes all open pop-ups.
        /// </summary>
        public void CloseAllPopUps()
        {
            // Both arguments are null because this is not a real button event.
            StatusPageCreator.CloseButtonClick(null, null);
        }

        /// <summary>
        /// Add the transform.
        /// </summary>
        /// <param name="t"></param>
        public void AddTransforn(Transform t)
        {
            ((TransformGroup)RenderTransform).Children.Add(t);
        }

        /// <summary>
        /// Resets the transform in the panel.
        /// </summary>
        public void ResetScalingPanel()
        {
            // A new empty group replaces all zoom steps, so the scale reads 1 again. The panel's
            // content is also removed.
            RenderTransform = new TransformGroup();
            Children.Clear();
        }

        /// <summary>
        /// Remove Transform.
        /// </summary>
        /// <param name="t"></param>
        public void RemoveTransforn(Transform t)
        {
            ((TransformGroup)RenderTransform).Children.Remove(t);
        }

        /// <summary>
        /// Calculates the overall scale.
        /// </summary>
        /// <param name="curr">The scale value current or previous.</param>
        /// <returns>The overall scale.</returns>
        public double CalculateOverallScale(bool curr)
        {
            // Overall zoom is the product of ScaleX of every ScaleTransform in the group; other
            // transform kinds are skipped. With steps 2 and 0.5 the result is 1; with no steps it
            // stays 1.
            double overallscale = 1;
            int ct = ((TransformGroup)RenderTransform).Children.Count;
            ScaleTransform s = null;
            ScaleTransform last = null;
            int counter = 0;
            for (int i = 0; i < ct; i++)
            {
                s = ((TransformGroup)RenderTransform).Children[i] as ScaleTransform;
                if (s != null)
                {
                    last = s;
                    counter++;
                    overallscale *= s.ScaleX;
                }
            }
            // The previous zoom is the product without the last step, so it needs at least two
            // scale steps. With steps 2 and 1.5, current is 3 and previous is 3 / 1.5 = 2. With
            // fewer than two steps it is 0.
            if (curr)
                return overallscale;
            else if (counter >= 2)
                return overallscale / last.ScaleX;
            else
                return 0;
        }

        /// <summary>
        /// Resets the transform values.
        /// </summary>
        public void ResetTransformValues()
        {
            ((MyScalingPanel.RenderTransform as TransformGroup)).Children.Clear();
        }
        #endregion Interface methods
    }
}
