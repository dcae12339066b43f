/*
 * Base for device status pages. It owns a dispatcher timer that runs FillData and listens to the
 * shared communication-completed event, while derived pages supply layout counts, labels, data
 * filling and result handling through protected virtual hooks behind public wrappers. Each tick
 * fetches once and stops the timer until RestartTimer starts it again, and RequestCounter can hold
 * that restart back. Display text boxes are gathered from the content tree into DisplayBlocks, and
 * channel variable names are read once from the layout element and cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Resources.Common;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Common.Status
{
    public class StatusPageBase : UserControl, IStatusPage,IEllipseHeader
    {
        /// <summary>
        /// Value of the template key attribute that identifies the IO group carrying the channel
        /// variable names.
        /// </summary>
        protected const string ChannelVariableKeyName = "CH_NAME";
        protected const string GridCellRectangleName = "blackRect";

        private string[] _channelVariableNames;
        protected int MaxEntries { get; set; }
        
        #region IStatusPage Members


        public bool IsCollapsed { get; set; }
        public string SlotNumber { get; set; }
        public bool IsIODevice { get; set; }
        protected FrameworkElement[] DisplayBlocks { get; set; }
        public FrameworkElement[] DigitalDisplayBlock1 { get; set; }
        public FrameworkElement[] DigitalDisplayBlock2 { get; set; }
        public IList<Rectangle> DigitalRectangle { get; set; }
        public string[] EllipseText { get; set; }
        public Ellipse[] EllipseList { get; set; }
        protected DispatcherTimer DataFetchTimer { get; private set; }
        /// <summary>
        /// When set, RestartTimer decrements it and restarts only once it falls to zero or below,
        /// so a page can wait for several replies; when null, every call restarts.
        /// </summary>
        protected int? RequestCounter { private get; set; }
        public ILayoutElement ElementData { get; set; }
        public string RackNumber { get; set; }
        public UserControl Statuspage { get; set; }


        public Button FullScreenButton { get; set; }

        public string HeaderText { get; set; }

        public string[] Values { get; set; }

        public bool IsInFullScreenMode { get; set; }

        public int NumOfDisplayBody { get; set; }

        public Brush[] DisplayBodyBrush { get; set; }

        public Brush[] DisplayBodyBorderBrush { get; set; }

        public string[] DisplayBodyHeader { get; set; }

        public bool[] IsHeaderOnTop { get; set; }

        public Brush[] DisplayColumnSeparatorBrush { get; set; }

        public DeviceType TypeOfDevice { get; set; }

        public DispatcherTimer Timer { get; set; }

        protected StatusPageBase( ILayoutElement data, string rackNumber)
        {
            IsCollapsed= true;
            IsInFullScreenMode = false;
            ElementData = data;
            RackNumber = rackNumber;
            Statuspage = this;

            // A zero interval makes the first tick fire as soon as the timer is started; SetTimer
            // then replaces it with the diagnostic delay.
            DataFetchTimer = new DispatcherTimer {Interval = new TimeSpan(0, 0, 0)};
            DataFetchTimer.Tick += DataFetchTimerTick;

            // The event is static, so every constructed page receives every completed result, and
            // each HandleCommunicationResult override sees results from all requests.
            HandleRequest.CommunicationCompleted += StatusPageBaseCompleted;

            // Pages built with layout data are diagnostic; the parameterless constructor leaves
            // IsDianostic and IsCollapsed at false.
            IsDianostic = true;
        }

        protected StatusPageBase()
        {
            IsInFullScreenMode = false;
            ElementData = null;
            RackNumber = "";
            Statuspage = this;

            DataFetchTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 0) };
            DataFetchTimer.Tick += DataFetchTimerTick;

            HandleRequest.CommunicationCompleted += StatusPageBaseCompleted;
        }

        /// <summary>
        /// Example: with RequestCounter at 3, the first two calls leave 2 and 1 and return, and the
        /// third reaches 0 and restarts. Stopping before starting makes the countdown begin again
        /// from the full interval.
        /// </summary>
        protected void RestartTimer()
        {
            if (RequestCounter != null)
            {
                RequestCounter = RequestCounter - 1;
                if (RequestCounter > 0) return;
            }

            if (DataFetchTimer == null) return;

            if (DataFetchTimer.IsEnabled)
            {
                DataFetchTimer.Stop();
            }
            DataFetchTimer.Start();
        }

        /// <summary>
        /// The timer stops before the fetch, so each tick produces one FillData, and the next one
        /// waits until RestartTimer starts the timer again.
        /// </summary>
        private void DataFetchTimerTick(object sender, EventArgs e)
        {
            ((DispatcherTimer)sender).Stop();
            FillStatusData();
            SetTimer();
        }

        /// <summary>
        /// The new interval applies the next time the timer is started.
        /// </summary>
        protected virtual void SetTimer()
        {
            DataFetchTimer.Interval = GlobalStatusInfo.RequestDelayDiag;
        }


        private void StatusPageBaseCompleted(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            HandleCommunicationResult(result);
        }

        /// <summary>
        /// This method is called whenever queries returns to this class.
        /// Classes that are deriving from this base class should do there own implementation
        /// </summary>
        /// <param name="result">Query Result list</param>
        protected virtual void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
        }

        public int NumOfColumnsInDisplayBody(int displayBodyNum)
        {
            return GetNumOfColumnsInDisplayBody(displayBodyNum);
        }

        /// <summary>
        /// These layout hooks throw unless overridden, so a derived page must override each one
        /// that gets called.
        /// </summary>
        protected virtual int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            throw new NotImplementedException();
        }

        public int NumOfElementInColumn(int colNum, int displayBodyNum)
        {
            return GetNumOfElementInColumn(colNum, displayBodyNum);
        }

        protected virtual int GetNumOfElementInColumn(int colNum, int displayBodyNum)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Casts the root visual to UserControl and its content to Panel, so the root must have
        /// that shape, then wires mouse events through StatusPageCreator.
        /// </summary>
        public void SetParent(Panel scalingcanvas)
        {
            ((Panel)((UserControl)Application.Current.RootVisual).Content).Children.Add(this);
            StatusPageCreator.SetMouseEvents(this);
        }

        public string[] Labels(int colnum, int displayBodyNum)
        {
            return GetLabels(colnum, displayBodyNum);
        }

        protected virtual string[] GetLabels(int colnum, int displayBodyNum)
        {
            throw new NotImplementedException();
        }

       

        protected virtual void CreateStatusPage(IStatusPage page)
        {
            StatusPageCreator.CreateStatusPage(page);
        }

        public void SetTextProperty(TextBlock label)
        {
            InitializeTextProperty(label);
        }

        protected virtual void InitializeTextProperty(TextBlock label)
        {
            
        }

        public void FillStatusData()
        {
            FillData();
        }

        protected virtual void FillData()
        {
            
        }

        /// <summary>
        /// Collects TextBox elements depth first in child order, numbered from 0, into an array of
        /// maxEntry slots; more boxes than that make SetValue throw.
        /// </summary>
        protected virtual void InitializeDisplayBoxes(int maxEntry)
        {
            var count = 0;
            DisplayBlocks = new TextBox[maxEntry];

            var pnl = Content as Panel;

            if (pnl == null) return;

            foreach (var child in pnl.Children)
            {
                var fElement = (FrameworkElement)child;
                // The TextBox check is an exact type match, so subclasses are not collected.
                // Containers are recognised by their immediate base type: a Grid or StackPanel is
                // searched, but a Button, whose base is ButtonBase, is not.
                if(fElement.GetType() == typeof(TextBox))
                DisplayBlocks.SetValue(fElement, count++);

                else if (fElement.GetType().BaseType == typeof(Panel) ||
                    fElement.GetType().BaseType == typeof(ContentControl))
                {
                        RepeatInitializeDisplayBox(fElement, ref count);                   
                }
    
            }

        } // InitializeDisplayBoxes() :

      /// <summary>
      /// Recurses into a Panel's children or a ContentControl's single Content under the same
      /// rules, and shares count by ref so numbering continues across levels.
      /// </summary>
      protected virtual void RepeatInitializeDisplayBox(FrameworkElement parent, ref int count)
      {
          if (parent.GetType().BaseType == typeof (Panel))
          {
              var pnl = parent as Panel;
              if (pnl == null)
                  return;
                  foreach (var child in pnl.Children)
                  {
                      var fElement = (FrameworkElement) child;
                      if (fElement.GetType() == typeof (TextBox))
                          DisplayBlocks.SetValue(fElement, count++);

                      else if (fElement.GetType().BaseType == typeof (Panel) ||
                               fElement.GetType().BaseType == typeof (ContentControl))
                      {
                          RepeatInitializeDisplayBox(fElement, ref count);
                      }
                  }
          }
              else
          {
              // Any parent not directly derived from Panel is treated as a ContentControl;
              // anything else returns here without effect.
              var contetControl = parent as ContentControl;
              if (contetControl == null)
                  return;
              var content = contetControl.Content as FrameworkElement;
              if (content == null)
                  return;
              if (content.GetType() == typeof(TextBox))
                  DisplayBlocks.SetValue(content, count++);

              else if (content.GetType().BaseType == typeof(Panel) ||
                       content.GetType().BaseType == typeof(ContentControl))
              {
                  RepeatInitializeDisplayBox(content, ref count);
              }
          }
      }
        public void SetTextProperty(TextBox t)
        {
            InitializeTextProperty(t);
        }

        protected virtual void InitializeTextProperty(TextBox t)
        {
            
        }

        #endregion

        #region IStatusPage Members


        public int NumOfRowsInDisplayBody(int displayBodyNum)
        {
            return GetNumOfRowsInDisplayBody(displayBodyNum);
        }

        protected virtual int GetNumOfRowsInDisplayBody(int displaybodynum)
        {
            throw new NotImplementedException();
        }

        public void CreateDeviceSpecificBody(Grid currentGrid)
        {
             CreateDeviceSpecificDisplay(currentGrid);
        }

        protected virtual void CreateDeviceSpecificDisplay(Grid currentGrid)
        {
        }

        public virtual void ResetCounters()
        {
            
        }

        private string[] GetVariableNamesList()
        {
            if (IsVariableNamesInitialized) return _channelVariableNames;
            // The flag is set before the search, so a miss is also final and later calls return
            // null without searching again; ElementData must be set by then.
            IsVariableNamesInitialized = true;
            ILayoutIOGroup channelIO = ElementData.IOGroups.FirstOrDefault(
                iogroup =>
                DiagnosticsResource.IsAttributePresent(iogroup.NodeInfo,
                DiagnosticsAttribute.TEMPLATEKEYNAME) == ChannelVariableKeyName);
            if (channelIO != null)
            {
                var allVariables = DiagnosticsResource.IsAttributePresent(channelIO.NodeInfo, DiagnosticsAttribute.ALLVARIABLES);

                if (!string.IsNullOrEmpty(allVariables))
                {
                    // Split keeps empty entries, so "A;B;" yields "A", "B" and "".
                    _channelVariableNames = allVariables.Split(new char[] { ';' });
                    return _channelVariableNames;
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

       

        private bool IsVariableNamesInitialized { get; set; }
        #endregion

        #region IStatusPage Members


        public string[] VariableNamesList()
        {
            return GetVariableNamesList();
        }

        #endregion

        #region IStatusPage Members


        public bool IsDianostic { get; set; }

        #endregion
    }
}
