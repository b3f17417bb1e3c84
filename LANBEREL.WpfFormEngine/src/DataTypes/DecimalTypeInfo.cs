/*
 * Reads an XSD restriction element to collect limits for a decimal value: the fraction-digits
 * setting, and integers taken from each pattern facet by a regex. Every match in every pattern
 * value adds one integer to the list, in document order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Text.RegularExpressions;

using LANBEREL.WpfFormEngine.FormControllers.FormFunction;
using LANBEREL.WpfFormEngine.Services;
using LANBEREL.WpfFormEngine.XSD;

namespace LANBEREL.WpfFormEngine.DataTypes
{
    class DecimalTypeInfo : INumberTypeInfo
    {
        public static readonly string FRACTION_DIGITS_GROUP = "fraction";

        /// <summary>
        /// The named group captures the digit run inside braces that follows a bracketed digit
        /// range, and that captured text is what Convert.ToInt32 parses below.
        /// </summary>
        public static readonly string PatternFraction = @"w*\[[0-9]-[0-9]\].[^d]*d{(?<fraction>[0-9]+)}*";
        public static readonly Regex PatternRegex = new Regex(PatternFraction, RegexOptions.Compiled);

        private int? _fractionDigits;
        public int? fractionDigits { get { return _fractionDigits; } }

        private int[] _patterns;
        public int[] patterns { get { return _patterns; } }

        public DecimalTypeInfo(XElement restriction)
        {
            _fractionDigits = GetParams.GetFractionDigits(restriction);

            List<XElement> pLst = GetParams.GetListByName(restriction, XSDNamespace.XSD_PATTERN);
            List<int> patterns = new List<int>();
            if (pLst.Count != 0)
            {
                foreach (XElement item in pLst)
                {
                    string v = GetParams.GetValue(item);
                    Match m = PatternRegex.Match(v);
                    if (m.Success)
                    {
                        // A do-while fits because the first match is already known to succeed, and
                        // NextMatch lets one pattern value with several matching pieces contribute
                        // several counts.
                        do
                        {
                            patterns.Add(Convert.ToInt32(m.Groups[FRACTION_DIGITS_GROUP].Value));
                            m = m.NextMatch();
                        } while (m.Success);
                    }
                }
            }

            // When no pattern matched, _patterns stays null rather than becoming an empty array,
            // so readers must check for null.
            if (patterns.Count() > 0)
                _patterns = patterns.ToArray();
        }
    }
}
