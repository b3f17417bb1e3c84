/*
 * Keeps a filtered list of companies for the EDO navigation pane and shows the chosen company's
 * tree beside it. Every filter setter, and the Refresh command, calls LoadCompanies. LoadCompanies
 * builds a specification from the DAL facade and runs it over the application state's companies.
 * It then narrows the result with a published request event and a repository query. Setting
 * SelectedCompany swaps the region content through the tree-view node service, and Prism
 * navigation reloads the list on each arrival.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LANBEREL.Edo.Module.Constants;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Specifications;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Companies of the EDO navigation tree: those the current user has rights to, filtered by name,
    /// short name, INN or OGRN, the archive flag, an expiring certificate, not received messages
    /// and not viewed documents, as the main navigation tree filters them. The chosen company's EDO
    /// tree is shown in edo:TreeRegion.
    /// </summary>
    public class NavigationTreeViewModel : WithCommandsViewModel, INavigationTreeViewModel
    {
        private readonly IInfrastructureUoWService _uowService;
        private readonly IInfrastructureDalFacade _dalFacade;
        private readonly IApplicationState _appState;
        private readonly IEventAggregator _eventAggregator;
        private readonly ITreeViewNodeService _treeViewNodeService;
        private readonly IRegionManager _regionManager;
        /// <summary>
        /// The filter fields start as null and false, so the first load lists only non-archive
        /// available companies, with no text match.
        /// </summary>
        private string _filterText;
        private bool _onlyWithNotViewed;
        private bool _onlyWithNotReceivedMessages;
        private bool _onlyWithExpiringCert;
        private bool _isShowArchive;
        private ICompany _selectedCompany;

        public NavigationTreeViewModel(IInfrastructureUoWService uowService, IInfrastructureDalFacade dalFacade,
            IApplicationState appState, IEventAggregator eventAggregator, ITreeViewNodeService treeViewNodeService, IRegionManager regionManager)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _appState = appState;
            _eventAggregator = eventAggregator;
            _treeViewNodeService = treeViewNodeService;
            _regionManager = regionManager;
            Companies = new ObservableCollection<ICompany>();
            // Refresh reruns the query with the current filter values; the Where chain is rebuilt
            // on every call.
            _commands["Refresh"] = new DelegateCommand(LoadCompanies);
        }

        public ObservableCollection<ICompany> Companies { get; private set; }

        public ICompany SelectedCompany
        {
            get { return _selectedCompany; }
            // There is no equality check, so assigning the same company again clears and rebuilds
            // the region.
            set { _selectedCompany = value; RaisePropertyChanged("SelectedCompany"); ShowCompanyTree(); }
        }

        public string FilterText
        {
            get { return _filterText; }
            // Each assignment reloads the whole list at once, even when the value is unchanged;
            // the other filter setters below behave the same way.
            set { _filterText = value; RaisePropertyChanged("FilterText"); LoadCompanies(); }
        }

        public bool OnlyWithNotViewed
        {
            get { return _onlyWithNotViewed; }
            set { _onlyWithNotViewed = value; RaisePropertyChanged("OnlyWithNotViewed"); LoadCompanies(); }
        }

        public bool OnlyWithNotReceivedMessages
        {
            get { return _onlyWithNotReceivedMessages; }
            set { _onlyWithNotReceivedMessages = value; RaisePropertyChanged("OnlyWithNotReceivedMessages"); LoadCompanies(); }
        }

        public bool OnlyWithExpiringCert
        {
            get { return _onlyWithExpiringCert; }
            set { _onlyWithExpiringCert = value; RaisePropertyChanged("OnlyWithExpiringCert"); LoadCompanies(); }
        }

        public bool IsShowArchive
        {
            get { return _isShowArchive; }
            set { _isShowArchive = value; RaisePropertyChanged("IsShowArchive"); LoadCompanies(); }
        }

        public bool CanManualAcceptFilter
        {
            // Always false, because these filters take effect as soon as a property is assigned.
            get { return false; }
        }

        /// <summary>
        /// Replaces the tree in edo:TreeRegion with the chosen company's; none is shown when no company
        /// is chosen (the list reloaded) or the company has no EDO connection.
        /// </summary>
        private void ShowCompanyTree()
        {
            // The region is cleared first, so a null selection or a null tree leaves it empty
            // instead of still showing the previous company's tree.
            _regionManager.ClearRegionSafely(EdoRegionsNames.EDO_TREE_REGION);
            var tree = _selectedCompany == null ? null : _treeViewNodeService.GetEdoTreeConnectionView(_selectedCompany);
            if (tree != null)
                _regionManager.AddToRegion(EdoRegionsNames.EDO_TREE_REGION, tree);
        }

        private void LoadCompanies()
        {
            var specifications = _dalFacade.Specifications.CompaniesSpecifications;
            var query = specifications.AllAvailableCompanies;
            // The four text specifications are joined by Or and the result is added with And. A
            // company therefore passes if any one of name, short name, INN or OGRN satisfies its
            // specification; for example, a company whose INN matches stays even if its name does
            // not. Null or empty text adds no condition.
            if (!string.IsNullOrEmpty(FilterText))
                query = query.And(specifications.AvailableByName(FilterText)
                    .Or(specifications.AvailableByShortName(FilterText))
                    .Or(specifications.AvailableByInn(FilterText))
                    .Or(specifications.AvailableByOgrn(FilterText)));
            if (!IsShowArchive)
                query = query.And(specifications.IsNotArchiveAvailable);
            if (OnlyWithExpiringCert)
                query = query.And(specifications.AvailableWithExpiringCert);
            // Where is deferred, so none of the filters run until ToArray below.
            var companies = _appState.CompaniesAvailableForCurrentUser.Where(c => query.IsSatisfiedBy(c));
            if (OnlyWithNotReceivedMessages)
            {
                // CompaniesIdentifiers is read right after Publish, so this relies on subscribers
                // filling the argument during the Publish call.
                var notReceived = new CompaniesWithNotReceivedMessagesRequestEventArg();
                _eventAggregator.GetEvent<CompaniesWithNotReceivedMessagesRequestEvent>().Publish(notReceived);
                companies = companies.Where(c => notReceived.CompaniesIdentifiers.Contains(c.Identifier));
            }
            if (OnlyWithNotViewed)
            {
                List<string> notViewed;
                // The not-viewed list is fetched inside a read-only unit-of-work scope and kept as
                // an in-memory List for the later filtering. Identifiers are compared as text
                // through ToString.
                using (_uowService.GetReadonlyScope())
                    notViewed = _dalFacade.Repositories.ReportingInfoRepository.GetCompaniesWithNotViewed();
                companies = companies.Where(c => notViewed.Contains(c.Identifier.ToString()));
            }
            // Companies is cleared and refilled in place, so bound views keep the same collection.
            // ToArray evaluates the filters after the clear, but it reads the application state,
            // not Companies.
            Companies.Clear();
            foreach (var company in companies.ToArray())
                Companies.Add(company);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance for every navigation to the view.
            return true;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Each arrival reloads the list, using the filter values left from before.
            LoadCompanies();
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
