/*
 * Extends the connection import activity with FsgsParams, an ICollection of FsgsConnectionParams,
 * so holders can add or remove entries, not just read them.
 */
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    public interface IFsgsConnectionImportActivity : IConnectionImportActivity
    {
        System.Collections.Generic.ICollection<FsgsConnectionParams> FsgsParams { get; }
    }
}
