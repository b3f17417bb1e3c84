/*
 * Row adapter for a document exchange exposing the wrapped exchange with its status, route
 * registration number, department, region, reporting year and period, user login and file name;
 * ReportingYear is nullable, and only Viewed and IsSelected can be changed.
 */
using System;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IExchangeAdapter
    {
        StatementStatus Status { get; }
        string RouteRegNumber { get; }

        DateTime CreationDate { get; }

        string Description { get; }

        IDocumentExchange AdaptedExchange { get; }

        bool Viewed { get; set; }

        string DepartmentCode { get; }

        string RegionName { get; }

        int? ReportingYear { get; }

        string ReportingPeriodName { get; }

        bool IsSelected { get; set; }

        string UserLogin { get; }

        string FileName { get; }
    }
}
