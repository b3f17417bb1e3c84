/*
 * Exercises the enum text helpers. ToStringValue and FromStringValue handle the codes set by
 * StringValue, while ToDescription, ToDescriptionList and FromDescription handle descriptions. A
 * member without attributes falls back to its name. A private enum holds one member with two codes
 * and two descriptions, and one member with no attributes.
 */
using System;
using LANBEREL.Utility.Crypto.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Reflection;
using Xunit;

namespace LANBEREL.Utility.Tests
{
    /// <summary>
    /// Enum members are written as their text codes and descriptions and read back from them.
    /// </summary>
    public class EnumTextTests
    {
        private enum DocumentKind
        {
            /// <summary>
            /// Two codes with indexes 1 and 0: the member is written as "1", the index-0 code, yet
            /// both "01" and "1" read back as Primary.
            /// </summary>
            [StringValue("01", 1)]
            [StringValue("1", 0)]
            [EnumDescription("Первичный")]
            [MultipleEnumDescription("ПЕРВ")]
            Primary,

            Correction
        }

        [Fact]
        public void AMembersTextCodeIsReadBackAsTheMember()
        {
            Assert.Equal("КриптоПро CSP", CryptoProviderType.CryptoPro.ToStringValue());
            Assert.Equal(CryptoProviderType.CryptoPro, "КриптоПро CSP".FromStringValue<CryptoProviderType>());
            // This overload's StringComparison decides how the code text is matched against the
            // members' codes.
            Assert.Equal(CryptoProviderType.Lissi, "lissi-csp".FromStringValue<CryptoProviderType>(StringComparison.OrdinalIgnoreCase));
        }

        [Fact]
        public void OfSeveralCodesTheLowestIndexIsTheMembersOwnAndEachReadsBack()
        {
            Assert.Equal("1", DocumentKind.Primary.ToStringValue());
            Assert.Equal(DocumentKind.Primary, "01".FromStringValue<DocumentKind>());
            Assert.Equal(DocumentKind.Primary, StringValueAttribute.GetFromStringValue<DocumentKind>("1"));
        }

        [Fact]
        public void AMemberWithoutAttributesIsWrittenAsItsName()
        {
            Assert.Equal("Correction", DocumentKind.Correction.ToStringValue());
            Assert.Equal("Correction", DocumentKind.Correction.ToDescription());
        }

        [Fact]
        public void EveryDescriptionOfAMemberReadsBack()
        {
            Assert.Equal("Первичный", DocumentKind.Primary.ToDescription());
            Assert.Equal(new[] { "Первичный", "ПЕРВ" }, DocumentKind.Primary.ToDescriptionList());
            Assert.Equal(DocumentKind.Primary, "ПЕРВ".FromDescription<DocumentKind>());
        }

        [Fact]
        public void AnUnknownCodeGivesNothingOrFails()
        {
            // The Try form gives null for a code that no member carries, while FromStringValue
            // throws ArgumentException.
            Assert.Null("02".TryFromStringValue<DocumentKind>());
            Assert.Throws<ArgumentException>(() => "02".FromStringValue<DocumentKind>());
        }
    }
}
