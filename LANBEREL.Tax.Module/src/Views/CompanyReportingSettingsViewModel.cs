/*
 * Keeps, for one company, the list of report types suitable for it, each with an active flag, and
 * stores the inactive ones as disabled-reporting rows keyed by Knd. A ShowReportingSettingsEvent
 * triggers FillData, which rebuilds the list from the form schemas. FillData takes the active
 * flags either from the store or from the previous list, then registers this view model in the
 * event argument. Save then brings the store in line with the list. FillData must have run first,
 * because Save and GetReportsForCompany dereference the company it sets.
 */
using System.Collections.Generic;

using System.Linq;

using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Utility;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.FormInfrastructure.Forms;

namespace LANBEREL.Tax.Module.Views
{
    public class CompanyReportingSettingsViewModel :WithCommandsViewModel, ICompanyReportingSettingsViewModel
    {
        protected DAL.ITaxDalFacade _dalFacade;
        protected IEnumerable<IReportingSettingInfo> _reports;
        protected ITaxModuleEnvironment _moduleEnvironment;
        protected ITaxUoWService _uowService;
        protected IEventAggregator _eventAggregator;
        protected IFormSchemasFacade _formSchemasFacade;
        /// <summary>
        /// Set only by FillData; it stays null until the first ShowReportingSettingsEvent arrives.
        /// </summary>
        private LANBEREL.Infrastructure.DAL.Entities.ICompany _currentCompany;

        private bool _canEdit;

        public CompanyReportingSettingsViewModel(DAL.ITaxDalFacade dalFacade, ITaxModuleEnvironment moduleEnvironment,
            ITaxUoWService uowService, IEventAggregator eventAggregator, IFormSchemasFacade formFormSchemasFacade)
        {
            _dalFacade = dalFacade;
            _moduleEnvironment = moduleEnvironment;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _formSchemasFacade = formFormSchemasFacade;

            // The subscription is made in the constructor, so every instance reacts to each
            // ShowReportingSettingsEvent for as long as it is subscribed.
            SubscribeEvents();
        }

        public IEnumerable<IReportingSettingInfo> Reports
        {
            get { return _reports; }
            set
            {
                _reports = value;
                RaisePropertyChanged(() => Reports);
            }
        }

        public bool CanEdit
        {
            get { return _canEdit; }
            set
            {
                _canEdit = value;
                RaisePropertyChanged(() => CanEdit);
            }
        }

        public void Save(LANBEREL.Infrastructure.DAL.Entities.ITaxParams taxParams)
        {
            GetReportsForCompany(taxParams); //get actual reports for current tax parameters
            // Save needs Reports to be filled, since the loops below enumerate it. The store is
            // changed in one scope, and only for the current company's rows.
            using (var scope = _uowService.GetScope())
            {
                var settingsInStore = _dalFacade.Repositories.DisabledReportingRepository.Query(
                    new DAL.TaxDisabledReportingQueryParam { CompanyIdentifiers = new[] { _currentCompany.Identifier } }).ToList();

                foreach (var settingInStore in settingsInStore)
                {
                    // A stored row is removed unless Reports has an inactive entry with the same
                    // Knd. For example, a stored "X" is deleted if entry X is now active or if no
                    // entry X exists at all.
                    if (!Reports.Any(s => s.Knd == settingInStore.Knd && !s.IsActive))
                        _dalFacade.Repositories.DisabledReportingRepository.Delete(settingInStore);
                }

                // ToArray fixes the set of entries before any rows are created, so the loop does
                // not enumerate the query while saving. Each inactive entry gets a new row only if
                // no stored row had its Knd.
                foreach (var r in Reports.Where(r => !r.IsActive && !settingsInStore.Any(s=>s.Knd==r.Knd)).ToArray())
                {
                    var newSetting = _dalFacade.Repositories.DisabledReportingRepository
                        .CreateNew().SetCompany(_currentCompany).Done();
                    newSetting.Knd = r.Knd;
                    _dalFacade.Repositories.DisabledReportingRepository.Save(newSetting);
                }
                scope.Commit();
            }
        }

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<ShowReportingSettingsEvent>().Subscribe(FillData);
        }

        ///<summary>
        /// Заполнить список настроек для текущей установки
        /// </summary>
        /// <param name="arg">В параметре arg приходит аргумент с заполненными Company, TaxParams, WorkMode</param>
        private void FillData(ShowReportingSettingsEventArg arg)
        {
            // When a different company is shown, the old list is dropped, so its flags are not
            // copied onto the new company's reports by Knd.
            if (_currentCompany != null && _currentCompany.Identifier != arg.Company.Identifier)//Установка сменилась
                Reports = null;

            _currentCompany = arg.Company;            
            // Only WriteMode counts as editable; any other work mode is treated as read-only
            // below.
            var canEdit = arg.WorkMode == LANBEREL.Repository.Enums.WorkMode.WriteMode;
            
            var reportsForCompany = GetReportsForCompany(arg.TaxParams);
            // Each suitable report starts out active, and the list is sorted by Knd before flags
            // are applied.
            var newSettings = reportsForCompany.Select(r => new ReportingSettingInfo(r.Identifier,r.Label)
                                                                 {
                                                                     IsActive = true
                                                                 }).OrderBy(r=>r.Knd).ToArray();
            if (Reports == null)
            {
                // With no earlier list and a read-only mode, the stored disabled Knds are loaded
                // inside a scope opened with the Required option. Each matching entry is marked
                // inactive.
                if(!canEdit)
                    using (_uowService.GetScope(LANBEREL.UnitOfWork.UnitOfWorkScopeTransactionOptions.Required))
                    {
                        var settingsInStore = _dalFacade.Repositories.DisabledReportingRepository.Query(
                            new DAL.TaxDisabledReportingQueryParam { CompanyIdentifiers = new[] { _currentCompany.Identifier } })
                            .Select(r => r.Knd)
                            .ToArray();
                        foreach(var set in newSettings)                        
                            if (settingsInStore.Contains<string>(set.Knd)) 
                                set.IsActive = false;                                                                                                                            
                    }
            }
            else
                foreach (var setting in newSettings)
                {
                    // When the same company is shown again, each Knd keeps the flag it had in the
                    // previous list. A Knd that is new to the list keeps its default active flag.
                    var oldSetting = Reports.FirstOrDefault(s => s.Knd == setting.Knd);
                    if(oldSetting!=null)
                        setting.IsActive = oldSetting.IsActive;
                }            

            Reports = newSettings;
            // This view model adds itself to the event argument's ReportingSettings collection
            // after Reports has been replaced.
            arg.ReportingSettings.Add(this);
        }

        /// <summary>
        /// A report is kept when IsSuitableFor accepts the current company's taxpayer type together
        /// with the given tax system and other-tax types. The result is materialized with ToArray
        /// so that it is filtered only once.
        /// </summary>
        private IEnumerable<LANBEREL.Repository.Entities.IReportingInfo> GetReportsForCompany(LANBEREL.Infrastructure.DAL.Entities.ITaxParams taxParams)
        {
            return _formSchemasFacade.GetAllInfosForCreating().Where(
                r => r.IsSuitableFor(_currentCompany.TaxpayerType, taxParams.TaxSystemTypes, taxParams.OtherTaxesTypes))
                    .ToArray();
        }
    }
}
