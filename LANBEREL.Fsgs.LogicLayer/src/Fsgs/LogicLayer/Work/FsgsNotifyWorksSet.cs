/*
 * Keeps four services received at construction and uses them only to build a CheckMailWork, which
 * it hands out through GetCheckMailWork as an INotificationWork.
 */
namespace LANBEREL.Fsgs.LogicLayer.Work
{
	using TORDALOR.FSGS.LogicLayer.Interfaces;
	using LANBEREL.Fsgs.DAL.Entities;
	using LANBEREL.Fsgs.DAL.Facade;
	using LANBEREL.Fsgs.LogicLayer.Services;
	using LANBEREL.Infrastructure.Interface;
	using LANBEREL.Infrastructure.Interface.Entities;
	using LANBEREL.Infrastructure.Interface.Enums;
	using LANBEREL.Infrastructure.Interface.Services;
	using LANBEREL.Repository;
	using LANBEREL.Resources.Fsgs;
	using LANBEREL.UnitOfWork;

  public class FsgsNotifyWorksSet : IFsgsNotifyWorksSet
  {
    private IClientsRepository _clientRepository;
    private IFsgsDalFacade _dalFacade;
    private IFsgsUoWService _uowService;
    private IFsgsSettingsService _settingsServicee;

    /// <summary>
    /// No argument is checked here, so a null service is stored as is and reaches CheckMailWork
    /// unchanged the next time GetCheckMailWork is read.
    /// </summary>
    public FsgsNotifyWorksSet(IClientsRepository clientRepository, IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IFsgsSettingsService settingsServicee)
    {
      _clientRepository = clientRepository;
      _dalFacade = dalFacade;
      _uowService = uowService;
      _settingsServicee = settingsServicee;
    }

    /// <summary>
    /// Each access returns a new CheckMailWork that shares the injected services.
    /// </summary>
    public INotificationWork GetCheckMailWork
    {
      get { return new CheckMailWork(_clientRepository, _dalFacade, _uowService, _settingsServicee); }
    }
  }
}
