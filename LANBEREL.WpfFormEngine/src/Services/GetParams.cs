/*
 * Reads the facets of an XSD simple-type restriction from XElement trees. GetRestriction finds the
 * restriction child of a type element. Each other getter looks up one facet child by its
 * XSDNamespace name and reads, through GetValue, the attribute named by XSD_VALUE. Getters return
 * null when the facet or its attribute is absent, so callers can tell "no facet" from a value.
 * Numeric facets go through Convert.ToInt32, which throws FormatException or OverflowException on
 * text that is not a 32-bit integer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using LANBEREL.WpfFormEngine.XSD;

namespace LANBEREL.WpfFormEngine.Services
{
    internal static class GetParams
    {
        public static XElement GetRestriction(XElement xsdEqual)
        {
            // Only the first matching child is returned, or null when there is none.
            return xsdEqual.Element(XSDNamespace.XSD_RESTRICTION);
        }

        public static XElement GetElementByName(XElement restriction, string name)
        {
            // The string converts implicitly to an XName, so a namespaced facet name must be
            // written as "{namespace}local". Returns the first match or null.
            return restriction.Element(name);
        }

        public static List<XElement> GetListByName(XElement restriction, string name)
        {
            // Returns every matching child in document order, or an empty list, never null.
            return restriction.Elements(name).ToList();
        }

        public static string GetValue(XElement element)
        {
            // Null, not an empty string, marks a missing attribute; an attribute present with
            // empty text yields "".
            string value = null;
            var valueAttr = element.Attribute(XSDNamespace.XSD_VALUE);
            if (valueAttr != null)
            {
                value = valueAttr.Value;
            }

            return value;
        }

        /// <summary>
        /// Example: a maxLength facet whose value is "20" yields 20; no facet, or a facet without
        /// the value attribute, yields null.
        /// </summary>
        public static int? GetMaxLength(XElement restriction)
        {
            int? maxLength = null;
            var maxLenghtElement = GetElementByName(restriction, XSDNamespace.XSD_MAXLENGTH);
            if (maxLenghtElement != null)
            {
                var value = GetValue(maxLenghtElement);
                if (value != null)
                {
                    maxLength = Convert.ToInt32(value);
                }
            }

            return maxLength;
        }

        public static int? GetMinLength(XElement restriction)
        {
            int? minLength = null;
            var minLengthElement = GetElementByName(restriction, XSDNamespace.XSD_MINLENGTH);
            if (minLengthElement != null)
            {
                var value = GetValue(minLengthElement);
                if (value != null)
                {
                    minLength = Convert.ToInt32(value);
                }
            }

            return minLength;
        }

        /// <summary>
        /// Reads the exact length facet; ValidateFabric prefers it over maxLength as the display
        /// length.
        /// </summary>
        public static int? GetLength(XElement restriction)
        {
            int? length = null;
            var lengthElement = GetElementByName(restriction, XSDNamespace.XSD_LENGTH);
            if (lengthElement != null)
            {
                var value = GetValue(lengthElement);
                if (value != null)
                {
                    length = Convert.ToInt32(value);
                }
            }

            return length;
        }

        /// <summary>
        /// Falls back to minLength only when no length was found. Length "5" gives 5 even with
        /// minLength "3"; minLength "3" alone gives 3.
        /// </summary>
        internal static int? GetLengthOrMinLength(XElement restriction)
        {
            int? valueLength = GetLength(restriction);
            if (!valueLength.HasValue)
            {
                var minLengthElement = GetElementByName(restriction, XSDNamespace.XSD_MINLENGTH);
                if (minLengthElement != null)
                {
                    var value = GetValue(minLengthElement);
                    if (value != null)
                    {
                        valueLength = Convert.ToInt32(value);
                    }
                }
            }

            return valueLength;
        }

        /// <summary>
        /// Reads totalDigits; ValidateFabric uses it both as a TotalDigitsValidator limit and, when
        /// no other length was set, as the display length.
        /// </summary>
        public static int? GetTotalDigs(XElement restriction)
        {
            int? digs = null;
            var digsElement = GetElementByName(restriction, XSDNamespace.XSD_TOTALDIGITS);
            if (digsElement != null)
            {
                var value = GetValue(digsElement);
                if (value != null)
                {
                    digs = Convert.ToInt32(value);
                }
            }

            return digs;
        }

        /// <summary>
        /// The four range getters return the facet text unparsed, because the numeric type it must
        /// be parsed as depends on the restriction base handled in ValidateFabric.
        /// </summary>
        public static string GetMinInclusive(XElement restriction)
        {
            string value = null;
            var inclusiveElement = GetElementByName(restriction, XSDNamespace.XSD_MININCLUSIVE);
            if (inclusiveElement != null)
            {
                value = GetValue(inclusiveElement);
            }

            return value;
        }

        public static string GetMaxInclusive(XElement restriction)
        {
            string value = null;
            var inclusiveElement = GetElementByName(restriction, XSDNamespace.XSD_MAXINCLUSIVE);
            if (inclusiveElement != null)
            {
                value = GetValue(inclusiveElement);
            }

            return value;
        }

        public static string GetMinExclusive(XElement restriction)
        {
            string value = null;
            var exclusiveElement = GetElementByName(restriction, XSDNamespace.XSD_MINEXCLUSIVE);
            if (exclusiveElement != null)
            {
                value = GetValue(exclusiveElement);
            }

            return value;
        }

        public static string GetMaxExclusive(XElement restriction)
        {
            string value = null;
            var exclusiveElement = GetElementByName(restriction, XSDNamespace.XSD_MAXEXCLUSIVE);
            if (exclusiveElement != null)
            {
                value = GetValue(exclusiveElement);
            }

            return value;
        }

        /// <summary>
        /// Follows the same null rules as the length getters; ValidateFabric adds a
        /// FractionDigitValidator for any base when this is set.
        /// </summary>
        public static int? GetFractionDigits(XElement restriction)
        {
            int? digits = null;
            var digitsElement = GetElementByName(restriction, XSDNamespace.XSD_FRACTIONDIGITS);
            if (digitsElement != null)
            {
                var value = GetValue(digitsElement);
                if (value != null)
                {
                    digits = Convert.ToInt32(value);
                }
            }

            return digits;
        }

        public static List<string> GetEnumeration(XElement restriction)
        {
            // Null rather than an empty list when no enumeration facet exists. An entry lacking
            // the value attribute is added as null, so the list keeps one entry per facet in
            // document order.
            List<string> enumration = null;
            var enumerationElements = GetListByName(restriction, XSDNamespace.XSD_ENUMERATION);
            if (enumerationElements.Count != 0)
            {
                enumration = new List<string>();
                foreach (var e in enumerationElements)
                {
                    var value = GetValue(e);
                    enumration.Add(value);
                }
            }

            return enumration;
        }

        /// <summary>
        /// Anchoring makes the pattern match the whole value, so "\d{3}" becomes "^(?:\d{3})$" and
        /// "1234" no longer passes on a substring.
        /// </summary>
        public static List<Regex> GetPatterns(XElement restriction)
        {
            // Null when there are no pattern facets; otherwise one compiled Regex per facet, in
            // document order.
            List<Regex> patterns = null;
            var patternElements = GetListByName(restriction, XSDNamespace.XSD_PATTERN);
            if (patternElements.Count != 0)
            {
                patterns = new List<Regex>();
                foreach (var patternElement in patternElements)
                {
                    var value = GetValue(patternElement);
                    // The pattern is always wrapped in a group so the anchors apply to every
                    // alternative and the whole value must match.
                    value = string.Format("^(?:{0})$", value);

                    // A missing value attribute yields a pattern matching only the empty value; an
                    // invalid pattern throws ArgumentException here.
                    var regex = new Regex(value, RegexOptions.Compiled);
                    patterns.Add(regex);
                }
            }

            return patterns;
        }
    }
}
