/*
 * Feeds the report checker whole text and XML tax reports built from one known-good template. A
 * correct report must give no messages and one filled summary entry, and a broken one must give an
 * error whose message contains a given text. Each case changes a single thing: a text line
 * replaced or dropped through TextWith, or a substring replaced in the XML. Every run encodes the
 * report as the checker's input expects and switches the thread culture around the call. The
 * correcting run also writes a corrected report, which is decoded and compared with the template.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace TALMETRA.Etalon.Tests
{
    public class CheckerTests
    {
        /// <summary>
        /// Holds the ИННЮЛ and КПП values with two asterisks between them, 21 characters in all.
        /// The identifiers append digits to it, so positions 22 to 25 of ИдДок hold the year that
        /// ГодПериодОтч must match.
        /// </summary>
        const string Id = "1234567894**123401001";

        /// <summary>
        /// Key and value are split at the first colon. TextWith matches lines by that key, so each
        /// key appears only once.
        /// </summary>
        static readonly string[] Text =
        {
            "ИдФайл:" + Id + "20140120120000", "ТипИнф:ОТЧЕТНОСТЬНП", "ВерсФорм:3.00",
            "ИдДок:" + Id + "201300000001", "КНД:1110018", "ВерФОтч:5.01", "ПризПериодОтч:0",
            "НомерПериодОтч:0", "ГодПериодОтч:2013", "НомерКорр:0", "ИННЮЛ:1234567894",
            "КПП:123401001", "НаимОрг:ООО РОМАШКА", "ДатаДок:20.01.2014", "СрЧисл:12"
        };

        /// <summary>
        /// Declared as windows-1251, which matches the bytes Run produces for a report starting
        /// with &lt;.
        /// </summary>
        const string Xml = "<?xml version=\"1.0\" encoding=\"windows-1251\"?>\r\n" +
            "<Файл ИдФайл=\"NO_SRCHIS_1234_1234_1234567894123401001_20140120_1\" ВерсПрог=\"1.0\" ВерсФорм=\"5.01\">\r\n" +
            "<Документ КНД=\"1110018\" ДатаДок=\"20.01.2014\" Период=\"34\" ОтчетГод=\"2013\" НомКорр=\"0\">\r\n" +
            "<СвНП НаимОрг=\"ООО РОМАШКА\" ИННЮЛ=\"1234567894\" КПП=\"123401001\"/>\r\n" +
            "<СрЧисл>12</СрЧисл>\r\n</Документ>\r\n</Файл>\r\n";

        // Text reports are code page 866 with CR LF; the checker runs under ru-RU as its caller sets.
        static List<ReportMessage> Run(Func<Checker, Stream, IEnumerable<ReportMessage>> job, string report)
        {
            // A leading < is the only sign of XML, and every other report is encoded as code page
            // 866.
            var bytes = report.StartsWith("<")
                ? Encoding.GetEncoding(1251).GetBytes(report)
                : Encoding.GetEncoding(866).GetBytes(report);
            var old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            // ToList runs a lazy result inside the try, under ru-RU, and finally restores the
            // caller's culture even if the checker throws.
            try { return job(new Checker(), new MemoryStream(bytes)).ToList(); }
            finally { Thread.CurrentThread.CurrentCulture = old; }
        }

        static List<ReportMessage> Verify(string report)
        {
            return Run((c, s) => c.Verify(s), report);
        }

        static string TextWith(params string[] lines)
        {
            // TextWith("СрЧисл:12.5") swaps the line whose key is СрЧисл. TextWith("-КПП") changes
            // nothing in the Select, because no key is -КПП, and then the Where drops the КПП
            // line.
            var all = Text.Select(l => lines.FirstOrDefault(n => n.Split(':')[0] == l.Split(':')[0]) ?? l)
                .Where(l => l.Length > 0 && !lines.Contains("-" + l.Split(':')[0]));
            // The trailing CR LF makes the last line end like all the others.
            return string.Join("\r\n", all) + "\r\n";
        }

        static void HasError(List<ReportMessage> messages, string text)
        {
            Assert.Contains(messages, m => m.Type == ReportMessageType.Error && m.Message.Contains(text));
        }

        [Fact]
        public void TextReport_RightPassesWithSummary_WrongHasErrors()
        {
            var summary = new List<TaxSummary>();
            Assert.Empty(Run((c, s) => c.VerifyAndAnalyze(s, summary), TextWith()));
            var t = Assert.Single(summary);
            Assert.Equal(new object[] { "1110018", "Сведения о среднесписочной численности работников", "5.01", "ОТЧЕТНОСТЬНП", 2013, PeriodType.Year, 0, 0 },
                new object[] { t.Knd, t.Name, t.Version, t.InfoType, t.Year, t.Period, t.PeriodNum, t.CorrNum });

            HasError(Verify(TextWith("-КПП")), "Должен быть реквизит КПП.");
            // Reports with LF-only line endings must also pass without messages.
            Assert.Empty(Verify(TextWith().Replace("\r\n", "\n")));
        }

        [Fact]
        public void XmlReport_RightPassesWithSummary_WrongHasErrors()
        {
            var summary = new List<TaxSummary>();
            Assert.Empty(Run((c, s) => c.VerifyAndAnalyze(s, summary), Xml));
            var t = Assert.Single(summary);
            // In the XML, Период 34 is expected to map to PeriodType.Year, and the raw 34 is
            // expected in Kod1.
            Assert.Equal(new object[] { "1110018", "5.01", 2013, PeriodType.Year, 0, "34" },
                new object[] { t.Knd, t.Version, t.Year, t.Period, t.CorrNum, t.Kod1 });

            HasError(Verify(Xml.Replace(" КПП=\"123401001\"", "")), "Нет обязательного атрибута КПП.");
        }

        [Fact]
        public void Fix_WritesCorrectedTextAndReportsFixes()
        {
            var output = new MemoryStream();
            // The organisation name arrives in lower case with a space on each side. The checker
            // must report a message about capital letters and one about spaces, and its output
            // decoded from code page 866 must equal the template.
            var messages = Run((c, s) => c.Fix(s, output), TextWith("НаимОрг: ооо ромашка "));
            Assert.Contains(messages, m => m.Type == ReportMessageType.Fix && m.Message.Contains("прописные"));
            Assert.Contains(messages, m => m.Type == ReportMessageType.Fix && m.Message.Contains("пробелы"));
            Assert.Equal(TextWith(), Encoding.GetEncoding(866).GetString(output.ToArray()));
        }

        [Fact]
        public void UnknownFormatOrDocument_IsReported()
        {
            HasError(Verify(TextWith("ТипИнф:ДРУГОЕ")), "Формат файла не определен");
            HasError(Verify(TextWith("КНД:1110019")), "Документ не идентифицирован.");
            // An unknown КНД in XML gives a different message from the one for text reports.
            HasError(Verify(Xml.Replace("1110018", "1110019")), "Невозможно идентифицировать документ.");
            // Removing the closing root tag makes the XML malformed.
            HasError(Verify(Xml.Replace("</Файл>", "")), "Файл не соответствует XML формату.");
        }

        [Fact]
        public void WrongFileOrDocumentId_IsReported()
        {
            // The first ten characters of ИдФайл end in 5 instead of 4, so they no longer equal
            // ИННЮЛ.
            HasError(Verify(TextWith("ИдФайл:1234567895**12340100120140120120000")),
                "Идентификатор файла указан неправильно, с 1 по 10 знаки не соответствуют ИНН ЮЛ");
            HasError(Verify(TextWith("ИдДок:" + Id + "201200000001")),
                "Идентификатор документа указан неправильно, c 22 по 25 знаки должны соответствовать отчетному году");
        }

        [Fact]
        public void WrongInn_IsReported()
        {
            // The text report keeps the length but has a wrong check digit, while the XML report
            // has only nine digits.
            HasError(Verify(TextWith("ИННЮЛ:1234567890")), "не соответствует ИНН ЮЛ, неправильная контрольная сумма.");
            HasError(Verify(Xml.Replace("ИННЮЛ=\"1234567894\"", "ИННЮЛ=\"123456789\"")), "не соответствует ИНН ЮЛ, неправильная длина.");
        }

        [Fact]
        public void WrongNumber_IsReported()
        {
            HasError(Verify(TextWith("СрЧисл:12.5")), "не соответствует числовому формату без дробной части");
            // The inserted letter is the Cyrillic А.
            HasError(Verify(Xml.Replace(">12<", ">12А<")), "значение не соответствует числовому формату.");
        }

        [Fact]
        public void PeriodOutsideFormatDates_IsReported()
        {
            // The year is changed in both ИдДок and ГодПериодОтч, so only the format's validity
            // check fails. In the XML, the year appears only in ОтчетГод, and changing it there
            // leaves the document unidentified.
            HasError(Verify(TextWith("ИдДок:" + Id + "200900000001", "ГодПериодОтч:2009")),
                "Формат с КНД 1110018 версии 5.01 действует с 01.01.2011");
            HasError(Verify(Xml.Replace("2013", "2009")), "Невозможно идентифицировать документ.");
        }
    }
}
