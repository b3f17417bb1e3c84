using TORDALOR.FSGS.DAL.Enums;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Reflection;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Logging;
using Category = Microsoft.Practices.Prism.Logging.Category;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
	/// <summary>
	/// Действие "Проверка, обновление данных подключения к серверу".
	/// Сервер в режиме ЦО или ЦА.
	/// </summary>
	public class UpdatePostServerActivity : UpdateActivity
	{
    #region Parameters

    /// <summary>
    /// Lock lifetime in seconds: 60 * 5 = 300, so a lock left behind by a crashed run stops
    /// blocking new refreshes after five minutes.
    /// </summary>
    public const int FsgsConnectionParamsLifetime_Seconds = 60 * 5;

    #endregion

    /// <summary>
    /// Сервис извлечения настроек.
    /// </summary>
    private IFsgsSettingsService _settingsService;

    /// <summary>
    /// Репозиторий загрузки клиентского прокси.
    /// </summary>
    private IClientsRepository _clientsRepository;

    /// <summary>
    /// Сервис инфраструктурного доменного контекста.
    /// </summary>
    private IInfrastructureUoWService _uowInfrastructureService;

    private IUpdateLockRepository _updateLockRepository;

    private readonly ILoggerFacade _logger;
    private readonly IFsgsUoWService _uowService;
    private readonly IFsgsDalFacade _dalFacade;

    public UpdatePostServerActivity(UpdateMode mode, IFsgsSettingsService settingsService, IClientsRepository clientsRepository,
      IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository, ILoggerFacade logger,
      IFsgsUoWService uowService, IFsgsDalFacade dalFacade)
      : base(UpdateRequestNames.UpdatePostServer.GetStringValueFrom(), mode,
      UpdateActivityGroupName.CertAndSettings, UpdateRequestNames.UpdatePostServer)
		{
			_settingsService = settingsService;
			_clientsRepository = clientsRepository;
			_uowInfrastructureService = uowInfrastructureService;
      _updateLockRepository = updateLockRepository;
      _logger = logger;
		  _uowService = uowService;
		  _dalFacade = dalFacade;
		}

		/// <summary>
		/// Выполняет обновление настроек поста сбора на сервере postServerInfo.
		/// При ошибке выполнения закрывает прогресс бар и сообщает об ошибке.
		/// </summary>
		/// <param name="progress">прогресс бар</param>
		protected override void InnerRun(IProgressReport progress)
		{
		  IUpdateLock updateLock = null;
		  try
		  {
        using (var lockScope = _uowInfrastructureService.GetReadWriteScope())
        {
          // The lock is grasped in a read-write scope that is committed here, as in
          // UpdateFormsActivity. When it fails, the run halts and the finally block has nothing to
          // release.
          if (!_updateLockRepository.GraspLock(FsgsConnectionParamsLifetime_Seconds, UpdateLockType.FsgsConnectionParams, out updateLock))
          {
            Halt();
            return;
          }
          lockScope.Commit();
        }

        // In this mode, with no available non-archive connections, the refresh is skipped. The
        // lock is still released by the finally block.
        if (_settingsService.GetSetting<bool>("inf:IsCERepMode"))
		    {
          using (_uowService.GetReadonlyScope())
		      {
            var param = new FsgsConnectionQueryParam { IsAvailable = true, ForArchiveCompany = false };

		        // Zero connections counts as "no update needed" rather than an error, so
		        // UpdatesCount stays unchanged.
		        if (_dalFacade.Repositories.ConnectionRepository.QueryCount(param) == 0)
		        {
		          // Считаем, что из-за того, что нет подключений, обновление не требуется.
		          return;
		        }
		      }
		    }
		    
      var reportValue =
				UpdateMode == UpdateMode.Update
				? Text.StartUpdateServerParams
				: Text.StartCheckUpdatesServerParams;
			progress.ReportProgress(reportValue);
		  _logger.Log(reportValue, Category.Debug, Priority.Low);

			var host = _settingsService.ServerHost;
			var port = _settingsService.ServerPort;

			HasUpdates updateCheckResult;

			// The alternative host and port are passed so the client can fall back if the main
			// server is unreachable.
			using (var infoClient = _clientsRepository.GetInfoClient(
				host, port,
				_settingsService.ServerAlternativeHost, _settingsService.ServerAlternativePort))
			{
				// подключаемся к серверу
				progress.ReportProgress(string.Format(Text.ConnectingToServer, host, port));
        _logger.Log(string.Format(Text.ConnectingToServer, host, port), Category.Debug, Priority.Low);
        infoClient.Open();

				// загружаем данные
				reportValue =
					UpdateMode == UpdateMode.Update
					? Text.UpdateServerParams
					: Text.CheckUpdateServerParams;
				progress.ReportProgress(reportValue);
        _logger.Log(reportValue, Category.Debug, Priority.Low);

				// updateCheckResult is read below only outside CreateInstance mode.
				infoClient.UpdatePostServerInfo(_settingsService, UpdateMode, out updateCheckResult);
			}

			// обрабатываем результаты
			if (UpdateMode == UpdateMode.Update)
			{
				reportValue = Text.SuccesUpdateServerParams;	
			}
			else
			{
				if (updateCheckResult == HasUpdates.Yes)
				{
					// Only a check that finds changes adds to UpdatesCount. CreateInstance applies
					// the update and does not count it.
					UpdatesCount++;
					reportValue = Text.NeedUpdateServerParams;
				}
				else
				{
					reportValue = Text.NoNeedUpdateServerParams;
				}
			}

			progress.ReportProgress(reportValue);
      _logger.Log(reportValue, Category.Debug, Priority.Low);
		  }
		  finally
		  {
        // updateLock is null when GraspLock failed or threw, so only a lock this run holds is
        // released. The release gets its own committed scope because the acquiring scope has
        // already closed.
        if (updateLock != null)
        {
          using (var scope = _uowInfrastructureService.GetReadWriteScope())
          {
            _updateLockRepository.ReleaseLock(updateLock);
            scope.Commit();
          }
        }
		  }
		}
	}
}
