/*
 * Hands out mail-checking work objects built from the mail client set, DAL facade and unit-of-work
 * service given at construction.
 */
using LANBEREL.Pribevio.LogicLayer.Mail;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Pribevio.LogicLayer.Work
{
    public class NotifyWorksSet : IPribevioNotifyWorksSet
    {
        private IMailClientSet _mailClientSet;
        private IPribevioDalFacade _dalFacade;
        private IPribevioUoWService _uowService;

        public NotifyWorksSet(IMailClientSet mailClientSet, IPribevioDalFacade dalFacade, IPribevioUoWService uowService)
        {
            _mailClientSet = mailClientSet;
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        #region IPribevioNotifyWorksSet implementation

        /// <summary>
        /// задача на получение сообщения с сервера
        /// </summary>
        public INotificationWork GetCheckMailWork
        {
            get
            {
                // Each read creates a new CheckMailWork, so two reads give separate work objects
                // that still share the same three dependencies.
                return new CheckMailWork(_mailClientSet, _dalFacade, _uowService);
            }
        }
        #endregion
    }
}
