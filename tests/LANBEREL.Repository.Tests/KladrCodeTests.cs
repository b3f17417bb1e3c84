/*
 * Checks that the KLADR code helper gives a domain and a street one code, whether it is called
 * with the two alone or with the three levels between them null.
 */
using TORDALOR.Repository.KLADR;
using TORDALOR.Repository.KLADR.Entities;
using Xunit;

namespace LANBEREL.Repository.Tests
{
    public class KladrCodeTests
    {
        [Fact]
        public void AStreetOfAChosenDomain_GetsTheSameCodeFromBothOverloads()
        {
            var city = new Domain(77000000000UL, "Москва", 0, 0, 0, 0, 0, 0);
            var street = new Street(2877, "Тверская", 0, 0, 0, 0, 0);

            // The expected code is the domain's eleven digits, then the street's 2877, then 00.
            Assert.Equal("77000000000287700", ConfigureKladrCodeHelper.GetKladrCode(city, street));
            Assert.Equal(ConfigureKladrCodeHelper.GetKladrCode(city, null, null, null, street),
                         ConfigureKladrCodeHelper.GetKladrCode(city, street));
        }
    }
}
