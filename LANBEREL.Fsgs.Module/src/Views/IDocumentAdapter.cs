/*
 * Presents a document in lists with its statement status, creation date, description and a
 * settable viewed flag. GetAdaptedItem returns the wrapped document.
 */
using System;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.Module.Views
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
