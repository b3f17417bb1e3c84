/*
 * These tests map an imported company to a storage row and back with CompanyMapper. The mappers
 * share one real data context, so inserts can be read from its change set. A second mapping, after
 * the flags change and the address is removed, shows that storage is updated in place: flags are
 * recomputed and the address reference is cleared.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Implimentation.Mappers;
using LANBEREL.Repository.Enums;
using Xunit;
using Address = LANBEREL.Infrastructure.DAL.Entities.Address;

namespace LANBEREL.Infrastructure.Tests
{
    public class CompanyMappingTests
    {
        [Fact]
        public void ImportedCompany_GoesToTheCompanyRowAndBack_WithFlagsAndAddress()
        {
            // The repository's builder sets the required INN and OGRN and the full name. The
            // flags, address and codes are set on the result afterwards.
            var company = new InfrastructureDalFacade(new AppState(), null).Repositories.CompaniesRepository
                .CreateNew().SetRequiredParams("7707083893", "1027700132195").SetFullName("ПАО Альфа").Done();
            company.Identifier = Guid.NewGuid();
            company.TaxpayerType = TaxpayerTypeEnum.Organization;
            company.RepresentativeMode = RepresentativeModeEnum.Representative;
            company.IsArchive = true;
            company.Address = new Address { Postcode = "117997", Region = "Москва", Street = "Вавилова" };
            company.Codes.OKVED = "64.19";

            using (var context = new InfrastructureDataContext(true))
            {
                // The bank, certificate-history and company mappers get the context through this
                // accessor. The group mapper takes it directly, so all of them work on the same
                // context.
                Func<InfrastructureDataContext> accessor = () => context;
                var mapper = new CompanyMapper(new BankRequisitesMapper(accessor), new DbCompanyCertificatesHistoryMapper(accessor), accessor, new CompanyGroupMapper(context));
                var stored = new CompanyWithRepresentative { Company = new Company() };

                mapper.MapBusinesToStorage(company, stored);

                Assert.Equal("7707083893", stored.Company.Inn);
                Assert.Equal(company.Identifier.ToString(), stored.Company.Identifier);
                Assert.Equal((int)TaxpayerTypeEnum.Organization, stored.Company.TaxpayerType);
                // Archive is bit 0 and representative bit 1 of the flags column.
                Assert.Equal(3L, stored.Company.Flags);
                Assert.Equal("Москва", stored.Company.Address1.Region);
                // The new address row is only queued in the context's change set, not submitted.
                Assert.Contains(stored.Company.Address1, context.GetChangeSet().Inserts);
                Assert.False(company.IsAllowSync);

                var back = mapper.MapStorageToBusines(stored);

                Assert.Equal(company.Identifier, back.Identifier);
                Assert.Equal("ПАО Альфа", back.CompanyFullName);
                Assert.Equal("1027700132195", back.OgrnString);
                Assert.True(back.IsArchive);
                Assert.Equal(RepresentativeModeEnum.Representative, back.RepresentativeMode);
                Assert.Equal("Вавилова", back.Address.Street);
                // No real address was given, so none comes back.
                Assert.Null(back.RealAddress);
                Assert.Equal("64.19", back.Codes.OKVED);

                company.RepresentativeMode = RepresentativeModeEnum.Represented;
                company.IsArchive = false;
                company.Address = null;
                var address = stored.Company.Address1;
                mapper.MapBusinesToStorage(company, stored);

                // 4 is bit 2 alone: the archive bit 0 is cleared, and Represented sets bit 2 where
                // Representative set bit 1.
                Assert.Equal(4L, stored.Company.Flags);
                // A null business address clears the stored address reference.
                Assert.Null(stored.Company.Address1);
                Assert.Equal(RepresentativeModeEnum.Represented, mapper.MapStorageToBusines(stored).RepresentativeMode);
            }
        }
    }
}
