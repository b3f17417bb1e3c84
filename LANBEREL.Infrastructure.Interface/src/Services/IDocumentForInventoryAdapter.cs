/*
 * Read-only view of a document as listed for inventory building, with id, status, description,
 * nullable reporting year and period name.
 */
using System;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IDocumentForInventoryAdapter
    {
        Guid Id { get; }
        StatementStatus Status { get; }
        string Description { get; }
        int? ReportingYear { get; }
        string ReportingPeriodName { get; }
    }
}
