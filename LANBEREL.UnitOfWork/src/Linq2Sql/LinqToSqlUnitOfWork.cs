using System;
using System.Data.Linq;

namespace LANBEREL.UnitOfWork.Linq2Sql
{
    /// <summary>
    /// A unit of work over one LINQ to SQL data context. Commit submits the pending changes,
    /// through <see cref="IDataContext"/> when the context implements it; disposing disposes the
    /// context, dropping what was not submitted.
    /// </summary>
    public class LinqToSqlUnitOfWork<TDataContext> : UnitOfWork
        where TDataContext : DataContext
    {
        public LinqToSqlUnitOfWork(TDataContext context)
        {
            Context = context;
        }

        public TDataContext Context { get; private set; }

        public override void Commit()
        {
            var dataContext = Context as IDataContext;
            if (dataContext != null)
            {
                dataContext.SubmitChanges();
            }
            else
            {
                Context.SubmitChanges();
            }
        }

        public override void Dispose()
        {
            Context.Dispose();
        }

        /// <summary>
        /// The given context or, without one, the context of the innermost unit of work of this
        /// context type on the thread.
        /// </summary>
        /// <exception cref="InvalidOperationException">No such unit of work is open.</exception>
        internal static TDataContext GetContext(TDataContext given)
        {
            if (given != null)
            {
                return given;
            }

            var unit = Find<LinqToSqlUnitOfWork<TDataContext>>();
            if (unit == null)
            {
                throw new InvalidOperationException("Нет начатой транзакции с БД");
            }

            return unit.Context;
        }
    }
}
