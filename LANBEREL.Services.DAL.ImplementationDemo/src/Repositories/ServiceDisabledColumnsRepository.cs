/*
 * Records per-column flags in the Services_DisabledColumns table of the current unit of work's
 * Entity Framework context. A column counts as present when a row holds its enum value.
 * IsColumnDisabled reports whether such a row exists, and SetDisabledColumn adds or deletes that
 * row. Both methods need a unit of work of the demo context type to be open before they are
 * called, and changes are only staged on that context because nothing here saves them.
 */
using System;
using System.Linq;
using LANBEREL.Services.DAL.Repositories;
using LANBEREL.Services.DAL.ImplementationDemo.EntityDataModel;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.EntityFramework;
using LANBEREL.Services.DAL.Enums;

namespace LANBEREL.Services.DAL.ImplementationDemo.Repositories
{
    public class ServiceDisabledColumnsRepository : IDisabledColumnsRepository
    {
        public ServiceDisabledColumnsRepository() : base() { }

        public bool IsColumnDisabled(ServiceColumns column)
        {
            int intColumn = (int)column;
            return GetContext().Services_DisabledColumns.Any(c => c.Collumn == intColumn);
        }

        public void SetDisabledColumn(ServiceColumns column, bool value)
        {
            int intColumn = (int)column;
            Services_DisabledColumns disabledColumn = GetContext().Services_DisabledColumns.FirstOrDefault(c => c.Collumn == intColumn);

            // Value true deletes an existing row and value false adds a missing one. A row that
            // already matches the request is left alone, so repeated calls with the same value
            // change nothing.
            if (disabledColumn != null && value)
                GetContext().DeleteObject(disabledColumn);

            if (disabledColumn == null && !value)
            {
                disabledColumn = new Services_DisabledColumns() { Collumn = (long)column };
                GetContext().AddToServices_DisabledColumns(disabledColumn);
            }
        }

        #region Методы получения текущей транзакции

        ContractorsCheckDemoDBEntities GetContext()
        {
            // A missing current unit of work leaves the context null and raises the exception
            // below. A current unit of work of another type fails at the cast instead.
            ContractorsCheckDemoDBEntities context = ((EFUnitOfWork<ContractorsCheckDemoDBEntities>)LANBEREL.UnitOfWork.UnitOfWork.Current)?.Context;
            if (context == null)
            {
                throw new Exception("Нет начатой транзакции с БД");
            }
            return context;
        }

        #endregion
    }
}
