/*
 * Checks Premium rack and module rules against fixed inputs: which references count as CPUs,
 * supplies, double-width or Ethernet modules, which ports a CPU draws on its face, the rack's
 * power draw per voltage key, also under a comma-decimal culture, where a cable attaches, and how
 * a health word switches each module's status. Racks are built from a small XML layout through the
 * data provider; single modules carry just a Ref entry.
 */
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using PELNETEC.EvdaZa.Data.Data;
using PELNETEC.EvdaZa.DataProvider;
using PELNETEC.EvdaZa.Resources.Common;
using PELNETEC.EvdaZa.UI.Common.GenericUIs;
using PELNETEC.EvdaZa.UI.Premium.Common;
using PELNETEC.EvdaZa.UI.Premium.DeviceRef;
using PELNETEC.EvdaZa.UI.Premium.Module;
using PELNETEC.EvdaZa.UIAbstraction;
using Xunit;

namespace PELNETEC.EvdaZa.Tests
{
    /// <summary>The Premium UI's rules. In the collection of the other tests that set DiagnosticsResource.ConfigData.</summary>
    [Collection("Layout data")]
    public class PremiumUiTests
    {
        /// <summary>A local rack of 8 slots: supply, CPU P57 154M at Pos 0, DEY 16D2 at Pos 1, AEY 414 at Pos 2; drawn at (1000, 50).</summary>
        private static IRack LocalRack()
        {
            // The modules at Pos 0 to 2 take slots 2 to 4, since a module's slot is its Pos plus
            // two.
            const string xml =
                "<LayoutData UIElementLabelCategory='Premium'><LayoutLevel Type='Local' HeadPos='0' DataStart='0'><LayoutRackGroup Num='0' Header='0'>" +
                "<LayoutRack Num='0' Size='8' Position='0' Header='0'>" +
                "<LayoutElement Ref='TSX PSY 2600M' Reference='TSX PSY 2600M' Pos='-1' PositionIndex='-1'/>" +
                "<LayoutElement Ref='TSX P57 154M' Reference='TSX P57 154M' Pos='0' PositionIndex='0'/>" +
                "<LayoutElement Ref='TSX DEY 16D2' Reference='TSX DEY 16D2' Pos='1' PositionIndex='1'/>" +
                "<LayoutElement Ref='TSX AEY 414' Reference='TSX AEY 414' Pos='2' PositionIndex='2'/>" +
                "</LayoutRack></LayoutRackGroup></LayoutLevel></LayoutData>";
            // The XML is read from a UTF-8 stream and converted; the rack drawn is the first of
            // the first group of the first level.
            var data = XMLDataProvider.GetInstance(new MemoryStream(Encoding.UTF8.GetBytes(xml))).ConvertToLayoutData();
            var rack = new PremiumRack(data.LayoutLevels[0].LayoutGroupRacks[0].LayoutRacks[0], new VirtualCanvas(), 0);
            Canvas.SetLeft(rack, 1000);
            Canvas.SetTop(rack, 50);
            return rack;
        }

        private static LayoutElement Module(string reference)
        {
            var element = new LayoutElement();
            element.AddNodeInfo("Ref", reference);
            return element;
        }

        /// <summary>What a module draws on its face: texts, and the type of every other part.</summary>
        private static string[] Face(UserControl unit) =>
            ((Panel)unit.Content).Children.Select(c => c is TextBlock t ? t.Text : c.GetType().Name).ToArray();

        [Fact]
        public void CatalogueReferencesClassifyCpusSuppliesDoubleWidthAndEthernetModules()
        {
            // Three CPU references, then two supplies, then two other modules; each assertion
            // gives one flag per reference in this order, so only the second supply is
            // double-width.
            string[] refs = { "TSX P57 154M", "TSX P57 254M", "TSX H57 24M", "TSX PSY 2600M", "TSX PSY 3610M", "TSX DEY 16D2", "TSX ETY 4103" };

            Assert.Equal(new[] { true, true, true, false, false, false, false }, refs.Select(DeviceReference.IsCPU));
            Assert.Equal(new[] { false, false, false, true, true, false, false }, refs.Select(DeviceReference.IsPowerSupply));
            Assert.Equal(new[] { false, true, true, false, true, false, false }, refs.Select(DeviceReference.OccupyTwoSlots));
            Assert.Equal(new[] { false, false, false, false, false, false, true }, refs.Select(DeviceReference.IsEthCommunicationModule));
        }

        [Fact]
        public void CpuFaceShowsThePortsItsReferenceHas()
        {
            // The same slot name is used for all three, so their faces differ only by what each
            // reference brings.
            var fipio = new ModuleUnit(Module("TSX P57 154M"), new VirtualCanvas(), "0");
            var ethernet = new ModuleUnit(Module("TSX H57 24M"), new VirtualCanvas(), "0");
            var canopen = new ModuleUnit(Module("TSX P57 0244M"), new VirtualCanvas(), "0");

            Assert.Contains("FIP IO", Face(fipio));
            Assert.DoesNotContain("EthernetPort", Face(fipio));
            Assert.DoesNotContain("USBPort", Face(fipio));
            Assert.Contains("EthernetPort", Face(ethernet));
            Assert.Contains("USBPort", Face(ethernet));
            Assert.DoesNotContain("FIP IO", Face(ethernet));
            Assert.Equal(205, ethernet.ElementSize.Width);
            Assert.Contains("CANOpen", Face(canopen));
            Assert.DoesNotContain("FIP IO", Face(canopen));
        }

        [Fact]
        public void RackPowerDrawSumsTheModulesButNotTheSupply()
        {
            var lang = LanguageSpecificResourceLoader.Dictionary;
            string tab = lang["Power_Supply"].ToString(), total = lang["Total_Power"].ToString();
            var rack = new LayoutRack();
            // The supply is in the rack but not summed, and the unknown last reference adds
            // nothing.
            rack.LayoutElements.AddRange(new[] { Module("TSX PSY 2600M"), Module("TSX P57 154M"), Module("TSX DEY 16D2"), Module("TSX XYZ 0") });
            var withoutSupply = new LayoutRack();
            withoutSupply.LayoutElements.Add(Module("TSX DEY 16D2"));

            // The CPU alone draws 0.530 at 5V (next test), so the third reference accounts for the
            // remaining 0.080 of the 0.610.
            Assert.Equal(new[] { 6.2m, 0.610m, 0.135m, 0m }, new[] { total, "5V", "24V", "24VR" }.Select(key => PowerSupplyInfo.GetTotalPowerSupply(rack, tab, key)));
            Assert.True(PowerSupplyInfo.IsPowerSupplyPresent(rack));
            Assert.False(PowerSupplyInfo.IsPowerSupplyPresent(withoutSupply));
        }

        [Fact]
        public void RackPowerDrawReadsTheCatalogueUnderACommaDecimalCulture()
        {
            var lang = LanguageSpecificResourceLoader.Dictionary;
            var rack = new LayoutRack();
            rack.LayoutElements.Add(Module("TSX P57 154M"));
            var culture = CultureInfo.CurrentCulture;
            // Under a culture with a comma decimal separator the catalogue must still read 0.530;
            // the culture is restored in finally so other tests see the original one.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(0.530m, PowerSupplyInfo.GetTotalPowerSupply(rack, lang["Power_Supply"].ToString(), "5V"));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void CableAnchorIsAtTheBottomMiddleOfTheModuleWhoseSlotIsPosPlusTwo()
        {
            var rack = LocalRack();

            // Slots 2 and 3 hold the modules at Pos 0 and 1; their anchors share y 475 and lie 100
            // apart in x.
            Assert.Equal(new Point(1165, 475), rack.GetOffsetToElement(2));
            Assert.Equal(new Point(1265, 475), rack.GetOffsetToElement(3));
        }

        [Fact]
        public void HealthWordBitNSwitchesTheModuleAtPosNOnOrOff()
        {
            var rack = LocalRack();
            // Reads the moduleStatus text on the front panel of the module at Pos n, found in slot
            // n + 2.
            Func<int, string> status = pos => ((TextBlock)((Panel)((UserControl)rack.GetElementFromSlotNumber(pos + 2).Element).Content)
                .Children.OfType<FrontPanel>().Single().FindName("moduleStatus")).Text;

            // 5 is binary 101: bits 0 and 2 set, bit 1 clear, so Pos 0 and 2 read ON, Pos 1 reads
            // OFF, and the call reports a module missing.
            bool missing = rack.ChangeDeviceStatus("5", 0, false);

            Assert.True(missing);
            Assert.Equal(new[] { "ON", "OFF", "ON" }, new[] { 0, 1, 2 }.Select(status));
            // 7 is binary 111: every bit is set, so nothing is reported missing and Pos 1 turns
            // back ON.
            Assert.False(rack.ChangeDeviceStatus("7", 0, false));
            Assert.Equal("ON", status(1));
        }
    }
}
