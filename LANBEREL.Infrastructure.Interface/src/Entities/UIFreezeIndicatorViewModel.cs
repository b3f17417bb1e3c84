using System;
using System.Threading.Tasks;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Базовая модель представления, которая замораживает UI на время длительной работы.
    /// </summary>
    public abstract class UIFreezeIndicatorViewModel : WithCommandsViewModel
    {
        /// <summary>
        /// Индикатор замораживания UI
        /// </summary>
        protected readonly IUIFreezeIndicator _freezeIndeicator;

        /// <summary>
        /// Выполнение действий в потоке UI
        /// </summary>
        protected readonly IDispatcherService _dispatcherService;

        protected UIFreezeIndicatorViewModel(IUIFreezeIndicator freezeIndeicator, IDispatcherService dispatcherService)
        {
            _freezeIndeicator = freezeIndeicator;
            _dispatcherService = dispatcherService;
        }

        /// <summary>
        /// Замораживает UI и выполняет действие в фоновом потоке; по окончании (в том числе с
        /// ошибкой) UI размораживается в потоке UI.
        /// </summary>
        protected void RunWithFreeze(Action action)
        {
            _freezeIndeicator.Freeze();
            Task.Factory.StartNew(() =>
            {
                try
                {
                    action();
                }
                finally
                {
                    _dispatcherService.ExecuteInUIThread(() => _freezeIndeicator.UnFreeze());
                }
            });
        }
    }
}
