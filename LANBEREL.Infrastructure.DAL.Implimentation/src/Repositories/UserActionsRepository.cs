/*
 * Appends entries to the user action history table through the context of the current unit of
 * work.
 */
using System;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Repositories
{
    internal class UserActionsRepository : IUserActionsRepository
    {
        #region IUserActionsRepository Members

        public void WriteUserAction(string userLogin, Enums.UserActionType action, string actionContent)
        {
            // The row is only queued and is saved when the unit of work submits. The date is the
            // local clock at call time, and the action type is stored as its byte value.
            GetContext().UserActionsHistories.InsertOnSubmit(new Content.DataContext.UserActionsHistory
                                                                 {
                                                                     ActionContent = actionContent,
                                                                     ActionType = (byte) action,
                                                                     Date = DateTime.Now,
                                                                     UserLogin = userLogin
                                                                 });
        }

        #endregion

        /// <summary>
        /// Throws when no unit of work is current or it has no context, so a write is never
        /// attempted outside one.
        /// </summary>
        private Content.DataContext.InfrastructureDataContext GetContext()
        {
            var unitOfWork = ((LinqToSqlUnitOfWork<Content.DataContext.InfrastructureDataContext>)UnitOfWork.UnitOfWork.Current);
            var context = unitOfWork == null ? null : unitOfWork.Context;
            if (context == null)
                throw new Exception("Нет начатой транзакции с БД");
            return context;
        }
    }
}
