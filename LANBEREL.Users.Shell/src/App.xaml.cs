using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.PresentationLibrary.Themes;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Log;
using LANBEREL.Utility.WPF.App;
using LANBEREL.WPF.AttachedProperties;
using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;

namespace LANBEREL.Users.Shell
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : ApplicationWithThemes
    {
        private UsersBootsrapper _bootstrapper;

        private bool critiacalError;

        /// <summary>
        /// Default constructor
        /// </summary>
        public App() : base()
        {
            // Set before anything reads configuration, so settings come from the shared
            // LANBEREL.Infrastructure.Shell.exe.config in the base directory rather than this
            // executable's own file.
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("{0}.config", "LANBEREL.Infrastructure.Shell.exe")));

            //Define unhandled exception handlers
            this.DispatcherUnhandledException += Dispatcher_UnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // Done in the constructor so it applies before the bootstrapper builds any window.
            Animation.SetDisableAnimationSetting(true);
            ThemesManager.GetCurrentTheme();
        }

        /// <summary>
        /// Handle unhandled application exceptions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            LogException(e.ExceptionObject as Exception);
        }

        /// <summary>
        /// Handle unhandled dispatcher exceptions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            if (critiacalError) { return; }

            // Set before logging or showing the message so that any further dispatcher error
            // returns at once instead of opening another dialog.
            critiacalError = true;
            try
            {
                LogException(e.Exception);
                MessageBox.Show(e.Exception.FullMessage());
            }
            catch { }


            // Reached even if logging or the message box threw, so the process always ends after
            // the first dispatcher error.
            Environment.Exit(Environment.ExitCode);
        }

        /// <summary>
        /// Saves an unhandled exception to the log
        /// </summary>
        /// <param name="ex"></param>
        private void LogException(Exception ex)
        {
            // Nothing is logged until OnStartup has created the bootstrapper, or when the error
            // object is not an Exception.
            if (_bootstrapper != null && ex != null)
            {
                ILoggerFacade log = new Log4NetLoggerFacade();
                log.Log(ex.FullMessage(), Category.Exception, Priority.High);
            }
        }


        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            //Initialize the bootstrapper
            _bootstrapper = new UsersBootsrapper();
            _bootstrapper.Run();
        }
    }
}
