using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.Quantum.Resources;
namespace PELNETEC.EvdaZa.UI.Quantum.Common
{
	/// <summary>
	/// A cable that holds one WPF Line, styled from the shared resource dictionary, plus plain
	/// fields for bus, drop and rack. Bus, Drop and ChangeCableState throw NotSupportedException,
	/// so callers must use BusNumber, DropNumber and Rack instead.
	/// </summary>
	public class RackConnector : ICable, IBaseElement
	{
		Line cableLine = new Line();
		public RackConnector()
		{
			InitializeCable();
		}

		private void InitializeCable()
		{
			cableLine.HorizontalAlignment = HorizontalAlignment.Left;
			cableLine.VerticalAlignment = VerticalAlignment.Top;
			// The cast needs the resource to be stored as a double; any other type throws
			// InvalidCastException here.
			cableLine.StrokeThickness
				= (double)CommonResourceLoader.Dictionary["BackPanelConnectorCableThickness"];
			cableLine.Stroke
				= CommonResourceLoader.Dictionary["BackPanelConnectorBrush"] as Brush;
		}


		#region ICable Members

		Line ICable.Cable
		{
			get { return cableLine; }
		}

		public bool IsError
		{
			get;
			set;
		}

		public int BusNumber
		{
			get;
			set;
		}

		public void ChangeCableState(bool isdisable)
		{
			// Always throws, so callers must not use this method to change the cable's state.
			throw new NotSupportedException();
		}

		public int? DropNumber
		{
			get;
			set;
		}

		public ILayoutLevel Bus
		{
			get
			{
				throw new NotSupportedException();
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public ILayoutRackGroup Drop
		{
			get
			{
				throw new NotSupportedException();
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Set and read directly, since Bus and Drop cannot be used.
		/// </summary>
		public IRack Rack { get; set; }

		#endregion
	}
}
