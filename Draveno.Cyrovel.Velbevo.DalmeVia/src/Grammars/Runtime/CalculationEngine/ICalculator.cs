/*
 * Per-cell operations that Matrix<T, C> applies through its calculator; arithmetic and the
 * functions return T?, so a result may be missing.
 */
namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.CalculationEngine
{
    /// <summary>
    /// Арифметика и сравнения значений, которые могут отсутствовать (null).
    /// </summary>
    public interface ICalculator<T> where T : struct
    {
        T? Add(T? a, T? b);
        T? Sub(T? a, T? b);
        T? Mul(T? a, T? b);
        T? Div(T? a, T? b);
        /// <summary>
        /// Comparisons return a plain bool, so each implementation must decide the outcome when
        /// either side is null.
        /// </summary>
        bool LT(T? a, T? b, double fault, bool strong);
        bool GT(T? a, T? b, double fault, bool strong);
        bool LTE(T? a, T? b, double fault, bool strong);
        bool GTE(T? a, T? b, double fault, bool strong);
        bool EQ(T? a, T? b, double fault, bool strong);
        bool NE(T? a, T? b, double fault, bool strong);
        T? Abs(T? a);
        T? Floor(T? a);
        T? Round(T? a, int precision, int function);
        T? Nullif(T? a, T? b);
        T? Isnull(T? a, T? b);
    }
}
