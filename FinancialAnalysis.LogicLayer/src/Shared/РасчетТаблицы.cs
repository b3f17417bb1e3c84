using System.Collections.Generic;
using System.Linq;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.Shared
{
    /// <summary>
    /// Расчет таблицы показателей по бухгалтерским отчетам: отчеты обрабатываются от нового к
    /// старому, и каждый добавляет только годы старше уже обработанных
    /// </summary>
    /// <typeparam name="Т">Тип строки таблицы</typeparam>
    public abstract class РасчетТаблицы<Т>
    {
        /// <summary>
        /// Самый старый год, уже попавший в таблицу
        /// </summary>
        protected int? последнийОбработанныйГод;

        /// <summary>
        /// Рассчитать таблицу по отчетам
        /// </summary>
        /// <param name="отчеты">Бухгалтерские отчеты</param>
        /// <returns>Строки таблицы, от нового года к старому</returns>
        public IEnumerable<Т> Расчитать(IEnumerable<NO_BUHOTCH_1_105_00_05_05_01> отчеты)
        {
            ПодготовкаКРасчету();

            var таблица = new List<Т>();
            foreach (var отчет in отчеты.OrderByDescending(о => о.ОтчетныйГод))
            {
                if (последнийОбработанныйГод.HasValue && ГодОтчета(отчет) >= последнийОбработанныйГод.Value)
                {
                    continue;
                }
                таблица.AddRange(РасчетОтчета(отчет));
            }
            return таблица;
        }

        /// <summary>
        /// Строки таблицы по одному отчету
        /// </summary>
        protected abstract IEnumerable<Т> РасчетОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет);

        /// <summary>
        /// Самый старый год, который может дать отчет
        /// </summary>
        protected abstract int ГодОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет);

        /// <summary>
        /// Сбросить состояние перед расчетом
        /// </summary>
        protected abstract void ПодготовкаКРасчету();
    }
}
