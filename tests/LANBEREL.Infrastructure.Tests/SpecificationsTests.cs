/*
 * Checks the company specifications of InfrastructureDalFacade in memory, calling IsSatisfiedBy on
 * companies made by the facade's own builder. Availability is read from the shared AppState: a
 * company counts as available when it is in CompaniesAvailableForCurrentUser. Per the last
 * assertion, that check applies only while UseCurrentUserRestrictions is on.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation;
using LANBEREL.Repository.Enums;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    public class SpecificationsTests
    {
        /// <summary>
        /// Restrictions start on, so a company left off the available list fails every
        /// availability-based spec.
        /// </summary>
        private readonly AppState _state = new AppState { UseCurrentUserRestrictions = true };
        private readonly InfrastructureDalFacade _facade;

        public SpecificationsTests()
        {
            _facade = new InfrastructureDalFacade(_state, null);
        }

        private ICompany Company(string inn, RepresentativeModeEnum mode, bool archive, bool available = true)
        {
            var company = _facade.Repositories.CompaniesRepository.CreateNew().SetRequiredParams(inn, null).SetFullName(inn).Done();
            company.Identifier = Guid.NewGuid();
            company.RepresentativeMode = mode;
            company.IsArchive = archive;
            // Passing available as false keeps the company off the list. That is the only
            // difference between the usual and hidden companies.
            if (available)
                _state.CompaniesAvailableForCurrentUser.Add(company);
            return company;
        }

        [Fact]
        public void CompanyFilters_CombineModeArchiveAndAvailability_AsTheSetBuildsThem()
        {
            var usual = Company("7707083893", RepresentativeModeEnum.None, false);
            var representative = Company("500100732259", RepresentativeModeEnum.Representative, false);
            var represented = Company("7736050003", RepresentativeModeEnum.Represented, false);
            var archivedRepresentative = Company("7728168971", RepresentativeModeEnum.Representative, true);
            var hidden = Company("7707083893", RepresentativeModeEnum.None, false, available: false);
            var all = new[] { usual, representative, represented, archivedRepresentative, hidden };
            var specs = _facade.Specifications.CompaniesSpecifications;

            // (None OR Representative) AND NOT archived AND available.
            Assert.Equal(new[] { usual, representative }, all.Where(specs.AvaibleForMailProcess.IsSatisfiedBy));
            // This spec ignores the archive flag, so the archived representative is included.
            Assert.Equal(new[] { representative, archivedRepresentative }, all.Where(specs.IsRepresentativeAvailable.IsSatisfiedBy));
            Assert.Equal(new[] { usual, representative, represented }, all.Where(specs.IsNotArchiveAvailable.IsSatisfiedBy));
            // The padded, partial INN still matches the usual company, so the spec trims the text
            // and matches part of the INN. The hidden company with the same INN is left out
            // because it is not available.
            Assert.Equal(new[] { usual }, all.Where(specs.AvailableByInn(" 770708 ").IsSatisfiedBy));

            _state.UseCurrentUserRestrictions = false;
            // With restrictions off, the hidden company matches too. Where keeps array order, so
            // the expected arrays follow declaration order.
            Assert.Equal(new[] { usual, hidden }, all.Where(specs.AvailableByInn("7707083893").IsSatisfiedBy));
        }
    }
}
