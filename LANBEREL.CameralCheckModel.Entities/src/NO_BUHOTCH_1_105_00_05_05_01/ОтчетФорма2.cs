/*
 * Turns the profit-and-loss section of a parsed report into rows whose amounts are ints, each
 * tagged with InCameralCheckName. ОтчетДополнительнаяСтрока accepts any of four element types and
 * sends their current and prior-year sums through one parser. ОтчетФорма2 keeps the section and
 * builds one such row per getter through With, reading the element again on every call.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01
{
    /// <summary>
    /// Финансовый результат за 
    /// </summary>
    public class ОтчетДополнительнаяСтрока
    {
        /// <summary />
        public ОтчетДополнительнаяСтрока(ОтчПредНДопТип строка)
        {
            // Every constructor overload does the same thing: the element types differ, but each
            // carries СумОтч and СумПред strings, which go to FillGrafs in that order, current
            // period first.
            FillGrafs(строка.СумОтч, строка.СумПред);
        }

        /// <summary></summary>
        public ОтчетДополнительнаяСтрока(ОтчПредОТип строка)
        {
            FillGrafs(строка.СумОтч, строка.СумПред);
        } 
        
         /// <summary></summary>
        public ОтчетДополнительнаяСтрока(ОтчПредНТип строка)
        {
            FillGrafs(строка.СумОтч, строка.СумПред);
        }

         /// <summary></summary>
        public ОтчетДополнительнаяСтрока(ОтчПредОДопТип строка)
        {
            // Overload for ОтчПредОДопТип; supporting another element type means adding another
            // overload that calls FillGrafs the same way.
            FillGrafs(строка.СумОтч, строка.СумПред);
        }
        /// <summary> За отчетный период </summary>
        [InCameralCheckName("Графа4")]
        public int Графа4 { get; private set; }

        /// <summary>За аналогичный период предыдущего года </summary>
        [InCameralCheckName("Графа5")]
        public int Графа5 { get; private set; }

        /// <summary>
        /// Parses each sum with int.TryParse and keeps the outcome whatever it is: "1500" gives
        /// 1500 and "-250" gives -250, while null, empty text, decimals such as "12.5" or values
        /// above int.MaxValue such as "3000000000" all become 0, and no error is raised.
        /// </summary>
        private void FillGrafs(string сумОтч, string сумПред)
        {
            var value = 0;
            // The boolean result is ignored, so a failed parse cannot be told apart from a real
            // zero in Графа4.
            int.TryParse(сумОтч, out value);
            Графа4 = value;

            // Starts the second parse from 0 just as the first one did, so Графа5 is handled
            // exactly like Графа4.
            value = 0;
            int.TryParse(сумПред, out value);
            Графа5 = value;
        }
    }  
    /// <summary>
    /// Отчет о финрезультатах
    /// </summary>
   public class ОтчетФорма2
    {
        /// <summary>
        /// Section from the deserialized file, set once in the constructor and read by every
        /// getter, so a null section makes any getter throw.
        /// </summary>
        private ФайлДокументПрибУб _прибУб;

        public ОтчетФорма2(ФайлДокументПрибУб прибУб)
        {
            _прибУб = прибУб;
        }

        /// <summary>Валовая прибыль (убыток) </summary>
        [InCameralCheckName("Cтрока2100")]
        public ОтчетДополнительнаяСтрока Cтрока2100
        {
            // Row 2100 comes straight from the file's own element; it is not recomputed from rows
            // 2110 and 2120.
            get { return _прибУб.ВаловаяПрибыль.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }

        /// <summary> Выручка</summary>
        [InCameralCheckName("Cтрока2110")]
        public ОтчетДополнительнаяСтрока Cтрока2110
        {
            get { return _прибУб.Выруч.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }

        /// <summary>Cебестоимость продаж </summary>
        [InCameralCheckName("Cтрока2120")]
        public ОтчетДополнительнаяСтрока Cтрока2120
        {
            get { return _прибУб.СебестПрод.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }

        /// <summary>Прибыль (убыток) от продаж </summary>
        [InCameralCheckName("Cтрока2200")]
        public ОтчетДополнительнаяСтрока Cтрока2200
        {
            get { return _прибУб.ПрибПрод.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }

        /// <summary> Коммерческие расходы </summary>
        [InCameralCheckName("Cтрока2210")]
        public ОтчетДополнительнаяСтрока Cтрока2210
        {
            get { return _прибУб.КомРасход.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }

        /// <summary> Управленческие расходы </summary>
        [InCameralCheckName("Cтрока2220")]
        public ОтчетДополнительнаяСтрока Cтрока2220
        {
            get { return _прибУб.УпрРасход.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }

        /// <summary> Прибыль (убыток) до налогообложения</summary>
        [InCameralCheckName("Cтрока2300")]
        public ОтчетДополнительнаяСтрока Cтрока2300
        {
            // Like every row here, row 2300 is taken as reported and not derived from the rows
            // around it, so checks that compare it with those rows see the file's own numbers.
            get { return _прибУб.ПрибУбДоНал.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }

        /// <summary> Доходы от участия в других организациях </summary>
        [InCameralCheckName("Cтрока2310")]
        public ОтчетДополнительнаяСтрока Cтрока2310
        {
            get { return _прибУб.ДоходОтУчаст.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }

        /// <summary> Проценты к получению </summary>
        [InCameralCheckName("Cтрока2320")]
        public ОтчетДополнительнаяСтрока Cтрока2320
        {
            get { return _прибУб.ПроцПолуч.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }

        /// <summary> Проценты к уплате </summary>
        [InCameralCheckName("Cтрока2330")]
        public ОтчетДополнительнаяСтрока Cтрока2330
        {
            get { return _прибУб.ПроцУпл.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }

        /// <summary> Прочие доходы </summary>
        [InCameralCheckName("Cтрока2340")]
        public ОтчетДополнительнаяСтрока Cтрока2340
        {
            get { return _прибУб.ПрочДоход.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }

        /// <summary> Прочие расходы </summary>
        [InCameralCheckName("Cтрока2350")]
        public ОтчетДополнительнаяСтрока Cтрока2350
        {
            get { return _прибУб.ПрочРасход.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }

        /// <summary> Чистая прибыль (убыток) </summary>
        [InCameralCheckName("Cтрока2400")]
        public ОтчетДополнительнаяСтрока Cтрока2400
        {
            // Each read builds a new ОтчетДополнительнаяСтрока, so repeated reads parse the
            // strings again.
            get { return _прибУб.ЧистПрибУб.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }

        /// <summary> Текущий налог на прибыль</summary>
        [InCameralCheckName("Cтрока2410")]
        public ОтчетДополнительнаяСтрока Cтрока2410
        {
             get { return _прибУб.ТекНалПриб.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }

        /// <summary> Изменение отложенных налоговых обязательств </summary>
        [InCameralCheckName("Cтрока2430")]
        public ОтчетДополнительнаяСтрока Cтрока2430
        {
            get { return _прибУб.ИзмНалОбяз.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }
        /// <summary> Изменение отложенных налоговых активов </summary>
        [InCameralCheckName("Cтрока2450")]
        public ОтчетДополнительнаяСтрока Cтрока2450
        {
            get { return _прибУб.ИзмНалАктив.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }

        /// <summary> Прочее </summary>
        [InCameralCheckName("Cтрока2460")]
        public ОтчетДополнительнаяСтрока Cтрока2460
        {
            // Row 2460 reads the element named Прочее and is the last row this class exposes.
            get { return _прибУб.Прочее.With(e => new ОтчетДополнительнаяСтрока(e)); }
        }
    }
}
