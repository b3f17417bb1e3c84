/*
 * Per-module synchronization of a company with the server. It checks whether a sync is needed and
 * pushes data through a confirm callback. It also creates or pulls data while reporting progress
 * and showing views. ISyncService registers it as a factory.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using System;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IModuleSyncService
    {
        void CreateDataFromServer(ICompany company, IProgressReport progress, Action<object> showView);
        bool IsNeedSyncData(ICompany company);
        void SetDataToServer(ICompany company, Action<string, Action, Action> confirmAction);
        void GetDataFromServer(ICompany company, IProgressReport progress, Action<object> showView);
    }
}
