/*
 * Disposable client with an Open call. It refreshes post server settings and department info, each
 * passing HasUpdates back through an out parameter, and looks up a connection's department code.
 */
using System;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Repository.Enums;

namespace TORDALOR.FSGS.LogicLayer.Interfaces
{
    public interface IInfoClient : IDisposable
    {
        void UpdatePostServerInfo(IFsgsSettingsService settings, UpdateMode updateMode, out HasUpdates hasUpdates);

        void UpdateDepartmentInfo(IDepartment department, UpdateMode updateMode, out HasUpdates hasUpdates);

        string GetDepartmentCode(IConnection connection);

        void Open();
    }
}
