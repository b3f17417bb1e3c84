/*
 * Extends the module sync service with tax reporting exchange for a connection: receive only, send
 * only, or both, each reporting progress and taking an isHalted callback.
 */
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL.Entities;
using System;

namespace LANBEREL.Tax.LogicLayer.Synchronization
{
    public interface ITaxSyncService : LANBEREL.Infrastructure.Interface.Services.IModuleSyncService
    {
        void ReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted);

        void SendReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted);

        void SendReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted);
    }
}
