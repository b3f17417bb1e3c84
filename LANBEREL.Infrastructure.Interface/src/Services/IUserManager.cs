/*
 * Refreshes a user's information from AD, given either the user object or its identifier.
 */
using System;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IUserManager
    {        
        void UpdateInfoFromAD(IUser user);
        void UpdateInfoFromAD(Guid userIdentifier);
    }
}
