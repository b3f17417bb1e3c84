/*
 * Wraps an IReportingInformation record for a list display, passing its fields through as
 * read-only properties and adding a selection flag held only by the wrapper. IsSelected and Viewed
 * raise change notifications through the PropertyChangedObject base. Viewed writes straight
 * through to the wrapped record, so toggling it changes the underlying entity, while IsSelected
 * does not.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.WPF.Common;
using System;

namespace LANBEREL.Pribevio.Module.Views
{
    internal class PribevioReportingListAdapter : PropertyChangedObject, IPribevioReportingListAdapter
    {
        private bool _isSelected;

        public PribevioReportingListAdapter(IReportingInformation reportingInformation)
            => AdaptedItem = reportingInformation;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }
        public string Description => AdaptedItem.Description;

        public string RouteRegNumber => AdaptedItem.RouteRegNumber;

        /// <summary>
        /// Yields null instead of throwing when the record has no reporting period.
        /// </summary>
        public string PeriodDescription => AdaptedItem.ReportingPeriod?.Description;

        public int? ReportingYear => AdaptedItem.ReportingYear;

        public DateTime CreationDate => AdaptedItem.CreationDate;

        public StatementStatus Status => AdaptedItem.Status;

        public bool Viewed
        {
            get { return AdaptedItem.Viewed; }
            set
            {
                AdaptedItem.Viewed = value;
                RaisePropertyChanged(() => Viewed);
            }
        }

        public string UserLogin => AdaptedItem.UserLogin;

        public bool IsDocumentHasTheForm => AdaptedItem.IsDocumentHasTheForm;

        public string FileName => AdaptedItem.FileName;

        public IReportingInformation AdaptedItem { get; }
    }
}
