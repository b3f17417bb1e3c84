/*
 * Builds a company through the real DAL facade's companies repository and runs the Enterprise
 * Library validator over it. Only the messages for the INN or OGRN field are read. Cases cover the
 * accepted lengths per taxpayer type, the checksum, blank values, a missing type and a
 * space-padded OGRN.
 */
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation;
using LANBEREL.Repository.Enums;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Xunit;
using Text = LANBEREL.Resources.Infrastructure.Text;

namespace LANBEREL.Infrastructure.Tests
{
    public class InnValidatorTests
    {
        private static string InnError(string inn, TaxpayerTypeEnum taxpayerType)
        {
            // The builder takes the INN and a null OGRN. Only the message keyed InnString is read,
            // so faults in other fields don't matter.
            ICompany company = new InfrastructureDalFacade(new AppState(), null).Repositories.CompaniesRepository
                .CreateNew().SetRequiredParams(inn, null).SetFullName("ООО Альфа").Done();
            company.TaxpayerType = taxpayerType;
            // SingleOrDefault gives null when the INN passes, and throws if the validator reports
            // two InnString messages.
            return Validation.Validate(company).Where(r => r.Key == "InnString").Select(r => r.Message).SingleOrDefault();
        }

        /// <summary>
        /// Ten digits pass for an organization and twelve for both kinds of individual
        /// entrepreneur; the padded case shows that surrounding spaces are accepted.
        /// </summary>
        [Theory]
        [InlineData("7707083893", TaxpayerTypeEnum.Organization)]
        [InlineData(" 7707083893 ", TaxpayerTypeEnum.Organization)]
        [InlineData("500100732259", TaxpayerTypeEnum.IndividualWithoutWorkers)]
        [InlineData("500100732259", TaxpayerTypeEnum.IndividualWithWorkers)]
        public void CheckDigitsAndLengthThatFitTheTaxpayerType_Pass(string inn, TaxpayerTypeEnum taxpayerType)
        {
            Assert.Null(InnError(inn, taxpayerType));
        }

        [Fact]
        public void WrongNumbers_AreReportedByTheirFirstFault()
        {
            // Each case expects the first rule it breaks. A blank value fails as required; twelve
            // digits for an organization, or ten for an individual, fail on length. A changed last
            // digit, or a letter among the digits, fails on the checksum. A valid number with type
            // None gets the type message.
            Assert.Equal(Text.RequiredField, InnError("  ", TaxpayerTypeEnum.Organization));
            Assert.Equal(Text.InvalidInnFieldLength, InnError("500100732259", TaxpayerTypeEnum.Organization));
            Assert.Equal(Text.InvalidInnFieldLength, InnError("7707083893", TaxpayerTypeEnum.IndividualWithWorkers));
            Assert.Equal(Text.InvalidCheckSummInn, InnError("7707083894", TaxpayerTypeEnum.Organization));
            Assert.Equal(Text.InvalidCheckSummInn, InnError("500100732258", TaxpayerTypeEnum.IndividualWithoutWorkers));
            Assert.Equal(Text.InvalidCheckSummInn, InnError("77070838a3", TaxpayerTypeEnum.Organization));
            Assert.Equal("Не указан тип компании", InnError("7707083893", TaxpayerTypeEnum.None));
        }

        [Fact]
        public void AnOgrnPaddedWithASpaceToThirteenCharacters_IsReported()
        {
            // The OGRN is a space plus twelve digits, thirteen characters in all; its format is
            // reported as wrong, so unlike the INN it is not accepted with the space.
            ICompany company = new InfrastructureDalFacade(new AppState(), null).Repositories.CompaniesRepository
                .CreateNew().SetRequiredParams("7707083893", " 102770013219").SetFullName("ООО Альфа").Done();
            company.TaxpayerType = TaxpayerTypeEnum.Organization;

            Assert.Equal("Некорректный формат поля \"ОГРН\"",
                Validation.Validate(company).Where(r => r.Key == "OgrnString").Select(r => r.Message).SingleOrDefault());
        }
    }
}
