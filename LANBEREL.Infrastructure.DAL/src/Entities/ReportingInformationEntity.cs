/*
 * Reporting item record. It holds descriptive report fields plus delegates that the creating code
 * supplies for opening, viewing, copying, deleting, checking and sending the item. The entity
 * itself runs none of them, and any left unset stay null.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Delegates;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public class ReportingInformationEntity : BaseEntity, IReportingInformation
    {
        public ReportingInformationEntity()
        {
            // Starts with an empty list so extra actions can be added at once; the setter can
            // still replace it.
            AdditionalActions = new List<IAdditionalAction>();
        }

        /// <summary>
        /// Each of these actions takes a callback that accepts a string.
        /// </summary>
        public Action<Action<string>> OpenEditAction { get; set; }
        public Action<Action<string>> OpenViewAction { get; set; }
        public ReportShowDetailsDelegate ShowDetailsAction { get; set; }
        public Action SetViewedAction { get; set; }
        public Action<Action<string>> CopyAction { get; set; }
        /// <summary>
        /// These build activities from a view delegate: delete and send take a
        /// ReportConfirmViewDelegate, while check takes a ReportOpenViewDelegate and returns a
        /// document-check activity.
        /// </summary>
        public Func<ReportConfirmViewDelegate, IActivity> DeleteActivity { get; set; }
        public Func<ReportOpenViewDelegate, IDocumentCheckActivity> CheckActivity { get; set; }
        public Func<ReportConfirmViewDelegate, IDocumentSendActivity> SendActivity { get; set; }
        public string Theme { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public string CompanyName { get; set; }
        public X509Certificate2 CompanyCertificate { get; set; }
        public string RouteRegNumber { get; set; }
        public string Knd { get; set; }
        public string Version { get; set; }
        public bool IsDocument { get; set; }
        public bool IsExchange { get; set; }
        public bool Viewed { get; set; }
        public DateTime CreationDate { get; set; }
        public ModuleType ModuleType { get; set; }
        public StatementStatus Status { get; set; }
        /// <summary>
        /// A plain integer code, not an enum.
        /// </summary>
        public int Type { get; set; }
        public IList<IAdditionalAction> AdditionalActions { get; set; }
        public CheckDocumentState CheckState { get; set; }
        public string DepartmentCode { get; set; }
        public string RegionCode { get; set; }
        public string RegionName { get; set; }
        public bool IsIncoming { get; set; }
        /// <summary>
        /// Year, category and correction number are nullable and may be absent.
        /// </summary>
        public int? ReportingYear { get; set; }
        public IReportingPeriod ReportingPeriod { get; set; }
        public int? Category { get; set; }
        public string Comment { get; set; }
        public string UserLogin { get; set; }
        public bool IsDocumentHasTheForm { get; set; }
        public int? CorrectionNumber { get; set; }
    }
}
