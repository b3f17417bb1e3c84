/*
 * Starts the WPF application. The constructor hooks the unhandled-exception handlers and applies
 * the animation and theme settings, and the ContinueStartup override registers binding-expression
 * converters and runs CustomBootstrapper. Both exception handlers log through the logger resolved
 * from the bootstrapper's container, so nothing is logged until _bootstrapper is set. A dispatcher
 * exception is shown to the user and ends the process. When another instance is already running,
 * IsRunContinue signals it through a named event and then defers to the base check.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using LANBEREL.Utility.ApplicationArgs;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.Shell.Bootstrapping;
using LANBEREL.Infrastructure.Shell.Properties;
using Microsoft.Practices.Unity;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.WPF;
using System.Threading;
using LANBEREL.Infrastructure.Shell.SplashScreen;
using System.Windows.Threading;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Utility.WPF.App;
using LANBEREL.WPF.AttachedProperties;

namespace LANBEREL.Infrastructure.Shell
{
    /// <summary>
    /// Логика взаимодействия для App.xaml
    /// </summary>
    public partial class App : ApplicationWithMultiRunCheck
    {
        /// <summary>Конструктор приложения</summary>
        public App()
        {
            // Dispatcher exceptions come from the UI thread and end the process.
            DispatcherUnhandledException += Dispatcher_UnhandledException;
            // The AppDomain handler sees exceptions from any thread but only logs them.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Animation.SetDisableAnimationSetting(LANBEREL.Utility.Properties.Settings.Default.DisableAnimation);
            PresentationLibrary.Themes.ThemesManager.GetCurrentTheme();
        }

        private void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
            LogException(e.ExceptionObject as Exception);
        }

        /// <summary>
        /// Имя события запуска
        /// </summary>
        override protected string EventName { get { return BaseEventName; } }

        /// <summary>
        /// Нужно ли позволять более одного запуска одного экземпляра приложения
        /// </summary>
        override protected bool AllowMultipleInstancesSetting
        {
            get { return DAL.Properties.Settings.Default.AllowMultipleInstances; }
        }
        override protected void ContinueStartup()
        {
            TypeDescriptorHelper.RegisterExpressionConvertor<System.Windows.Data.BindingExpression, BindingConvertor>();
            TypeDescriptorHelper.RegisterExpressionConvertor<System.Windows.Data.MultiBindingExpression, MultiBindingConvertor>();

            try
            {
                _bootstrapper = new CustomBootstrapper(EventName);
                _bootstrapper.Run();
            }
            catch (Exception ex)
            {
                // A failed bootstrap is shown with FullMessage and ends the process; it is not
                // logged.
                System.Windows.MessageBox.Show(ex.FullMessage(), "Ошибка запуска приложения", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                System.Environment.Exit(System.Environment.ExitCode);
            }
        }

        void Dispatcher_UnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // The flag lets the handler act once. An exception raised while the message box is
            // open returns here at once instead of opening more boxes.
            if (critiacalError)
                return;
            critiacalError = true;
            try
            {
                LogException(e.Exception);
                System.Windows.MessageBox.Show(e.Exception.FullMessage());
            }
            catch { }
            System.Environment.Exit(System.Environment.ExitCode);
        }
        
        private void LogException(Exception ex)
        {
            // Does nothing before the bootstrapper exists, or when the AppDomain's exception
            // object is not an Exception, because the as cast then gives null.
            if (_bootstrapper != null && ex != null)
            {
                _bootstrapper.Container.Resolve<ILoggerFacade>().Log(ex.FullMessage(), Category.Exception, Priority.High);
            }
        }
        protected override bool IsRunContinue(IDictionary<CommandArgs, string> startupParams)
        {
            if (IsAppRunning())
            {
                // The event is named and auto-reset, so Set releases at most one thread waiting on
                // ShowEventName, including one in another process.
                EventWaitHandle eventWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset, ShowEventName);
                eventWaitHandle.Set();
            }
            return base.IsRunContinue(startupParams);
        }

        bool critiacalError = false;
        CustomBootstrapper _bootstrapper;


        /// <summary>
        /// For a BaseEventName of "App" this gives "App_Show".
        /// </summary>
        protected string ShowEventName { get => BaseEventName + "_Show"; }
    }
}
