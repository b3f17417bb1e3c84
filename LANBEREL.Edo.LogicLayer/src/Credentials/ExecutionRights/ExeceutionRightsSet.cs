/*
 * Fluent rights checks: Execute wraps an action, IfRight adds a Func<bool> policy and returns the
 * builder, and Start runs it. ConnectionModeIsFull produces such a policy.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.LogicLayer.Credentials.ExecutionRights
{
    public interface IExecuteWithRights
    {
        IExecuteWithRights IfRight(Func<bool> policy);
        void Start();
    }

    public interface IExecutionRightsWrapper
    {
        IExecuteWithRights Execute(Action action);
    }

    public interface IExecutionRightsSet
    {
        Func<bool> ConnectionModeIsFull(IConnection conn, Action<string> showNotification = null);
    }
}
