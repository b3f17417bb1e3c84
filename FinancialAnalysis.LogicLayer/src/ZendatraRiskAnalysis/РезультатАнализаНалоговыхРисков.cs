using FinancialAnalysis.LogicLayer.RiskAnalysis;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.ZendatraRiskAnalysis
{
    /// <summary>
    /// Результат анализа налоговых рисков
    /// </summary>
    class РезультатАнализаНалоговыхРисков : ИРезультатАнализаНалоговыхРисков
    {
        /// <summary>
        /// Создает новый интсанс класса
        /// </summary>
        /// <param name="компания">Компания к которой относится расчет</param>
        /// <param name="год">Год</param>
        public РезультатАнализаНалоговыхРисков(ICompany компания, int год)
        {
            // The company and year are fixed once here; they have private setters, so nothing
            // outside this class can change them afterwards.
            Компания = компания;
            // The year is stored as given, without any range check.
            Год = год;
        }

        /// <summary>
        /// Компания к которой относится расчет
        /// </summary>
        public ICompany Компания { get; private set; }

        /// <summary>
        /// Год
        /// </summary>
        public int Год { get; private set; }

        /// <summary>
        /// Риск по налогововй нагрузке
        /// </summary>
        public ИРискПроверки ПоНалоговойНагрузке { get; set; }

        /// <summary>
        /// Риск по убыточной деятельности
        /// </summary>
        public ИРискПроверки ПоУбыточнойДеятельности { get; set; }

        /// <summary>
        /// Риск по доли вычетов в НДС
        /// </summary>
        public ИРискПроверки ПоДолеВычетовНДС { get; set; }


        /// <summary>
        /// Риск по соотношению расходов и доходов
        /// </summary>
        public ИРискПроверки ПоРасходамДоходамОтРеализации { get; set; }
        
        /// <summary>
        /// Риск по размеру среднемесячной заработной платы
        /// </summary>
        public ИРискПроверки ПоСреднемесячнойЗП { get; set; }

        /// <summary>
        /// Риск по результатам анализа правомерности выбора СНО
        /// </summary>
        public ИРискПроверки ПоПравуНаСпецрежимы { get; set; }

        /// <summary>
        /// Риск по результатам анализа соотношения расходов к доходам предпринимателя
        /// </summary>
        public ИРискПроверки ПоРасходамДоходамИП { get; set; }


        /// <summary>
        /// Риск по результатам анализа последствий и причин убытков
        /// </summary>
        public ИРискПроверки ПоУровнюРентабильности { get; set; }


    }
}
