/*
 * Holds three boolean flags that are set once in the constructor and are read-only afterwards.
 * Соответствие is stored as passed and is not derived from the other two flags.
 */
namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    /// <summary>
    /// Показатель-высказывание: фактическое значение, допустимое значение и их соответствие
    /// </summary>
    internal class ВысказываниеПоказатель : ИВысказываниеПоказатель
    {
        public ВысказываниеПоказатель(bool факт, bool допустимоеЗначение, bool соответствие)
        {
            Факт = факт;
            ДопустимоеЗначение = допустимоеЗначение;
            Соответствие = соответствие;
        }

        public bool Факт { get; private set; }

        public bool ДопустимоеЗначение { get; private set; }

        public bool Соответствие { get; private set; }
    }
}
