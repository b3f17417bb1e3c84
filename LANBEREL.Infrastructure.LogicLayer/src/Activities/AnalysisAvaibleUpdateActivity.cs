/*
 * Synchronises each company's analytics-availability flag with the SPS client service. InnerRun
 * first takes a timed lock of type InfrastructureConnectionParams, and stops at once when the
 * analysis page is switched off. It then sends the CEO certificate thumbprints of the chosen
 * companies to the service and compares the returned booleans with the stored flags, matching them
 * by position. Changed companies are only counted in CheckOnly mode, but are written back in
 * Update mode. The lock is released in finally. Calling ForCompany before the run narrows the work
 * from all top-level companies to one company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using SPSClientServiceProxy.SPSClientServiceReference;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using TORDALOR.Utility.Misc;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions.Exceptions;

namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    class AnalysisAvaibleUpdateActivity : UpdateActivity
    {
        /// <summary>
        /// Passed to GraspLock as the lock lifetime, so a lock left by a crashed run expires after
        /// 300 seconds.
        /// </summary>
        public const int InfrastructureConnectionParamsLifetime_Seconds = 300;

        //Данные
        private IApplicationState _appState;
        private IWcfFactory _wcfFactory;
        private IApplicationSettingsService _settingsService;
        private IInfrastructureUoWService _uowService;
        private IInfrastructureDalFacade _dalFacade;
        /// <summary>
        /// _company, _forCompany and _originalCompany stay null unless ForCompany was called. A
        /// null _company is what makes InnerRun process every top-level company.
        /// </summary>
        private ICompany _company;
        private ICompany _forCompany;
        private ICompany _originalCompany;
        private IUpdateLockRepository _updateLockRepository;
        private readonly Microsoft.Practices.Prism.Logging.ILoggerFacade _logger;
      
        //Конструктор

        public AnalysisAvaibleUpdateActivity(UpdateMode updateMode, 
                                              IApplicationState appState,
                                              IWcfFactory wcfFactory,
                                              IApplicationSettingsService settingsService,
                                              IInfrastructureUoWService uowService,
                                              IInfrastructureDalFacade dalFacade,
                                              IUpdateLockRepository updateLockRepository,
                                              Microsoft.Practices.Prism.Logging.ILoggerFacade logger)
            : base(UpdateRequestNames.GetCompanyAnalysisAvailable.ToStringValue(), updateMode, UpdateActivityGroupName.CertAndSettings, UpdateRequestNames.GetCompanyAnalysisAvailable)
        {               
            _appState = appState;
            _wcfFactory = wcfFactory;
            _settingsService = settingsService;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _updateLockRepository = updateLockRepository;
            _logger = logger;
        }


        //Методы

        /// <summary>
        /// Загрузка параметра доступности аналитики с сервера
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            IUpdateLock updateTransaction = null;
            try
            {
                #region Блокировка на обновление

                //Пытаемся установить блокировку на URL-адреса
                using (var scope = _uowService.GetReadWriteScope())
                {
                    // When GraspLock fails, another run holds the lock, so this one halts. The
                    // finally block releases only a non-null updateTransaction.
                    if (_updateLockRepository.GraspLock(InfrastructureConnectionParamsLifetime_Seconds, UpdateLockType.InfrastructureConnectionParams, out updateTransaction))
                    {
                        scope.Commit();
                    }
                    else
                    {
                        Halt();
                        return;
                    }
                }
                #endregion

                // This early return still passes through finally, so the lock taken above is
                // released.
                if (!_settingsService.GetSetting<bool>("UI:AnalysisPage.IsShowPage"))
                    return;

                progress.ReportProgress(Text.StartUpdateAnalysts);
                progress.ReportProgress(Text.TrainingCompanies);

                var companies = new List<ICompany>();

                // Without ForCompany, only companies with no RepresentedBy are queried;
                // represented ones get their value through their representative in the loop below.
                if (!_company.IsNotNull())
                    companies = _appState.CompaniesAvailableForCurrentUser.Where(e => e.RepresentedBy == null).ToList();
                else
                {
                    companies = new List<ICompany>();
                    companies.Add(_company);
                }               
                
                var host = _settingsService.GetSetting<string>("inf:UpdateServerHost");
                var port = _settingsService.GetSetting<int>("inf:UpdateServerPort");

                progress.ReportProgress(Text.ConnectingTo.SetParams(host));

                // The thumbprints keep the order of companies, because the server's answer is
                // matched back to them by index.
                var companiesCeoCertificateThumbprints = new ArrayOfString();
                companiesCeoCertificateThumbprints.AddRange(companies.Select(e => e.CeoCertificateThumbprint));

                ArrayOfBoolean availabled;
                using (var sPSClientServiceProxyHelper = _wcfFactory.CreateSPSClientServiceProxy(host, port))
                {
                    sPSClientServiceProxyHelper.Proxy.Open();
                    progress.ReportProgress(Text.GetSettingsWithServer);
                    availabled = sPSClientServiceProxyHelper.Proxy.AnalyticsAccess(companiesCeoCertificateThumbprints);
                }

                //Компании для обновления
                List<ICompany> updateCompanies = new List<ICompany>();

                // In CheckOnly mode the flag is left untouched and the company is only collected,
                // so that UpdatesCount reflects what would change.
                Action<ICompany, bool> setAnalitycsIfUpdateIsBeingMade = (company, avaible) =>
                    {
                        if (UpdateMode == UpdateMode.Update)
                        {
                            company.AnalysisAvaible = avaible;
                        }
                        updateCompanies.Add(company);
                    };

                //Проставляем компаниям полученные значения и определяем какие компании нужно обновить
                for (int i = 0; i < availabled.Count; i++)
                {
                    // The i-th answer belongs to the i-th thumbprint sent. For example, if
                    // companies[0] has false stored and availabled[0] is true, that company is
                    // collected.
                    if (companies[i].AnalysisAvaible != availabled[i])
                    {
                        setAnalitycsIfUpdateIsBeingMade(companies[i], availabled[i]);
                    }

                    //Если обрабатываемая сейчас компания руководитель для представителей прошлых компаний, то такие изменения
                    //нужно обработать
                    if (companies[i].RepresentativeMode == RepresentativeModeEnum.Representative)
                    {
                        // SingleOrDefault throws when two available companies share an identifier;
                        // the outer catch then logs the error and reports it.
                        ICompany representative = _appState.CompaniesAvailableForCurrentUser.SingleOrDefault(c => c.Identifier == companies[i].Identifier);
                        if (representative.IsNotNull())
                        {
                            // Every company represented by this representative inherits the
                            // representative's answer. For example, if representative A returns
                            // true and companies B and C are represented by A with false stored,
                            // A, B and C are all collected and the count is 3.
                            foreach (ICompany representativeCompany in _appState.CompaniesAvailableForCurrentUser.Where(e => e.RepresentedBy != null &&
                                e.RepresentedBy.Identifier == representative.Identifier))
                            {
                                if (representativeCompany.AnalysisAvaible != availabled[i])
                                {
                                    setAnalitycsIfUpdateIsBeingMade(representativeCompany, availabled[i]);
                                }
                            }
                        }
                    }
                }

                progress.ReportProgress(Text.FoundUpdates + updateCompanies.Count);
                if (updateCompanies.Count > 0)
                {
                    // In check mode, nothing is saved and the activity only publishes how many
                    // companies would change.
                    if (UpdateMode == UpdateMode.CheckOnly)
                    {
                        //Проверка обновлений и выход
                        UpdatesCount = updateCompanies.Count;
                        return;
                    }

                    progress.ReportProgress("Запущен процесс обновления компаний");

                    //Сохраняем изменения
                    using (var scope = _uowService.GetScope())
                    {
                        var companies_repository = _dalFacade.Repositories.CompaniesRepository;
                        
                        foreach (var company in updateCompanies)
                        {
                            progress.ReportProgress(string.Format("Компания {0} состояние модуля {1}", company.TitleWithComment, (company.AnalysisAvaible ? "включен" : "отключен")));

                            //Так как такой изменяемый объект уже существует, то нет смысла перечитывать его, чтобы установить чекбоксу
                            //состояние об успешном обновлении, через цепочку нетифаев
                            if (company == _forCompany)
                            {
                                _originalCompany.AnalysisAvaible = _forCompany.AnalysisAvaible;
                                continue;
                            }

                            //Иначе считаем, что в процессе обновления мог быть изменен какой-то параметр компании
                            //и перечитываем объект из БД

                            var dalCompany = companies_repository.Reload(company);
                            // Only the flag is copied onto the freshly reloaded entity, so other
                            // fields changed in the database meanwhile are not overwritten.
                            dalCompany.AnalysisAvaible = company.AnalysisAvaible;
                            companies_repository.Save(dalCompany); 
                        }
                        //Коммит
                        scope.Commit();
                    }
                }
                progress.ReportProgress("Конец обновления параметров модуля Аналитики");
            }
            catch (Exception ex)
            {
                // Errors are logged and reported but not rethrown, so the run ends normally and
                // finally still releases the lock.
                _logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Low);
                progress.ReportError(string.Format("При обновлении параметров модуля Аналитики возникла ошибка: {0}", ex.Message));
            }
                
            #region Снятие блокировки на обновление

                finally
                {
                    // The release runs in its own committed read-write scope, so it is persisted
                    // even after a failure above.
                    if (updateTransaction != null)
                    {
                        using (var scope = _uowService.GetReadWriteScope())
                        {
                            _updateLockRepository.ReleaseLock(updateTransaction);
                            scope.Commit();
                        }
                    }
                }

                #endregion

        }

        /// <summary>
        /// Must be called before the run. It records the caller's object, looks up the matching
        /// instance among the current user's companies, and switches the queried company to the
        /// representative when the given company is represented.
        /// </summary>
        public void ForCompany(ICompany company)
        {        
            _originalCompany = company;
            // FirstOrDefault yields null when no available company has this identifier.
            _company = _forCompany = _appState.CompaniesAvailableForCurrentUser.FirstOrDefault(e => e.Identifier == company.Identifier);

            //Если у компании есть представитель, то нужно, установить чекбокс для компании-представителя
            if (company.RepresentativeMode == RepresentativeModeEnum.Represented)
            {
                _company = company.RepresentedBy;  
            }     
            
            //В редких случаях компания может быть не равной null, но типа ICompany.
            //Это попадание фейкового прокси, который следствие кэширования.
            //Если это прукси, то нужно получить из коллекции companiesAvailableForCurrentUser объект, а если его там нет,
            //то считаем, что такоо объекта не существует
            if (_company.IsNull())
            {
                // Falling back to the caller's own object for both fields keeps InnerRun from
                // working with a null company.
                _company = _forCompany = _originalCompany;
            }
        }
    }
}
