namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.CalculationEngine
{
    using System;

    internal static class Utils
    {
        /// <summary>
        /// function 0 rounds half away from zero, any other value truncates: Round(2.345, 2, 0) is
        /// 2.35, Round(2.345, 2, 1) is 2.34.
        /// </summary>
        public static double Round(double value, int precision, int function)
        {
            if (function != 0)
            {
                double factor = Math.Pow(10, precision);
                return Math.Truncate(value * factor) / factor;
            }
            return (double)Math.Round((decimal)value, precision, MidpointRounding.AwayFromZero);
        }
    }
}
