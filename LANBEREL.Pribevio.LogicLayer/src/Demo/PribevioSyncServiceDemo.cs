/*
 * Implements the sync service with no server behind it. Every operation returns at once without
 * touching the company, connection, progress or callbacks. IsNeedSyncData always answers false, so
 * callers that ask first never start a sync.
 */
using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
    /// <summary>
    /// Demo mode keeps all data on this computer: there is nothing to synchronize.
    /// </summary>
    public class PribevioSyncServiceDemo : IPribevioSyncService
    {
        public void CreateDataFromServer(ICompany company, IProgressReport progress, Action<object> showView)
        {
        }

        public bool IsNeedSyncData(ICompany company)
        {
            return false;
        }

        /// <summary>
        /// confirmAction is never invoked, so no confirmation is shown and neither of its Action
        /// arguments runs.
        /// </summary>
        public void SetDataToServer(ICompany company, Action<string, Action, Action> confirmAction)
        {
        }

        public void GetDataFromServer(ICompany company, IProgressReport progress, Action<object> showView)
        {
        }

        public void GetConnectionFromServer(IConnection connection, IProgressReport progress, Action<object> showView)
        {
        }

        public void SetNewConnectionToServer(ICompany company, IConnection connection)
        {
        }

        /// <summary>
        /// isHalted is never queried, and nothing is reported to progress.
        /// </summary>
        public void SendReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
        }

        public void ReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
        }

        public void ReceiveAndSendReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
        }
    }
}
