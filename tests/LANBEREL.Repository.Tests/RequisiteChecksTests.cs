/*
 * Checks requisite parsing and validation. The OGRN and OKPO factories assign a type from the full
 * length of the code and refuse a code one digit too long. The SNILS validator returns null for a
 * well-formed number and an error for the same number with a leading space.
 */
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Repository.Enums;
using Xunit;

namespace LANBEREL.Repository.Tests
{
    public class RequisiteChecksTests
    {
        [Fact]
        public void RegistrationAndStatisticsCodes_AreTypedByTheirWholeLength()
        {
            var ogrnFactory = new OgrnFactory();
            Assert.Equal(OgrnType.Legal, ogrnFactory.Parce("1027700132195").Type);
            Assert.Equal(OgrnType.Individual, ogrnFactory.Parce("304500116000157").Type);
            // Fourteen digits is one more than the legal form and one fewer than the individual
            // form, so neither type matches.
            Assert.False(ogrnFactory.CanParce("10277001321950"));

            var okpoFactory = new OkpoFactory();
            Assert.Equal(OkpoType.Legal, okpoFactory.Parce("00032537").Type);
            Assert.False(okpoFactory.CanParce("000325371"));
        }

        [Fact]
        public void ASnilsWithALeadingSpace_IsReportedAsAnError()
        {
            var validator = new SnilsValidator(null, true);
            Assert.Null(validator.VerifySNILS("112-233-445 95"));
            // The only difference is the leading space, so the validator does not trim its input.
            Assert.NotNull(validator.VerifySNILS(" 112-233-445 95"));
        }
    }
}
