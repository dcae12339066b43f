/*
 * Builds the page's layout from a file on the server. When the page loads, it takes the host
 * address from the WebClient base address and requests the file named by the zippedfilename
 * application resource. The response is copied into memory on the callback thread and passed back
 * to the UI thread through the Dispatcher. There it is optionally decompressed and handed to
 * ErgonomicsHandler, which fills LayoutRoot. Meanwhile, request timings and the UI language are
 * read from JavaScript functions of the hosting page into GlobalStatusInfo and
 * DiagnosticsResource. Failures show a message in ProgressTextBlock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.ErgonomicsGenerator;
using PELNETEC.EvdaZa.Resources.Common;
using PELNETEC.EvdaZa.UnZipper;
using PELNETEC.EvdaZa.UIAbstraction;
using System.Windows.Browser;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using PELNETEC.EvdaZa.Communication;

namespace PELNETEC.EvdaZa
{
    public partial class MainPage
    {
        /// <summary>
        /// Only its BaseAddress is read, to find the host the page was served from.
        /// </summary>
        private readonly WebClient _webClient = new WebClient();

        public MainPage()
        {
            InitializeComponent();

            Loaded += MainPageLoaded;
        }

        #region Page Load

        private void MainPageLoaded(object sender, RoutedEventArgs e)
        {
            // UnzipAndDraw and ShowErrorMessage are queued through the Dispatcher, so they run
            // only after this handler returns, by which time the timing and culture settings below
            // are in place.
            InitializeUI();

            InitializeWebRequestParameters();

            InitializeCulture();
        }


        private void InitializeCulture()
        {
            // GetURL is a JavaScript function of the hosting page. The language is chosen by the
            // first keyword found in its lower-cased result, tested in the order below, with
            // English as the default; for example, '.../German/index.htm' selects German.
            string url = (string)HtmlPage.Window.Invoke("GetURL");
            url = url.ToLower();
            if (url.Contains("english"))
            {
                DiagnosticsResource.CurrentLanguage = CultureEnumeration.English;
            }
            else if (url.Contains("french"))
            {
                DiagnosticsResource.CurrentLanguage = CultureEnumeration.French;
            }
            else if (url.Contains("german"))
            {
                DiagnosticsResource.CurrentLanguage = CultureEnumeration.German;
            }
            else if (url.Contains("italian"))
            {
                DiagnosticsResource.CurrentLanguage = CultureEnumeration.Italian;
            }
            else if (url.Contains("spanish"))
            {
                DiagnosticsResource.CurrentLanguage = CultureEnumeration.Spanish;
            }
            else if (url.Contains("chinese"))
            {
                DiagnosticsResource.CurrentLanguage = CultureEnumeration.Chinese_Simplified_PRC;
                // Chinese also switches the page font to Arial Unicode MS.
                FontFamily = new System.Windows.Media.FontFamily("Arial Unicode MS");
            }
            else
                DiagnosticsResource.CurrentLanguage = CultureEnumeration.English;
        }

        /// <summary>
        /// Each value is read in seconds from a hosting-page JavaScript function. If the call
        /// throws, or its result is not a double, the default in the catch is used.
        /// </summary>
        private static void InitializeWebRequestParameters()
        {
            double secondValue;
            try
            {
                secondValue = (double)HtmlPage.Window.Invoke("GetRequestTimeout");
            }
            catch
            {
                secondValue = 10;
            }
            // The timeout is truncated to whole seconds, so 2.9 becomes 2.
            GlobalStatusInfo.RequestTimeout = (int)secondValue;

            try
            {
                secondValue = (double)HtmlPage.Window.Invoke("GetRequestDelay_Global");
            }
            catch
            {
                secondValue = 2;
            }
            // Delays keep millisecond precision: seconds are scaled to milliseconds, then split
            // into whole seconds and remainder. For example, 0.5 gives TimeSpan(0,0,0,0,500) and
            // 2.25 gives TimeSpan(0,0,0,2,250).
            secondValue *= 1000;
            GlobalStatusInfo.RequestDelayGlobal = new TimeSpan(0, 0, 0, (int)secondValue / 1000, (int)secondValue % 1000);

            try
            {
                secondValue = (double)HtmlPage.Window.Invoke("GetRequestDelay_Global_Diag_Open");
            }
            catch
            {
                secondValue = 3;
            }
            secondValue *= 1000;
            GlobalStatusInfo.RequestDelayGlobalDiagOpen = new TimeSpan(0, 0, 0, (int)secondValue / 1000, (int)secondValue % 1000);


            try
            {
                secondValue = (double)HtmlPage.Window.Invoke("GetRequestDelay_Diag");
            }
            catch
            {
                secondValue = .5;
            }
            secondValue *= 1000;
            GlobalStatusInfo.RequestDelayDiag = new TimeSpan(0, 0, 0, (int)secondValue / 1000, (int)secondValue % 1000);

            try
            {
                secondValue = (double)HtmlPage.Window.Invoke("GetIOExchangeDelay");
            }
            catch
            {
                secondValue = .5;
            }
            secondValue *= 1000;
            GlobalStatusInfo.IOExchangeDelay = new TimeSpan(0, 0, 0, (int)secondValue / 1000, (int)secondValue % 1000);

            try
            {
                secondValue = (double)HtmlPage.Window.Invoke("GetLEDDelay");
            }
            catch
            {
                secondValue = 2;
            }
            secondValue *= 1000;
            GlobalStatusInfo.LEDDelay = new TimeSpan(0, 0, 0, (int)secondValue / 1000, (int)secondValue % 1000);
        }

        private void InitializeUI()
        {
            // Show progress text;
            ProgressTextBlock.Visibility = Visibility.Visible;

            string baseAddress = _webClient.BaseAddress;
            // The host, including any port, is stored both as the IPAddress application resource
            // and in GlobalStatusInfo.
            string ip = GetIP(baseAddress);
            Application.Current.Resources.Add("IPAddress", ip);
            GlobalStatusInfo.SourceModuleIP = ip;

            // The file path comes from the zippedfilename application resource and is appended to
            // the host to form the request URL.
            string baseUrl = (string)Application.Current.Resources["zippedfilename"];

            //  fetch xml data from server

            #region Get Response Stream
            HttpWebRequest req = HttpWebRequest.CreateHttp("http://" + ip + "/" + baseUrl);

            FetchXmlData fd = new FetchXmlData { Request = req };

            // The callback runs off the UI thread, so it never touches controls directly.
            req.BeginGetResponse(DiagFileReadCallback, fd);
            #endregion
        }

        
  #endregion
        /// <summary>
        /// Set once a downloaded file has been queued for drawing.
        /// </summary>
        private static readonly ManualResetEvent AllDone = new ManualResetEvent(false);

        #region Xml file read

        private delegate void StartDrawing(Stream s);
        /// <summary>
        /// Runs on a background thread when the response arrives. It copies the whole body into
        /// memory one byte at a time, then queues UnzipAndDraw on the UI thread with that stream.
        /// Any exception, such as a failed request, queues ShowErrorMessage instead.
        /// </summary>
        private void DiagFileReadCallback(IAsyncResult asynchronousResult)
      {

          try
          {
              FetchXmlData da = (FetchXmlData)asynchronousResult.AsyncState;
              HttpWebRequest req = da.Request;

              // End the operation
              HttpWebResponse resp = (HttpWebResponse)req.EndGetResponse(asynchronousResult);

              #region Convert the file to a memory stream!
              // Start reading data from the response stream


              List<byte> targetByteList = new List<byte>();
              int bytesRead = 0;
              // Read the response stream as long as there are strings remaining in the HTTP Response stream

              System.IO.Stream httpStream = resp.GetResponseStream();
              // ReadByte returns -1 only at the end of the stream, which ends the loop; every
              // other value is a byte from 0 to 255.
              while (true)
              {
                  int readStreamData = httpStream.ReadByte();


                  if (readStreamData == -1)
                  {
                      // The end of the stream has been reached.
                      break;
                  }
                  else
                  {
                      targetByteList.Add((byte)readStreamData);
                      bytesRead++;

                  }
              }

              // The whole buffer is used, since bytesRead equals the list count. The stream is
              // writable with a visible buffer, and Position is reset so readers start at the
              // first byte.
              MemoryStream targetStream = new MemoryStream(targetByteList.ToArray(), 0, bytesRead, true, true);
              targetStream.Position = 0;

              #endregion

              Dispatcher.BeginInvoke(new StartDrawing(UnzipAndDraw), targetStream);

              AllDone.Set();
          }
          catch
          {
              // Controls may only be changed on the UI thread, hence the Dispatcher.
              Dispatcher.BeginInvoke((Action)(ShowErrorMessage));
          }
      }

        private void ShowErrorMessage()
        {
            ProgressTextBlock.Text = LanguageSpecificResourceLoader.Dictionary["Config_File_Not_Found_On_Server"] as string;
        }

        #endregion

        #region Zip File unzip and ergonomics generator
        private static string GetIP(string baseAdd)
        {
            try
            {
                if (baseAdd.Contains("http"))
                {
                    string ip = baseAdd.Replace("http://", "").Replace("https://", "");
                    return ip.Split('/')[0];
                }

                return "localhost:8080";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Runs on the UI thread with the downloaded stream. When the IsZlibEnabled resource is
        /// true, the data is decompressed first and a null result is shown as an invalid zip file;
        /// otherwise the raw stream is used. The old layout is cleared before ErgonomicsHandler
        /// builds the new one, and any exception it throws is shown as text.
        /// </summary>
        private void UnzipAndDraw(Stream s)
        {
            Stream unzippedStream;

            // The cast requires the IsZlibEnabled resource to exist and hold a bool.
            if ((bool)Application.Current.Resources["IsZlibEnabled"])
            {
                UnZipper.UnZipper zipper = new UnZipper.UnZipper(s);
                unzippedStream = zipper.Decompress();

                if (unzippedStream == null)
                {
                    ProgressTextBlock.Visibility = Visibility.Visible;
                    ProgressTextBlock.Text = LanguageSpecificResourceLoader.Dictionary["Invalid_Zip_File"] as string;
                    LayoutRoot.Children.Clear();
                    return;
                }
            }
            else
            {
                unzippedStream = s;
            }


            // Clear the current UI
            LayoutRoot.Children.Clear();
            try
            {
                ErgonomicsHandler.HandleErgonomics(LayoutRoot, null, unzippedStream);
            }
            catch(Exception exception)
            {
                ProgressTextBlock.Visibility = Visibility.Visible;
                ProgressTextBlock.Text = exception.Message;
            }
        }

        #endregion
        
        /// <summary>
        /// The clicked button hides itself and asks the element in its Tag to show its power
        /// supply. A Tag that is not an IElement is ignored.
        /// </summary>
        private void PowerSupplyDisplayClick(object sender, RoutedEventArgs e)
        {
            ((Button)sender).Visibility = Visibility.Collapsed;
            IElement element = ((Button)sender).Tag as IElement;
            if (element!= null)
            {
                element.DisplayPowerSupply();
            }
        }

        private void UserControlMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing the left mouse button anywhere on the control hides the power supply
            // display.
            if ( PowerSupplyDisplay.Visibility == Visibility.Visible)PowerSupplyDisplay.Visibility = Visibility.Collapsed;
        }

    }
}
