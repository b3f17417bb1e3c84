/*
 * Declares a factory contract that turns a set of documents and their company into an activity
 * that removes them.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.CalviNia.DAL.Entities;

namespace LANBEREL.CalviNia.LogicLayer.Activities
{
    public interface ICalviNiaActivitiesSet
    {
        IActivity GetRemoveDocumentsActivity(IEnumerable<IDocument> documents, ICompany company);
    }
}
