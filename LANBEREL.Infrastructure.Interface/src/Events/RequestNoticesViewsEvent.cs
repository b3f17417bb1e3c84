using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Запрос представлений уведомлений, показываемых при запуске, от модулей
    /// </summary>
    public class RequestNoticesViewsEvent : CompositePresentationEvent<RequestNoticesViewsEventArg>
    {
    }

    /// <summary>
    /// Аргумент запроса: модули добавляют свои представления уведомлений
    /// </summary>
    public class RequestNoticesViewsEventArg : EventArgs
    {
        private readonly List<INotifyCanCloseView> _views = new List<INotifyCanCloseView>();

        /// <summary>
        /// Представления в порядке добавления
        /// </summary>
        public IEnumerable<INotifyCanCloseView> Views
        {
            get { return _views.AsEnumerable(); }
        }

        public void AddView(INotifyCanCloseView view)
        {
            _views.Add(view);
        }
    }
}
