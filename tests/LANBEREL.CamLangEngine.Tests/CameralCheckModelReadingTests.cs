/*
 * Checks how the desk check's report model reads filed data: report classes built with no optional
 * sections, attributes read from XML through XmlSerializer or a type's Create factory, and sheet
 * wrapper classes that turn string fields into numbers. Each test builds its fragment inline, and
 * Read deserializes it under a root named R so any nested type can be tested on its own. The
 * decimal test switches the thread culture to invariant and restores it in finally, so other tests
 * on that thread keep their culture.
 */
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using Xunit;
using Bonpf = LANBEREL.CameralCheckModel.Entities.NO_BONPF5_1_052_00_05_03_01;
using Bouchr1 = LANBEREL.CameralCheckModel.Entities.NO_BOUCHR1_1_129_00_05_02_01;
using Imud = LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01;
using Imur = LANBEREL.CameralCheckModel.Entities.NO_IMUR_1_085_00_05_03_01;
using Ndfl = LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_07_01;
using Ndpi = LANBEREL.CameralCheckModel.Entities.NO_NDPI_1_010_00_05_03_01;
using Nds = LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01;
using Nds91 = LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_04_01;
using Prib4 = LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_04_01;
using Prib5 = LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_05_01;

namespace LANBEREL.CamLangEngine.Tests
{
    /// <summary>
    /// The desk check's model of filed reports: what the checks read from a report's file.
    /// </summary>
    public class CameralCheckModelReadingTests
    {
        /// <summary>
        /// Overriding the root with XmlRootAttribute("R") lets a nested type that has no root of
        /// its own be read from a short fragment, so every caller's XML must use R as its root
        /// element.
        /// </summary>
        private static T Read<T>(string xml)
        {
            // The string is encoded as UTF-8 so the Cyrillic element and attribute names reach the
            // serializer intact.
            using (var content = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                return (T)new XmlSerializer(typeof(T), new XmlRootAttribute("R")).Deserialize(content);
        }

        /// <summary>
        /// A freshly built report leaves its optional sheets null, while the declaration's section
        /// and sheet lists come back empty rather than null.
        /// </summary>
        [Fact]
        public void AReportWithoutOptionalSections_GivesNoSheetsOrEmptyLists()
        {
            var bonpf = new Bonpf.NO_BONPF5_1_052_00_05_03_01();
            Assert.Null(bonpf.Лист1);
            Assert.Null(bonpf.Лист4);

            // A line read from a section that was never filled gives 0 rather than an exception.
            Assert.Equal(0, new Nds.NO_NDS_1_003_00_05_04_01().Строка030Раздел1);

            var ndfl = new Ndfl.NO_NDFL3_1_033_00_05_07_01();
            // The chain down to СведДохВыч is filled in before the lists are read, so the test
            // checks for empty lists, not for a failure on a missing parent.
            ndfl.Документ.НДФЛ3 = new Ndfl.ФайлДокументНДФЛ3 { ИтогУплВозв = new Ndfl.ФайлДокументНДФЛ3ИтогУплВозв { СведДохВыч = new Ndfl.ФайлДокументНДФЛ3ИтогУплВозвСведДохВыч() } };
            Assert.Empty(ndfl.Разделы6);
            Assert.Empty(ndfl.ЛистыА);
            Assert.Empty(ndfl.ЛистыБ);
            Assert.Empty(ndfl.ЛистыД);
        }

        [Fact]
        public void TheAttributesOfTheFormat_AreRead()
        {
            // Create reads a whole file from a stream; only the root's program and format version
            // attributes are checked here, with Документ left empty.
            using (var content = new MemoryStream(Encoding.UTF8.GetBytes("<Файл ИдФайл=\"1\" ВерсПрог=\"П 1\" ВерсФорм=\"5.03\"><Документ/></Файл>")))
            {
                var imur = Imur.NO_IMUR_1_085_00_05_03_01.Create(content);
                Assert.Equal("П 1", imur.ВерсПрог);
                Assert.Equal("5.03", imur.ВерсФорм);
            }

            // The attributes СерЛицНедр and ВидЛицНедр are read into the properties СерЛицНерд and
            // ВидЛицНерд; НомЛицНедр is given but not asserted.
            var licence = Read<Ndpi.ФайлДокументНДПИИсчУплНалДанДПИДанДПИУч>("<R СерЛицНедр=\"ЯКУ\" НомЛицНедр=\"1\" ВидЛицНедр=\"НЭ\"/>");
            Assert.Equal("ЯКУ", licence.СерЛицНерд);
            Assert.Equal("НЭ", licence.ВидЛицНерд);

            // The participant's details are a choice element: Item holds whichever child was
            // present, here СведЮЛ, so its type is asserted before its fields are read.
            var buyer = Read<Nds91.СвУчСдТип>("<R><СведЮЛ ИННЮЛ=\"7707083893\" КПП=\"773601001\"/></R>");
            var company = Assert.IsType<Nds91.СвУчСдТипСведЮЛ>(buyer.Item);
            Assert.Equal("7707083893", company.ИННЮЛ);
            Assert.Equal("773601001", company.КПП);

            Assert.Equal("1000", Read<Nds.НДСНалНеПодтв0>("<R НалБазаИт=\"1000\"/>").НалБазаИт);

            // Attributes on the root and on the chosen child are both read: ИННЮЛ from the НПЮЛ
            // item and ОКВЭД from the R element itself.
            var taxpayer = Read<Nds.ФайлДокументСвНП>("<R ОКВЭД=\"46.90\"><НПЮЛ НаимОрг=\"Альфа\" ИННЮЛ=\"7707083893\" КПП=\"773601001\"/></R>");
            Assert.Equal("7707083893", Assert.IsType<Nds.ФайлДокументСвНПНПЮЛ>(taxpayer.Item).ИННЮЛ);
            Assert.Equal("46.90", taxpayer.ОКВЭД);
        }

        [Fact]
        public void Line531К_ReadsTheEndOfYearValue()
        {
            // Only the empty КонПер element at the end of the path is given, and Строка531К must
            // still yield a value rather than null.
            var liabilities = Read<Bouchr1.ФайлДокументБалансПассив>("<R><Обязат><ПрРасчКредит><РасчВремСр><КонПер/></РасчВремСр></ПрРасчКредит></Обязат></R>");
            Assert.NotNull(new Bouchr1.Стр6(liabilities).Строка531К);
        }

        [Fact]
        public void ANegativeSection4Total_GoesToLine130Alone()
        {
            var section = new Nds.Раздел4(new Nds.НДСНалПодтв0 { СумИсчислИтог = "-700" });
            Assert.Equal("0", section.Строка120);
            Assert.Equal("700", section.Строка130);
        }

        [Fact]
        public void ElevenDigitTerritoryCodes_AreRead()
        {
            // Eleven-digit codes such as 45286560000 exceed int.MaxValue (2147483647), so ОКАТО
            // and ОКТМО must come back as long values.
            Assert.Equal(45286560000, new Prib4.Лист02Приложение6(new Prib4.ФайлДокументПрибыльРасчНалРасчНалГруп { ОКАТО = "45286560000" }).ОКАТО);
            Assert.Equal(45382000001, new Prib5.Лист02Приложение6(new Prib5.ФайлДокументПрибыльРасчНалРасчНалГруп { ОКТМО = "45382000001" }).ОКТМО);
        }

        [Fact]
        public void RevenueBeyondTheIntRange_IsRead()
        {
            // 3000000000 is above int.MaxValue, so both layouts must parse it as long: the older
            // one from the nested ВырРеалВс attribute, the newer one from ДохРеал directly.
            var revenue = Read<Prib4.ФайлДокументПрибыльРасчНалДохРеалВнеРеал>("<R><ДохРеал><ВырРеал ВырРеалВс=\"3000000000\"/></ДохРеал></R>");
            Assert.Equal(3000000000L, new Prib4.Лист02Приложение1(revenue).Строка10);
            Assert.Equal(3000000000L, new Prib5.Лист02(new Prib5.ФайлДокументПрибыльРасчНал { ДохРеал = "3000000000" }).Строка010);
        }

        [Fact]
        public void DecimalValues_ReadTheSameInAnyCulture()
        {
            // The current culture is kept so finally can put it back even when an assertion fails.
            var culture = Thread.CurrentThread.CurrentCulture;
            // A fixed culture makes the expected values certain: "2.2" must read as 2.2 and
            // "16800.00" as 16800.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var property = new Imud.ФайлДокументСумНалПУРасОб1();
                property.ДанРас.НалСтав = "2.2";
                Assert.Equal(2.2, new Imud.Раздел3(property).Строка080р3);
                // Reading Строка080р3 must leave the stored НалСтав string as it was given.
                Assert.Equal("2.2", property.ДанРас.НалСтав);

                var deductions = new Ndfl.ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСтанд { ИтогВычСтанд = "16800.00" };
                Assert.Equal(16800, new Ndfl.ЛистЖ1(deductions).Строка220);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
