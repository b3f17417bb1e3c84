/*
 * Contract for entities with a Guid identifier and an event raised on its change.
 */
using System;
using LANBEREL.Utility.Common;

namespace LANBEREL.Repository.DAL.Entities
{
    public interface IEntity
    {
        Guid Identifier { get; set; }
        event EventHandler<EventArgs<IEntity>> IdentityChanged;
    }
}
