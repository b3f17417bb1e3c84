/*
 * Display wrapper over a document with status, date and description; only Viewed is settable, and
 * GetAdaptedItem returns the wrapped document.
 */
using System;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IDocumentAdapter
    {
        StatementStatus Status { get; }
        DateTime CreationDate { get; }
        string Description { get; }
        bool Viewed { get; set; }
        IDocument GetAdaptedItem();
    }
}
