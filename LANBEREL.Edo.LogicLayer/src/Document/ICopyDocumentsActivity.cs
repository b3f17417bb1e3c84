/*
 * A copy activity that exposes the documents it created through ClonedDocuments.
 */
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Edo.LogicLayer.Document
{
   public interface ICopyDocumentsActivity: IActivity
    {
        IEnumerable<IDocument> ClonedDocuments { get; }
    }
}
