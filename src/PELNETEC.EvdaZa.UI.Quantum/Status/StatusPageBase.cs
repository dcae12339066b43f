/*
 * Base control for a status page. The constructor stores the element data and rack number and
 * creates a timer with zero interval. It also hooks HandleRequest.CommunicationCompleted, whose
 * results go to the overridable HandleCommunicationResult. Each tick stops the timer and calls the
 * FillData hook; the first tick also sets the later interval, so another tick needs RestartTimer
 * or another Start. Most public interface members forward to protected virtual hooks.
 * InitializeDisplayBoxes and InitializeInfo walk the Content tree in the same depth-first order,
 * collecting TextBoxes and writing Values into them by that order.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.UI.Common;
using System.Windows.Threading;
using PELNETEC.EvdaZa.Communication;
using WebRequestType = PELNETEC.EvdaZa.Common.WebRequestType;

namespace PELNETEC.EvdaZa.UI.Quantum.Status
{
	public class StatusPageBase : UserControl, IStatusPage
	{
		#region IStatusPage Members

        /// <summary>
        /// InitializeDisplayBoxes fills this with the page's TextBoxes in tree order.
        /// </summary>
        public FrameworkElement[] DisplayBlocks { get; set; }

        public WebRequestType RequestType { get; set; }

        public bool ReadingOver { get; set; }

        public DispatcherTimer dataFetchTimer { get; set; }

        public StatusPageBase(ILayoutElement data, string rackNumber)
        {
            RequestType = WebRequestType.GetBusBasedStatusData;
            IsInFullScreenMode = false;
            ElementData = data;
            RackNumber = rackNumber;
            Statuspage = this;
            dataFetchTimer=new DispatcherTimer();
            // A zero interval makes the first tick after Start come as soon as the dispatcher
            // processes it.
            dataFetchTimer.Interval = new TimeSpan(0,0,0);
            dataFetchTimer.Tick += new EventHandler(dataFetchTimer_Tick);
            HandleRequest.CommunicationCompleted+=new CommunicationCompletedEventHandler(StatusPageBase_Completed);
        }

        protected void RestartTimer()
        {
            // Stopping a running timer before Start makes the countdown begin afresh from this
            // call.
            if (dataFetchTimer != null)
            {
                if (dataFetchTimer.IsEnabled)
                {
                    dataFetchTimer.Stop();
                }
                dataFetchTimer.Start();
            }
        }

        void dataFetchTimer_Tick(object sender, EventArgs e)
        {
            ((DispatcherTimer)sender).Stop();
            FillStatusData();
            // Only the seconds component is tested, so the first tick (interval 0) switches to the
            // SetTimer period. An interval of exactly one minute also has Seconds 0 and would be
            // reset the same way.
            if(((DispatcherTimer)sender).Interval.Seconds==0)
                SetTimer();
        }

        protected virtual void SetTimer()
        {
            // Subclasses may override this for another period; the base uses 2 seconds.
            dataFetchTimer.Interval = new TimeSpan(0, 0, 2);
        }

        void StatusPageBase_Completed(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            HandleCommunicationResult(result);
        }

        protected virtual void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        { 

        }

        public int NumOfDisplayBody { get; set; }
        // Members of the newer IStatusPage; this older creator lays out no device-specific body.
        public DeviceType TypeOfDevice { get; set; }
        public bool IsDianostic { get; set; }
        public FrameworkElement[] DigitalDisplayBlock1 { get; set; }
        public FrameworkElement[] DigitalDisplayBlock2 { get; set; }

        public int NumOfRowsInDisplayBody(int displayBodyNum)
        {
            throw new NotImplementedException();
        }

        public void CreateDeviceSpecificBody(Grid currentGrid)
        {

        }

        public void SetTextProperty(TextBox t)
        {

        }

        public virtual void ResetCounters()
        {

        }
        public Brush[] DisplayBodyBrush { get; set; }
        public Brush[] DisplayBodyBorderBrush { get; set; }
        public string[] DisplayBodyHeader { get; set; }
        public bool[] IsHeaderOnTop { get; set; }

        /// <summary>
        /// The column, row-count, label and display-value members forward to protected virtual
        /// hooks. The base hooks throw, so a page that is asked for them must override them.
        /// </summary>
        public int NumOfColumnsInDisplayBody(int displayBodyNum)
        {
            return GetNumOfColumnsInDisplayBody(displayBodyNum);
        }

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

        public bool IsInFullScreenMode { get; set; }

        public void SetParent(Panel scalingcanvas)
        {
            ((Panel)((Panel)((Panel)((FrameworkElement)scalingcanvas).Parent).Parent).Parent).Children.Add(this);
            StatusPageCreator.SetMouseEvents(this);
        }

        public DispatcherTimer Timer { get; set; }

        public string[] Labels(int colnum, int displayBodyNum)
        {
            return GetLabels(colnum, displayBodyNum);
        }

        protected virtual string[] GetLabels(int colnum, int displayBodyNum)
        {
            throw new NotImplementedException();
        }

        public string[] Values { get; set; }

        protected virtual string[] GetValues()
        {
            throw new NotImplementedException();
        }

        public string[] DisplayValues(int colnum, int displayBodyNum)
        {
            return GetDisplayValues(colnum, displayBodyNum);
        }

        protected virtual string[] GetDisplayValues(int colnum, int displayBodyNum)
        {
            throw new NotImplementedException();
        }

        public ILayoutElement ElementData { get; set; }
        public string RackNumber { get; set; }
        public UserControl Statuspage { get; set; }
        public Button FullScreenButton { get; set; }
        public string HeaderText { get; set; }

        /// <summary>
        /// Layout is left to the static StatusPageCreator.
        /// </summary>
        protected virtual void CreateStatusPage(IStatusPage page)
        {
            StatusPageCreator.CreateStatusPage(page);
        }
	    public Brush[] DisplayColumnSeparatorBrush { get; set; }
    	public void SetTextProperty(TextBlock t)
	    {
	        // This TextBlock overload feeds the virtual InitializeTextProperty hook; the TextBox
	        // overload above does nothing.
	        InitializeTextProperty(t); 
	    }
	    protected virtual void InitializeTextProperty(TextBlock t)
	    {

	    }

	    #endregion

	    public event CommunicationCompletedEventHandler Completed;

	    protected virtual void CommunicationTimer_Tick(object sender, System.EventArgs e)
	    {
	        // Collapsed pages are skipped. Otherwise Content must be a Panel, since a null panel
	        // makes InitializeInfo throw.
	        if (!IsCollapsed)
	        {
	            var currentPanle = this.Content as Panel;
	            int fillcnt = 0;
                fillcnt = InitializeInfo(fillcnt, currentPanle);
	        }
	    }

	    protected virtual void GetRequestBody()
	    {

	    }

	    /// <summary>
	    /// Fills the text boxes of the panel with Values
	    /// </summary>
	    int InitializeInfo(int fillcnt, Panel p)
        {
            // Children are cast to FrameworkElement, and only exact TextBox instances take a
            // value. Containers are descended only when their direct base type is Panel or
            // ContentControl. So a Grid or UserControl is searched, but TextBoxes inside a Border
            // or Button are missed. Values needs an entry for each TextBox reached, in order; for
            // example, three boxes use Values[0] to Values[2] and return 3.
            foreach (FrameworkElement frameworkElement in p.Children)
            {
                if (frameworkElement.GetType() == typeof(TextBox))
                {
                    ((TextBox)frameworkElement).Text = Values[fillcnt++];
                }
                else if (frameworkElement.GetType().BaseType == typeof(Panel) || frameworkElement.GetType().BaseType == typeof(ContentControl))
                {
                    RepeatFill(frameworkElement, ref fillcnt);
                }
            }
            return fillcnt;
        }
        /// <summary>
        /// Passing fillcnt by ref keeps one running index across all recursion levels, so the order
        /// matches InitializeDisplayBoxes.
        /// </summary>
        private void RepeatFill(FrameworkElement parent, ref int fillcnt)
        {
            if (parent.GetType().BaseType == typeof(Panel))
            {
                var panel = parent as Panel;
                foreach (FrameworkElement frameworkElement in panel.Children)
                {
                    if (frameworkElement.GetType() == typeof(TextBox))
                    {
                        ((TextBox)frameworkElement).Text = Values[fillcnt++];
                    }
                    else if (frameworkElement.GetType().BaseType == typeof(Panel) || frameworkElement.GetType().BaseType == typeof(ContentControl))
                    {
                        RepeatFill(frameworkElement, ref fillcnt);
                    }
                }
            }
            else
            {
                // A ContentControl whose Content is not a FrameworkElement gives null here and is
                // skipped.
                var cc = parent as ContentControl;
                var child = cc.Content as FrameworkElement;
                if (child == null) return;
                if (child.GetType() == typeof(TextBox))
                {
                    ((TextBox)child).Text = Values[fillcnt++];
                }
                else if (child.GetType().BaseType == typeof(Panel) || child.GetType().BaseType == typeof(ContentControl))
                {
                    RepeatFill(child, ref fillcnt);
                }
            }
        }

        /// <summary>
        /// The timer tick calls this entry point, which leaves the work to the FillData hook.
        /// </summary>
        public void FillStatusData()
        {
            FillData();
        }

        protected virtual void FillData()
        {

        }

        public bool IsCollapsed { get; set; }

        /// <summary>
        /// StartCommunication and StopCommunication only call their virtual hooks, which are empty
        /// in the base.
        /// </summary>
        public void StartCommunication()
        {
            StartSpecificCommunication();
        }

        protected virtual void StartSpecificCommunication()
        {
            
        }

        public void StopCommunication()
        {
            StopSpecificCommunication();
        }

        protected virtual void StopSpecificCommunication()
        {

        }

        public string SlotNumber { get; set; }
        public bool IsIODevice { get; set; }

        /// <summary>
        /// The same walk as InitializeInfo, so DisplayBlocks[i] is the box that receives Values[i].
        /// Having more TextBoxes than maxEntry throws an index error, while fewer leaves trailing
        /// nulls.
        /// </summary>
        protected virtual void InitializeDisplayBoxes(int maxEntry)
        {
            int count = 0;
            DisplayBlocks = new TextBox[maxEntry];
            Panel p = (this.Content as Panel);
            foreach (FrameworkElement frameworkElement in p.Children)
            {
                if (frameworkElement.GetType() == typeof(TextBox))
                {
                    // SetValue(value, index) stores at the index and advances the shared count.
                    DisplayBlocks.SetValue(frameworkElement, count++);
                }
                else if (frameworkElement.GetType().BaseType == typeof(Panel) || frameworkElement.GetType().BaseType == typeof(ContentControl))
                {
                    RepeatInitializeDisplayBox(frameworkElement, ref count);
                }
            }
        }

        /// <summary>
        /// Mirrors RepeatFill but records boxes instead of writing text, keeping the traversal
        /// order identical.
        /// </summary>
        protected virtual void RepeatInitializeDisplayBox(FrameworkElement parent, ref int count)
        {
            if (parent.GetType().BaseType == typeof(Panel))
            {
                var panel = parent as Panel;
                foreach (FrameworkElement frameworkElement in panel.Children)
                {
                    if (frameworkElement.GetType() == typeof(TextBox))
                    {
                        DisplayBlocks.SetValue(frameworkElement, count++);
                    }
                    else if (frameworkElement.GetType().BaseType == typeof(Panel) || frameworkElement.GetType().BaseType == typeof(ContentControl))
                    {
                        RepeatInitializeDisplayBox(frameworkElement, ref count);
                    }
                }
            }
            else
            {
                var cc = parent as ContentControl;
                var child = cc.Content as FrameworkElement;
                // A ContentControl whose Content is not a FrameworkElement contributes nothing.
                if (child == null) return;
                if (child.GetType() == typeof(TextBox))
                {
                    DisplayBlocks.SetValue(child, count++);
                }
                else if (child.GetType().BaseType == typeof(Panel) || child.GetType().BaseType == typeof(ContentControl))
                {
                    RepeatInitializeDisplayBox(child, ref count);
                }
            }
        }
	}
}
