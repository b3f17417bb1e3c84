/*
 * Holds a three-character letter-or-digit code used as one part of a tax file name. Parce checks
 * it against Pattern, TryParse wraps Parce, and ToString returns the code unchanged.
 */
using System;
using System.Text.RegularExpressions;

namespace LANBEREL.Tax.Repository.FileNames
{
    public class SpecOperatorTaxFileNamePart
    {

        public SpecOperatorTaxFileNamePart (string code)
        {
            Code = code;
        }

        public string Code { get; private set; }
        /// <summary>
        /// Each of the three characters must be a letter a to z in either case or a digit, so "A1b"
        /// passes while "A1" and "A1b2" fail; the matched text is kept as given, with its case
        /// unchanged.
        /// </summary>
        public static readonly Regex Pattern = new Regex(@"^[a-z\d]{3}$",RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        public static SpecOperatorTaxFileNamePart Parce(string specOperatorTaxFileNamePart)
        {
            if (!Pattern.Match(specOperatorTaxFileNamePart).Success)
                throw new Exception("Error while parce string of specoperator part");
            return new SpecOperatorTaxFileNamePart(specOperatorTaxFileNamePart);
        }

        /// <summary>
        /// Any exception from Parce, including the one a null string raises in Regex.Match, turns
        /// into false with the out value left null.
        /// </summary>
        public static bool TryParse(string SpecOperatorTaxFileNamePart, out SpecOperatorTaxFileNamePart taxFileName)
        {
            taxFileName = null;
            try
            {
                taxFileName = Parce(SpecOperatorTaxFileNamePart);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public override string ToString()
        {
            return Code;
        }
    }
}
