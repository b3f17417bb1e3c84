/*
 * Refreshes a batch of connections under an UpdateMode while reporting progress, and passes a
 * HasUpdates value back through an out parameter. Update returns nothing, while UpdateBinding also
 * returns a bool alongside the out value.
 */
using System.Collections.Generic;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Connection
{
    public interface IConnectionUpdateService
    {
        void Update(IEnumerable<IConnection> connections, IProgressReport progress, UpdateMode updateMode, out HasUpdates hasUpdates);

        bool UpdateBinding(IEnumerable<IConnection> connections, IProgressReport progress, UpdateMode updateMode, out HasUpdates hasUpdates);
    }
}
