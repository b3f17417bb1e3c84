using System;
using FinancialAnalysis.LogicLayer.Extensions;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    /// <summary>
    /// Класс вычисления показателей вычисляемых по параметрам
    /// </summary>
    public abstract class ВычислениеПараметров
    {
        #region Fields

        protected Параметры _параметры;

        #endregion

        public ВычислениеПараметров(Параметры параметры)
        {
            _параметры = параметры;
        }
        /// <summary>
        /// Заполнить информацию о числовом параметре
        /// </summary>
        /// <param name="наименование">Наименование</param>
        /// <param name="значение">Значение</param>
        /// <param name="ип">Не юридическое лицо</param>
        /// <returns>Заполненная информация</returns>
        protected ИЧислоПоказатель ЗаполнитьЧисловойПараметр(string наименование, bool ип, double значение)
        {
            // This uses the general parameters and ignores any sheets for specific years.
            var параметр = _параметры.ПолучитьЧисловойПараметр(наименование, ип);

            return ПолучитьЧисловойПараметр(параметр, наименование, ип, значение);
        }

        /// <summary>
        /// Заполнить информацию о числовом параметре
        /// </summary>
        /// <param name="наименование">Наименование</param>
        /// <param name="значение">Значение</param>
        /// <param name="ип">Не юридическое лицо</param>
        /// <returns>Заполненная информация</returns>
        protected ИЧислоПоказатель ЗаполнитьЧисловойПараметр(string наименование, bool ип, double значение,int year)
        {
            // This uses the year's own sheet when one exists, and the general sheet otherwise.
            var параметр = _параметры.ПолучитьЧисловойПараметр(наименование, ип, year);

            return ПолучитьЧисловойПараметр(параметр, наименование, ип, значение);
        }

        /// <summary>
        /// Получить информацию о числовом параметре
        /// </summary>
        /// <param name="параметр">Установленный параметр</param>
        /// <param name="наименование">Наименование</param>
        /// <param name="ип">Не юридическое лицо</param>
        /// <param name="значение">Значение</param>
        /// <returns>Заполненная информация</returns>
        private ИЧислоПоказатель ПолучитьЧисловойПараметр(ИПарамер<double> параметр, string наименование, bool ип,
            double значение)
        {
            // A parameter missing from the spreadsheet is a hard error, not a skipped check.
            if (параметр.Отсутствует())
            {
                throw new Exception(string.Format("Не найден параметр {0} для {1}", наименование, (ип ? "ИП" : "Организации")));
            }

            // The parameter is an upper bound, so a value equal to the limit still matches. For
            // example, with a limit of 100, a value of 100 matches and 101 does not.
            var соответствие = параметр.Значение >= значение;

            return new ЧислоПоказатель(значение, параметр.Значение, соответствие);
        }

        /// <summary>
        /// Заполнить информацию по логическомуи параметру
        /// </summary>
        /// <param name="наименование">Наименование</param>
        /// <param name="значение">Значение</param>
        /// <param name="ип">Не юридическое лицо</param>
        /// <returns>Заполненная информация</returns>
        protected ИВысказываниеПоказатель ЗаполнитьПараметрВысказывания(string наименование, bool ип, bool значение)
        {
            var параметр = _параметры.ПолучитьЛогическийПараметр(наименование, ип);

            if (параметр.Отсутствует())
            {
                throw new Exception(string.Format("Не найден параметр {0} для {1}", наименование, (ип ? "ИП" : "Организации")));
            }

            // A statement matches only when the value equals the required flag exactly.
            var соответствие = параметр.Значение == значение;

            return new ВысказываниеПоказатель(значение, параметр.Значение, соответствие);
        }

    }
}
