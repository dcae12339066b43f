/*
 * Builds a port diagram in code by adding four columns of 13 elements each to LayoutRoot. The
 * columns are two rectangle columns, an ellipse column, and labels numbered 0 to 11 followed by
 * "COM". Each element is placed through its left and top margin, with the top stepped down by a
 * fixed increment per column. Appearance comes from named styles in the control's resources. The
 * call order in the constructor sets drawing order, since later children render above earlier
 * ones.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;

namespace PELNETEC.EvdaZa.UI.Common.Ports
{
    public partial class Port2 : UserControl
    {
        public Port2()
        {
            InitializeComponent();
            CreateLeftSideRectangles();
            CreateEllipseLeftSideRectangle();
            CreateLeftEllipse();
            CreateLeftEllipseTextBlocks();
        }

        #region Private Methods

        /// <summary>
        /// The top is incremented before first use, so the first rectangle sits at 24.359 + 6.459 =
        /// 30.818. The last, at i = 12, sits at 24.359 + 13 × 6.459 = 108.326.
        /// </summary>
        private void CreateLeftSideRectangles()
        {
            //Generate Rectangles

            double top = 24.359;

            for (int i = 0; i < 13; i++)
            {
                top = top + 6.459;
                Rectangle recLeftSide = new Rectangle();
                recLeftSide.Margin = new Thickness(12.166,top,0,0);
                recLeftSide.Style = Resources["PortLeftRectangleStyle"] as Style;
                LayoutRoot.Children.Add(recLeftSide);
            }
        }

        /// <summary>
        /// Same step as the first column but at left 23.830, so the first top is 30.155. For
        /// indices 11 and 12 the local Height set here takes precedence over any height from the
        /// style.
        /// </summary>
        private void CreateEllipseLeftSideRectangle()
        {

            double top = 23.696;
            for (int i = 0; i < 13; i++)
            {
                top = top + 6.459;
                Rectangle RectLeftSideEllipse = new Rectangle();
                RectLeftSideEllipse.Margin = new Thickness(23.830,top,0,0);
                RectLeftSideEllipse.Style = Resources["PortRightRectangleStyle"] as Style;
                switch (i)
                {
                    case 11:
                        RectLeftSideEllipse.Height = 6.753;
                        break;
                    case 12:
                        RectLeftSideEllipse.Height = 6.485;
                        break;
                    
                    default:
                        break;
                }
                LayoutRoot.Children.Add(RectLeftSideEllipse);
            }
        }

        /// <summary>
        /// Ellipses use a slightly larger step of 6.473, so tops run from 22.924 to 100.6.
        /// </summary>
        private void CreateLeftEllipse()
        {
            //Generate Ellipse for left

            double top = 16.451;
            for (int i = 0; i < 13; i++)
            {
                top = top + 6.473;
                Ellipse ellElipseleft = new Ellipse();
                ellElipseleft.Margin = new Thickness(29.320,top,0,0);
                ellElipseleft.Style = Resources["PortEllipseStyle"] as Style;
                LayoutRoot.Children.Add(ellElipseleft);
            }
        }

        /// <summary>
        /// Labels step by 6.225 from a first top of 32.65. Index 10 is rotated 88.009 degrees and
        /// index 11 is rotated 87.343 degrees.
        /// </summary>
        private void CreateLeftEllipseTextBlocks()
        {
            double top = 26.425;
            for (int i = 0; i < 13; i++)
            {
                top = top + 6.225;

                TextBlock txtBlkEllipse = new TextBlock();
                txtBlkEllipse.Margin = new Thickness(28.7, top, 0, 0);
                txtBlkEllipse.Style = Resources["PortTextBlockStyle"] as Style;
                switch (i)
                {
                    case 10:
                        CompositeTransform ctf = new CompositeTransform();
                        ctf.Rotation = 88.009;
                        txtBlkEllipse.RenderTransform = ctf;
                        break;
                    case 11:
                        CompositeTransform ctf1 = new CompositeTransform();
                        ctf1.Rotation = 87.343;
                        txtBlkEllipse.RenderTransform = ctf1;
                        break;
                    default:
                        break;
                }
                // The last label replaces its computed margin (26.425 + 13 × 6.225 = 107.35) with
                // a fixed one and sets its own width and rotation. It shows "COM", while labels 0
                // to 11 show their index.
                if (i == 12)
                {
                    CompositeTransform ctf = new CompositeTransform();
                    ctf.Rotation = 87.343;
                    txtBlkEllipse.RenderTransform = ctf;
                    txtBlkEllipse.Text = "COM";
                    txtBlkEllipse.Width = 6.556;
                    txtBlkEllipse.Margin = new Thickness(26.839, 109.9, 0, 0);
                }
                else
                {
                    txtBlkEllipse.Text = i.ToString();
                }

                LayoutRoot.Children.Add(txtBlkEllipse);
            }

        }
        #endregion
    }
}
