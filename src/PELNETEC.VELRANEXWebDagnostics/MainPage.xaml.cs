/*
 * Shows the chart view. When it loads, it takes the server host from the WebClient's base address,
 * stores it as the IPAddress application resource, and downloads the file named by the filename
 * resource, showing progress in ProgressTextBlock. The downloaded stream, or a file chosen with
 * the open button, goes to UnzipAndDraw, which clears LayoutRoot and lets ErgonomicsHandler build
 * controls from it. Whether the open button acts depends on GlobalStatusInfo.IsClickAllowed, and
 * errors are shown as text in ProgressTextBlock.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.IO;
using PELNETEC.EvdaZa.ErgonomicsGenerator;
using PELNETEC.EvdaZa.DataAbstraction;
using System.Resources;
using System.Windows.Resources;
using PELNETEC.EvdaZa.Common;

namespace PELNETEC.VELRANEXWebDagnostics
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// One client for the page; InitializeUI attaches its handlers and starts its single
        /// OpenReadAsync.
        /// </summary>
        WebClient webClient = new WebClient();
        public MainPage()
        {
            InitializeComponent();
            this.Loaded += this.MainPage_Loaded;
        }

        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeUI();
        }

        private void InitializeUI()
        {
            // set initial UI state
            InitializeOpenFileButton();
            ProgressTextBlock.Visibility = System.Windows.Visibility.Visible;
            string baseAddress = webClient.BaseAddress;
            string ip = GetIP(baseAddress);
            // Silverlight's WebClient starts with the XAP's address as its base; .NET's has none, so the
            // relative file name below resolves against the PLC address found here.
            webClient.BaseAddress = "http://" + ip + "/";
            // Add throws when the key already exists, so a second run of InitializeUI would fail
            // here.
            Application.Current.Resources.Add("IPAddress", ip);
            webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
            webClient.OpenReadCompleted += new OpenReadCompletedEventHandler(webClient_OpenReadCompleted);
            // The filename resource must be a string; it is read as a relative URI and resolved
            // against the base address set above.
            webClient.OpenReadAsync(new Uri((string)Application.Current.Resources["filename"], System.UriKind.Relative));
        }
        private string GetIP(string baseAdd)
        {
            try
            {
                // Any address containing http is treated as a URL: the scheme prefix is removed
                // and everything from the first slash on is dropped, leaving host and port.
                if (baseAdd.Contains("http"))
                {
                    string ip = baseAdd.Replace("http://", "");
                    ip = ip.Replace("https://", "");
                    ip = ip.Split('/')[0];
                    return ip;
                }
                else
                {
                    return "localhost:8080";
                }
            }
            catch
            {
                // Any failure, such as a null base address, gives an empty host.
                return "";
            }
        }
        void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            ProgressTextBlock.Text = "Downloading " + e.ProgressPercentage + "%";
        }
        #region Browser Based
        void webClient_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // On error the message from the downloaderrmsg resource stays visible and nothing
                // is drawn.
                ProgressTextBlock.Text = Application.Current.Resources["downloaderrmsg"] as String;
            }
            else
            {
                ProgressTextBlock.Visibility = System.Windows.Visibility.Collapsed;
                StreamResourceInfo sri = new StreamResourceInfo(e.Result, null);
                UnzipAndDraw(sri.Stream);
            }

        }
        #endregion

        private void InitializeOpenFileButton()
        {
        }

        private void b_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // While clicks are blocked, the tooltip tells the user why; otherwise the tooltip is
            // removed.
            if (GlobalStatusInfo.IsClickAllowed)
            {
                (sender as Button).SetValue(ToolTipService.ToolTipProperty, null);
            }
            else
            {
                (sender as Button).SetValue(ToolTipService.ToolTipProperty, "Close Status Page To import New file");
            }
        }

        private void OpenButton_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalStatusInfo.IsClickAllowed)
            {
                // show open file dialog
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = Application.Current.Resources["filefilterstring"] as String;

                // ShowDialog returns a nullable bool, so comparing with true also treats null as a
                // cancel.
                if (true==openFileDialog.ShowDialog())
                {
                    ProgressTextBlock.Visibility = System.Windows.Visibility.Collapsed;    
                    FileInfo f = openFileDialog.File;
                    Stream stream = f.OpenRead();
                    UnzipAndDraw(stream);
                    // UnzipAndDraw catches its own exceptions, so this close is reached even when
                    // parsing fails.
                    stream.Close();
                }
            }
        }
        /// <summary>
        /// This method sends the file stream to the ergonomic handler.
        /// </summary>
        private void UnzipAndDraw(Stream s)
        {
            // Step 1: clear the chart panel
            LayoutRoot.Children.Clear();
            // Forces a layout pass on the emptied panel before new content is generated.
            LayoutRoot.UpdateLayout();

            try
            {
                StreamReader tr = new StreamReader(s);
                // Step 2: use ErgonomicsGenerator to draw controls that represent the file
                ErgonomicsHandler.HandleErgonomics(LayoutRoot, null, s);
            }
            catch (Exception e)
            {
                // A failure leaves the panel cleared and shows the exception message in
                // ProgressTextBlock, made visible again.
                ProgressTextBlock.Visibility = System.Windows.Visibility.Visible;
                ProgressTextBlock.Text = e.Message;
            }
        }



        /// <summary>
        /// Get or Set property for Layout root
        /// </summary>
        public Panel RootPanel
        {
            get { return LayoutRoot; }
            // The as cast sets LayoutRoot to null when the assigned panel is not a Grid.
            set { LayoutRoot = value as Grid; }
        }

        private void PeerPlcButton_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
