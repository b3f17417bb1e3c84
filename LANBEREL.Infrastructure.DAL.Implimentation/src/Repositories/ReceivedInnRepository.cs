/*
 * Stores and searches ReceivedInn records through the context of the current LinqToSqlUnitOfWork.
 * AddReseivedInn only queues an insert, which is written when that unit of work submits.
 * GetReceivedInns narrows the table with optional filters, applies paging and projects each row
 * into a ReceivedInnEntity holding a FioEntity. GetTotalCount counts the whole table and ignores
 * any filter.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Repositories
{
    internal class ReceivedInnRepository : IReceivedInnRepository
    {
        public void AddReseivedInn(IReceivedInn receivedInn)
        {
            // The FIO parts go to separate name columns: Имя to FirsName, Фамилия to SecondName
            // and Отчество to Patronymic.
            var entity = new ReceivedInn
            {
                DateBirth = receivedInn.BirthDate,
                Inn = receivedInn.Inn,
                FirsName = receivedInn.FIO.Имя,
                SecondName = receivedInn.FIO.Фамилия,
                Patronymic = receivedInn.FIO.Отчество
            };

            DataContext.ReceivedInns.InsertOnSubmit(entity);
        }

        public IEnumerable<IReceivedInn> GetReceivedInns(ReceivedInnQueryParam param)
        {
            var innSource = DataContext.ReceivedInns.AsQueryable();

            // Text filters are substring matches and are skipped when null or empty; all given
            // filters combine with AND.
            if (param.Inn.IsNotNullEmpty())
            {
                innSource = innSource.Where(t => t.Inn.Contains(param.Inn));
            }

            if (param.FirstName.IsNotNullEmpty())
            {
                innSource = innSource.Where(t => t.FirsName.Contains(param.FirstName));
            }

            if (param.LastName.IsNotNullEmpty())
            {
                innSource = innSource.Where(t => t.SecondName.Contains(param.LastName));
            }

            if (param.Patronymic.IsNotNullEmpty())
            {
                innSource = innSource.Where(t => t.Patronymic.Contains(param.Patronymic));
            }

            if (param.DateBirth != null)
            {
                innSource = innSource.Where(t => t.DateBirth == param.DateBirth);
            }

            // Paging follows filtering. A null or non-positive SkipCount skips nothing, a null or
            // negative TakeCount takes all rows, and zero takes none. For example, SkipCount 20
            // with TakeCount 10 yields the 21st to 30th matching rows.
            innSource = param.SkipCount == null || param.SkipCount.Value <= 0 ? innSource : innSource.Skip(param.SkipCount.Value);

            innSource = param.TakeCount == null ? innSource : (param.TakeCount.Value < 0
                    ? innSource
                    : (param.TakeCount.Value > 0 ? innSource.Take(param.TakeCount.Value) : Enumerable.Empty<ReceivedInn>().AsQueryable()));

            // FioEntity receives SecondName, FirsName and Patronymic in that order, and ToList
            // runs the query while the context is still current.
            var result = innSource
                .Select(e => new ReceivedInnEntity(
                    new FioEntity(
                        e.SecondName,
                        e.FirsName,
                        e.Patronymic
                    ))
                    {
                        BirthDate = e.DateBirth,
                        Inn = e.Inn
                    })
                .Cast<IReceivedInn>()
                .ToList();

            return result;
        }

        public int GetTotalCount()
        {
            return DataContext.ReceivedInns.Count();
        }

        private InfrastructureDataContext DataContext
        {
            get
            {
                var uow = (LinqToSqlUnitOfWork<InfrastructureDataContext>)LinqToSqlUnitOfWork<InfrastructureDataContext>.Current;

                return uow.Context;
            }
        }
    }
}
