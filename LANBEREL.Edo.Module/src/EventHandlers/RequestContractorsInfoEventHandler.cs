/*
 * Fills a contractor info request from the local database. It selects non-archived contractors,
 * narrowed to one INN when the argument carries one, and the contractors info factory turns each
 * into an info object.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.Module.Factories;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Edo.Module.EventHandlers
{
    class RequestContractorsInfoEventHandler : IPracticesEventHandler<RequestContractorsInfoEventArg>
    {
        protected readonly IEdoDalFacade _dalFacade;
        protected readonly IEdoUoWService _uowService;
        protected readonly IContractorsInfoFactory _contractorsInfoFactory;

        public RequestContractorsInfoEventHandler(IEdoDalFacade dalFacade, IEdoUoWService uowService, IContractorsInfoFactory contractorsInfoFactory)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _contractorsInfoFactory = contractorsInfoFactory;
        }

        public void Handle(RequestContractorsInfoEventArg parameter)
        {
            // The query runs inside a unit-of-work scope, and ToArray loads the rows before the
            // scope is disposed.
            using (_uowService.GetScope())
            {
	            var queryParmas = new EdoContractorQueryParam { IsArchived = false };
				// A null or empty INN leaves ConsistParameters unset, so every non-archived
				// contractor is returned.
				if(!string.IsNullOrEmpty(parameter.Inn))
					queryParmas.ConsistParameters = new Dictionary<Edo.DAL.Enums.UniqueParameters, string>
						{{Edo.DAL.Enums.UniqueParameters.INN, parameter.Inn}};
                var contractors = _dalFacade.Repositories.ContractingPartyRepository.Query(queryParmas).ToArray();
                // OfType keeps only results that are IContractorInfo, which drops any null the
                // factory returns.
                parameter.AddContractorsInfo(contractors.Select(c => _contractorsInfoFactory.GetInfo(c, parameter.NeedLicenses)).OfType<IContractorInfo>());
            }
        }
    }
}
