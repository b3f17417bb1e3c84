using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.ControlViews;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Запрос представлений параметров импорта подключений компании от модулей
    /// </summary>
    public class CompanyParamsImportEvent : CompositePresentationEvent<CompanyParamsImportEventArg>
    {
    }

    /// <summary>
    /// Аргумент запроса: модули добавляют свои представления параметров импорта
    /// </summary>
    public class CompanyParamsImportEventArg : EventArgs
    {
        private readonly List<IConnectionImportParamsView> _paramsViews = new List<IConnectionImportParamsView>();

        /// <summary>
        /// Представления в порядке добавления
        /// </summary>
        public IEnumerable<IConnectionImportParamsView> ParamsViews
        {
            get { return _paramsViews.AsEnumerable(); }
        }

        public void AddParamsView(IConnectionImportParamsView view)
        {
            _paramsViews.Add(view);
        }
    }
}
