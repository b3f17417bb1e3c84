/*
 * Declares a per-user restriction flag and a settable list of companies available to the current
 * user.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL
{
    public interface IApplicationDataState
    {
        bool UseCurrentUserRestrictions { get; }
        List<ICompany> CompaniesAvailableForCurrentUser { get; set; }
    }
}
