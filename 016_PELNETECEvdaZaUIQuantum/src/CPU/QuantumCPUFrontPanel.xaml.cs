using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.UI.Common.GenericUIs;
using PELNETEC.EvdaZa.Common.Entities;
using PELNETEC.EvdaZa.DataAbstraction.BusinessContracts.Equipment;
using PELNETEC.EvdaZa.Resources.Common;
using System.Windows.Interop;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;
using PELNETEC.EvdaZa.Common.DTOs;
using PELNETEC.EvdaZa.UIAbstraction.UIContracts;
using PELNETEC.EvdaZa.UIAbstraction.ViewData.EquipmentViewData;
using PELNETEC.EvdaZa.UI.Common.Configuration;
using PELNETEC.EvdaZa.UI.Common.ExternalEvents;
using PELNETEC.EvdaZa.UI.Common.CommonUtilities;
using PELNETEC.EvdaZa.UI.Quantum.CommonUtilities;
using PELNETEC.EvdaZa.Common.Utilities;
using PELNETEC.EvdaZa.UI.Common.CommonProperties;


namespace PELNETEC.EvdaZa.UI.Quantum.CPU
{
    public partial class QuantumCPUFrontPanel : UserControl
    {
        /// <summary>
        /// Front panel for a processor module; the layout and every named element come from
        /// QuantumCPUFrontPanel.xaml.
        /// </summary>
        public QuantumCPUFrontPanel()
        {
            // Loads the XAML and fills the named fields such as moduleStatus and EthernetPort;
            // they stay null until this runs, so it must come before any use of them.
            InitializeComponent();
        }
    }
}
