/*
 * Points the process at a shared configuration file, turns off animations, reads the current
 * theme, and starts the admin bootstrapper on startup. Unhandled exceptions from the UI dispatcher
 * and from the app domain go to one logging method. A dispatcher exception also shows a message
 * box and ends the process. Nothing is logged until OnStartup has created the bootstrapper.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Logging;

using LANBEREL.Admin.Bootstrapping;
using LANBEREL.PresentationLibrary.Themes;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Log;
using LANBEREL.WPF.AttachedProperties;
using LANBEREL.Utility.WPF.App;

namespace LANBEREL.Admin
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : ApplicationWithThemes
    {
        private AdminBootstrapper _bootstrapper;
        /// <summary>
        /// Set on the first dispatcher exception, so later ones (for example while the message box
        /// is open) return at once instead of being reported again.
        /// </summary>
        private bool critiacalError = false;

        public App()
        {
            // Done first in the constructor, so configuration reads use the shell executable's
            // .config file in the base directory.
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("{0}.config", "LANBEREL.Infrastructure.Shell.exe")));
            DispatcherUnhandledException += Dispatcher_UnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            // Disable animations
            Animation.SetDisableAnimationSetting(true);

            // Get current theme
            ThemesManager.GetCurrentTheme();
        }

        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The cast gives null for thrown objects that are not Exception, and LogException
            // skips those.
            LogException(e.ExceptionObject as Exception);
        }

        void Dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            if (critiacalError)
                return;
            critiacalError = true;
            try
            {
                LogException(e.Exception);
                MessageBox.Show(e.Exception.FullMessage());
            }
            catch
            {
            }

            // Reached even if logging or the message box threw, because the exception is left
            // unhandled.
            Environment.Exit(Environment.ExitCode);
        }

        private void LogException(Exception ex)
        {
            // Exceptions raised before OnStartup assigns the bootstrapper are not logged.
            if (_bootstrapper != null && ex != null)
            {
                ILoggerFacade log4NetLoggerFacade = new Log4NetLoggerFacade();
                log4NetLoggerFacade.Log(ex.FullMessage(), Category.Exception, Priority.High);
            }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // Assigned before Run, so exceptions during bootstrapping are logged.
            _bootstrapper = new AdminBootstrapper();
            _bootstrapper.Run();
        }

    }
}
