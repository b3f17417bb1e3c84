/*
 * Read-only view of a user: name, identifier and companies as one string.
 */
using System;

namespace LANBEREL.Admin.Module.Views
{
    public interface IUserAdapter
    {
        String Name { get; }

        Guid Identifier { get; }

        String Companies { get; }
    }
}
