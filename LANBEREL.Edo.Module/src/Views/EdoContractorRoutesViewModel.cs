/*
 * Filters one contractor's routes by its INN and organisation name. Configure loads the contractor
 * and its wrapped routes and returns a callback that sets the INN filter. Every filter setter
 * re-raises Routes, which shows all routes when the contractor matches and none otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Lists the routes of a contractor. Configure returns the action that sets the INN filter.
    /// </summary>
    public class EdoContractorRoutesViewModel : WithCommandsViewModel, IEdoContractorRoutesViewModel
    {
        private List<ContractorRouteAdapter> _allRoutes = new List<ContractorRouteAdapter>();
        private string _filterInn;
        private string _filterCompanyName;
        private IContractingParty _contractor;

        public EdoContractorRoutesViewModel()
        {
            DialogRequest = new CanCloseUserDialogRequestt();
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public IEnumerable<ContractorRouteAdapter> Routes
        {
            get
            {
                // A missing contractor or legal info becomes an empty string, which passes only an
                // empty filter.
                var inn = _contractor?.LegalInfo?.Inn ?? string.Empty;
                var name = _contractor?.LegalInfo?.OrganizationName ?? string.Empty;
                // The INN test is a case-sensitive substring match, while the name test ignores
                // case, so "north" matches "North Line".
                var matches = (string.IsNullOrEmpty(FilterInn) || inn.Contains(FilterInn))
                    && (string.IsNullOrEmpty(FilterCompanyName) || name.IndexOf(FilterCompanyName, StringComparison.OrdinalIgnoreCase) >= 0);
                return matches ? _allRoutes : new List<ContractorRouteAdapter>();
            }
        }

        public string FilterInn
        {
            get { return _filterInn; }
            set { _filterInn = value; RaisePropertyChanged("FilterInn"); RaisePropertyChanged("Routes"); }
        }

        public string FilterCompanyName
        {
            get { return _filterCompanyName; }
            set { _filterCompanyName = value; RaisePropertyChanged("FilterCompanyName"); RaisePropertyChanged("Routes"); }
        }

        public Action<string> Configure(IContractingParty contractor)
        {
            _contractor = contractor;
            // A null contractor or a null route list gives an empty list; the adapters are built
            // once here, not on each read of Routes.
            _allRoutes = (contractor?.Routes ?? Enumerable.Empty<IContractorRoute>()).Select(r => new ContractorRouteAdapter(r)).ToList();
            RaisePropertyChanged("Routes");
            // The callback goes through the setter, so it also refreshes Routes.
            return inn => FilterInn = inn;
        }
    }
}
