/*
 * Asks the document-exchange server which counterparties have changed, and either counts them or
 * refreshes them from the server, depending on the update mode. A database lock is taken first, so
 * that runs in several companies can be detected; without it the activity halts. The lock is
 * released in a finally block. The work runs only when at least one available, non-archived
 * connection exists. Each inner counterparty is sent as its abonent identifier paired with a hash
 * of its legal and address fields, and the server replies with the identifiers to update and those
 * it cannot find.
 */
using System;
using System.Collections;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Resources.Edo;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Reflection;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using System.ServiceModel;
using Microsoft.Practices.Prism.Events;
using LANBEREL.InfoServiceProxy.EDOServiceReference;
using LANBEREL.EdoSyncServiceProxy;
using TORDALOR.Repository.EDO;
using LANBEREL.Infrastructure.DAL;
using System.ServiceModel.Security;
using System.Security;
using System.Security.Cryptography;
using LANBEREL.Utility.Extensions;
using System.Collections.Generic;
using LANBEREL.Edo.Repository;
using LANBEREL.InfoServiceProxy;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.LogicLayer.Update
{
    public sealed class UpdateContrPartiesActivity : UpdateActivity
    {
		
		#region Constants
		/// <summary>
		/// The lifetime in seconds given to GraspLock for the connection-parameters lock.
		/// </summary>
		public const int EdoConnectionParamsLifetime_Seconds = 300;
		/// <summary>
		/// Above this many not-found counterparties, a single summary line is reported instead of
		/// one line per counterparty.
		/// </summary>
		public const int MaxContractingPartiesReportCount = 100;
		#endregion

		#region Private fields

        private IEdoSettingsService _settingsService;

        private IEdoDalFacade _dalFacade;

        private IEdoUoWService _uowService;

        private IWcfFactory _wcfFactory;

        private IContractingParty[] _contractingParties;

        private readonly IInfrastructureUoWService _uowInfrastructureService;

        private readonly IUpdateLockRepository _updateLockRepository;    
        
        private readonly IEventAggregator _eventAggregator;

        private readonly ICounterAgentWcfService _contractorsService;

        #endregion

        #region .Ctors

        /// <summary>
        /// Limits the update to the given counterparties. The other constructor leaves the array
        /// null, and GetParties then loads all of them.
        /// </summary>
        public UpdateContrPartiesActivity(UpdateMode mode, IEdoSettingsService settingsSvc,
            IEdoDalFacade dalFacade, IEdoUoWService uowService, IWcfFactory wcfFactory, IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository, IEventAggregator eventAggregator, ICounterAgentWcfService contractorsService,
            params IContractingParty[] contractingParties)
            : this(mode, settingsSvc, dalFacade, uowService, wcfFactory, uowInfrastructureService, updateLockRepository, eventAggregator, contractorsService)
        {
            _contractingParties = contractingParties;
        }

        public UpdateContrPartiesActivity(UpdateMode mode, IEdoSettingsService settingsSvc, IEdoDalFacade dalFacade,
            IEdoUoWService uowService, IWcfFactory wcfFactory, IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository, IEventAggregator eventAggregator, ICounterAgentWcfService contractorsService)
            : base(UpdateRequestNames.UpdateContractingParty.GetStringValueFrom(), mode, UpdateActivityGroupName.CertAndSettings, UpdateRequestNames.UpdateContractingParty)
        {
            _settingsService = settingsSvc;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _wcfFactory = wcfFactory;
            _uowInfrastructureService = uowInfrastructureService;
            _updateLockRepository = updateLockRepository;
            _eventAggregator = eventAggregator;
            _contractorsService = contractorsService;
        }

        #endregion

        #region UpdateActivity's implementation

        protected override void InnerRun(IProgressReport progress)
        {
			// блокировка, что бы можно было отследить одновременную синхронизацию в нескольких компаниях
			IUpdateLock syncLock = null;
			try
			{
				// получение блокировки
				using (IUnitOfWorkScope scope = _uowInfrastructureService.GetReadWriteScope(false))
				{
					// If another holder already has the lock, the activity halts and returns.
					// syncLock then stays null, so the finally block releases nothing.
					if (!_updateLockRepository.GraspLock(EdoConnectionParamsLifetime_Seconds, UpdateLockType.EdoConnectionParams, out syncLock))
					{
						Halt();
						return;
					}
					scope.Commit();
				}

				using (IUnitOfWorkScope scope = _uowService.GetScope())
				{
					var faultConnectionQueryParam = new EdoConnectionQueryParam
					{
						IsArchive = false,
						IsAvailable = true
					};

					// With no available, non-archived connection the method returns without
					// committing this scope. The lock is still released in the finally block.
					if (_dalFacade.Repositories.ConnectionRepository.QueryCount(faultConnectionQueryParam) == 0)
						return;

					progress.ReportProgress(Text.UpdateContrPartiesActivity_Start);
					try
					{
						// The info-service proxy is created with the main and alternative host and
						// port from the settings, and it is disposed when the update finishes.
						using (_wcfFactory.CreateInfoServiceProxy(
							_settingsService.EDOServerHost,
							_settingsService.EDOServerPort,
							_settingsService.EDOServerAlternativeHost,
							_settingsService.EDOServerAlternativePort))
						{
							try
							{
								UpdateConnectionContrParties(progress);
							}
							catch (EndpointNotFoundException e)
							{
								// An unreachable endpoint is reported as an error, but the
								// activity is not halted.
								progress.ReportError(e);
							}
						}
					}
					catch (Exception exc)
					{
						// Any other failure, including one from creating the proxy, halts the
						// activity. A missing certificate is reported with its own localized
						// message instead of the raw exception.
						Halt();

						if (exc is CertificateNotFoundException)
							progress.ReportError(new Exception(Text.ErrContrAgentCertNotFound));
						else
							progress.ReportError(exc);
					}

					// The scope is committed even after a caught error, so counterparties saved
					// before the failure are kept.
					scope.Commit();
				}
			}
			finally
			{
				//удаление блокировки
				if (syncLock != null)
				{
					using (IUnitOfWorkScope scope = _uowInfrastructureService.GetReadWriteScope(false))
					{
						_updateLockRepository.ReleaseLock(syncLock);
						scope.Commit();
					}
				}
			}
        }
        #endregion

        #region Private methods

        private IEnumerable<IContractingParty> GetParties()
        {
            // The counterparties given to the constructor are used. If none were given, every
            // stored counterparty is loaded. In both cases only those that IsInnerContractor
            // accepts are kept.
            IEnumerable<IContractingParty> tmp = _contractingParties;
            if (tmp == null)
            {
                using (_uowService.GetScope())
                {
                    tmp = _dalFacade.Repositories.ContractingPartyRepository.Query(null).ToArray();
                }
            }
            return tmp.Where(c => _contractorsService.IsInnerContractor(c)).ToArray();
        }
        private void UpdateConnectionContrParties(IProgressReport progress)
        {
		
            // Each pair is the abonent identifier and a hash of its INN, KPP, email, OGRN and
            // address parts. A missing legal address passes null for each address part through the
            // ?. operator.
            var abonentCodesAndHashes = GetParties().Select(
				ap =>
				{
					string hashCode = HashCodeForCheckUpdate.GetHashCodeForContractingParty(
					ap.AbonentIdentifier,
					ap.LegalInfo.Inn,
					ap.LegalInfo.Kpp,
					ap.Email,
					ap.LegalInfo.Ogrn,
					ap.JuridicalAddress?.Index,
					ap.JuridicalAddress?.Region,
					ap.JuridicalAddress?.Area,
					ap.JuridicalAddress?.City,
					ap.JuridicalAddress?.InhabitedLocality,
					ap.JuridicalAddress?.Street,
					ap.JuridicalAddress?.Home,
					ap.JuridicalAddress?.Housing,
					ap.JuridicalAddress?.Apartment);

					return new KeyValuePair<string, string>(ap.AbonentIdentifier, hashCode);
				}).ToArray();

			// When no inner counterparties remain, the server is not contacted.
			if (abonentCodesAndHashes.Count() == 0)
				return;

			_settingsService.GetSetting<string>("Edo:PostServerThumbprint");

			using (var proxyHelper = _wcfFactory.CreateEDOServiceProxy(
				_settingsService.EDOServerHost,
				_settingsService.EDOServerPort,
				_settingsService.EDOServerAlternativeHost,
				_settingsService.EDOServerAlternativePort))
			{
				// The server compares the hashes and returns the identifiers whose data differ,
				// together with the identifiers it does not know.
				var check = proxyHelper.Proxy.FilterEDOAbonentForUpdate(abonentCodesAndHashes);

				if (check.IdentifiersAbonentsToUpdate.Count() != 0)
				{
					var abonentsToUpdate = check.IdentifiersAbonentsToUpdate;
					switch (UpdateMode)
					{
						case UpdateMode.CheckOnly:
							// CheckOnly only adds to UpdatesCount and reports the number found. It
							// writes nothing.
							UpdatesCount += abonentsToUpdate.Count();
							progress.ReportProgress("ЭДО. Найдено обновлений: {0}".SetParams(abonentsToUpdate.Count()));
							break;

						case UpdateMode.Update:
							foreach (string abonentCode in abonentsToUpdate)
							{
								//Обновление данных о контрагенте__________________________________________________________

								progress.ReportProgress(Text.UpdateContrPartiesActivity_Progress
									.SetParams(abonentCode));

								#region Progress

								// The local counterparty is found by abonent identifier, filled
								// from the server's settings for that code, and saved within the
								// caller's scope.
								IContractingParty ct =
									_dalFacade.Repositories.ContractingPartyRepository
										.Query(new EdoContractorQueryParam
										{
											AbonentIdentifier = abonentCode
										}).FirstOrDefault();


								var abonentSettings = proxyHelper.Proxy.GetEDOAbonentSettingsByCode(abonentCode);
								ct.FillFromSettings(abonentSettings);

								_dalFacade.Repositories.ContractingPartyRepository.Save(ct);
								#endregion
								//Обновление данных о контрагенте__________________________________________________________
							}

							progress.ReportProgress(Text.UpdateContrPartiesActivity_End);
							break;
					}
				}
				else
				{
					progress.ReportProgress("Обновлений не найдено");
				}

				var noFoundContractors = check.IdentifiersNotFoundAbonents;
				// The not-found identifiers are reported even when there is nothing to update. For
				// example, 150 of them give one line with the count, while 3 give three separate
				// lines.
				if (noFoundContractors.Length > 0)
				{
					if (noFoundContractors.Length > MaxContractingPartiesReportCount)
					{
						progress.ReportProgress(@"На сервере не найдены данные о контрагентах. Количество: {0}".SetParams(noFoundContractors.Length));
					}
					else
					{
						noFoundContractors.ToList().ForEach(a=>progress.ReportProgress(@"Не найден абонент для контрагента с идентификатором {0}".SetParams(a)));
					}
				}
			}
        }
        #endregion

    }
}
