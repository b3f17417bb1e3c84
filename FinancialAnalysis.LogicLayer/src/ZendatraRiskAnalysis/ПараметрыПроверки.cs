using FinancialAnalysis.LogicLayer.TaxAnalysis;

namespace FinancialAnalysis.LogicLayer.ZendatraRiskAnalysis
{
    /// <summary>
    /// Параметры проверки рисков ФНС: пороговые значения, прочитанные из файла описания
    /// </summary>
    public class ПараметрыПроверки : Параметры
    {
        public ПараметрыПроверки(string путьФайлаОписания)
            : base(путьФайлаОписания)
        {
        }

        /// <summary>
        /// Числовой параметр по наименованию, или null, если его нет
        /// </summary>
        public ИПарамер<double> ПолучитьПараметр(string наименование)
        {
            return ПолучитьЧисловойПараметр(наименование, false);
        }
    }
}
