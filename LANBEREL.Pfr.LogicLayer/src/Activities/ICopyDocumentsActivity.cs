/*
 * Activity contract that adds one member: an IDocumentExchange exposed through Exchange.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    public interface ICopyDocumentsActivity : IActivity
    {
        IDocumentExchange Exchange { get; }
    }
}
