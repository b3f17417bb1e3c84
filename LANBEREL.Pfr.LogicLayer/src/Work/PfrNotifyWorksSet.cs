/*
 * Hands out mail-check work built from its injected dependencies. Every read of GetCheckMailWork
 * creates a new CheckMailWork that shares the same mail client factory, DAL facade and
 * unit-of-work service.
 */
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.LogicLayer.Mail;

namespace LANBEREL.Pfr.LogicLayer.Work
{
  public class PfrNotifyWorksSet : IPfrNotifyWorksSet
  {
    private readonly IMailClientFactory _mailClientFactory;
    private readonly IPfrDalFacade      _dalFacade;
    private readonly IPfrUoWService     _uowService;

    public PfrNotifyWorksSet(IMailClientFactory mailClientFactory, IPfrDalFacade dalFacade, IPfrUoWService uowService)
    {
      _mailClientFactory = mailClientFactory;
      _dalFacade = dalFacade;
      _uowService = uowService;
    }

    public INotificationWork GetCheckMailWork => new CheckMailWork(_mailClientFactory, _dalFacade, _uowService);
  }
}
