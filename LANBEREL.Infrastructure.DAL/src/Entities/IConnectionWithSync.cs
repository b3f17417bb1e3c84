/*
 * Declares an entity holding connection sync information, and that information itself: a sync
 * state and an optional last date, tracked separately for parameters and for exchanges.
 */
using System;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public interface IConnectionWithSync : IEntity
    {
        IConnectionSyncInfo SyncInfo { get; set; }
    }

    public interface IConnectionSyncInfo
    {
        SyncStates ParametersSyncState { get; set; }
        DateTime? LastParametersSyncDate { get; set; }
        SyncStates ExchangesSyncState { get; set; }
        DateTime? LastExchangesSyncDate { get; set; }
    }
}
