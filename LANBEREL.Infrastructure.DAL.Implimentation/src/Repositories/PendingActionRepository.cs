/*
 * Stores pending actions through the generic LINQ to SQL repository base. It supplies the pieces
 * the base needs: a builder wrapping a business entity, a fresh entity for new records, and a
 * lookup of the stored row by identifier. ExecuteCommand lets callers run a raw SQL command on the
 * same data context.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Repositories
{
    internal class PendingActionRepository :
    BaseLTSqlRepository
    <IPendingAction, PendingAction,
     IPendingActionBuilder, InfrastructureDataContext>
     ,
    IPendingActionRepository
    {
        public PendingActionRepository(Func<InfrastructureDataContext, IRepositoryMapper<IPendingAction, PendingAction>>
                                           mapperGenerator)
            : base(mapperGenerator)
        {
        }

        public PendingActionRepository(Func<InfrastructureDataContext, IRepositoryMapper<IPendingAction, PendingAction>>
                                           mapperGenerator, InfrastructureDataContext context)
            : base(mapperGenerator, context)
        {
        }

        protected override void AdditionalActionsWhenDeleting(IPendingAction entity)
        {
            
        }

        protected override IPendingActionBuilder GetBuilder(IPendingAction entity)
        {
            return new PendingActionBuilder(entity);
        }


        protected override IPendingAction GetNewBusinessEntity()
        {
            return new PendingActionEntity();
        }

        /// <summary>
        /// Passes the command text and its arguments unchanged to the data context and returns the
        /// count it reports.
        /// </summary>
        public int ExecuteCommand(string command, params object[] parameters)
        {
            return DataContext.ExecuteCommand(command, parameters);
        }

        protected override PendingAction Find(IPendingAction bEntity)
        {
            // The identifier is made a string before the query because stored rows keep it as
            // text, so the lambda compares against a ready value. The result is null when no row
            // matches.
            var key = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == key);
        }
    }
}
