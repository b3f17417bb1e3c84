using System;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    /// Base view model of the company tree filter: it holds the filter flags, reloads the tree
    /// through <see cref="LoadAllCompaniesInTree"/> when the filter is applied and resets it on
    /// clearing.
    /// </summary>
    public abstract class CompanyTreeFilterViewModel : WithCommandsViewModel, ICompanyTreeFilterViewModel
    {
        protected readonly IApplicationState _filterAppState;
        protected bool _isFilterChanged;
        private string _filterText;
        private bool _onlyWithNotViewed;
        private bool _onlyWithNotReceivedMessages;
        private bool _onlyWithExpiringCert;
        private bool _isShowArchive;

        protected CompanyTreeFilterViewModel(IApplicationState appState)
        {
            _filterAppState = appState;
            ConfigureCommands();
        }

        public string FilterText { get { return _filterText; } set { _filterText = value; OnFilterChanged(() => FilterText); } }

        public bool OnlyWithNotViewed { get { return _onlyWithNotViewed; } set { _onlyWithNotViewed = value; OnFilterChanged(() => OnlyWithNotViewed); } }

        public bool OnlyWithNotReceivedMessages { get { return _onlyWithNotReceivedMessages; } set { _onlyWithNotReceivedMessages = value; OnFilterChanged(() => OnlyWithNotReceivedMessages); } }

        public bool OnlyWithExpiringCert { get { return _onlyWithExpiringCert; } set { _onlyWithExpiringCert = value; OnFilterChanged(() => OnlyWithExpiringCert); } }

        public bool IsShowArchive { get { return _isShowArchive; } set { _isShowArchive = value; OnFilterChanged(() => IsShowArchive); } }

        /// <summary>
        /// The filter is applied by the AcceptFilter command once it has been changed.
        /// </summary>
        public bool CanManualAcceptFilter
        {
            get { return _isFilterChanged; }
        }

        /// <summary>
        /// Registers the AcceptFilter and ClearFilter commands.
        /// </summary>
        protected virtual void ConfigureCommands()
        {
            _commands["AcceptFilter"] = new DelegateCommand(() => LoadAllCompaniesInTree());
            _commands["ClearFilter"] = new DelegateCommand(ClearFilter);
        }

        /// <summary>
        /// Resets every filter flag and reloads the tree.
        /// </summary>
        protected void ClearFilter()
        {
            _filterText = null;
            _onlyWithNotViewed = false;
            _onlyWithNotReceivedMessages = false;
            _onlyWithExpiringCert = false;
            _isShowArchive = false;
            _isFilterChanged = false;
            RaisePropertyChanged(() => FilterText);
            RaisePropertyChanged(() => OnlyWithNotViewed);
            RaisePropertyChanged(() => OnlyWithNotReceivedMessages);
            RaisePropertyChanged(() => OnlyWithExpiringCert);
            RaisePropertyChanged(() => IsShowArchive);
            RaisePropertyChanged(() => CanManualAcceptFilter);
            LoadAllCompaniesInTree();
        }

        /// <summary>
        /// Loads the companies that pass the filter into the tree.
        /// </summary>
        protected abstract void LoadAllCompaniesInTree(Action callBack = null);

        private void OnFilterChanged<T>(System.Linq.Expressions.Expression<Func<T>> property)
        {
            _isFilterChanged = true;
            RaisePropertyChanged(property);
            RaisePropertyChanged(() => CanManualAcceptFilter);
        }
    }
}
