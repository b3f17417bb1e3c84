/*
 * Builds a validator for an XSD simple type from its restriction element. CreateValidator finds
 * the restriction through GetParams. BuildValidator turns the base attribute and facets into
 * IValidateItem objects and wraps them, with a display length, in a UniversValidator. Items are
 * added in a fixed order: type check, ranges, totalDigits, length, fractionDigits, enumeration,
 * then patterns. UniversValidator tests them in that same order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using LANBEREL.WpfFormEngine.XSD;

namespace LANBEREL.WpfFormEngine.Services
{
    class ValidateFabric : IValidateFabric
    {
        #region IValidateFabric Members

        /// <summary>
        /// Explicit interface implementation, so it is callable only through IValidateFabric.
        /// Returns null when the element has no restriction child.
        /// </summary>
        IVAlidator IValidateFabric.CreateValidator(XElement element)
        {
            IVAlidator validate = null;
            XElement restriction = GetParams.GetRestriction(element);
            if (restriction != null)
            {
                validate = BuildValidator(restriction);
            }

            return validate;
        }

        #endregion

        IVAlidator BuildValidator(XElement restriction)
        {
            // Stays null when the restriction has no base attribute, even if it has facets.
            IVAlidator validate = null;
            int? length = null;
            List<IValidateItem> validators = new List<IValidateItem>();

            var baseAttribute = restriction.Attribute(XSDNamespace.XSD_BASE);
            // Range facets are read once as text and used only by the type branches below; for any
            // other base they add no validator.
            string minInclusive = GetParams.GetMinInclusive(restriction);
            string maxInclusive = GetParams.GetMaxInclusive(restriction);
            string minExclusive = GetParams.GetMinExclusive(restriction);
            string maxExclusive = GetParams.GetMaxExclusive(restriction);

            if (baseAttribute != null)
            {
                // Each recognised base adds its own type check. gYear also sets the display length
                // from GYearValidator.length, which the later rules keep if it has a value.
                if (baseAttribute.Value == XSDNamespace.XSD_TYPE_GYEAR)
                {
                    validators.Add(new GYearValidator());
                    AddInt64InEx_Clusive(validators, minInclusive, maxInclusive, minExclusive, maxExclusive);
                    length = GYearValidator.length;
                }

                if (baseAttribute.Value == XSDNamespace.XSD_TYPE_INT)
                {
                    validators.Add(new IntValidator());
                    AddInt64InEx_Clusive(validators, minInclusive, maxInclusive, minExclusive, maxExclusive);
                }

                if (baseAttribute.Value == "integer")
                {
                    validators.Add(new IntegerValidator());
                    AddInt64InEx_Clusive(validators, minInclusive, maxInclusive, minExclusive, maxExclusive);
                }

                if (baseAttribute.Value == "decimal")
                {
                    validators.Add(new DecimalValidator());
                    AddDecimalInEx_Clusive(validators, minInclusive, maxInclusive, minExclusive, maxExclusive);
                }

                if (baseAttribute.Value == XSDNamespace.XSD_TYPE_UNSIGNEDLONG)
                {
                    validators.Add(new UnsignedLongValidator());
                    AddUInt64InEx_Clusive(validators, minInclusive, maxInclusive, minExclusive, maxExclusive);
                }

                // totalDigits is checked for every base, not just numeric ones.
                var totalDigs = GetParams.GetTotalDigs(restriction);
                if (totalDigs.HasValue)
                {
                    validators.Add(new TotalDigitsValidator(totalDigs.Value));
                    if (!length.HasValue)
                    {
                        // Display length priority is gYear, then totalDigits, then length, then
                        // maxLength; minLength never sets it. Example: base "decimal" with
                        // totalDigits 5 and maxLength 10 gives 6, one more than the digit count.
                        length = baseAttribute.Value == "decimal" ? totalDigs + 1 : totalDigs;
                    }
                }

                var valueLength = GetParams.GetLength(restriction);
                if (!length.HasValue)
                {
                    if (valueLength.HasValue)
                    {
                        length = valueLength;
                    }
                }

                var minLength = GetParams.GetMinLength(restriction);
                var maxLength = GetParams.GetMaxLength(restriction);
                if (!length.HasValue)
                {
                    if (maxLength.HasValue)
                    {
                        length = maxLength;
                    }
                }

                // The LengthValidator is added when any of the three length facets exists,
                // whichever value became the display length.
                if (valueLength.HasValue || minLength.HasValue || maxLength.HasValue)
                {
                    validators.Add(new LengthValidator(minLength, valueLength, maxLength));
                }

                // fractionDigits, enumeration and patterns apply whatever the base, each adding at
                // most one item.
                var fractionDigits = GetParams.GetFractionDigits(restriction);
                if (fractionDigits.HasValue)
                {
                    validators.Add(new FractionDigitValidator(fractionDigits.Value));
                }

                var enumeration = GetParams.GetEnumeration(restriction);
                if (enumeration != null && enumeration.Count > 0)
                {
                    validators.Add(new EnumerationValidator(enumeration));
                }

                var patterns = GetParams.GetPatterns(restriction);
                // Every pattern goes into a single PatternsValidator.
                if (patterns != null && patterns.Count > 0)
                {
                    validators.Add(new PatternsValidator(patterns));
                }

                // The validator is built even when the list is empty; it then accepts every value
                // and only reports the length.
                validate = new UniversValidator(validators, length);

            }

            return validate;
        }

        /// <summary>
        /// Adds one bound validator per non-empty range facet; all four may be present at once.
        /// </summary>
        static void AddInt64InEx_Clusive(List<IValidateItem> validators, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive)
        {
            // The facet text is passed unparsed together with the converter; long.Parse follows
            // the current culture.
            Func<string, long> valueConverter = value => long.Parse(value);
            if (!string.IsNullOrEmpty(minInclusive))
            {
                validators.Add(new MinInclusiveValidator<long>(minInclusive, valueConverter));
            }

            if (!string.IsNullOrEmpty(maxInclusive))
            {
                validators.Add(new MaxInclusiveValidator<long>(maxInclusive, valueConverter));
            }

            if (!string.IsNullOrEmpty(minExclusive))
            {
                validators.Add(new MinExclusiveValidator<long>(minExclusive, valueConverter));
            }

            if (!string.IsNullOrEmpty(maxExclusive))
            {
                validators.Add(new MaxExclusiveValidator<long>(maxExclusive, valueConverter));
            }
        }

        static void AddDecimalInEx_Clusive(List<IValidateItem> validators, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive)
        {
            // XmlConvert.ToDecimal parses the XML Schema decimal lexical form, independent of the
            // current culture.
            Func<string, decimal> valueConverter = value => XmlConvert.ToDecimal(value);
            if (!string.IsNullOrEmpty(minInclusive))
            {
                validators.Add(new MinInclusiveValidator<decimal>(minInclusive, valueConverter));
            }

            if (!string.IsNullOrEmpty(maxInclusive))
            {
                validators.Add(new MaxInclusiveValidator<decimal>(maxInclusive, valueConverter));
            }

            if (!string.IsNullOrEmpty(minExclusive))
            {
                validators.Add(new MinExclusiveValidator<decimal>(minExclusive, valueConverter));
            }

            if (!string.IsNullOrEmpty(maxExclusive))
            {
                validators.Add(new MaxExclusiveValidator<decimal>(maxExclusive, valueConverter));
            }
        }

        static void AddUInt64InEx_Clusive(List<IValidateItem> validators, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive)
        {
            // Same as the long version but with ulong.Parse, which throws OverflowException for
            // negative text such as "-1".
            Func<string, ulong> valueConverter = value => ulong.Parse(value);
            if (!string.IsNullOrEmpty(minInclusive))
            {
                validators.Add(new MinInclusiveValidator<ulong>(minInclusive, valueConverter));
            }

            if (!string.IsNullOrEmpty(maxInclusive))
            {
                validators.Add(new MaxInclusiveValidator<ulong>(maxInclusive, valueConverter));
            }

            if (!string.IsNullOrEmpty(minExclusive))
            {
                validators.Add(new MinExclusiveValidator<ulong>(minExclusive, valueConverter));
            }

            if (!string.IsNullOrEmpty(maxExclusive))
            {
                validators.Add(new MaxExclusiveValidator<ulong>(maxExclusive, valueConverter));
            }
        }
    }

}
