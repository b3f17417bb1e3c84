/*
 * Keeps, for one company, the list of reports it may be excused from, as ReportingSettingInfo
 * items with an IsActive flag. The constructor subscribes FillData to ShowReportingSettingsEvent.
 * Each time FillData runs, it rebuilds the list from the form repository, filtered by the
 * company's taxpayer type and the event's tax params. It also adds this instance to the event
 * argument's ReportingSettings. Save writes the inactive reports into the DisabledReporting store
 * in its own transaction. Save reads _currentCompany, so FillData must have run before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer.Entities;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// ViewModel отчетности компании подлежащкй сдачи
    /// </summary>
    public class CompanyReportingSettingsViewModel : WithCommandsViewModel, ICompanyReportingSettingsViewModel, IReportingSettings
    {
        protected IPribevioDalFacade _dalFacade;
        protected IEnumerable<IReportingSettingInfo> _reports; //Коллекция всех отчетов
        protected IPribevioModuleEnvironment _moduleEnvironment;
        protected IPribevioUoWService _uowService;
        private readonly IPribevioFormInfoRepository _formRep;
        protected IEventAggregator _eventAggregator;
        /// <summary>
        /// Null until the first FillData. Switching to another company makes FillData drop the
        /// previous flags.
        /// </summary>
        private ICompany _currentCompany;
        private bool _canEdit;

        public CompanyReportingSettingsViewModel(IPribevioDalFacade dalFacade,
            IPribevioModuleEnvironment moduleEnvironment,
            IPribevioUoWService uowService,
            IEventAggregator eventAggregator,
            IPribevioFormInfoRepository formRep)
        {
            _dalFacade = dalFacade;
            _moduleEnvironment = moduleEnvironment;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _formRep = formRep;

            // Subscribes last, after every field is assigned, because FillData and Save use those
            // fields.
            SubscribeEvents();
        }

        /// <summary>
        /// Отчеты
        /// </summary>
        public IEnumerable<IReportingSettingInfo> Reports
        {
            get { return _reports; }
            set
            {
                _reports = value;
                RaisePropertyChanged(() => Reports);
            }
        }

        /// <summary>
        /// Возможность редактирования
        /// </summary>
        public bool CanEdit
        {
            get { return _canEdit; }
            set
            {
                _canEdit = value;
                RaisePropertyChanged(() => CanEdit);
            }
        }

        /// <summary>
        /// Brings the DisabledReporting store in line with Reports: a stored record stays only
        /// while its report is listed as inactive. Each inactive report without a record gets one.
        /// Needs _currentCompany, so FillData must have run first.
        /// </summary>
        public void Save(ITaxParams taxParams)
        {
            //Нужно, чтобы в списке были все возможные отчеты по компании, и только они
            GetReportsForCompany(taxParams);

            // RequiresNew gives the deletes and inserts their own transaction, separate from any
            // enclosing scope.
            using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                List<IDisabledReporting> settingsInStore =
                    _dalFacade.Repositories.DisabledReportingRepository.Query(
                                                   new PribevioDisabledReportingQueryParam
                                                   {
                                                       CompanyIdentifiers = new[] {_currentCompany.Identifier}
                                                   }).ToList();

                //Удаляем из хранилища то, что больше не отключено
                foreach (IDisabledReporting settingInStore in settingsInStore)
                {
                    IDisabledReporting setting = settingInStore;
                    // Deletes the record unless Reports holds an inactive item of the same type. A
                    // record whose type is missing from Reports is deleted too. Example: stored
                    // {A, B}; Reports has A inactive, B active, C inactive. B is deleted, A is
                    // kept, and the next loop adds C.
                    if (!Reports.Any(s => (s.ReportType == setting.ReportIdentifier) && (!s.IsActive)))
                    {
                        _dalFacade.Repositories.DisabledReportingRepository.Delete(settingInStore);
                    }
                }
                //Сохраняем то, чего нет в хранилище
                foreach (IReportingSettingInfo setting in Reports.Where(r => (!r.IsActive) && !settingsInStore
                                                                                                  .Any(s =>
                                                                                                         s.ReportIdentifier ==
                                                                                                         r.ReportType))
                                                                 .ToArray())
                {
                    // The record is bound to the current company by the builder; its report type
                    // is set separately before saving.
                    IDisabledReporting newSetting =
                        _dalFacade.Repositories.DisabledReportingRepository.CreateNew().SetCompany(_currentCompany).Done();
                    newSetting.ReportIdentifier = setting.ReportType;
                    _dalFacade.Repositories.DisabledReportingRepository.Save(newSetting);
                }

                // Nothing is committed until here; an exception before this line leaves the scope
                // without this call.
                scope.Commit();
            }
        }


        /// <summary>
        /// Подписка на события
        /// </summary>
        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<ShowReportingSettingsEvent>().Subscribe(FillData);
        }

        /// <summary>
        /// Заполнить данные
        /// </summary>
        /// <param name="arg"></param>
        private void FillData(ShowReportingSettingsEventArg arg)
        {
            // Changing company clears Reports, so the next block reloads the stored settings
            // instead of copying the old company's flags.
            if ((_currentCompany != null) && (_currentCompany.Identifier != arg.Company.Identifier))
                Reports = null;
            _currentCompany = arg.Company;
            //Если форма в режиме просмотра, то нужно выводить все отчеты, а не только доступные
            bool viewMode = arg.WorkMode == WorkMode.View;

            // Every report starts as active and the list is sorted by ReportType; the branches
            // below only switch some to inactive.
            var reports =
                GetReportsForCompany(arg.TaxParams).Select(
                    r => new ReportingSettingInfo(r.Identifier,
                                                  r.Label){IsActive = true}).OrderBy(r => r.ReportType).ToArray();

            //Если это первый просмотр, то проставляем галки в зависимости от блокировок
            if (Reports == null)
            {
                // On a first fill in view mode, stored settings are not read, so every report is
                // shown as active.
                if (!viewMode)
                {
                    // Read-only scope: it is never committed, and it only wraps the query.
                    using (_uowService.GetScope())
                    {
                        var settings =
                            _dalFacade.Repositories.DisabledReportingRepository.Query(
                                                                     new PribevioDisabledReportingQueryParam
                                                                         {
                                                                             CompanyIdentifiers =
                                                                                 new[] {_currentCompany.Identifier}
                                                                         })
                                                                .Select(r => r.ReportIdentifier)
                                                                .ToArray();
                        foreach (IReportingSettingInfo info in reports)
                        {
                            if (settings.Contains(info.ReportType))
                                info.IsActive = false;
                        }
                    }
                }
            }
            else
            {
                foreach (IReportingSettingInfo setting in reports)
                {
                    IReportingSettingInfo info = setting;
                    // Matches by ReportType. A report that is new to the list keeps IsActive true,
                    // and a report that left the list loses its flag.
                    IReportingSettingInfo prev = Reports.FirstOrDefault(s => (s.ReportType == info.ReportType));
                    if (prev != null)
                        setting.IsActive = prev.IsActive;
                }
            }

            Reports = reports;

            // The event argument collects every settings object that received the event.
            arg.ReportingSettings.Add(this);
        }

        private IEnumerable<IReportingInfo> GetReportsForCompany(ITaxParams taxParams)
        {
            // ToArray makes the filter run now, with the current _currentCompany, instead of on
            // each later enumeration.
            return _formRep.GetAllInfosForCreating()
                           .Where(r => TaxSystemsHelper.IsSuitableFor(r, _currentCompany.TaxpayerType,
                                                                         taxParams.TaxSystemTypes,
                                                                         taxParams.OtherTaxesTypes)).ToArray();
        }
    }
}
