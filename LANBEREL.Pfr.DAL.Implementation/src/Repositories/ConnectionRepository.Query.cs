/*
 * Builds the connection query for a PfrConnectionQueryParam by stacking a Where filter for each
 * field that has a value, so set fields combine with AND. Identifiers are turned into strings
 * because the connection and company columns hold them as text. The result is an unexecuted
 * IQueryable, so the filters run in the database when the caller enumerates it.
 */
using System.Linq;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;

namespace LANBEREL.Pfr.DAL.Implementation.Repositories
{
    internal partial class ConnectionRepository
    {
        /// <summary>
        /// Each set field of the query narrows the connections; company fields are read from the
        /// connection's company. Available connections are those of the companies the current user
        /// may see when the restrictions are on, and every connection when they are off.
        /// </summary>
        protected override IQueryable<Content.DataContext.Connection> ExecuteQuery(PfrDataContext context, PfrConnectionQueryParam query)
        {
            // With no field set, all connections are returned.
            IQueryable<Content.DataContext.Connection> connections = context.Connections;

            if (query.ConnectionIdentifiers != null)
            {
                // The identifiers are stringified before the lambda so Contains can be translated
                // into an IN list; an empty list matches nothing.
                var identifiers = query.ConnectionIdentifiers.Select(i => i.ToString()).ToArray();
                connections = connections.Where(c => identifiers.Contains(c.Identifier));
            }

            if (query.CompanyIdentifier.HasValue)
            {
                var company = query.CompanyIdentifier.Value.ToString();
                connections = connections.Where(c => c.Company.Identifier == company);
            }

            if (query.CompanyIdentifiers != null)
            {
                var identifiers = query.CompanyIdentifiers.Select(i => i.ToString()).ToArray();
                connections = connections.Where(c => identifiers.Contains(c.Company.Identifier));
            }

            if (query.DepartmentIdentifier.HasValue)
            {
                var department = query.DepartmentIdentifier.Value.ToString();
                // A department matches whether it is the connection's first or its second
                // department link.
                connections = connections.Where(c => c.PFRDepartment.Identifier == department || c.PFRDepartment1.Identifier == department);
            }

            if (query.ForArchiveCompany.HasValue)
            {
                var mask = (long)LANBEREL.Infrastructure.DAL.Enums.CompanyFlags.IsArchive;
                var isArchive = query.ForArchiveCompany.Value;
                // A connection passes when whether its company's IsArchive flag bit is set equals
                // the requested value. For example, ForArchiveCompany = false keeps only companies
                // whose Flags have that bit clear.
                connections = connections.Where(c => ((c.Company.Flags & mask) != 0) == isArchive);
            }

            if (query.CanExchangeMail.HasValue)
            {
                var canExchangeMail = query.CanExchangeMail.Value;
                connections = connections.Where(c => c.CanExchangeMail == canExchangeMail);
            }

            if (query.IsAvailable.HasValue)
            {
                var isAvailable = query.IsAvailable.Value;
                if (_appState != null && _appState.UseCurrentUserRestrictions)
                {
                    var available = _appState.CompaniesAvailableForCurrentUser.Select(c => c.Identifier.ToString()).ToArray();
                    // IsAvailable = false selects the connections of companies outside the user's
                    // list, not connections with no restriction.
                    connections = connections.Where(c => available.Contains(c.Company.Identifier) == isAvailable);
                }
                else if (!isAvailable)
                {
                    // With no restrictions, every connection counts as available, so asking for
                    // unavailable ones yields an empty result.
                    connections = connections.Where(c => false);
                }
            }

            if (query.AllowSync.HasValue)
            {
                var allowSync = query.AllowSync.Value;
                connections = connections.Where(c => c.Company.IsAllowSync == allowSync);
            }

            // An empty RegNumber is treated like null and does not filter.
            if (!string.IsNullOrEmpty(query.RegNumber))
            {
                var regNumber = query.RegNumber;
                connections = connections.Where(c => c.RegNumber == regNumber);
            }

            if (!string.IsNullOrEmpty(query.Email))
            {
                var email = query.Email;
                connections = connections.Where(c => c.Email == email);
            }

            if (query.RepresentedForCompanyIdentifier.HasValue)
            {
                var representative = query.RepresentedForCompanyIdentifier.Value.ToString();
                connections = connections.Where(c => c.Company.RepresentedByIdentifier == representative);
            }

            if (query.TaxpayerType.HasValue)
            {
                var taxpayerType = (int)query.TaxpayerType.Value;
                connections = connections.Where(c => c.Company.TaxpayerType == taxpayerType);
            }

            if (query.CompanyWithMultiConnections.HasValue)
            {
                var multi = query.CompanyWithMultiConnections.Value;
                // The company's connections are counted in the query. For example, a company with
                // 2 connections passes when multi is true and is dropped when it is false.
                connections = connections.Where(c => (c.Company.Connections.Count() > 1) == multi);
            }

            return connections;
        }
    }
}
