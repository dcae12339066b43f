/*
 * Drives the three LED indicators of an M340 module status page. A five-second timer stops itself
 * on each tick, so it runs once per RestartLEDTimer call; each tick finds the module's bus, drop,
 * rack and slot addresses in the configuration layout and sends a GlobalLEDState read.
 * ProcessLEDRequest decodes two-character fields at the end of one reply value to colour each
 * ellipse and make it steady or blinking. Blinking ellipses share one list, which a second 500 ms
 * timer toggles between lit and grey until the page is collapsed. IsIOExchangeTimeLimitReached
 * separately limits how often I/O exchange work may run.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.Common.Resources;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.UI.M340.DeviceRef;
using PELNETEC.EvdaZa.UI.Common.Status;

namespace PELNETEC.EvdaZa.UI.M340.Status
{
    public class StatusPageBaseM340 : StatusPageBase
    {
        private const int LEDTimerTickSeconds = 5;
        /// <summary>
        /// Created on first use in StartBlinkTimer and reused after that.
        /// </summary>
        private DispatcherTimer _blink;
        /// <summary>
        /// Blink phase: true after a tick that painted the lit colour, false after one that painted
        /// grey.
        /// </summary>
        private bool _isvisible;
        /// <summary>
        /// Ellipses currently blinking; StartBlinking checks Contains before adding, so each
        /// appears at most once.
        /// </summary>
        private readonly List<FrameworkElement> _blinkingElement = new List<FrameworkElement>();
        private DispatcherTimer LEDModuleTimer { get; set; }

        /// <summary>
        /// Start of the current throttling window; it is reset each time
        /// IsIOExchangeTimeLimitReached returns true.
        /// </summary>
        private DateTime _ioExchangeRequestStartTime;

        protected StatusPageBaseM340(ILayoutElement data, string rackNumber)
            : base(data, rackNumber)
        {
            // The timer is only created here; nothing polls until RestartLEDTimer starts it.
            LEDModuleTimer = new DispatcherTimer();
            LEDModuleTimer.Interval = new TimeSpan(0, 0, LEDTimerTickSeconds);
            LEDModuleTimer.Tick += LEDModuleTimerTick;

            _ioExchangeRequestStartTime = DateTime.Now;
        }

        /// <summary>
        /// This constructor leaves _ioExchangeRequestStartTime at DateTime.MinValue, so the first
        /// IsIOExchangeTimeLimitReached call returns true.
        /// </summary>
        protected StatusPageBaseM340()
        {
            LEDModuleTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, LEDTimerTickSeconds) };
            LEDModuleTimer.Tick += LEDModuleTimerTick;
        }

        private void LEDModuleTimerTick(object sender, EventArgs e)
        {
            var timerSender = ((DispatcherTimer)sender);
            // Stopping on every tick makes the timer one-shot, so the next request waits for
            // another RestartLEDTimer call.
            timerSender.Stop();
            FillLEDData();
            // Interval.Seconds is only the seconds component, so both a sub-second interval and,
            // for example, exactly one minute read as 0 and are replaced by the five-second
            // default for later runs.
            if (timerSender.Interval.Seconds == 0)
                LEDModuleTimer.Interval = new TimeSpan(0, 0, LEDTimerTickSeconds);
        }

        protected void RestartLEDTimer()
        {
            if (LEDModuleTimer == null)
                return;

            // Stopping before Start makes the next tick come a full interval from now, not from
            // the earlier start.
            if (LEDModuleTimer.IsEnabled)
                LEDModuleTimer.Stop();

            LEDModuleTimer.Start();
        }

        private void FillLEDData()
        {
            // A collapsed page sends nothing, and because the tick already stopped the timer,
            // polling stays paused until it is restarted.
            if (IsCollapsed) return;
            SendLEDRequest();
        }

        protected void SendLEDRequest()
        {
            ushort bus, drop, rack, slot, subslot;
            FindBusLevelInformation(out bus, out drop, out rack, out slot, out subslot);

            HandleRequest.ReadModule(bus, drop, rack, slot, subslot, DiagnosticsResource.GlobalLEDState);
        }

        /// <summary>
        /// Walks levels, group racks, racks and elements, looking for the element that == matches
        /// ElementData. Bus comes from the level's address attribute, drop from the group rack's,
        /// rack from the rack's and slot from the element's slot attribute. Subslot is never set
        /// and stays 0. ushort.Parse throws on text that is not a number in the range 0 to 65535.
        /// </summary>
        protected void FindBusLevelInformation(out ushort bus, out ushort drop, out ushort rack, out ushort slot, out ushort subslot)
        {
            ILayoutData layoutData = DiagnosticsResource.ConfigData;
            int levelCount = layoutData.LayoutLevels.Count;
            // Starting at zero means that when nothing matches, or an attribute is missing, that
            // address is sent as 0.
            bus = drop = rack = slot = subslot = 0;

            for (int levelCounter = 0; levelCounter < levelCount; levelCounter++)
            {
                int groupRackCount = layoutData.LayoutLevels[levelCounter].LayoutGroupRacks.Count;
                for (int groupRackCounter = 0; groupRackCounter < groupRackCount; groupRackCounter++)
                {
                    int rackCount = layoutData.LayoutLevels[levelCounter].LayoutGroupRacks[groupRackCounter].LayoutRacks.Count;
                    for (int rackCounter = 0; rackCounter < rackCount; rackCounter++)
                    {
                        int elementCount = layoutData.LayoutLevels[levelCounter].LayoutGroupRacks[groupRackCounter].LayoutRacks[rackCounter].LayoutElements.Count;
                        for (int elementCounter = 0; elementCounter < elementCount; elementCounter++)
                        {
                            // The search does not stop at a match, so a later match overwrites any
                            // address whose attribute it has.
                            if (layoutData.LayoutLevels[levelCounter].LayoutGroupRacks[groupRackCounter].LayoutRacks[rackCounter].LayoutElements[elementCounter] == ElementData)
                            {
                                string attributeValue;
                                attributeValue = DiagnosticsResource.IsAttributePresent(layoutData.LayoutLevels[levelCounter].NodeInfo, DiagnosticsAttribute.address);
                                if (attributeValue != null)
                                    bus = ushort.Parse(attributeValue);

                                attributeValue = DiagnosticsResource.IsAttributePresent(layoutData.LayoutLevels[levelCounter].LayoutGroupRacks[groupRackCounter].NodeInfo, DiagnosticsAttribute.address);
                                if (attributeValue != null)
                                    drop = ushort.Parse(attributeValue);

                                attributeValue = DiagnosticsResource.IsAttributePresent(layoutData.LayoutLevels[levelCounter].LayoutGroupRacks[groupRackCounter].LayoutRacks[rackCounter].NodeInfo, DiagnosticsAttribute.address);
                                if (attributeValue != null)
                                    rack = ushort.Parse(attributeValue);

                                attributeValue = DiagnosticsResource.IsAttributePresent(layoutData.LayoutLevels[levelCounter].LayoutGroupRacks[groupRackCounter].LayoutRacks[rackCounter].LayoutElements[elementCounter].NodeInfo, DiagnosticsAttribute.slot);
                                if (attributeValue != null)
                                    slot = ushort.Parse(attributeValue);
                            }
                        }
                    }
                }
            }
        }

        protected void ProcessLEDRequest(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // A reply that does not belong to this page closes it, and no LED is changed.
            if (DeviceReference.IsStatusPageValid(result, ElementData, RackNumber) == false)
            {
                StatusPageCreator.CloseButtonClick(null, null);
                return;
            }

            string data0, data;

            // The LED state is read from entry index 10 of the reply.
            var outputQueryStatus = result.Value[10];
            data0 = outputQueryStatus.Value;

            // Each LED uses two characters counted from the end of the string. For "011000", LED 0
            // gets "00" (grey, off), LED 1 gets "10" (red, steady) and LED 2 gets "01" (red,
            // blinking). The string needs at least six characters, or Substring throws.
            data = data0.Substring(data0.Length - 2, 2);
            switch (data)
            {
                    // Color is Grey And Off.
                case "00":
                    EllipseList[0].Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                    // False and null both take the LED out of the blink list at full opacity; only
                    // true adds it.
                    StartBlinking(EllipseList[0], false);
                    break;
                    // Color is Light Green And Blinking.
                case "01":
                    EllipseList[0].Fill = CommonResourceLoader.Dictionary["LightGreenStyle"] as Brush;
                    StartBlinking(EllipseList[0], true);
                    break;
                    // Color is Light Green And On.
                case "10":
                    EllipseList[0].Fill = CommonResourceLoader.Dictionary["LightGreenStyle"] as Brush;
                    StartBlinking(EllipseList[0], null);
                    break;
                    // LED Can Be Grey If Other Combinatons Come From M340 As LED State Is Considerd As Bit Wise Only
                default:
                    EllipseList[0].Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                    StartBlinking(EllipseList[0], false);
                    break;
            }

            data = data0.Substring((data0.Length - 4), 2);
            switch (data)
            {
                    // Color is Grey And Off.
                case "00":
                    EllipseList[1].Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                    StartBlinking(EllipseList[1], false);
                    break;
                    // Color is Red And Blinking.
                case "01":
                    EllipseList[1].Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    StartBlinking(EllipseList[1], true);
                    break;
                    // Color is Red And On
                case "10":
                    EllipseList[1].Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    StartBlinking(EllipseList[1], null);
                    break;
                    // LED Can Be Grey If Other Combinatons Come From M340 As LED State Is Considerd As Bit Wise Only
                default:
                    EllipseList[1].Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                    StartBlinking(EllipseList[1], false);
                    break;
            }

            data = data0.Substring((data0.Length - 6), 2);
            switch (data)
            {
                    // Color is Grey And Off.
                case "00":
                    EllipseList[2].Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                    StartBlinking(EllipseList[2], false);
                    break;
                    // Color is Red And Blinking.
                case "01":
                    EllipseList[2].Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    StartBlinking(EllipseList[2], true);
                    break;
                    // Color is Red And On.
                case "10":
                    EllipseList[2].Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    StartBlinking(EllipseList[2], null);
                    break;
                    // LED Can Be Grey If Other Combinatons Come From M340 As LED State Is Considerd As Bit Wise Only
                default:
                    EllipseList[2].Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                    StartBlinking(EllipseList[2], false);
                    break;
            }
        }

        /// <summary>
        /// Each branch leaves the element at opacity 1, so a blink never leaves it faded. The blink
        /// timer is started on every call, even when no element is blinking, and then ticks with
        /// nothing to toggle.
        /// </summary>
        private void StartBlinking(FrameworkElement element, bool? isEnabled)
        {
            var tempIsEnabled = isEnabled;

            if (tempIsEnabled != null)
            {
                if (tempIsEnabled == false)
                {
                    if (_blinkingElement.Contains(element))
                        _blinkingElement.Remove(element);

                    element.Opacity = 1;
                }
                else if (tempIsEnabled == true)
                {
                    // Re-enabling an LED that is already blinking leaves its place in the list,
                    // and its phase, unchanged.
                    if (!_blinkingElement.Contains(element))
                    {
                        element.Opacity = 1;
                        _blinkingElement.Add(element);
                    }
                }
            }
            else
            {
                if (_blinkingElement.Contains(element))
                    _blinkingElement.Remove(element);

                element.Opacity = 1;
            }
            StartBlinkTimer();
        }

        private void StartBlinkTimer()
        {
            if (_blink == null)
            {
                // At 500 ms per tick, each blinking LED goes lit and grey once a second.
                _blink = new DispatcherTimer { Interval = new TimeSpan(0, 0, 0, 0, 500) };
                _blink.Tick += BlinkTick;
            }
            if (!_blink.IsEnabled)
                _blink.Start();
        }

        private void BlinkTick(object sender, EventArgs e)
        {
            var dispatcherTimer = (DispatcherTimer)sender;
            // Collapsing stops blinking; the next StartBlinking call starts the timer again.
            if (IsCollapsed)
            {
                dispatcherTimer.Stop();
                return;
            }
            // One shared phase flag keeps every blinking LED in step, all lit or all grey
            // together.
            if (!_isvisible)
            {
                _isvisible = true;
                foreach (var element in _blinkingElement)
                {
                    SetColor(element);
                }

            }
            else
            {
                _isvisible = false;
                foreach (var element in _blinkingElement)
                {
                    ResetColor(element);
                }

            }
        }

        /// <summary>
        /// Only an Ellipse is repainted. The grey matches the off colour that ProcessLEDRequest
        /// uses.
        /// </summary>
        private static void ResetColor(FrameworkElement element)
        {
            var tempColor = Color.FromArgb(255, 128, 128, 128);
            if (element.GetType() == typeof(Ellipse))
            {
                ((Ellipse)element).Fill = new SolidColorBrush(tempColor);
            }
        }

        /// <summary>
        /// The lit colour depends on position: green for LED 0 and red for LEDs 1 and 2, matching
        /// the colours ProcessLEDRequest sets.
        /// </summary>
        private void SetColor(FrameworkElement element)
        {
            if (element == EllipseList[0])
            {
                EllipseList[0].Fill = CommonResourceLoader.Dictionary["LightGreenStyle"] as Brush;
                return;
            }

            if (element == EllipseList[1] || element == EllipseList[2])
            {
                ((Ellipse)element).Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
            }
        }

        /// <summary>
        /// Returns true at most once per IOExchangeDelay and starts a new window when it does. With
        /// a 2-second delay, calls 0.5 s and 2.1 s after the window starts return false and then
        /// true, and the next window runs from the 2.1 s call.
        /// </summary>
        protected bool IsIOExchangeTimeLimitReached()
        {
            if ((DateTime.Now - _ioExchangeRequestStartTime) >= GlobalStatusInfo.IOExchangeDelay)
            {
                _ioExchangeRequestStartTime = DateTime.Now;
                return true;
            }

            return false;
        }
    }
}
