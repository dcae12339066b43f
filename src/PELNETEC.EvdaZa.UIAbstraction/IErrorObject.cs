using System.Windows;
using System.Windows.Controls;

namespace PELNETEC.EvdaZa.UIAbstraction
        {
            /// <summary>
            /// Message shown over the rack view when the PLC cannot be reached
            /// </summary>
            public interface IErrorObject
            {
                TextBlock ErrorMsg { get; set; }
                Visibility IsErrorIconVisible { get; set; }
                Visibility IsInfoIconVisible { get; set; }
            }
        }
