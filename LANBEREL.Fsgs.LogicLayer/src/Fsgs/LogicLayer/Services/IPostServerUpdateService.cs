/*
 * Refreshes post server information under an UpdateMode, reporting progress and passing HasUpdates
 * back through an out parameter.
 */
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Fsgs.LogicLayer.Services
{
    public interface IPostServerUpdateService
    {
        void Update(IProgressReport progress, UpdateMode updateMode, out HasUpdates hasUpdates);
    }
}
