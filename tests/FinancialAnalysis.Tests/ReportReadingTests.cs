/*
 * Parses a complete report text through NO_BUHOTCH_1_105_00_05_05_01.Create and passes the result
 * to the same soundness calculation used on hand-built reports. ReportXml carries the balance
 * figures of the hand-built report with a previous total of 1000, plus a ПрибУб section. The
 * parsed report must therefore give the same two rows and the same class.
 */
using System.IO;
using System.Linq;
using System.Text;
using FinancialAnalysis.LogicLayer.FinancialSoundness.Calculation;
using FinancialAnalysis.LogicLayer.Shared.Enums;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using Xunit;

namespace FinancialAnalysis.Tests
{
    /// <summary>
    /// An accounting report file read through its format class into the financial soundness table.
    /// </summary>
    public class ReportReadingTests
    {
        private const string ReportXml =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<Файл ИдФайл=\"NO_BUHOTCH_1\" ВерсПрог=\"1\" ВерсФорм=\"5.05\">" +
            "<Документ КНД=\"0710099\" ДатаДок=\"20.03.2016\" Период=\"34\" ОтчетГод=\"2015\" ОКЕИ=\"384\">" +
            "<Подписант ПрПодп=\"1\"><ФИО Фамилия=\"И\" Имя=\"И\"/></Подписант>" +
            "<Баланс ОКУД=\"0710001\">" +
            "<Актив СумОтч=\"1500\" СумПрдщ=\"1000\" СумПрдшв=\"0\">" +
            "<ВнеОбА СумОтч=\"400\" СумПрдщ=\"400\" СумПрдшв=\"0\"/>" +
            "<ОбА СумОтч=\"1100\" СумПрдщ=\"0\" СумПрдшв=\"0\"><Запасы СумОтч=\"650\" СумПрдщ=\"100\" СумПрдшв=\"0\"/></ОбА>" +
            "</Актив>" +
            "<Пассив СумОтч=\"1500\" СумПрдщ=\"1000\" СумПрдшв=\"0\">" +
            "<КапРез СумОтч=\"1000\" СумПрдщ=\"900\" СумПрдшв=\"0\"/>" +
            "<ДолгосрОбяз СумОтч=\"100\" СумПрдщ=\"0\" СумПрдшв=\"0\"/>" +
            "<КраткосрОбяз СумОтч=\"400\" СумПрдщ=\"0\" СумПрдшв=\"0\"><ЗаемСредств СумОтч=\"200\" СумПрдщ=\"0\" СумПрдшв=\"0\"/></КраткосрОбяз>" +
            "</Пассив>" +
            "</Баланс>" +
            "<ПрибУб ОКУД=\"0710002\"><Выруч СумОтч=\"5000\" СумПред=\"4000\"/></ПрибУб>" +
            "</Документ>" +
            "</Файл>";

        [Fact]
        public void AReportFileIsReadIntoTheSoundnessTableOfItsYears()
        {
            NO_BUHOTCH_1_105_00_05_05_01 report;
            // The using block closes the stream right after Create, so Create has to read
            // everything it needs before it returns.
            using (var content = new MemoryStream(Encoding.UTF8.GetBytes(ReportXml)))
                report = NO_BUHOTCH_1_105_00_05_05_01.Create(content);

            // 5000 is the СумОтч of Выруч inside ПрибУб, so the second form is read from the text
            // as well as the balance.
            Assert.Equal(5000, report.ОтчетФорма2.Cтрока2110.Графа4);
            var rows = new РасчетТаблицПоказателейФУ().Расчитать(new[] { report }).ToList();

            Assert.Equal(new[] { 2015, 2014 }, rows.Select(r => r.Год));
            Assert.Equal(600, rows[0].СОС);
            Assert.Equal(КлассФУ.II, rows[0].КлассФУ);
        }
    }
}
