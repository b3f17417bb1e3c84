/*
 * Partial declaration-check class with private helpers that turn raw strings into values: a
 * two-character prefix, a nullable integer and an invariant-culture double, sharing no state.
 */
using LANBEREL.Tax.DAL;
using LANBEREL.Utility;
using System.Globalization;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
    public partial class NO_PRIB_1_002_00_05_06_04_Check : BaseDeclarationCheck
    {
        public NO_PRIB_1_002_00_05_06_04_Check()
        {
        }

        private object Split2FirstSymbol(string inputStr)
        {
            // Strings of two characters or fewer yield "", so "ab" gives "" while "abc" gives
            // "ab".
            if (!inputStr.IsNotNull() || inputStr.Length <= 2)
            {
                return "";
            }
            return inputStr.Substring(0, 2);
        }

        /// <summary>
        /// Null or non-integer text such as "12a" yields null rather than throwing.
        /// </summary>
        private int? GetIntFromString(string value)
        {
            if (value == null)
                return null;
            int outInt;
            if (int.TryParse(value, out outInt))
            {
                return outInt;
            }
            else
                return null;
        }

        private double GetDoubleFromString(string value)
        {
            if (value == null)
                return 0;
            double outDouble;
            // NumberStyles.Number with invariant culture reads "1,234.5" as 1234.5, and null or
            // unparsable input returns 0.
            if (double.TryParse(value,
                            NumberStyles.Number,
                            CultureInfo.InvariantCulture,
                            out outDouble))
            {
                return outDouble;
            }
            else return 0;
        }
    }
}
