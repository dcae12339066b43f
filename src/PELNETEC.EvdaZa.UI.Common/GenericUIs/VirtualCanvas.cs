/*
 * A canvas whose render transform starts as an empty transform group, so callers can stack
 * transforms onto it. ResetCanvas clears the children, installs a fresh empty group and zeroes the
 * zoom counter, and HandleMouseEvent switches hit testing on or off.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Common.GenericUIs
{
    public class VirtualCanvas:Canvas,IVirtualCanvas
    {
        public VirtualCanvas()
        {
            RenderTransformOrigin = new Point(0, 0);
            var transformGroup = new TransformGroup();
            RenderTransform = transformGroup;

           IsHitTestVisible = true;
        }

        private int ZoomOrder { get; set; }

        #region IVirtualCanvas Members

        public Canvas MyVirtualCanvas
        {
            get { return this; }
        }

        /// <summary>
        /// The cast relies on RenderTransform still being the TransformGroup set by the constructor
        /// or ResetCanvas; transforms take effect in the order they are added.
        /// </summary>
        public void AddTransforn(Transform t)
        {
            ((TransformGroup)RenderTransform).Children.Add(t);
        }


        void IVirtualCanvas.ResetCanvas()
        {
            if (Children != null)
            {
                Children.Clear();
            }
           
            RenderTransform = new TransformGroup();
            ZoomOrder = 0;
        }

        IScalingPanel IVirtualCanvas.ParentPanel { get; set; }
        #endregion

        public void HandleMouseEvent(bool isHandle)
        {
            IsHitTestVisible = isHandle;
        }
    }
}
