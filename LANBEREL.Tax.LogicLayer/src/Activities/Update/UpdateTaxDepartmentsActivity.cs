/*
 * Refreshes the locally stored e-mail addresses of tax departments from the info service. InnerRun
 * first takes an update lock of type TaxConnectionParams and stops if it cannot get it. It then
 * collects the tax codes of the connections to update: the codes of active routes plus any
 * one-window code. Depending on UpdateMode, it passes them to CheckUpdate, which only counts
 * differences, or to RunUpdate, which writes changed addresses back to settings. Both do nothing
 * unless the "inf:IsCERepMode" setting is true. The lock is released in a finally block.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Tax.LogicLayer.Activities.Update
{
	/// <summary>
	/// Обновление ФНС.
	/// </summary>
	public class UpdateTaxDepartmentsActivity : UpdateActivity
	{
		/// <summary>
		/// Срок действия параметров подключения в секундах.
		/// </summary>
		public const int TaxConnectionParamsLifetime_Seconds = 5 * 60;

		private ITaxSettingsService _settings;
		private ITaxDalFacade _dalFacade;
		private ITaxUoWService _uowService;
		private IWcfFactory _wcfFactory;
		private IInfrastructureUoWService _uowInfrastructureService;
		private IUpdateLockRepository _updateLockRepository;
		/// <summary>
		/// Stays null unless the second constructor supplied it, in which case InnerRun skips the
		/// repository query.
		/// </summary>
		private IEnumerable<IConnection> _connectionsToUpdate;

		#region .ctor

		/// <summary>
		/// Конструктор активности обновления ФНС.
		/// </summary>
		public UpdateTaxDepartmentsActivity(UpdateMode mode, ITaxSettingsService settingsService,
			ITaxDalFacade dalFacade, ITaxUoWService uowService, IWcfFactory wcfFactory,
			IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository)
			: base(StringValueAttribute.GetStringValueFrom(UpdateRequestNames.TaxDepartments), mode, UpdateActivityGroupName.CertAndSettings, UpdateRequestNames.ExitQuit)
		{
			_settings = settingsService;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_wcfFactory = wcfFactory;
			_uowInfrastructureService = uowInfrastructureService;
			_updateLockRepository = updateLockRepository;
		}

		/// <summary>
		/// Конструктор активности обновления ФНС.
		/// </summary>
		public UpdateTaxDepartmentsActivity(UpdateMode mode, ITaxSettingsService settingsService,
			ITaxDalFacade dalFacade, ITaxUoWService uowService, IWcfFactory wcfFactory,
			IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository,
			IEnumerable<IConnection> connectionsToUpdate)
			: this(mode, settingsService, dalFacade, uowService, wcfFactory, uowInfrastructureService, updateLockRepository)
		{
			_connectionsToUpdate = connectionsToUpdate;
		}

		#endregion

		protected override void InnerRun(IProgressReport progress)
		{
			IUpdateLock lockEntity = null;
			try
			{
				using (IUnitOfWorkScope scope = _uowInfrastructureService.GetReadWriteScope())
				{
					// The lock lasts at most TaxConnectionParamsLifetime_Seconds (5 * 60 = 300 s).
					// The scope is committed only after the grasp succeeds, so the lock is
					// persisted before the slow server calls begin.
					if (!_updateLockRepository.GraspLock(TaxConnectionParamsLifetime_Seconds, UpdateLockType.TaxConnectionParams, out lockEntity))
					{
						Halt();
						return;
					}

					scope.Commit();
				}

				if (_connectionsToUpdate == null)
				{
					using (_uowService.GetReadonlyScope())
					{
						// ToList runs the query inside the read-only scope, so the connections are
						// not enumerated after the scope is disposed.
						_connectionsToUpdate = _dalFacade.Repositories.ConnectionRepository.Query(
							new ConnectionQueryParam
							{
								ForArchiveCompany = false,
								IsAvailable = true
							}).ToList();
					}
				}

				// Can hold duplicates: two connections with an active route to the same code add
				// that code twice. Both update methods iterate over Distinct() codes.
				List<string> activeTaxCodes = new List<string>();
				_connectionsToUpdate.ToList()
					.ForEach(
						c =>
						{
							c.Routes.Where(r => !r.IsNotActive).ToList().ForEach(
								r =>
								{
									activeTaxCodes.Add(r.TaxCode);
								});

							if (!string.IsNullOrEmpty(c.OneWindowTaxCode))
							{
								activeTaxCodes.Add(c.OneWindowTaxCode);
							}
						});

				// With no connections, neither mode runs, but the finally block still releases the
				// lock.
				if (!_connectionsToUpdate.Any()) return;
				// Modes other than CheckOnly and Update fall through and do nothing.
				switch (UpdateMode)
				{
					case UpdateMode.CheckOnly:
						CheckUpdate(activeTaxCodes, _connectionsToUpdate, progress);
						break;
					case UpdateMode.Update:
						RunUpdate(activeTaxCodes, _connectionsToUpdate, progress);
						break;
				}
			}
			finally
			{
				if (lockEntity != null)
				{
					// The release uses its own read-write scope because the earlier scope is
					// already disposed, and it runs even if checking or updating threw.
					using (IUnitOfWorkScope scope = _uowInfrastructureService.GetReadWriteScope())
					{
						_updateLockRepository.ReleaseLock(lockEntity);
						scope.Commit();
					}
				}
			}
		}

		/// <summary>
		/// Запустить проверку обновления.
		/// </summary>
		/// <param name="activeTaxCodes">Коды активных НО.</param>
		/// <param name="activeConnections">Активные подключения клиента.</param>
		/// <param name="progress">Прогресс.</param>
		/// <remarks>Выполняется только при работе в режиме "Представитель налогоплательщика".</remarks>
		private void CheckUpdate(List<string> activeTaxCodes, IEnumerable<IConnection> activeConnections, IProgressReport progress)
		{
			// Only counts addresses that differ from the server; nothing is stored. UpdatesCount
			// is incremented here and is not reset first.
			if (_settings.GetSetting<bool>("inf:IsCERepMode"))
			{
				progress.ReportProgress("ФНС. Проверка обновлений параметров НО...");

				var taxDepartmentsMailInfos = _settings.TaxDepartmentsMailInfo;
				using (var infoServiceProxy = _wcfFactory.CreateInfoServiceProxy(_settings.SosServerHost, _settings.SosServerPort, _settings.SosServerAlternativeHost, _settings.SosServerAlternativePort))
				{
					foreach (var taxDepartmentCode in activeTaxCodes.Distinct())
					{
						var taxDepartmentInfo = infoServiceProxy.Proxy.GetTaxDepartmentInfo(taxDepartmentCode);
						if (taxDepartmentInfo != null)
						{
							var curTaxDepartmentMail = taxDepartmentsMailInfos.TaxDepartmentsMailInfos.GetValueWithKey(taxDepartmentCode);
							if (taxDepartmentInfo.TaxDepartmentEmail != curTaxDepartmentMail)
							{
								UpdatesCount++;
							}
						}
						else if (activeConnections
							.Where(c => c.Routes.Any(r => r.TaxCode == taxDepartmentCode))
							.Any(c => string.IsNullOrEmpty(c.OneWindowTaxCode)))
						{
							progress.ReportError(string.Format("ФНС. На сервере не найден НО {0}", taxDepartmentCode));
						}
					}
				}

				progress.ReportProgress(string.Format("ФНС. НО для обновления: {0}", UpdatesCount));
			}
		}

		/// <summary>
		/// Обновление директории ФНС.
		/// </summary>
		/// <param name="activeTaxCodes">Коды активных НО.</param>
		/// <param name="activeConnections">Активные подключения клиента.</param>
		/// <param name="progress">Прогресс.</param>
		private void RunUpdate(List<string> activeTaxCodes, IEnumerable<IConnection> activeConnections, IProgressReport progress)
		{
			progress.ReportProgress("ФНС. Обновление параметров НО...");
			if (_settings.GetSetting<bool>("inf:IsCERepMode"))
			{
				// Reset so that a count left from an earlier check does not inflate the number of
				// updates.
				UpdatesCount = 0;

				var taxDepartmentsMailInfos = _settings.TaxDepartmentsMailInfo;
				using (var infoServiceProxy = _wcfFactory.CreateInfoServiceProxy(_settings.SosServerHost, _settings.SosServerPort, _settings.SosServerAlternativeHost, _settings.SosServerAlternativePort))
				{
					foreach (var taxDepartmentCode in activeTaxCodes.Distinct())
					{
						var taxDepartmentInfo = infoServiceProxy.Proxy.GetTaxDepartmentInfo(taxDepartmentCode);
						if (taxDepartmentInfo != null)
						{
							string curTaxDepartmentMail;
							// If the code is not in the map, TryGetValue leaves
							// curTaxDepartmentMail null. A new code is then added and counted
							// whenever the server's address is not null.
							taxDepartmentsMailInfos.TaxDepartmentsMailInfos.TryGetValue(taxDepartmentCode, out curTaxDepartmentMail);
							if (curTaxDepartmentMail != taxDepartmentInfo.TaxDepartmentEmail)
							{
								// Mutates the map read from settings. For example, if the server's
								// address for one code differs from the stored one, the entry is
								// overwritten and UpdatesCount becomes 1.
								taxDepartmentsMailInfos.TaxDepartmentsMailInfos[taxDepartmentCode] = taxDepartmentInfo.TaxDepartmentEmail;
								UpdatesCount++;
							}
						}
						else if (activeConnections
							.Where(c => c.Routes.Any(r => r.TaxCode == taxDepartmentCode))
							.Any(c => string.IsNullOrEmpty(c.OneWindowTaxCode)))
						{
							progress.ReportError(string.Format("ФНС. На сервере не найден НО {0}", taxDepartmentCode));
						}
					}
				}

				if (UpdatesCount > 0)
				{
					// The settings are written back only when at least one address changed, so an
					// unchanged map is never saved.
					_settings.TaxDepartmentsMailInfo = taxDepartmentsMailInfos;
					progress.ReportProgress("ФНС. Обновление параметров НО завершено.");
				}
				else
				{
					progress.ReportProgress("ФНС. Обновление параметров НО не требуется.");
				}
			}
			else
			{
				// When the mode setting is off, the server is not contacted and UpdatesCount keeps
				// its previous value.
				progress.ReportProgress("ФНС. Обновление параметров НО не требуется.");
			}
		}
	}
}
