namespace PELNETEC.EvdaZa.UI.Common.GenericUIs
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using PELNETEC.EvdaZa.UIAbstraction;

    /// <summary>
    /// Interaction logic for ErrorSymbol.xaml
    /// </summary>
    public partial class ErrorSymbol : UserControl, IErrorObject
    {
         #region IErrorObject member
        #region ErrorMsg
        /// <summary>
        /// Sets and gets the content to be shown.
        /// </summary>
        public TextBlock ErrorMsg
        {
            get
            {
                // Returns the TextBlock element declared in the XAML, so text set through it shows
                // on screen directly.
                return this.TextBlock;
            }

            set
            {
                // Replacing the field only changes what this property returns; the element already
                // placed in the visual tree stays displayed.
                this.TextBlock = value;
            }
        }
        #endregion

        #region IsErrorIconVisible
        /// <summary>
        /// Gets and sets the visibility of error icon.
        /// </summary>
        public Visibility IsErrorIconVisible
        {
            get
            {
                return this.ErrorGrid.Visibility;
            }

            set
            {
                // Error and info grids are set independently, so both icons can be shown at once.
                this.ErrorGrid.Visibility = value;
            }
        }
        #endregion

        #region IsInfoIconVisible
        /// <summary>
        /// Gets and sets the visibility of Info icon.
        /// </summary>
        public Visibility  IsInfoIconVisible
        {
            get
            {
              // Reads the InfoGrid element directly, so this reflects any change made to it from
              // XAML or code.
              return this.InfoGrid.Visibility;
            }

            set
            {
                this.InfoGrid.Visibility = value;
            }
        }
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorSymbol"/> class.
        /// </summary>
        public ErrorSymbol()
        {
            // Must run first: ErrorGrid, InfoGrid and TextBlock are null until the XAML is loaded
            // here.
            this.InitializeComponent();
        }
        #endregion
    }
}
