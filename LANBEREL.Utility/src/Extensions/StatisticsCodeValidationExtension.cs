using System.Linq;

namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Format checks of the codes used in statistical reporting.
    /// </summary>
    public static class StatisticsCodeValidationExtension
    {
        /// <summary>
        /// An OKPO code of 8 (organization) or 10 (individual entrepreneur) digits whose last digit
        /// is the check digit: the weighted sum with weights 1, 2, ... modulo 11; when that gives 10,
        /// again with weights 3, 4, ...; when that also gives 10, the check digit is 0.
        /// </summary>
        public static bool IsValidOKPO(this string value)
        {
            if (value == null || (value.Length != 8 && value.Length != 10) || !value.All(char.IsDigit))
                return false;
            var digits = value.Select(c => c - '0').ToArray();
            var check = WeightedSum(digits, 1) % 11;
            if (check == 10)
                check = WeightedSum(digits, 3) % 11 % 10;
            return check == digits[digits.Length - 1];
        }

        /// <summary>
        /// A division code of a statistics department: it may be left empty, else it holds digits only.
        /// </summary>
        public static bool IsValidDepDivCode(this string value)
        {
            return string.IsNullOrEmpty(value) || value.All(char.IsDigit);
        }

        private static int WeightedSum(int[] digits, int firstWeight)
        {
            // Weights run from firstWeight up and wrap after 10 back to 1.
            return digits.Take(digits.Length - 1).Select((d, i) => d * ((firstWeight + i - 1) % 10 + 1)).Sum();
        }
    }
}
