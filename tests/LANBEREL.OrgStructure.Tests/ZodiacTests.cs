using System;
using LANBEREL.OrgStructure.LogicLayer.Zodiac;
using Xunit;

namespace LANBEREL.OrgStructure.Tests
{
    /// <summary>
    /// The zodiac dictionary shipped with the dictionaries loads; with no entries every date is reported as not found.
    /// </summary>
    public class ZodiacTests
    {
        [Fact]
        public void ShippedDictionaryLoadsAndReportsAnUncoveredDate()
        {
            var error = Assert.Throws<Exception>(() => new ZodiacRepository().GetZodiac(new DateTime(1980, 3, 25)));
            Assert.StartsWith("Не найден знак зодиака", error.Message);
        }
    }
}
