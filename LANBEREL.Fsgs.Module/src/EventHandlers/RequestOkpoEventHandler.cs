/*
 * Fills in a company's OKPO from its main FSGS connection, looked up inside a unit-of-work scope.
 */
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Utility.Prism;
using LANBEREL.Infrastructure.Interface.Events;
using System.Linq;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
    class RequestOkpoEventHandler : IPracticesEventHandler<RequestOkpoEventArg>
    {
        protected readonly IFsgsDalFacade _dalFacade;
        protected readonly IFsgsUoWService _uowService;

        public RequestOkpoEventHandler(IFsgsDalFacade dalFacade, IFsgsUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        #region Implementation of IPracticesEventHandler<RequestOkpoEventArg>

        public void Handle(RequestOkpoEventArg arg)
        {
            using ( _uowService.GetScope())
            {
                // arg.Company must be non-null, since its Identifier is read without a check.
                FsgsConnectionQueryParam connectionParam = new FsgsConnectionQueryParam() {CompanyIdentifiers = new[]{arg.Company.Identifier}};
                // All the company's connections are fetched regardless of availability, and the
                // first one flagged IsMain is used. If none is flagged, the argument's Okpo is
                // left unchanged.
                var connection = _dalFacade.Repositories.ConnectionRepository.Query(connectionParam).FirstOrDefault(e => e.IsMain);
                if (connection != null)
                {
                    arg.Okpo = connection.Okpo;
                }
            }
        }

        #endregion
    }
}
