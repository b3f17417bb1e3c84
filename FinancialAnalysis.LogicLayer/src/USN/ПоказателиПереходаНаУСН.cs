/*
 * Holds transition indicators for one company and year. The constructor fixes company and year,
 * and any caller can set the other indicators afterwards. Most indicators are nullable, so an
 * unset value stays distinct from zero or false.
 */
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.USN
{
    internal class ПоказателиПереходаНаУСН : ИПоказателиПереходаНаУСН
    {
        public ПоказателиПереходаНаУСН(ICompany компания, int год)
        {
            Компания = компания;
            Год = год;
        }

        /// <summary>
        /// Компания and Год have private setters and are set only in the constructor.
        /// </summary>
        public ICompany Компания { get; private set; }
        public int Год { get; private set; }

        public double? Доход9Мес { get; set; }
        /// <summary>
        /// СредЧислРаботников, СтраховаяКомпания, ТоварыИлиДобычаИскопаемых,
        /// ЧастныеНотариусыАдвокаты and ПрименениеЕСХН are not nullable, so when unset they read as
        /// 0 or false.
        /// </summary>
        public int СредЧислРаботников { get; set; }
        public double? ОстаточнаяСтоимость { get; set; }
        public bool? ФилиалыПредствительства { get; set; }
        public bool? БанковскаяДеятельность { get; set; }
        public bool? ПенсионныйФонд { get; set; }
        public bool СтраховаяКомпания{ get; set; }
        public bool? УчастникРынкаЦенныхБумаг { get; set; }
        public bool ТоварыИлиДобычаИскопаемых { get; set; }
        public bool? ПроведениеАзартныхИгр { get; set; }
        public bool? УчастникРазделаПродукции { get; set; }
        public bool ЧастныеНотариусыАдвокаты { get; set; }
        public bool ПрименениеЕСХН { get; set; }
        public bool? ДоляУчастияДругихОрганизаций25 { get; set; }
        public bool? КазенноеБюджетноеУчреждение { get; set; }
        public bool? ИностраннаяОрганизация { get; set; }

    }
}
