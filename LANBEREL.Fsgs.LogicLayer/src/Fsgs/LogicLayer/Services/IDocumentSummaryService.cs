/*
 * Supplies summaries, reporting periods and deferred operations (open, check, send, delete) for
 * documents and reporting entries.
 */
using System;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Delegates;

namespace LANBEREL.Fsgs.LogicLayer.Services
{
    public interface IDocumentSummaryService
    {
        IDocumentInfo GetInfoAbout(IDocument document);

        IDocumentInfo GetInfoAbout(IDocument document, IConnection connection);

        /// <summary>
        /// Действие которое откроет отчет
        /// </summary>
        Action<Action<string>> OpenActionFor(IReportingInformation repInfo, bool isView = false);

        /// <summary>
        /// Returns a function rather than an activity, so the ReportOpenViewDelegate is supplied
        /// only when the check activity is actually built.
        /// </summary>
        Func<ReportOpenViewDelegate, IDocumentCheckActivity> CheckAction(IReportingInformation repInfo);

        /// <summary>
        /// Same deferred pattern as CheckAction, but the function takes a ReportConfirmViewDelegate
        /// and yields a send activity.
        /// </summary>
        Func<ReportConfirmViewDelegate, IDocumentSendActivity> SendActivity(IReportingInformation repInfo);

        /// <summary>
        /// Same deferred pattern, yielding a plain IActivity for deletion.
        /// </summary>
        Func<ReportConfirmViewDelegate, IActivity> DeleteActionFor(IReportingInformation repInfo);

        /// <summary>
        /// Reporting period lookup from a reporting entry; the next overload does it from a
        /// document.
        /// </summary>
        IReportingPeriod GetPeriod(IReportingInformation reportingInformation);

        IReportingPeriod GetPeriod(IDocument document);
    }
}
