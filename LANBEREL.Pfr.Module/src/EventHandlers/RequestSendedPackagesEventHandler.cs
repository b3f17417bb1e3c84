/*
 * Counts outgoing PFR exchanges for a company and for each company available to the current user
 * that it represents. Handle gathers these company identifiers and resolves them to connection
 * identifiers in batches. It then counts outgoing exchanges over those connections in batches and
 * adds each count to SendedCount. Both loops run inside one required-transaction unit-of-work
 * scope.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Prism;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Utility.Misc;
using LANBEREL.Pfr.DAL;
using LANBEREL.Utility.Extensions.Exceptions;

namespace LANBEREL.Pfr.Module.EventHandlers
{
    using LANBEREL.Infrastructure.DAL.Enums;
    using LANBEREL.Pfr.DAL.Entities;
    using LANBEREL.Pfr.DAL.Repositories;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Utility.Extensions;

    /// <summary>
    /// Обработчик события RequestSendedPackagesEvent
    /// </summary>
    internal class RequestSendedPackagesEventHandler : IPracticesEventHandler<RequestSendedPackagesEventArg>
    {
        /// <summary>
        /// Создает новый класс RequestSendedPackagesEventHandler
        /// </summary>
        public RequestSendedPackagesEventHandler(IPfrDalFacade dalFacade, IPfrUoWService uowService, LANBEREL.Infrastructure.Interface.Entities.IApplicationState appState)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _appState = appState;
        }
        
        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="parameter">Параметр события</param>
        public void Handle(RequestSendedPackagesEventArg parameter)
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                //Запрашиваем данные для УП
                var guids = new[] { parameter.Company.Identifier }.Union(_appState.CompaniesAvailableForCurrentUser
                    .Where(c => c.RepresentedBy != null && c.RepresentedBy.Identifier == parameter.Company.Identifier)
                    .Select(c => c.Identifier)).ToArray();

                // Connection identifiers are collected as strings, because that is the form the
                // exchange query takes.
                List<string> identifiers = new List<string>();

                // Batching keeps each query within the size limit; for example 4500 company
                // identifiers give batches of 2000, 2000 and 500.
                int limit = 2000; //Максимум SQL запроса
                int skip = 0;
                // guids always holds at least the company itself, so the first batch of this
                // do-while is never empty.
                do
                {
                    var taken = guids.Skip(skip).Take(limit);
                    identifiers.AddRange(
                        _dalFacade.Repositories.ConnectionRepository.GetConnectionsInfos(new PfrConnectionQueryParam()
                        {
                            CompanyIdentifiers = taken.ToArray()
                        }).Select(c => c.Identifier.ToString()).ToList());
                    // skip advances by the real batch size, and the loop ends once every
                    // identifier has been used.
                    skip += taken.Count();
                } while (skip < guids.Count());

                // Only outgoing exchanges over the collected connections are counted, in batches of
                // the same limit, and the counts are added onto SendedCount.
                skip = 0;
                // This do-while runs at least once, so with no connections one count query is
                // still made with an empty identifier list.
                do
                {
                    parameter.SendedCount += _dalFacade.Repositories.ExchangeRepository.QueryCount(new PfrExchangeQueryParam()
                    {
                        RelatedConnectionsIdentifiers = identifiers.Skip(skip).Take(limit).ToList(),
                        Direction = Direction.Outgoing
                    });
                    // Here skip steps by the full limit; for example 2500 identifiers give batches
                    // 0–1999 and 2000–2499, and then skip reaches 4000 and the loop ends.
                    skip += limit;
                } while (skip < identifiers.Count);
            }
        }

        ///UOW сервис ПФР
        private readonly IPfrUoWService _uowService;

        ///Фасад ДАЛ ПФР
        private readonly IPfrDalFacade _dalFacade;

        ///Состояние прилодения
        private readonly LANBEREL.Infrastructure.Interface.Entities.IApplicationState _appState;
    }
}
