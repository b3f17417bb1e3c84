using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Repository;

namespace LANBEREL.Pribevio.Module
{
    /// <summary>
    /// Documents list filter without the mailing fields: to the common filter fields it adds the
    /// reporting period and year.
    /// </summary>
    internal abstract class BaseDocumentFilterWithoutMaling : BaseDocumentsFilterViewModel
    {
        private IEnumerable<IReportingPeriod> _periods;
        private IReportingPeriod _selectedPeriod;
        private int? _selectedYear;

        protected BaseDocumentFilterWithoutMaling(IApplicationSettingsService appSettings)
            : base(appSettings)
        {
        }

        public IEnumerable<IReportingPeriod> Periods { get { return _periods; } set { _periods = value; RaisePropertyChanged(() => Periods); } }

        public IReportingPeriod SelectedPeriod { get { return _selectedPeriod; } set { _selectedPeriod = value; RaisePropertyChanged(() => SelectedPeriod); } }

        public int? SelectedYear { get { return _selectedYear; } set { _selectedYear = value; RaisePropertyChanged(() => SelectedYear); } }

        /// <summary>
        /// Resets the common filter fields and the period and year.
        /// </summary>
        protected new void ClearFilter()
        {
            base.ClearFilter();
            SelectedPeriod = null;
            SelectedYear = null;
        }
    }
}
