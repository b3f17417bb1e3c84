using System;
using LANBEREL.Infrastructure.Interface.Enums;

namespace LANBEREL.Infrastructure.Interface.Services
{
    /// <summary>
    /// Позволяет навигировать между страницами заголовка с проверкой несохраненных данных
    /// </summary>
    public interface IPageNavigationDispatcher
    {
        /// <summary>
        /// Регистрирует страницу
        /// </summary>
        /// <param name="headerPage">Страница заголовка</param>
        /// <param name="isPageChanged">Функция проверки несохраненных данных на странице</param>
        /// <param name="postAction">Метод, который вызывается после успешной навигации</param>
        void Register(HeaderPartsNames headerPage, Func<bool> isPageChanged, Action<Func<bool>> postAction);

        /// <summary>
        /// Queues an action to run later in the navigation flow.
        /// </summary>
        void AddPendingAction(Action pendingAction);

        /// <summary>
        /// Выполняет навигацию на основе указанной страницы
        /// </summary>
        /// <param name="headerPage">Страница, с которой выполняется навигация</param>
        /// <param name="sucessAction">Выполняемый метод в случае перехода к другой странице</param>
        /// <param name="restoreNavigationState">Выполняемый метод в случае корректировки данных</param>
        void NavigateAsyncFrom(HeaderPartsNames headerPage, Action sucessAction, Action restoreNavigationState);

        /// <summary>
        /// Признак того, что в текущий момент времени можно выполнить навигацию на странице.
        /// Таких случаев два:
        /// 	- Для страницы не зарегистрирован метод проверки данных.
        /// 	- Данные не были изменены сразу после перехода на страницу
        /// </summary>
        bool IsNavigationAllowed { get; }

        /// <summary>
        /// Records whether navigation from the given page has taken place.
        /// </summary>
        void SetNavigationRequest(HeaderPartsNames headerPage, bool isNavigated);
    }
}
