/*
 * Holds the PFR and FSS inspection-risk findings for one company in one year. The company and year
 * are fixed by the constructor, while each of the eleven risk slots is filled afterwards through
 * its public setter.
 */
using FinancialAnalysis.LogicLayer.RiskAnalysis;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.PfrPribevioRiskAnalysis
{
    /// <summary>
    /// Результат анализа рисков проверки ПФР и ФСС компании за год
    /// </summary>
    class РезультатАнализаРисковПроверкиПФРиФСС : ИРезультатАнализаРисковПроверкиПФРиФСС
    {
        public РезультатАнализаРисковПроверкиПФРиФСС(ICompany компания, int год)
        {
            Компания = компания;
            Год = год;
        }

        public ICompany Компания { get; private set; }

        public int Год { get; private set; }

        /// <summary>
        /// The risk slots are neither checked nor defaulted, so any slot the producer never assigns
        /// stays null and readers must allow for that.
        /// </summary>
        public ИРискПроверки ПоПериодичностиПроверок { get; set; }

        public ИРискПроверки ПоНеоднокртномуВнесениюИзменений { get; set; }

        public ИРискПроверки ПоНесвоевременномуПредставлениюСведений { get; set; }

        public ИРискПроверки ПоПрименениюПонижающихТарифов { get; set; }

        public ИРискПроверки ПоНаличиюЗадолжностиСтраховыхВзносов { get; set; }

        public ИРискПроверки ПоПолнотеПредставленияОтчетов { get; set; }

        public ИРискПроверки ПоРасходамНаСтрахование { get; set; }

        public ИРискПроверки ПоНачислениюВыплатРаботникам { get; set; }

        public ИРискПроверки ПоНаличиюОшибокКамеральныхПроверок { get; set; }

        public ИРискПроверки ПоНесоответствиюВОтчетахНачисленийПРФиФСС { get; set; }

        public ИРискПроверки ПоУменьшениеСуммыНачисленныхВзносов { get; set; }
    }
}
