/*
 * Nullable double arithmetic and tolerance-based comparison for the calculation engine. A missing
 * operand is read as 0 whenever the other operand is present, and the result is null only when
 * both are missing. Each comparison takes a tolerance `fault`, within which two values count as
 * equal. It also takes a `strong` flag that decides whether a pair with one side missing fails or
 * passes outright. Less and Greater at the bottom do the tolerant ordering for the four order
 * operators.
 */
namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.CalculationEngine
{
    using System;


    public struct DoubleCalculator : ICalculator<Double>
    {
        /// <summary>
        /// The result is null only when both inputs are null; otherwise the missing side counts as
        /// 0, so Add(5, null) is 5. Sub and Mul follow the same rule.
        /// </summary>
        public Double? Add(Double? a, Double? b)
        {
            return a.HasValue && b.HasValue || a.HasValue
                || b.HasValue ? a.GetValueOrDefault() + b.GetValueOrDefault() : NullValue;
        }

        public Double? Sub(Double? a, Double? b)
        {
            return a.HasValue && b.HasValue || a.HasValue
                || b.HasValue ? a.GetValueOrDefault() - b.GetValueOrDefault() : NullValue;
        }

        public Double? Mul(Double? a, Double? b)
        {
            return a.HasValue && b.HasValue || a.HasValue
                || b.HasValue ? a.GetValueOrDefault() * b.GetValueOrDefault() : NullValue;
        }

        public Double? Div(Double? a, Double? b)
        {
            if (!a.HasValue && !b.HasValue)
            {
                return NullValue;
            }
            // A missing or zero divisor yields infinity or NaN, and that result is turned into
            // null. So Div(5, null) is null, while Div(null, 4) is 0.
            double res = a.GetValueOrDefault() / b.GetValueOrDefault();
            return Double.IsNaN(res) || Double.IsInfinity(res) ? NullValue : res;
        }

        public bool LT(Double? a, Double? b, double fault, bool strong)
        {
            // Two missing values give false. With strong false, a pair with exactly one side
            // missing passes. Otherwise a missing side counts as 0 and the ordering is tolerant,
            // so LT(1.0, 1.05, 0.1, true) is false because the gap of 0.05 lies within the
            // tolerance.
            return a.HasValue || b.HasValue ? !strong && (!a.HasValue || !b.HasValue)
                || Less(a.GetValueOrDefault(), b.GetValueOrDefault(), fault, false) : false;
        }

        public bool GT(Double? a, Double? b, double fault, bool strong)
        {
            return a.HasValue || b.HasValue ? !strong && (!a.HasValue || !b.HasValue)
                || Greater(a.GetValueOrDefault(), b.GetValueOrDefault(), fault, false) : false;
        }

        public bool LTE(Double? a, Double? b, double fault, bool strong)
        {
            // Works like LT, except that a tie within tolerance, or two missing values, counts as
            // true.
            return a.HasValue || b.HasValue ? !strong && (!a.HasValue || !b.HasValue)
                || Less(a.GetValueOrDefault(), b.GetValueOrDefault(), fault, true) : true;
        }

        public bool GTE(Double? a, Double? b, double fault, bool strong)
        {
            return a.HasValue || b.HasValue ? !strong && (!a.HasValue || !b.HasValue)
                || Greater(a.GetValueOrDefault(), b.GetValueOrDefault(), fault, true) : true;
        }

        public bool EQ(Double? a, Double? b, double fault, bool strong)
        {
            // Two missing values are equal. One missing value counts as equal in weak mode and is
            // compared as 0 in strong mode.
            return a.HasValue || b.HasValue ? !strong && (!a.HasValue || !b.HasValue) || Math.Abs(a.GetValueOrDefault()
                - b.GetValueOrDefault()) <= fault : true;
        }

        public bool NE(Double? a, Double? b, double fault, bool strong)
        {
            // Two missing values give false, and so does any pair whose values both read as 0.
            // Otherwise the gap must exceed the tolerance, so NE(null, 3, 0.5, true) is true.
            return a.HasValue || b.HasValue ? (a.GetValueOrDefault() != 0 || b.GetValueOrDefault() != 0)
                && Math.Abs(a.GetValueOrDefault() - b.GetValueOrDefault()) > fault : false;
        }

        public Double? Abs(Double? a)
        {
            return a.HasValue ? Math.Abs(a.Value) : a;
        }

        public Double? Floor(Double? a)
        {
            return a.HasValue ? (double)Math.Floor(a.Value) : a;
        }

        public Double? Round(Double? a, int precision, int function)
        {
            return a.HasValue ? Utils.Round(a.Value, precision, function) : a;
        }

        public Double? Nullif(Double? a, Double? b)
        {
            // Values are compared after a missing one is read as 0, so a null a with b equal to 0
            // also yields null.
            return a.GetValueOrDefault() == b.GetValueOrDefault() ? NullValue : a;
        }

        public Double? Isnull(Double? a, Double? b)
        {
            return a.HasValue ? a : b;
        }

        #region InternalUtils

        private static readonly Double? NullValue = null;
        /// <summary>
        /// A gap no larger than epsilon is treated as a tie and answered by orequal. An inclusive
        /// comparison therefore gives true and a strict one gives false.
        /// </summary>
        private static bool Less(double left, double right, double epsilon, bool orequal)
        {
            if (Math.Abs(left - right) <= epsilon)
            {
                return orequal;
            }
            return left < right;
        }

        private static bool Greater(double left, double right, double epsilon, bool orequal)
        {
            if (Math.Abs(left - right) <= epsilon)
            {
                return orequal;
            }
            return left > right;
        }

        #endregion
    }
}
