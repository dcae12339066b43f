/*
 * A status page base that polls a device's LED state and draws RUN, ERR and I/O lamps, some of
 * them blinking. LEDModuleTimer, with a 5-second interval, calls FillLEDData, which sends a
 * GlobalLEDState ReadModule request while the page is not collapsed. Each tick stops the timer, so
 * RestartLEDTimer must be called to schedule the next poll. ProcessLEDRequest decodes three
 * two-character codes from a response, colours the matching ellipses and adds them to, or removes
 * them from, the blink list. A separate 500 ms timer then flips listed lamps between colour and
 * grey. It also tracks a time window for I/O exchange requests.
 */
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.UIAbstraction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.UI.Premium.DeviceRef;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.Common.Resources;

namespace PELNETEC.EvdaZa.UI.Premium.Status
{
    public class StatusPageBasePremium : StatusPageBase
    {
        /// <summary>
        /// Poll interval in seconds used by SetLEDTimer.
        /// </summary>
        private const int LEDTimerTickSeconds = 5;
        /// <summary>
        /// Start of the current I/O exchange window; the parameterless constructor leaves it at
        /// DateTime.MinValue, so the first limit check there returns true.
        /// </summary>
        public DateTime IOExchangeRequestStartTime;
        private bool _isVisible;
        /// <summary>
        /// The blink timer is created lazily by StartBlinkTimer, one per page.
        /// </summary>
        private DispatcherTimer _blink;
        public DispatcherTimer LEDModuleTimer { get; set; }

        #region LED Colors
        public string RunText { get { return "RUN"; } }

        public string ErrText { get { return "ERR"; } }

        public string IOText { get { return "I/O"; } }
        #endregion

        public StatusPageBasePremium(ILayoutElement data,String rackNumber)
            : base(data,rackNumber)
        {
            // This replaces the list made by the field initializer; the parameterless constructor
            // keeps the initializer's list.
            _blinkingElement = new List<FrameworkElement>();

            LEDModuleTimer = new DispatcherTimer();
            // The timer is configured here but not started; RestartLEDTimer starts it.
            SetLEDTimer();
            LEDModuleTimer.Tick += LEDModuleTimerTick;

            // The slot comes from the node's "Pos" entry and defaults to "1"; the data must
            // implement ILayoutDataInfoManupulator.
            SlotNumber = (((ILayoutDataInfoManupulator)data).NodeInfo.ContainsKey("Pos")) ? ((ILayoutDataInfoManupulator)data).NodeInfo["Pos"] : "1";

            IOExchangeRequestStartTime = DateTime.Now;

        }

        private readonly List<FrameworkElement> _blinkingElement=new List<FrameworkElement>();



        public StatusPageBasePremium()
        {
            LEDModuleTimer = new DispatcherTimer();
            SetLEDTimer();
            LEDModuleTimer.Tick += LEDModuleTimerTick;
        }

        void LEDModuleTimerTick(object sender, EventArgs e)
        {
            (sender as DispatcherTimer).Stop();
            FillLEDData();

            // Only the seconds component is checked, so an interval like 500 ms or 60 s is put
            // back to the default, while the default 5 s is left unchanged.
            if ((sender as DispatcherTimer).Interval.Seconds == 0)
            {
                SetLEDTimer();
            }
        }

        /// <summary>
        /// Stopping before starting restarts the countdown, so the next tick comes one full
        /// interval after this call.
        /// </summary>
        protected void RestartLEDTimer()
        {
            if (LEDModuleTimer != null)
            {
                if (LEDModuleTimer.IsEnabled)
                    LEDModuleTimer.Stop();

                LEDModuleTimer.Start();
            }
        }

        #region LED Handling

        /// <summary>
        /// Used to fill the LED data from the Equipment's common ethernet port
        /// </summary>
        public virtual void FillLEDData()
        {
            // Collapsed pages send no LED requests.
            if (!IsCollapsed)
            {
                SendLEDRequest();
            }
        }

        /// <summary>
        /// Used to Set the time at which the LED timer Ticks
        /// </summary>
        protected virtual void SetLEDTimer()
        {
            LEDModuleTimer.Interval = new TimeSpan(0, 0, LEDTimerTickSeconds);
        }

        /// <summary>
        /// Used to Send Read Module Request on a Tick Event
        /// </summary>
        protected virtual void SendLEDRequest()
        {
            ushort bus, drop, rack, slot, subslot;
            DeviceReference.FindBusLevelInformation(out bus, out drop, out rack, out slot, out subslot, ElementData);

            // The GlobalLEDState key separates this poll from the click-time ReadModule request
            // handled by the device tile.
            HandleRequest.ReadModule(bus, drop, rack, slot, subslot, DiagnosticsResource.GlobalLEDState);
        }


        /// <summary>
        /// To Process the Handle Communication Response of the Read Module
        /// </summary>
        /// <param name="result">Read Module Result</param>
        protected virtual void ProcessLEDRequest(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // The response must be for this element and rack; it also needs at least 11 entries
            // and a value of at least 6 characters, or indexing throws.
            if (DeviceReference.IsStatusPageValid(result, ElementData, RackNumber))
            {
                // The last six characters hold the three codes, read right to left; for example,
                // "AB100100" gives RUN "00", ERR "01" and IO "10", which means off, blinking red
                // and steady red.
                var y = result.Value[10].Value;
                var RUN = y.Substring(y.Length - 2, 2);
                var ERR = y.Substring(y.Length - 4, 2);
                var IO = y.Substring(y.Length - 6, 2);
            
                if (EllipseList != null)
                {
                    // EllipseText and EllipseList are parallel, so the label's position in
                    // EllipseText picks the lamp to colour.
                    if (EllipseText.Contains(RunText))
                    {
                        var x=EllipseText.Select((s, i) => new { s, i });
                        int indexOf = x.Where(p=> p.s==RunText).Select(p=>p.i).First();
                        // "00" means off and gives grey with no blink. "01" blinks green: the lamp
                        // is put in the blink list. "10" is steady green and removes the lamp from
                        // the blink list. Any other code gives grey. ERR and I/O use the same codes in red.
                        switch (RUN)
                        {
                            //OFF
                            case "00":
                                EllipseList[indexOf].Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                                StartBlinking(EllipseList[indexOf], false);
                                break;
                            //Green blinking
                            case "01":
                                EllipseList[indexOf].Fill = CommonResourceLoader.Dictionary["LightGreenStyle"] as Brush;
                                StartBlinking(EllipseList[indexOf], true);
                                break;
                            //Green on
                            case "10":
                                EllipseList[indexOf].Fill = CommonResourceLoader.Dictionary["LightGreenStyle"] as Brush;
                                StartBlinking(EllipseList[indexOf], null);
                                break;
                            default:
                                EllipseList[indexOf].Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                                StartBlinking(EllipseList[indexOf], false);
                                break;
                        }
                    }
                    if (EllipseText.Contains(ErrText))
                    {
                        var x = EllipseText.Select((s, i) => new { s, i });
                        int indexOf = x.Where(p => p.s == ErrText).Select(p => p.i).First();
                        switch (ERR)
                        {
                            //OFF
                            case "00":
                                EllipseList[indexOf].Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                                StartBlinking(EllipseList[indexOf], false);
                                break;
                            //Red blinking
                            case "01":
                                EllipseList[indexOf].Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                                StartBlinking(EllipseList[indexOf], true);
                                break;
                            //Red on
                            case "10":
                                EllipseList[indexOf].Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                                StartBlinking(EllipseList[indexOf], null);
                                break;
                            default:
                                EllipseList[indexOf].Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                                StartBlinking(EllipseList[indexOf], false);
                                break;
                        }
                    }

                    if (EllipseText.Contains(IOText))
                    {
                        var x = EllipseText.Select((s, i) => new { s, i });
                        int indexOf = x.Where(p => p.s == IOText).Select(p => p.i).First();
                        switch (IO)
                        {
                            //OFF
                            case "00":
                                EllipseList[indexOf].Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                                StartBlinking(EllipseList[indexOf], false);
                                break;
                            //Red blinking
                            case "01":
                                EllipseList[indexOf].Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                                StartBlinking(EllipseList[indexOf], true);
                                break;
                            //Red on
                            case "10":
                                EllipseList[indexOf].Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                                StartBlinking(EllipseList[indexOf], null);
                                break;
                            default:
                                EllipseList[indexOf].Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                                StartBlinking(EllipseList[indexOf], false);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A true value adds the lamp to the blink list once, at opacity 1; false and null both
        /// remove it and set opacity 1, leaving the Fill chosen by the caller. Every call makes
        /// sure the blink timer runs, even when the list is empty.
        /// </summary>
        private void StartBlinking(FrameworkElement element,bool? isEnabled)
        {
            if (isEnabled != null)
            {
                if (isEnabled == true)
                {
                    if (!_blinkingElement.Contains(element))
                    {
                        element.Opacity = 1;
                        _blinkingElement.Add(element);
                    }
                }
                else if (isEnabled == false)
                {
                    if (_blinkingElement.Contains(element))
                    {
                        _blinkingElement.Remove(element);
                    }
                    element.Opacity = 1;
                }
            }
            else
            {
                if (_blinkingElement.Contains(element))
                {
                    _blinkingElement.Remove(element);
                }
                element.Opacity = 1;
            }

            StartBlinkTimer();
        }

        /// <summary>
        /// Creates the 500 ms blink timer on first use and starts it only if it is not already
        /// running.
        /// </summary>
        private void StartBlinkTimer()
        {
            if (_blink == null)
            {
                _blink = new DispatcherTimer();
                _blink.Interval = new TimeSpan(0, 0, 0, 0, 500);
                _blink.Tick += BlinkTick;
            }
            if (!_blink.IsEnabled)
            {
                _blink.Start();
            }
        }

        /// <summary>
        /// Alternates each half second between the lamp colour and grey, a one-second cycle; the
        /// timer stops once the page is collapsed and restarts with the next StartBlinking call.
        /// </summary>
        private void BlinkTick(object sender, EventArgs e)
        {
            if (IsCollapsed)
            {
                (sender as DispatcherTimer).Stop();
                return;
            }
            if (!_isVisible)
            {
                _isVisible = true;
                foreach (var item in _blinkingElement)
                {
                    SetColor(item);
                }
            }
            else
            {
                _isVisible = false;
                foreach (var item in _blinkingElement)
                {
                    ResetColor(item);
                }
            }
        }

        /// <summary>
        /// Only actual Ellipse instances are set to grey; other element types are left as they are.
        /// </summary>
        private static void ResetColor(FrameworkElement element)
        {
            if (element.GetType() == typeof(Ellipse))
            {
                ((Ellipse)element).Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
            }
        }

        /// <summary>
        /// The colour is chosen by position, not by label: entry 0 gets green and entries 1 and 2
        /// get red. This relies on EllipseList being ordered RUN, ERR, I/O.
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
        #endregion
        /// <summary>
        /// Returns true once IOExchangeDelay has passed since the window start and begins a new
        /// window; for example, with a 3 s delay, a check at 1 s is false and a check at 3.2 s is
        /// true and resets the start.
        /// </summary>
        public bool IsIOExchangeTimeLimitReached()
        {
            
           if( DateTime.Now-IOExchangeRequestStartTime>=GlobalStatusInfo.IOExchangeDelay)
           {
               IOExchangeRequestStartTime = DateTime.Now;
               return true;
           }
            return false;
        }

    }
}
