/*
 * Canvas whose RenderTransform is a TransformGroup that callers add transforms to, starting from
 * the top-left corner. Resetting it clears the children and the transforms, and sets ZoomOrder
 * back to zero.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.UI.Quantum.Common;
using PELNETEC.EvdaZa.UIAbstraction;
namespace PELNETEC.EvdaZa.UI.Quantum.Common
{
	public class VirtualCanvas : Canvas, IVirtualCanvas
	{
		public VirtualCanvas()
		{
			this.RenderTransformOrigin = new Point(0, 0);
			TransformGroup transformGroup = new TransformGroup();
			// AddTransforn casts RenderTransform to TransformGroup, so any other transform
			// assigned here would make that cast throw.
			this.RenderTransform = transformGroup;
			this.IsHitTestVisible = true;
		}

		public int ZoomOrder { get; set; }

		public Canvas MyVirtualCanvas
		{
			get
			{
				return this;
			}
		}

		public Panel ParentPanel { get; set; }

		public void AddTransforn(Transform t)
		{
			((TransformGroup)RenderTransform).Children.Add(t);
		}


		#region IVirtualCanvas Members

		void IVirtualCanvas.ResetCanvas()
		{
			if (Children != null)
				Children.Clear();
			// A new empty group drops all transforms that were added before.
			RenderTransform = new TransformGroup();
			ZoomOrder = 0;
		}

		/// <summary>
		/// This property has its own storage, separate from the public ParentPanel of type Panel.
		/// </summary>
		IScalingPanel IVirtualCanvas.ParentPanel{get; set; }

		public void HandleMouseEvent(bool isHandle)
		{
			IsHitTestVisible = isHandle;
		}

		#endregion
	}

}
