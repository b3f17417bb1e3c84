using System;
using System.Linq;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.DAL.Implementation.Repositories
{
    /// <summary>
    ///     Репозитория для получения видимости колонок в разных отчётах.
    /// </summary>
    internal class TaxDisabledColumnsRepository : ITaxDisabledColumnsRepository
    {
        /// <summary>
        ///     Устанавливает видимость столбца в отчёте.
        /// </summary>
        /// <param name="nodeType">Тип отчёта</param>
        /// <param name="column">Тип тэга</param>
        /// <param name="value">Признак запрета</param>
        public void SetDisableColumn(NavigationTreeNodes nodeType, TaxColumns column, bool value)
        {
            // Node and column are stored as the integer values of the enums, so renumbering either
            // enum changes which stored rows match.
            DisabledColumns entity = GetContext().DisabledColumns.FirstOrDefault(c => c.Node == (int) nodeType && c.Column == (int) column);

            // Changes are only queued on the context; nothing is written until the current unit of
            // work submits it.
            if (entity != null && value)
                GetContext().DisabledColumns.DeleteOnSubmit(entity);

            // A row is inserted only when none exists, so repeated calls with the same arguments
            // never queue duplicates.
            if (entity == null && !value)
            {
                DisabledColumns newEntity = new DisabledColumns {Node = (int) nodeType, Column = (int) column};
                GetContext().DisabledColumns.InsertOnSubmit(newEntity);
            }
        }
        /// <summary>
        ///     Выясняет запрещен ли столбец в отчёте.
        /// </summary>
        /// <param name="nodeType">Тип отчёта</param>
        /// <param name="column">Тип тэга</param>
        /// <returns>Истина, если отключена колонка.</returns>
        public bool IsColumnDisabled(NavigationTreeNodes nodeType, TaxColumns column)
        {
            // A column counts as disabled when any row exists for this node and column pair.
            return GetContext().DisabledColumns.Any(c => c.Node == (int) nodeType && c.Column == (int) column);
        }
        private TaxDataContext GetContext()
        {
            // Works only inside a LINQ to SQL unit of work over this data context; any other kind
            // of current unit of work, or none, yields null.
            TaxDataContext context = (UnitOfWork.UnitOfWork.Current as LinqToSqlUnitOfWork<TaxDataContext>)?.Context;

            // Failing here keeps callers from querying or queuing changes with no unit of work in
            // progress to submit them.
            if (context == null)
                throw new Exception("Нет начатой транзакции с БД");

            return context;
        }
    }
}
