/*
 * Holds one year's stability results. ПоказательФС is a single scored coefficient, and
 * ТаблицаПоказателейФС gathers six of them with the year's unscored coefficients and a total. The
 * table is built by РасчетТаблицПоказателейФС, which supplies the scoring through
 * ПосчитатьПоказатель and sets the class afterwards.
 */
using FinancialAnalysis.LogicLayer.CreditStanding.Calculation.FinanceStability1;
using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.LogicLayer.FinancialStability
{
    /// <summary>
    /// Показатель финансовой стабильности с его баллами и классом
    /// </summary>
    class ПоказательФС : ИПоказательФС
    {
        public double МаксимальныКритерий { get; set; }
        public double МинимальныйКритерий { get; set; }
        public double Значение { get; set; }
        public double РейтингБаллы { get; set; }
        public double Баллы { get; set; }
        public string Наименование { get; set; }
        public КлассФС КлассФинансовойСтабильности { get; set; }
    }

    /// <summary>
    /// Таблица показателей финансовой стабильности за год; баллы - сумма баллов К1 - К6
    /// </summary>
    class ТаблицаПоказателейФС : ИТаблицаПоказателейФС
    {
        public ТаблицаПоказателейФС(ИФинансоваяСтабильность год, РасчетТаблицПоказателейФС расчет)
        {
            Год = год.Год;
            // Each name must exist in the value levels, because the lookup by name throws
            // otherwise.
            К1 = расчет.ПосчитатьПоказатель("К1", год.К1);
            К2 = расчет.ПосчитатьПоказатель("К2", год.К2);
            К3 = расчет.ПосчитатьПоказатель("К3", год.К3);
            К4 = расчет.ПосчитатьПоказатель("К4", год.К4);
            К5 = расчет.ПосчитатьПоказатель("К5", год.К5);
            К6 = расчет.ПосчитатьПоказатель("К6", год.К6);
            // These coefficients are copied from the year unscored, so they add nothing to Баллы.
            Км = год.Км;
            Квп = год.Квп;
            Ксос = год.Ксос;
            Ктл = год.Ктл;
            СКО = год.СКО;
            // The total is fixed when the table is built; for points 10, 8, 6, 4, 2 and 0 it is
            // 30.
            Баллы = К1.Баллы + К2.Баллы + К3.Баллы + К4.Баллы + К5.Баллы + К6.Баллы;
        }

        public int Год { get; private set; }
        public ИПоказательФС К1 { get; private set; }
        public ИПоказательФС К2 { get; private set; }
        public ИПоказательФС К3 { get; private set; }
        public ИПоказательФС К4 { get; private set; }
        public ИПоказательФС К5 { get; private set; }
        public ИПоказательФС К6 { get; private set; }
        public double Км { get; private set; }
        public double Квп { get; private set; }
        public double Ксос { get; private set; }
        public double Ктл { get; private set; }
        public double СКО { get; private set; }
        public double Баллы { get; private set; }
        /// <summary>
        /// This is the only property set from outside. It holds its type's default until the
        /// calculation assigns the class after construction.
        /// </summary>
        public КлассФС КлассФинансовойСтабильности { get; set; }
    }
}
