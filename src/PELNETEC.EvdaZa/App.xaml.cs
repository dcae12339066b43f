/*
 * Hosts the application. On startup it shows one MainPage as the root visual. On exit it closes
 * whichever of the two shared HandleRequest clients exist. Any unhandled exception is marked as
 * handled.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.Common;


namespace PELNETEC.EvdaZa
{
    public partial class App
    {
        /// <summary>
        /// Created together with the App, so the page already exists when Startup assigns it as
        /// RootVisual.
        /// </summary>
        private readonly MainPage _mainPage = new MainPage();

        public App()
        {
            Startup += ApplicationStartup;

            Exit += ApplicationExit;

            UnhandledException += ApplicationUnhandledException;

            Thread.CurrentThread.CurrentCulture = CultureInfo.CurrentCulture;

            InitializeComponent();
        }

        private void ApplicationStartup(object sender, StartupEventArgs e)
        {
            RootVisual = _mainPage;
        }

        private static void ApplicationExit(object sender, EventArgs e)
        {
            try
            {
                // Each client is null-checked separately, and an exception from closing goes to
                // ExceptionHandler rather than escaping the Exit handler.
                if (HandleRequest.Umasclient != null) HandleRequest.Umasclient.CloseAsync();

                if (HandleRequest.EthernetClient != null) HandleRequest.EthernetClient.CloseAsync();
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
            }
        }


        private static void ApplicationUnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            e.Handled = true;
        }

    }
}
