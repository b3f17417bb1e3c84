using System;
using System.Collections.ObjectModel;
using System.Linq;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Companies of the EDO navigation tree, filtered by name or INN and by the archive flag.
    /// </summary>
    public class NavigationTreeViewModel : WithCommandsViewModel, INavigationTreeViewModel
    {
        private readonly IInfrastructureUoWService _uowService;
        private readonly IInfrastructureDalFacade _dalFacade;
        private string _filterText;
        private bool _onlyWithNotViewed;
        private bool _onlyWithNotReceivedMessages;
        private bool _onlyWithExpiringCert;
        private bool _isShowArchive;
        private ICompany _selectedCompany;

        public NavigationTreeViewModel(IInfrastructureUoWService uowService, IInfrastructureDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            Companies = new ObservableCollection<ICompany>();
            _commands["Refresh"] = new DelegateCommand(LoadCompanies);
        }

        public ObservableCollection<ICompany> Companies { get; private set; }

        public ICompany SelectedCompany
        {
            get { return _selectedCompany; }
            set { _selectedCompany = value; RaisePropertyChanged("SelectedCompany"); }
        }

        public string FilterText
        {
            get { return _filterText; }
            set { _filterText = value; RaisePropertyChanged("FilterText"); LoadCompanies(); }
        }

        public bool OnlyWithNotViewed
        {
            get { return _onlyWithNotViewed; }
            set { _onlyWithNotViewed = value; RaisePropertyChanged("OnlyWithNotViewed"); }
        }

        public bool OnlyWithNotReceivedMessages
        {
            get { return _onlyWithNotReceivedMessages; }
            set { _onlyWithNotReceivedMessages = value; RaisePropertyChanged("OnlyWithNotReceivedMessages"); }
        }

        public bool OnlyWithExpiringCert
        {
            get { return _onlyWithExpiringCert; }
            set { _onlyWithExpiringCert = value; RaisePropertyChanged("OnlyWithExpiringCert"); }
        }

        public bool IsShowArchive
        {
            get { return _isShowArchive; }
            set { _isShowArchive = value; RaisePropertyChanged("IsShowArchive"); LoadCompanies(); }
        }

        public bool CanManualAcceptFilter
        {
            get { return false; }
        }

        private void LoadCompanies()
        {
            ICompany[] companies;
            using (_uowService.GetReadonlyScope())
            {
                companies = _dalFacade.Repositories.CompaniesRepository
                    .Query(new CompanyQueryParam { IsArchive = IsShowArchive ? (bool?)null : false })
                    .ToArray();
            }
            var filter = FilterText;
            Companies.Clear();
            foreach (var company in companies.Where(c => string.IsNullOrEmpty(filter)
                                                         || (c.CompanyFullName ?? string.Empty).IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0
                                                         || (c.InnString ?? string.Empty).Contains(filter)))
            {
                Companies.Add(company);
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            LoadCompanies();
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
