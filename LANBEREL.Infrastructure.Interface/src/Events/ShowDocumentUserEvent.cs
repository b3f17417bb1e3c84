using System;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Запрос на показ пользователя, создавшего документ
    /// </summary>
    public class ShowDocumentUserEvent : CompositePresentationEvent<ShowDocumentUserEvent>
    {
        public ShowDocumentUserEvent()
        {
        }

        public ShowDocumentUserEvent(string userLogin, Action<object> navigateViewAction, Action<string> showErrorAction)
        {
            UserLogin = userLogin;
            NavigateViewAction = navigateViewAction;
            ShowErrorAction = showErrorAction;
        }

        /// <summary>
        /// Логин пользователя
        /// </summary>
        public string UserLogin { get; private set; }

        /// <summary>
        /// Действие показа представления со списком пользователей
        /// </summary>
        public Action<object> NavigateViewAction { get; private set; }

        /// <summary>
        /// Действие показа ошибки
        /// </summary>
        public Action<string> ShowErrorAction { get; private set; }
    }
}
