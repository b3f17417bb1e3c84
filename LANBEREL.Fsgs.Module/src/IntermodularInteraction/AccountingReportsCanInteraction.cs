/*
 * Decides whether an accounting report may be handed to the statistics module for a company. The
 * request must carry the company identifier as a string that parses as a Guid. The answer is then
 * whether at least one available connection exists for that company, checked inside a read-only
 * unit-of-work scope.
 */
using System;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.IntermodularInteraction.Entities;
using LANBEREL.Infrastructure.Interface.IntermodularInteraction.Enums;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Fsgs.Module.IntermodularInteraction
{
    /// <summary>
    /// An accounting report can go to the statistics channel when the company has an available
    /// statistics connection.
    /// </summary>
    public class AccountingReportsCanInteraction : ICanInteractionAction
    {
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;

        public AccountingReportsCanInteraction(IFsgsDalFacade dalFacade, IFsgsUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        public bool CanInteract(IParamsCatalog<IntermodularInteractionRequestArgs> interactionRequestArgs)
        {
            Guid companyIdentifier;
            // A missing parameter, or a value that is not a string, gives null.
            var id = interactionRequestArgs.Contains(IntermodularInteractionRequestArgs.CompanyIdentifierString)
                ? interactionRequestArgs.GetParameter(IntermodularInteractionRequestArgs.CompanyIdentifierString) as string
                : null;
            // Guid.TryParse fails on null and on malformed text, so such requests answer false
            // without a database query.
            if (!Guid.TryParse(id, out companyIdentifier))
                return false;
            using (_uowService.GetReadonlyScope())
            {
                // An existence check only: one available connection of the company is enough.
                return _dalFacade.Repositories.ConnectionRepository.QueryExists(new FsgsConnectionQueryParam
                {
                    CompanyIdentifiers = new[] { companyIdentifier },
                    IsAvailable = true
                });
            }
        }
    }
}
