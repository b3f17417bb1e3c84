/*
 * Nullable integer counterpart of the double calculator. Arithmetic reads a missing operand as 0
 * when the other is present and returns null only when both are missing. The comparisons always
 * read missing values as 0 and compare them with a tolerance. Division results are not filtered,
 * and a tie within tolerance is detected by a strict less-than against the tolerance.
 */
namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.CalculationEngine
{
    using System;


    public struct IntCalculator : ICalculator<Int32>
    {
        public Int32? Add(Int32? a, Int32? b)
        {
            return a.HasValue && b.HasValue || a.HasValue
                || b.HasValue ? a.GetValueOrDefault() + b.GetValueOrDefault() : (Int32?)null;
        }

        public Int32? Sub(Int32? a, Int32? b)
        {
            return a.HasValue && b.HasValue || a.HasValue
                || b.HasValue ? a.GetValueOrDefault() - b.GetValueOrDefault() : (Int32?)null;
        }

        public Int32? Mul(Int32? a, Int32? b)
        {
            return a.HasValue && b.HasValue || a.HasValue
                || b.HasValue ? a.GetValueOrDefault() * b.GetValueOrDefault() : (Int32?)null;
        }

        /// <summary>
        /// Integer division truncates toward zero, so Div(7, 2) is 3. A missing or zero divisor
        /// makes the division throw DivideByZeroException.
        /// </summary>
        public Int32? Div(Int32? a, Int32? b)
        {
            return a.HasValue && b.HasValue || a.HasValue
                || b.HasValue ? a.GetValueOrDefault() / b.GetValueOrDefault() : (Int32?)null;
        }

        public bool LT(Int32? a, Int32? b, double fault, bool strong)
        {
            // Missing values read as 0, so LT(null, 2, 1, _) compares 0 with 2. The gap of 2 is
            // not below 1, so the result is true.
            return Less(a.GetValueOrDefault(), b.GetValueOrDefault(), fault, false);
        }

        public bool GT(Int32? a, Int32? b, double fault, bool strong)
        {
            return Greater(a.GetValueOrDefault(), b.GetValueOrDefault(), fault, false);
        }

        public bool LTE(Int32? a, Int32? b, double fault, bool strong)
        {
            // Inclusive variant: values within tolerance of each other count as less-or-equal.
            return Less(a.GetValueOrDefault(), b.GetValueOrDefault(), fault, true);
        }

        public bool GTE(Int32? a, Int32? b, double fault, bool strong)
        {
            return Greater(a.GetValueOrDefault(), b.GetValueOrDefault(), fault, true);
        }

        public bool EQ(Int32? a, Int32? b, double fault, bool strong)
        {
            // Values are equal only when the gap is strictly below fault, so EQ(3, 4, 1, _) is
            // false while EQ(3, 4, 1.5, _) is true.
            return Math.Abs(a.GetValueOrDefault() - b.GetValueOrDefault()) < fault;
        }

        public bool NE(Int32? a, Int32? b, double fault, bool strong)
        {
            // Requires distinct values and a gap of at least fault; for example, NE(3, 5, 2, _) is
            // true because the gap of 2 reaches the fault of 2.
            return a.GetValueOrDefault() != b.GetValueOrDefault()
                && Math.Abs(a.GetValueOrDefault() - b.GetValueOrDefault()) >= fault;
        }

        public Int32? Abs(Int32? a)
        {
            // A null input passes through unchanged.
            return a.HasValue ? Math.Abs(a.Value) : a;
        }

        public Int32? Floor(Int32? a)
        {
            // Integers are already whole, so the value is returned unchanged.
            return a;
        }

        public Int32? Round(Int32? a, int precision, int function)
        {
            // The result of Utils.Round is cast back to Int32?; a null input passes through.
            return a.HasValue ? 
                (Int32?)Utils.Round(a.GetValueOrDefault(), precision, function) : a;
        }

        public Int32? Nullif(Int32? a, Int32? b)
        {
            // Missing values read as 0, so null and 0 are treated as equal here.
            return a.GetValueOrDefault() == b.GetValueOrDefault() ? null : a;
        }

        public Int32? Isnull(Int32? a, Int32? b)
        {
            return a.HasValue ? a : b;
        }

        #region InternalUtils
        /// <summary>
        /// A gap strictly below epsilon counts as a tie and returns orequal. With epsilon 1, only
        /// equal integers tie.
        /// </summary>
        private static bool Less(int left, int right, double epsilon, bool orequal)
        {
            if (Math.Abs(left - right) < epsilon)
            {
                return orequal;
            }
            return left < right;
        }

        private static bool Greater(int left, int right, double epsilon, bool orequal)
        {
            if (Math.Abs(left - right) < epsilon)
            {
                return orequal;
            }
            return left > right;
        }
        #endregion
    }
}
