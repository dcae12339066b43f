/*
 * A Grid that zooms through the TransformGroup held in its RenderTransform. Callers add or remove
 * transforms, then call CalculateOverallScale. That method multiplies the ScaleX of each
 * ScaleTransform into ScaleValue. It then raises ScaleCrossed or ScaleDown, depending on how
 * ScaleValue compares with ScaleLimit, which SetScaleLimit derives from a size.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.UI.Quantum.Status;

namespace PELNETEC.EvdaZa.UI.Quantum.Common
{
	public class ScalingPanel:Grid,IScalingPanel
	{
		#region IScalingPanel Members
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
	    public event EventHandler ScaleCrossed;
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public event EventHandler ScaleDown;
		public ScalingPanel()
		{
			// The transform methods cast RenderTransform to TransformGroup, so it has to stay a
			// TransformGroup; the constructor and ResetScalingPanel both install one.
			RenderTransform = new TransformGroup();
		}
		public double ScaleValue
		{ get; set; }

		public int ZoomOrder
		{ get; set; }

		public void AddTransforn(Transform t)
		{
			((TransformGroup)RenderTransform).Children.Add(t);
		}

		public Panel MyScalingPanel
		{
			get { return this; }
			set { throw new NotImplementedException(); }
		}

		public void ResetScalingPanel()
		{
			RenderTransform = new TransformGroup();
			// Unlike ResetTransformValues, which empties only the transform group, this also
			// removes every child of the grid.
			Children.Clear();
		}

		public void RemoveTransforn(Transform t)
		{
			((TransformGroup)RenderTransform).Children.Remove(t);
		}

        public void CalculateOverallScale()
        {
            // Starting at 1 means an empty group, or one with no ScaleTransform, gives ScaleValue
            // 1.
            double s = 1;
			int cnt = ((TransformGroup)RenderTransform).Children.Count;
			for (int i = 0; i < cnt; i++)
            {
				var scale = ((TransformGroup)RenderTransform).Children[i] as ScaleTransform;
                if (scale != null)
                {
                    // Only ScaleX is used, and other transform types are ignored. For example,
                    // scales of 2 and 0.5 plus a TranslateTransform give 1.
                    s *= scale.ScaleX;
                }
            }
            ScaleValue=s;
            // Equality counts as crossed. One of the two events fires on every call, not only when
            // the side changes, and always with null event args.
            if (ScaleValue >= ScaleLimit)
            {
                if(ScaleCrossed!=null)
                    ScaleCrossed(this, null);
            }
            else
            {
                if(ScaleDown!=null)
                    ScaleDown(this,null);
            }
        }

        public double ScaleLimit { get; set; }
        public double MinScaleValue
        {
            get { return 0.1d; }
        }

        public double MaxScaleValue
        {
            get { return 2d; }
        }

        public void ResetTransformValues()
        {
            ((TransformGroup)RenderTransform).Children.Clear();
        }

        public void SetScaleLimit(double maxsize)
        {
            // For example, a maxsize of 1000 gives a limit of 0.5. Until this runs, ScaleLimit is
            // 0, so any non-negative scale raises ScaleCrossed.
            this.ScaleLimit = maxsize /2000;
        }

	    
        public void CloseAllPopUps()
        {
            // Reuses a static click handler with null sender and args to close the open status
            // pop-ups.
            StatusPageCreator.CloseButton_Click(null, null);
        }
	    #endregion
	}
}
