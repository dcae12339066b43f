/*
 * Declares nine named entries, numbered implicitly from 0 (Active) to 8 (Full_Duplex__Collision)
 * in declaration order, so inserting or reordering entries shifts their integer values.
 */
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.UI.Common;
using PELNETEC.EvdaZa.DataAbstraction;

namespace PELNETEC.EvdaZa.UI.Quantum.Common
{
    public enum NOCLEDEntries
    {
        Active,
        Module_Status,
        Network_Status,
        Ready,
        Link,
        Transmission_Activity,
        Reception_Activity,
        _100_Mb_link,
        Full_Duplex__Collision,
    };
}
