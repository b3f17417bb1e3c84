/*
 * An IActivity that also exposes its outcome as an IDocument through Result.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    public interface ICopyDocumentsActivity : IActivity
    {
        IDocument Result { get; }
    }
}
