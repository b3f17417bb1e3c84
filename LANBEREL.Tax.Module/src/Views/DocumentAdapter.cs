/*
 * Wraps one tax document for display in a list. It exposes the document's dates, reporting year
 * and period, correction number and file name, and keeps its own selection and highlight state.
 * Viewed writes through to the wrapped document, while IsSelected and IsHighLighted exist only in
 * the adapter. Status is supplied at construction and is recomputed through the status service
 * when RefreshDocument swaps in a reloaded document. Period names are resolved against the period
 * list passed to the constructor.
 */
using System;

using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.FormInfrastructure;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF.Common;

using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Tax.Module.Views
{
    class DocumentAdapter : PropertyChangedObject, IDocumentAdapter
    {
        private IDocInfrastructureStatusService _statusService;
        private IDocument _document;

        private readonly IEnumerable<IReportingPeriod> _periods;
        private bool _isSelected;
        private bool _isHighLighted;
        private bool _isDocumentHasTheForm;

        private readonly IConnection _connection;

        public DocumentAdapter(IDocument item, string description, StatementStatus status, IDocInfrastructureStatusService statusService, IEnumerable<IReportingPeriod> periods, bool isDocumentHasTheForm, IConnection connection)
        {
            Status = status;
            Description = description;
            _document = item;
            _statusService = statusService;
            _periods = periods;
            _isDocumentHasTheForm = isDocumentHasTheForm;
            _connection = connection;
        }

        public StatementStatus Status { get; private set; }

        /// <summary>
        /// Falls back to the creation date when the document has no sent/received date, so the list
        /// always has a date to sort or show.
        /// </summary>
        public DateTime SendReceiveDate
        {
            get { return _document.SentReceiveDate ?? _document.CreationDate; }
        }

        public string Description { get; private set; }

        public IDocument GetAdaptedItem()
        {
            return _document;
        }

        /// <summary>
        /// The flag lives on the wrapped document itself, so setting it changes the entity and then
        /// notifies the view.
        /// </summary>
        public bool Viewed
        {
            get
            {
                return _document.Viewed;
            }
            set
            {
                _document.Viewed = value;
                RaisePropertyChanged(() => Viewed);
            }
        }

        /// <summary>
        /// Replaces the wrapped document so that every document-backed property reads the reloaded
        /// data, and asks the status service for a fresh Status.
        /// </summary>
        public void RefreshDocument(IDocument reloadedDocument)
        {
            _document = reloadedDocument;
            Status = _statusService.GetStatementStatusOf(reloadedDocument);
        }

        public bool IsDeclaration
        {
            get
            {
                return _document.IsTax;
            }
        }

        /// <summary>
        /// Returns null when there is no tax part. It also returns null for requirement and answer
        /// content types, even when those carry a tax part.
        /// </summary>
        public int? ReportingYear
        {
            get
            {
                if (_document.Tax == null || _document.ContentType == DocumentContentType.Requirement || _document.ContentType == DocumentContentType.Answer)
                {
                    return null;
                }
                return _document.Tax.Year;
            }
        }

        /// <summary>
        /// Finds the period in the constructor's list whose code equals the tax part's
        /// Order693PeriodCode and returns that period's description.
        /// </summary>
        public string ReportingPeriodName
        {
            get
            {
                return _periods.FirstOrDefault(p => p.PeriodCode == _document.Tax.With(t => t.Order693PeriodCode)).With(p => p.Description);
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public string UserLogin
        {
            get { return _document.UserLogin; }
        }

        /// <summary>
        /// Null when the document has no tax part.
        /// </summary>
        public int? CorrectionNumber
        {
            get { return _document.Tax?.CorrectionNumber; }
        }

        public bool IsDocumentHasTheForm
        {
            get { return _isDocumentHasTheForm; }
        }

        public string FileName
        {
            get { return _document.OriginalName; }
        }

        public bool IsHighLighted
        {
            get { return _isHighLighted; }
            set
            {
                _isHighLighted = value;
                RaisePropertyChanged(() => IsHighLighted);
            }
        }
    }
}
