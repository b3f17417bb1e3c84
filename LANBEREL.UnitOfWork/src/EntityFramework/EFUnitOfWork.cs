using System.Data.Objects;

namespace LANBEREL.UnitOfWork.EntityFramework
{
    /// <summary>
    /// A unit of work over one Entity Framework object context. Commit saves the pending
    /// changes; disposing disposes the context, dropping what was not saved.
    /// </summary>
    public class EFUnitOfWork<TObjectContext> : UnitOfWork
        where TObjectContext : ObjectContext
    {
        public EFUnitOfWork(TObjectContext context)
        {
            Context = context;
        }

        public TObjectContext Context { get; private set; }

        public override void Commit()
        {
            Context.SaveChanges();
        }

        public override void Dispose()
        {
            Context.Dispose();
        }

        /// <summary>
        /// The given context or, without one, the context of the innermost unit of work of this
        /// context type on the thread.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">No such unit of work is open.</exception>
        internal static TObjectContext GetContext(TObjectContext given)
        {
            if (given != null)
            {
                return given;
            }

            var unit = Find<EFUnitOfWork<TObjectContext>>();
            if (unit == null)
            {
                throw new System.InvalidOperationException("Нет начатой транзакции с БД");
            }

            return unit.Context;
        }
    }
}
