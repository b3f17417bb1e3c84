/*
 * Presents a document exchange as a list row: status, creation date, description, region,
 * department, reporting year and period name, route registration number, user login and file name,
 * plus settable viewed and selected flags. Open yields a delegate that takes a string-accepting
 * action.
 */
using System;
using System.ComponentModel;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IExchangeAdapter
    {
        Action<Action<string>> Open { get; }
        StatementStatus Status { get; }
        DateTime CreationDate { get; }
        string Description { get; }
        IDocumentExchange AdaptedExchange { get; }
        bool Viewed { get; set; }
        string RegionName { get; }
        string DepartmentCode { get; }
        int? ReportingYear { get; }
        string ReportingPeriodName { get; }
        bool IsSelected { get; set; }
        string RouteRegNumber { get; }
        string UserLogin { get; }
        string FileName { get; }
    }
}
