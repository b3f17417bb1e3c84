/*
 * Shows an application-wide error screen for an exception, one at a time, and logs every
 * exception. Handle runs the UI work on the UI thread: it builds an ErrorView from the injected
 * factory function and wraps it in a host from the host factory. It decorates that host as an
 * application window, adds the view to the host's region, navigates there, and releases the UI
 * freeze indicator. HasBlock stays set while that screen is up, so further exceptions are only
 * logged. The flag is cleared when the host raises PropertyChanged or when showing the screen
 * fails.
 */
using System;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.Prism;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Services;

namespace LANBEREL.Infrastructure.Module.Navigation
{
    public class ApplicationErrorEventHandler : IPracticesEventHandler<Exception>
    {
        protected ILoggerFacade _logger;

        protected IRegionManager _regionManager;
        
        private IHostContentFactory _hostFactory;
        
        // Если приложение заблочено из-за ошибки. 
        private bool HasBlock;

        protected IUIFreezeIndicator _freezeIndicator;

        private readonly Func<ErrorView> _getErrorViewFunc;

        public ApplicationErrorEventHandler(
            IRegionManager regionManager,
            Func<ErrorView> getErrorViewFunc,
            IHostContentFactory hostFactory,
            ILoggerFacade logger,
            IUIFreezeIndicator freezeIndicator)
        {
            _logger = logger;
            _regionManager = regionManager;
            _getErrorViewFunc = getErrorViewFunc;
            _hostFactory = hostFactory;
            _freezeIndicator = freezeIndicator;
        }

        public void Handle(Exception exception)
        {
            if (!HasBlock)
            {
                // The flag is set before dispatching, so a call arriving while the screen is being
                // built is logged without opening a second one.
                HasBlock = true;
                try
                {
                     UIThreadDispatcher.Instance.Invoke(() =>
                     {
                         ErrorView view = _getErrorViewFunc();
                         view.ViewModel.SetException(exception);
                         // вызываемая "пачка" команд выполняется в UI потоке
                         BaseCanCloseContent host = _hostFactory.CreateHost();
                         var windowDecorator = new ApplicationWindowDecorator();
                         windowDecorator.Decorate(host);
                         // Any property change on the host clears the block, letting the next
                         // exception open a new error screen.
                         host.PropertyChanged += (s, e) =>  HasBlock = false;
                         
                         _regionManager.AddToRegion(host.RegionName, view);
                         _regionManager.RequestNavigate(host.RegionName, ViewNames.ErrorView);

                         //отключаем индикатор заморозки UI
                         _freezeIndicator.UnFreeze();

                     }, DispatcherPriority.Normal);
                }
                catch(Exception e)
                {
                    _logger.Log(string.Format("Ошибка отображения исключения: {0}", e.FullMessage()), Category.Exception, Priority.High);
                    // Clearing the flag after a failed display lets the next exception try again
                    // instead of leaving the handler blocked for good.
                    HasBlock = false;
                }
            }

            // This logging runs on every call, whether or not an error screen was opened.
            _logger.Log("{0} ( {1} ).".SetParams(exception.Message, exception.StackTrace), Category.Exception, Priority.High);
        }
    }
}
