using System;
using System.Linq;
using LANBEREL.OrgStructure.LogicLayer.Zodiac;
using Xunit;

namespace LANBEREL.OrgStructure.Tests
{
    /// <summary>
    /// The zodiac dictionary shipped with the dictionaries gives a worker's sign by the birth date.
    /// </summary>
    public class ZodiacTests
    {
        [Fact]
        public void ShippedDictionary_GivesTheSignOfEachDayOfTheYear_AcrossNewYear()
        {
            var zodiac = new ZodiacRepository();

            var aries = zodiac.GetZodiac(new DateTime(1980, 3, 25));
            Assert.Equal("Овен", aries.Name);
            Assert.Equal(new[] { 21, 3, 20, 4 }, new[] { aries.Period.FromDay, aries.Period.FromMonth, aries.Period.ToDay, aries.Period.ToMonth });
            Assert.False(string.IsNullOrWhiteSpace(aries.Description.Trim() + aries.AdditionalInfo.Trim()));
            Assert.Equal("Козерог", zodiac.GetZodiac(new DateTime(1985, 1, 10)).Name);
            Assert.Equal("Козерог", zodiac.GetZodiac(new DateTime(1985, 12, 31)).Name);
            // Every day of a leap year falls into one sign; the twelve signs are all reached.
            var signs = Enumerable.Range(0, 366).Select(d => zodiac.GetZodiac(new DateTime(1980, 1, 1).AddDays(d)).Name).ToList();
            Assert.Equal(12, signs.Distinct().Count());
        }
    }
}
