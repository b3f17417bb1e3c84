/*
 * Presents a document as an inventory entry: its identifier, reporting year and period name, plus
 * a status and description fixed at construction. Each getter reads the wrapped document again on
 * every access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Tax.LogicLayer.Services
{
    public class DocumentForInventoryAdapter : PropertyChangedObject, IDocumentForInventoryAdapter
    {
        private IDocument _document;
        private IEnumerable<IReportingPeriod> _periods;

        public DocumentForInventoryAdapter(IDocument document, IEnumerable<IReportingPeriod> periods, StatementStatus status, string description)
        {
            _document = document;
            _periods = periods;
            Description = description;
            Status = status;
        }

        public StatementStatus Status { get; private set; }

        public Guid Id
        {
            get { return _document.Identifier; }
        }

        public string Description { get; private set; }

        public int? ReportingYear
        {
            get
            {
                // Arepd and Explanation documents report no year even when they have a Tax, and a
                // document with no Tax also gives null.
                if (_document.Tax == null || _document.ContentType == DocumentContentType.Arepd || _document.ContentType == DocumentContentType.Explanation) 
                    return null;
                return _document.Tax.Year;
            }
        }

        public string ReportingPeriodName
        {
            get
            {
                // Finds the period whose PeriodCode equals the tax's Order693PeriodCode, read
                // through the With extension, and returns that period's Description.
                // FirstOrDefault means the earliest period in the sequence wins when codes repeat.
                return _periods.FirstOrDefault(p => p.PeriodCode == _document.Tax.With(t => t.Order693PeriodCode))
                    .With(p => p.Description);
            }
        }
    }
}
