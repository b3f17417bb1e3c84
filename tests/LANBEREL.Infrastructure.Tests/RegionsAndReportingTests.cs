/*
 * Checks region names read from the region-code dictionary, and whether a next-reporting entry
 * suits a taxpayer type and a company's taxation systems.
 */
using System;
using System.IO;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Repository.Enums;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    public class RegionsAndReportingTests
    {
        [Fact]
        public void RegionName_IsReadFromTheRegionCodeDictionary_AndAnUnknownCodeHasNone()
        {
            // The dictionary store is rooted at the temp path, and the region-code dictionary is
            // expected to resolve there.
            var regions = new CountryRegionsRepository(new DictionariesRepository(Path.GetTempPath()));

            Assert.Equal("г. Москва", regions.GetRegionName("77"));
            Assert.Null(regions.GetRegionName("00"));
        }

        [Fact]
        public void ActualReport_FitsOnlyCompaniesWithItsTaxSystem_UnlessItIsForAll()
        {
            var company = new TaxParamsEntity { TaxSystemTypes = new[] { TaxationSystemEnum.Overall } };
            // Builds entries that are identical except for their single taxation system, so each
            // assert below varies one input.
            Func<TaxationSystemEnum, INextReportingInfo> report = system => new NextReportingInfo(
                "r", "r", new[] { TaxpayerTypeEnum.Organization }, new[] { system }, DateTime.Today, "21",
                DateTime.Today, ModuleType.Tax, new OtherTaxesEnum[0]);

            Assert.False(report(TaxationSystemEnum.Simplified).IsSuitableFor(TaxpayerTypeEnum.Organization, company));
            // An entry for None suits the company whatever its systems are.
            Assert.True(report(TaxationSystemEnum.None).IsSuitableFor(TaxpayerTypeEnum.Organization, company));
            // The systems match, but a taxpayer type the entry does not list makes it unsuitable.
            Assert.False(report(TaxationSystemEnum.Overall).IsSuitableFor(TaxpayerTypeEnum.IndividualWithWorkers, company));
        }
    }
}
