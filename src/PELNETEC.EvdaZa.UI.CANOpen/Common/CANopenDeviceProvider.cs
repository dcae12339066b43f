/*
 * Turns a CANopen rack description into a displayable rack. GetDeviceUI creates a CanOpenDeviceUI
 * from the rack data, canvas and bus number, reads the "Ref" entry of the rack's first layout
 * element, and passes it to GetDevice, which picks the device control class for that key. The
 * device control is then placed inside the rack, and the rack takes over its size and tooltip.
 * Keys without a case of their own fall back to GenericCanOpen, so no key is rejected.
 */
using System.Windows;
using System.Windows.Controls;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.UI.CANOpen.Devices;

namespace PELNETEC.EvdaZa.UI.CANOpen.Common
{
    public static class CANopenDeviceProvider
    {
        
        /// <summary>
        /// Get CANopen Device UI.
        /// </summary>
        /// <param name="refNum">Device reference number.</param>
        /// <param name="parent">Parent canvas</param>
        /// <returns>Device</returns>
        private static IElement GetDevice(string refNum, ILayoutElement elem, IVirtualCanvas parent)
        {
            // Matching is exact and case-sensitive, so "FTM_1CN10" selects FTB3 while "ftm_1cn10"
            // matches no case and goes to default. A null refNum also reaches default. Each branch
            // builds a new control with the same refNum, elem and parent, and several keys share
            // one class: for example, all three FTB_...M0 keys give FTB1.
            switch(refNum)
            {
                case "FTB_1CN08E08CM0":
                case "FTB_1CN16CM0":
                case "FTB_1CN16EM0":
                    return new FTB1(refNum, elem, parent);
                case "FTB_1CN08E08SP0":
                case "FTB_1CN12E04SP0":
                case "FTB_1CN16CP0":
                case "FTB_1CN16EP0":
                    return new FTB2(refNum, elem, parent);
                case "FTM_1CN10":
                    return new FTB3(refNum, elem, parent);
                case "OTB_1C0_DM9LP":
                    return new OTB1CO(refNum, elem, parent);
                case "OTB_ISLAND":
                    return new OTBIsland(refNum, elem, parent);
                case "ATV31_V1_1":
                case "ATV31_V1_2":
                case "ATV31_V1_7":
                case "ATV31T_V1_3":
                    return new ATV31(refNum, elem, parent);
                case "LXM05_MFB":
                case "LXM05_V1_12":
                    return new Lexium(refNum, elem, parent);
                case "LXM15LP_V1_45":
                    return new Lexium1(refNum, elem, parent);
                case "LXM32_MFB":
                    return new Lexium2(refNum, elem, parent);
                case "SD3_28":
                    return new SD3(refNum, elem, parent);
                case "CPX_FB14":
                    return new CPX(refNum, elem, parent);
                case "Osicoder":
                    return new Osicoder(refNum, elem, parent);
                case "CPV_CO2":
                    return new CPV(refNum, elem, parent);
                case "STB_NCO_1010":
                    return new STB(refNum, elem, parent);
                case "STB_NCO_2212":
                    return new STB(refNum, elem, parent);
                case "ATV61_V1_1":
                case "ATV71_V1_1":
                    return new ATV71(refNum, elem, parent);
                case "Icla_IFA":
                case "Icla_IFE":
                case "Icla_IFS":
                    return new ICLA(refNum, elem, parent);
                case "TeSysU_Sc_St":
                case "TeSysU_Sc_Ad":
                case "TeSysU_C_Ad":
                    return new TESYSUSCST(refNum, elem, parent);
                case "TeSysU_C_Mu_L":
                case "TeSysU_C_Mu_R":
                case "TeSysU_Sc_Mu_R":
                case "TeSysU_Sc_Mu_L":
                    return new TESYSUSCMUR(refNum, elem, parent);
                case "XPSMC16ZC":
                    return new XPS16(refNum, elem, parent);
                case "XPSMC32ZC":
                    return new XPS32(refNum, elem, parent);
                case "APP_1CCO0":
                case "APP_1CCO2":
                    return new App1Cco(refNum, elem, parent);
                case "TeSysT_MMC_L":
                case "TeSysT_MMC_R":
                case "TeSysT_MMC_L_EV40":
                case "TeSysT_MMC_R_EV40":
                    return new TESYSTLEV40(refNum, elem, parent);
                case "P2M2HBVC11600":
                    return new ParkerModuflex(refNum, elem, parent);
                // These four keys get the same result as the default branch below.
                case "Digivex_Motion_PBU":
                case "Balluff_NoPDO_Mapped":
                case "SSD_Drives_890_v3_x":
                case "eNod3_digital_Transmitte":
                    return new GenericCanOpen(refNum, elem, parent);
                default:
                    return new GenericCanOpen(refNum, elem, parent);
            }
        }

        /// <summary>
        /// Builds the rack for one CANopen device and reads only LayoutElements[0], so the rack
        /// data must hold at least one element. That element must implement
        /// ILayoutDataInfoManupulator, or the cast throws InvalidCastException. busNum is only
        /// forwarded to CanOpenDeviceUI.
        /// </summary>
        public static IRack GetDeviceUI(ILayoutRack rackData, IVirtualCanvas parent, int busNum)
        {
            IRack canDeviceUI = new CanOpenDeviceUI(rackData, parent, busNum);
            ILayoutElement elem = rackData.LayoutElements[0];
            string busName = ((ILayoutDataInfoManupulator)elem).NodeInfo["Ref"];
            IElement element = GetDevice(busName, elem, parent);
            // The rack copies the device control's own Width and Height, so its size follows
            // whatever the device control sets.
            canDeviceUI.Rack.Width = element.Element.Width;
            canDeviceUI.Rack.Height = element.Element.Height;
            ((Panel)canDeviceUI.Rack).Children.Add((UIElement)element.Element);
            // The device control's tooltip, which may be null, is copied onto the rack so that
            // hovering over the rack shows the same tip.
            System.Windows.Controls.ToolTipService.SetToolTip((DependencyObject)canDeviceUI.Rack, System.Windows.Controls.ToolTipService.GetToolTip((DependencyObject)element.Element));
            return canDeviceUI;
        }
    }
}
