/*
 * Hosts the application: the MainPage created with App becomes the root visual on startup.
 * Unhandled exceptions raised while no debugger is attached are marked handled, then rethrown into
 * the hosting browser page as a script error that carries the message and stack trace.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.ErgonomicsGenerator;
using PELNETEC.EvdaZa.DataAbstraction;
using System.Diagnostics;
using System.Windows.Threading;
using PELNETEC.EvdaZa.Common;
using System.Windows.Browser;

namespace PELNETEC.VELRANEXWebDagnostics
{
    public partial class App : Application
    {

        /// <summary>
        /// A field initializer runs before the constructor body, so the page already exists when
        /// Startup fires, and the handler only attaches it.
        /// </summary>
        MainPage mainPage = new MainPage();
        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = mainPage;
        }
        private void Application_Exit(object sender, EventArgs e)
        {
        }
        private void Application_UnhandledException(object sender,
                                                    ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger then report the exception
            // using the browser's exception mechanism.
            //   The debugger already handles unhandled exceptions. An unhandled exception will be raised when the debugger detaches.
            if (!Debugger.IsAttached)
            {
                // Marking the exception handled keeps the application running; the report is
                // queued on the dispatcher so it runs after this handler returns.
                e.Handled = true;
                Deployment.Current.Dispatcher.BeginInvoke(delegate()
                {
                    ReportErrorToDOM(e);
                });
            }
        }
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            // Any failure while building or evaluating the report is swallowed, so reporting never
            // raises a further exception.
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Makes the text safe inside a double-quoted script literal: backslashes are
                // doubled first so later escapes are not doubled again, double quotes become
                // single quotes, and each kind of line break becomes a literal \n; e.g. a"b + CRLF
                // + c becomes a'b\nc.
                errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");
                // Evaluating a throw statement raises the error in the page's script context,
                // where the browser reports it.
                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"" + "Unhandled Error in Silverlight 2 Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
