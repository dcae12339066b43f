using System.Windows.Shapes;

namespace PELNETEC.EvdaZa.UIAbstraction
        {
            /// <summary>
            /// Status page header made of labelled ellipses
            /// </summary>
            public interface IEllipseHeader
            {
                string[] EllipseText { get; set; }
                Ellipse[] EllipseList { get; set; }
            }
        }
