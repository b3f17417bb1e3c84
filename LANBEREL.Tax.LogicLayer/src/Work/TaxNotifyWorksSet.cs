/*
 * Supplies notification works for the tax module, built from the mail client factory, DAL facade
 * and unit-of-work service it was given.
 */
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.MailExchange;

namespace LANBEREL.Tax.LogicLayer.Work
{
    public class TaxNotifyWorksSet : ITaxNotifyWorksSet
    {
        private IMailClientFactory _mailClientFactory;
        private ITaxDalFacade _dalFacade;
        private ITaxUoWService _uowService;

        public TaxNotifyWorksSet(
            IMailClientFactory mailClientFactory,
            ITaxDalFacade dalFacade,
            ITaxUoWService uowService)
        {
            _mailClientFactory = mailClientFactory;
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        #region ITaxNotifyWorksSet Members

        /// <summary>
        /// Each read creates a new CheckMailWork that shares these injected services.
        /// </summary>
        public INotificationWork GetCheckMailWork
        {
            get { return new CheckMailWork(_mailClientFactory, _dalFacade, _uowService); }
        }

        #endregion
    }
}
