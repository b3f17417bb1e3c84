/*
 * Holds the values of the documents filter and turns them into a document query. Apply builds the
 * query with BuildQuery and publishes it through the event aggregator. Clear resets every value
 * and then applies, so listeners receive the emptied query at once. The status and unload choices
 * come from the values of their enums, while the document type list starts empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Module.Views.Filter;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Filter of the documents list: builds the document query from the chosen values and
    /// publishes it for all companies.
    /// </summary>
    public class DocumentsFilterViewModel : WithCommandsViewModel, IDocumentsFilterViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private string _companyFrom;
        private string _companyTo;
        private DateTime? _startDate;
        private DateTime? _endDate;
        private string _docNumber;
        private DateTime? _docDate;
        private IDocumentTypeFilter _selectedDocumentType;
        private EdoStatementStatus? _selectedStatus;
        /// <summary>
        /// DocumentUnload.None means no unload condition, and it is the reset value because the
        /// field is not nullable.
        /// </summary>
        private DocumentUnload _isUnload;

        public DocumentsFilterViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            DocumentTypeCollection = new List<IDocumentTypeFilter>();
            // Every EdoStatementStatus value is offered. While nothing is selected, SelectedStatus
            // stays null and the query's Status is null.
            StatusCollection = Enum.GetValues(typeof(EdoStatementStatus)).Cast<EdoStatementStatus>().ToList();
            UnloadValueCollection = Enum.GetValues(typeof(DocumentUnload)).Cast<DocumentUnload>().ToList();
            _commands["Apply"] = new DelegateCommand(Apply);
            _commands["Clear"] = new DelegateCommand(Clear);
        }

        public string CompanyFrom { get { return _companyFrom; } set { _companyFrom = value; RaisePropertyChanged("CompanyFrom"); } }

        public string CompanyTo { get { return _companyTo; } set { _companyTo = value; RaisePropertyChanged("CompanyTo"); } }

        public DateTime? StartDate { get { return _startDate; } set { _startDate = value; RaisePropertyChanged("StartDate"); } }

        public DateTime? EndDate { get { return _endDate; } set { _endDate = value; RaisePropertyChanged("EndDate"); } }

        public string DocNumber { get { return _docNumber; } set { _docNumber = value; RaisePropertyChanged("DocNumber"); } }

        public DateTime? DocDate { get { return _docDate; } set { _docDate = value; RaisePropertyChanged("DocDate"); } }

        public IEnumerable<IDocumentTypeFilter> DocumentTypeCollection { get; private set; }

        public IDocumentTypeFilter SelectedDocumentType { get { return _selectedDocumentType; } set { _selectedDocumentType = value; RaisePropertyChanged("SelectedDocumentType"); } }

        public IEnumerable<EdoStatementStatus> StatusCollection { get; private set; }

        public IEnumerable<DocumentUnload> UnloadValueCollection { get; private set; }

        public EdoStatementStatus? SelectedStatus { get { return _selectedStatus; } set { _selectedStatus = value; RaisePropertyChanged("SelectedStatus"); } }

        public DocumentUnload IsUnload { get { return _isUnload; } set { _isUnload = value; RaisePropertyChanged("IsUnload"); } }

        /// <summary>
        /// Builds the query; empty values add no condition.
        /// </summary>
        public EdoDocumentQueryParam BuildQuery()
        {
            var query = new EdoDocumentQueryParam
            {
                ShownDocuments = true,
                CompanyFrom = CompanyFrom,
                CompanyTo = CompanyTo,
                CreateAfterDate = StartDate,
                CreateBeforeDate = EndDate.HasValue ? EndDate.Value.Date.AddDays(1) : (DateTime?)null,
                DocNumber = string.IsNullOrEmpty(DocNumber) ? null : DocNumber,
                DocDate = DocDate,
                Status = SelectedStatus
            };
            // None leaves query.IsUnload unset; Unload maps to true and any other value maps to
            // false.
            if (IsUnload != DocumentUnload.None)
                query.IsUnload = IsUnload == DocumentUnload.Unload;
            // The query is a value type, since it is held as a nullable elsewhere, so the copy
            // returned by FillQuery must be assigned back or its changes are lost.
            if (SelectedDocumentType != null)
                query = SelectedDocumentType.FillQuery(query);
            return query;
        }

        private void Apply()
        {
            // A new query is built on every Apply, so edits to the filter values take effect only
            // when Apply runs.
            _eventAggregator.GetEvent<EdoDocumentsFilterChangedEvent>().Publish(new DocumentsFilterArgs(BuildQuery(), true));
        }

        private void Clear()
        {
            CompanyFrom = null;
            CompanyTo = null;
            StartDate = null;
            EndDate = null;
            DocNumber = null;
            DocDate = null;
            SelectedDocumentType = null;
            SelectedStatus = null;
            IsUnload = DocumentUnload.None;
            // Clear publishes right away, so the list drops the old filter without a separate
            // Apply.
            Apply();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true tells Prism navigation to reuse this instance rather than create a
            // new one.
            return true;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
