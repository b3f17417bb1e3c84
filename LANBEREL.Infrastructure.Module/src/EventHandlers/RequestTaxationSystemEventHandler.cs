/*
 * Answers a request for a company's taxation settings by filling in the request argument itself.
 * Handle reads the company's tax parameters through the DAL facade inside a read-only unit-of-work
 * scope. It then copies the tax system types and other tax types onto the argument, so the caller
 * reads the result from the object it passed in.
 */
using System.Collections.Generic;
using System.Linq;

using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Prism;

using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Module.EventHandlers
{
    /// <summary>
    /// Обработчик запроса системы налогообложения 
    /// </summary>
    class RequestTaxationSystemEventHandler : IPracticesEventHandler<RequestTaxationSystemArg>
    {
        private IInfrastructureUoWService _uowService;
        private IInfrastructureDalFacade _dalFacade;

        public RequestTaxationSystemEventHandler(
            IInfrastructureUoWService uowService, 
            IInfrastructureDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        public void Handle(RequestTaxationSystemArg parameter)
        {
            // The read-only scope wraps the repository query and is disposed when the block ends,
            // before Handle returns.
            using (var unitOfWorkScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
            {
                var repo = _dalFacade.Repositories.TaxparamsRepository;
                TaxParamsQuery query = new TaxParamsQuery
                {
                    CompanyIdentifier = parameter.Compnay.Identifier
                };

                // Only the first matching record is used; any further records for the same company
                // identifier are ignored.
                var taxparam = repo.Query(query).FirstOrDefault();

                if (taxparam.IsNotNull())
                {
                    parameter.TaxationSystem = taxparam.TaxSystemTypes;
                    parameter.OtherTaxes = taxparam.OtherTaxesTypes;
                }
                else
                {
                    // With no record found, both outputs are replaced with empty collections
                    // instead of keeping whatever the argument held before.
                    parameter.TaxationSystem = new List<TaxationSystemEnum>();
                    parameter.OtherTaxes = new OtherTaxesEnum[0];
                }
            }
        }
    }
}
