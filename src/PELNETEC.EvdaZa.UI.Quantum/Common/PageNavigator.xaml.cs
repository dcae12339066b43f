/*
 * Shows a page counter between a back button and a next button, and hides itself when there is at
 * most one page. Changing the page count through the dependency property resets the counter to 1
 * and sets which buttons are enabled. A mouse release on a button steps the counter by one and
 * updates both buttons against the page count. Button state is kept in two ways: opacity read from
 * the control's resources, and hit testing, which stops a disabled button from getting clicks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Quantum.Common
{
	public partial class PageNavigator : UserControl, IPageNavigator
	{
		#region Private Constants

		/// <summary>
		/// Each change to the page count runs OnMaxNumOfElementChanged; the default of 1 keeps a
		/// new control hidden.
		/// </summary>
		public static DependencyProperty maxNumOfElementProperty = DependencyProperty.Register(
			  "MaxNumOfElement",
			  typeof(int),
			  typeof(PageNavigator),
				new PropertyMetadata(1, OnMaxNumOfElementChanged)
		);

		protected static void OnMaxNumOfElementChanged(DependencyObject o, DependencyPropertyChangedEventArgs args)
		{
			int maxNumOfElement = (int)args.NewValue;
			// A count of 0, 1 or less collapses the control; any larger count shows it on page 1
			// with only Next enabled.
			if (maxNumOfElement <= 1)
			{
				((PageNavigator)o).Visibility = System.Windows.Visibility.Collapsed;
			}
			else
			{
				((PageNavigator)o).Visibility = System.Windows.Visibility.Visible;
				((PageNavigator)o).DisableBackNavigation();
				((PageNavigator)o).EnableNextNavigation();
				((PageNavigator)o).NavigationTextBlock.Text = "1";
			}
		}

		#endregion Private Constants

		#region Private Properties

		private int MaxNumOfElement
		{
			get { return (int)this.GetValue(maxNumOfElementProperty); }
			set { this.SetValue(maxNumOfElementProperty, value); }
		}

		#endregion Private Properties

		#region Constructor
		public PageNavigator()
		{
			InitializeComponent();
			// This is set after InitializeComponent because the change callback uses BackButton,
			// NextButton and NavigationTextBlock. It also differs from the default 1, so the
			// callback runs and sets the first-page state.
			MaxNumOfElement = 10;
		}

		#endregion Constructor

		#region Interface Methods

		public void DisableBackNavigation()
		{
			DisableNavigator(BackButton);
			// With hit testing off, the button gets no mouse events, so a disabled button cannot
			// change the page.
			BackButton.IsHitTestVisible = false;
			// The leave handler is called directly with null event args, which it never reads, to
			// reset the button's fill.
			NavigationButton_MouseLeave(BackButton, null);
		}

		public void DisableNextNavigation()
		{
			DisableNavigator(NextButton);
			NextButton.IsHitTestVisible = false;
		}

		public void EnableBackNavigation()
		{
			EnableNavigator(BackButton);
			BackButton.IsHitTestVisible = true;
		}

		public void EnableNextNavigation()
		{
			EnableNavigator(NextButton);
			NextButton.IsHitTestVisible = true;
		}

		#endregion Interface Methods

		#region Private Methods

		/// <summary>
		/// Disables back and forward navigators
		/// </summary>
		/// <param name="navigatorkButton"></param>
		private void DisableNavigator(Grid navigatorkButton)
		{
			navigatorkButton.Opacity = Convert.ToDouble(Resources["OpacityAtDisabledState"]);
		}

		/// <summary>
		/// Enables back and forward navigators
		/// </summary>
		/// <param name="navigatorkButton"></param>
		private void EnableNavigator(Grid navigatorkButton)
		{
			navigatorkButton.Opacity = Convert.ToDouble(Resources["OpacityAtEnabledState"]);
		}

		/// <summary>
		/// Shrinks the navigator while the mouse button is pressed on it
		/// </summary>
		private void NavigationButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			(((FrameworkElement)sender).RenderTransform as ScaleTransform).ScaleX
				= Convert.ToDouble(Resources["ScaleValueAtMouseDown"]);
			(((FrameworkElement)sender).RenderTransform as ScaleTransform).ScaleY
				= Convert.ToDouble(Resources["ScaleValueAtMouseDown"]);
		}
		private void NavigationButton_MouseEnter(object sender, MouseEventArgs e)
		{
			// Only types whose direct base is Shape get a new fill; any other sender is left as it
			// is.
			if (sender.GetType().BaseType == typeof(Shape))
			{
				((Shape)sender).Fill
					= Resources["ButtonBackgroundOnMouseEnterState"] as Brush;
			}
		}

		private void NavigationButton_MouseLeave(object sender, MouseEventArgs e)
		{
			if (sender.GetType().BaseType == typeof(Shape))
			{
				((Shape)sender).Fill
					= Resources["ButtonBackgroundInNormalState"] as Brush;
			}
		}

		/// <summary>
		/// Restores the navigator size on mouse release and moves to the next or previous page
		/// </summary>
		private void NavigationButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			(((FrameworkElement)sender).RenderTransform as ScaleTransform).ScaleX
				= Convert.ToDouble(Resources["ScaleValueAtNormalState"]);
			(((FrameworkElement)sender).RenderTransform as ScaleTransform).ScaleY
				= Convert.ToDouble(Resources["ScaleValueAtNormalState"]);
			// Back and Next share this handler, so the sender is matched by reference to pick the
			// direction.
			if (sender == NextButton)
			{
				ChangetTextOffset(1);
			}
			else if (sender == BackButton)
			{
				ChangetTextOffset(-1);
			}
		}

		/// <summary>
		/// Changes numeric text of the navigator
		/// </summary>
		/// <param name="p"></param>
		private void ChangetTextOffset(int p)
		{
			// Value is the page about to be shown; the text is only written at the end, after both
			// buttons are set. With a count of 10, going from "9" by +1 gives 10, so Next is
			// disabled and Back enabled. Going from "2" by -1 gives 1, so Back is disabled and
			// Next enabled.
			int Value = Int32.Parse(NavigationTextBlock.Text) + p;

			if (Value == MaxNumOfElement)
			{
				DisableNextNavigation();
				// This guard only matters when the count is 1 or less, and then the control is
				// collapsed.
				if (Value > 1)
				{
					EnableBackNavigation();
				}
			}
			else if (Value == 1)
			{
				DisableBackNavigation();
				EnableNextNavigation();
			}
			else
			{
				EnableNextNavigation();
				EnableBackNavigation();
			}

			this.NavigationTextBlock.Text
				= (Int32.Parse(NavigationTextBlock.Text) + p).ToString();
		}
		#endregion Private Methods

		#region IPageNavigator Members

		FrameworkElement IPageNavigator.BackButton
		{
			get { return BackButton; }
		}

		FrameworkElement IPageNavigator.NextButton
		{
			get { return NextButton; }
		}

		int IPageNavigator.CurrentPageNumber
		{
			get
			{
				// Int32.Parse throws if the text is not a whole number.
				return Int32.Parse(NavigationTextBlock.Text.ToString());
			}
			set
			{
				// Sets only the text; the enabled state of the buttons is not updated here.
				NavigationTextBlock.Text = value.ToString();
			}
		}

		int IPageNavigator.MaxNumOfElement
		{
			get
			{
				return this.MaxNumOfElement;
			}
			set
			{
				this.MaxNumOfElement = value;
			}
		}

		#endregion IPageNavigator Members
	}
}
