/*
 * Holds a numeric indicator's actual value, its allowed value and whether they match; all three
 * are set once in the constructor and cannot be changed afterwards.
 */
namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    /// <summary>
    /// Числовой показатель: фактическое значение, допустимое значение и их соответствие
    /// </summary>
    internal class ЧислоПоказатель : ИЧислоПоказатель
    {
        /// <summary>
        /// Соответствие is stored as passed in; the constructor never compares факт with
        /// допустимоеЗначение.
        /// </summary>
        public ЧислоПоказатель(double факт, double допустимоеЗначение, bool соответствие)
        {
            Факт = факт;
            ДопустимоеЗначение = допустимоеЗначение;
            Соответствие = соответствие;
        }

        public double Факт { get; private set; }

        public double ДопустимоеЗначение { get; private set; }

        public bool Соответствие { get; private set; }
    }
}
