using System;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.Services;
using Xunit;

namespace LANBEREL.WpfFormEngine.Tests
{
    /// <summary>
    /// A form field's text checked against the restriction that the form engine keeps beside the
    /// field, as the text box builds its validator from it.
    /// </summary>
    public class FieldValidationTests
    {
        private static IVAlidator Validator(string restriction)
        {
            var fabric = (IValidateFabric)Activator.CreateInstance(typeof(IValidateFabric).Assembly.GetType("LANBEREL.WpfFormEngine.Services.ValidateFabric"), true);
            return fabric.CreateValidator(XElement.Parse("<element>" + restriction + "</element>"));
        }

        [Fact]
        public void UnsignedLong_accepts_a_value_above_the_32_bit_range()
        {
            Assert.True(Validator("<restriction base=\"unsignedLong\"/>").Validate("5000000000"));
        }
    }
}
