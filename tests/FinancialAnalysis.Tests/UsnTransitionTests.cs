/*
 * Converts a fixed transition result into the XML notice with UsnRequestConverter.ConvertToXml,
 * then reads it back with XmlSerializer into SR_ZPRUSN_1_036_01_05_02_01 to check its years and
 * amounts. Переход supplies the result through ИВозможностьПереходаНаУСН. It uses Число for the
 * numeric indicators and null for every statement indicator, so the conversion must cope with
 * those nulls.
 */
using System.IO;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using FinancialAnalysis.LogicLayer.USN;
using LANBEREL.CameralCheckModel.Entities.SR_ZPRUSN_1_036_01_05_02_01;
using LANBEREL.Infrastructure.DAL.Entities;
using Xunit;

namespace FinancialAnalysis.Tests
{
    /// <summary>
    /// The notice of transition to the simplified tax system made from a transition result.
    /// </summary>
    public class UsnTransitionTests
    {
        /// <summary>
        /// Holds the actual figure, the permitted value and whether they agree. All three are set
        /// once in the constructor.
        /// </summary>
        private class Число : ИЧислоПоказатель
        {
            public Число(double факт, double допустимоеЗначение, bool соответствие)
            {
                Факт = факт;
                ДопустимоеЗначение = допустимоеЗначение;
                Соответствие = соответствие;
            }

            public double Факт { get; private set; }
            public double ДопустимоеЗначение { get; private set; }
            public bool Соответствие { get; private set; }
        }

        /// <summary>
        /// Each numeric getter builds a new Число on every read. Only the Факт values show up in
        /// the assertions below.
        /// </summary>
        private class Переход : ИВозможностьПереходаНаУСН
        {
            public ICompany Компания { get { return null; } }
            public int Год { get { return 2015; } }
            public bool ВозможностьПерехода { get { return true; } }
            public ИЧислоПоказатель ПоДоходу9Мес { get { return new Число(45000000, 59805000, true); } }
            public ИЧислоПоказатель ПоСреднейЧислиностиРаботников { get { return new Число(20, 100, true); } }
            public ИЧислоПоказатель ПоОстаточнойСтоимости { get { return new Число(1000000, 100000000, true); } }
            public ИВысказываниеПоказатель ПоФилиаламПредствительствам { get { return null; } }
            public ИВысказываниеПоказатель ПоБанковскойДеятельности { get { return null; } }
            public ИВысказываниеПоказатель ПоПенсионномуФонду { get { return null; } }
            public ИВысказываниеПоказатель ПоСтраховойКомпании { get { return null; } }
            public ИВысказываниеПоказатель ПоУчастникуРынкаЦенныхБумаг { get { return null; } }
            public ИВысказываниеПоказатель ПоПодакцизамИлиДобычиИскопаемых { get { return null; } }
            public ИВысказываниеПоказатель ПоПроведениюАзартныхИгр { get { return null; } }
            public ИВысказываниеПоказатель ПоУчастникамРазделаПродукции { get { return null; } }
            public ИВысказываниеПоказатель ПоЧастнымНотариусамАдвокатам { get { return null; } }
            public ИВысказываниеПоказатель ПоПрименениюЕСХН { get { return null; } }
            public ИВысказываниеПоказатель ПоДоляУчастияДругихОрганизаций { get { return null; } }
            public ИВысказываниеПоказатель ПоКазеннамБюджетнымУчреждениям { get { return null; } }
            public ИВысказываниеПоказатель ПоИностраннымОрганизациям { get { return null; } }
        }

        [Fact]
        public void TheNoticeCarriesTheNextYearAndTheFiguresOfTheResult()
        {
            // The returned stream goes straight to Deserialize, which reads from its current
            // position. It must therefore come back positioned at the start of the notice.
            var stream = new UsnRequestConverter().ConvertToXml(new Переход());

            var notice = (SR_ZPRUSN_1_036_01_05_02_01)new System.Xml.Serialization.XmlSerializer(typeof(SR_ZPRUSN_1_036_01_05_02_01)).Deserialize(stream);

            // ГодПерех is Год 2015 plus one, and ГодПодач is Год itself; both are written as text.
            Assert.Equal("2016", notice.Документ.ПРХУСН.ГодПерех);
            Assert.Equal("2015", notice.Документ.ПРХУСН.ГодПодач);
            // The doubles 45000000 and 1000000 must come out as plain digits, with no exponent,
            // group separators or decimal part.
            Assert.Equal("45000000", notice.Документ.ПРХУСН.Доход9М);
            Assert.Equal("1000000", notice.Документ.ПРХУСН.ОстСтОснСр);
        }
    }
}
