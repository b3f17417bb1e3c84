/*
 * Activity contract that exposes a mutable List of IDocumentInfo items through ImportedDocuments.
 */
using System.Collections.Generic;

using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    public interface IImportFileActivity : IActivity
    {
        List<IDocumentInfo> ImportedDocuments { get; }
    }
}
