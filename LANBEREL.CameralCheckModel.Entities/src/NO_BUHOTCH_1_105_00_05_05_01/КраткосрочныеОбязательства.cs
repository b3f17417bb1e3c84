/*
 * Exposes the short-term liabilities section of a parsed report as numbered rows, each tagged with
 * InCameralCheckName so checks can look rows up by that name. The constructor stores the section,
 * and each getter reads it when called, wrapping one child element into an ОтчетСтрока through
 * With. The section total row is different: it is built from the section's own sum attributes, not
 * from a child element.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01
{
    /// <summary>
    /// Краткосрочные обязательства
    /// </summary>
    public class КраткосрочныеОбязательства
    {
        /// <summary>
        /// Set only by the constructor and dereferenced by every getter, including the total row,
        /// so it must not be null or the first property read throws.
        /// </summary>
        private ФайлДокументБалансПассивКраткосрОбяз _краткоСроч;

        public КраткосрочныеОбязательства(ФайлДокументБалансПассивКраткосрОбяз краткоСроч)
        {
            _краткоСроч = краткоСроч;
        }

        /// <summary>
        /// Заемные средства
        /// </summary>
        [InCameralCheckName("Строка1510")]
        public ОтчетСтрока Строка1510
        {
            get
            {
                // The getter stores nothing, so each read builds a new ОтчетСтрока from the
                // element as it is at that moment.
                return _краткоСроч.ЗаемСредств.With(e => new ОтчетСтрока(e));
            }
        }

        /// <summary> Кредиторская задолженность:</summary>
        [InCameralCheckName("Строка1520")]
        public ОтчетСтрока Строка1520
        {
            get
            {
                return _краткоСроч.КредитЗадолж.With(e => new ОтчетСтрока(e));
            }
        }


        /// <summary> Доходы будущих периодов</summary>
        [InCameralCheckName("Строка1530")]
        public ОтчетСтрока Строка1530
        {
            get
            {
                return _краткоСроч.ДоходБудущ.With(e => new ОтчетСтрока(e));
            }
        }

        /// <summary> Резервы предстоящих расходов  </summary>
        [InCameralCheckName("Строка1540")]
        public ОтчетСтрока Строка1540
        {
            get
            {
                return _краткоСроч.ОценОбяз.With(e => new ОтчетСтрока(e));
            }
        }

        /// <summary> Прочие обязательства  </summary>
        [InCameralCheckName("Строка1550")]
        public ОтчетСтрока Строка1550
        {
            get
            {
                return _краткоСроч.ПрочОбяз.With(e => new ОтчетСтрока(e));
            }
        }
     /// <summary> ИТОГО по разделу V  </summary>
         [InCameralCheckName("Строка1500")]
         public ОтчетСтрока Строка1500
         {
             //нет в модели
             get { return new ОтчетСтрока(new ОПП_ВПТип(){ СумОтч = _краткоСроч.СумОтч, СумПрдщ = _краткоСроч.СумПрдщ, СумПрдшв = _краткоСроч.СумПрдшв}); }
         }
    }
}
