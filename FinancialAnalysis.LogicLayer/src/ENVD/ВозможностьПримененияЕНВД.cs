using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using LANBEREL.Utility.Extensions;

namespace FinancialAnalysis.LogicLayer.ENVD
{
    /// <summary>
    ///     Показатели возможности применения организацией ЕНВД
    /// </summary>
    class ВозможностьПримененияЕНВД : ИВозможностьПримененияЕНВД
    {
        /// <summary>
        ///     Компания
        /// </summary>
        public ICompany Компания { get; set; }

        /// <summary>
        ///     Год
        /// </summary>
        public int Год { get; set; }

        /// <summary>
        ///     Вид деятельности
        /// </summary>
        public byte ВидДеятельности { get; set; }

        /// <summary>
        /// Лимит численности работников
        /// </summary>
        public ИЧислоПоказатель ПоСреднейЧислиностиРаботников { get; set; }

        /// <summary>
        /// По крупнейшим налогоплательщикам
        /// </summary>
        public ИВысказываниеПоказатель ПоКрупнейшимНалогоплательщикам { get; set; }

        /// <summary>
        /// По доле участия других организаций
        /// </summary>
        public ИВысказываниеПоказатель ПоДолеУчастияДругихОрганизаций { get; set; }

        /// <summary>
        /// По предоставлению аренды АЗС
        /// </summary>
        public ИВысказываниеПоказатель ПоПредоставлениюАрендыАЗС { get; set; }

        /// <summary>
        /// По совместной деятельности
        /// </summary>
        public ИВысказываниеПоказатель ПоСовместнойДеятельности { get; set; }

        /// <summary>
        /// Возможно ли применение ЕНВД для организации
        /// </summary>
        public bool ВозможностьПрименения
        {
            get
            {
                // Applicable only when every indicator that is present matches its limit. An
                // indicator that is absent is skipped rather than failing, so with all of them
                // absent the result is true. Both iterators are lazy and are re-evaluated on every
                // read.
                return ЧисловаяВозможность().All(п => п.Соответствие)
                       && ЛогическаяВозможность().All(п => п.Соответствие);
            }
        }

        /// <summary>
        /// Логическая возможность
        /// </summary>
        /// <returns>Коллекция высказываний</returns>
        private IEnumerable<ИВысказываниеПоказатель> ЛогическаяВозможность()
        {
            // Each statement indicator is yielded only when it was set. The checks run in a fixed
            // order, and All stops at the first one that does not match.
            if (!ПоКрупнейшимНалогоплательщикам.Отсутствует())
            {
                yield return ПоКрупнейшимНалогоплательщикам;
            }

            if (!ПоДолеУчастияДругихОрганизаций.Отсутствует())
            {
                yield return ПоДолеУчастияДругихОрганизаций;
            }

            if (!ПоПредоставлениюАрендыАЗС.Отсутствует())
            {
                yield return ПоПредоставлениюАрендыАЗС;
            }

            if (!ПоСовместнойДеятельности.Отсутствует())
            {
                yield return ПоСовместнойДеятельности;
            }
        }

        /// <summary>
        /// Числовая возможность
        /// </summary>
        /// <returns>Коллекция высказываний</returns>
        private IEnumerable<ИЧислоПоказатель> ЧисловаяВозможность()
        {
            // The headcount limit is the only numeric check. When it is absent, the numeric side
            // passes vacuously.
            if (!ПоСреднейЧислиностиРаботников.Отсутствует())
            {
                yield return ПоСреднейЧислиностиРаботников;
            }
        }
    }
}
