/*
 * Refreshes a single department under the given UpdateMode, reporting progress and passing
 * HasUpdates back through an out parameter.
 */
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Department
{
    public interface IDepartmentUpdateService
    {
        void Update(IDepartment department, IProgressReport progressNotifier, UpdateMode updateMode, out HasUpdates hasUpdates);
    }
}
