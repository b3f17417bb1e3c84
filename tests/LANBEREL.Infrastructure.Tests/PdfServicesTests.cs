/*
 * Turns a report into PDF and PDF/A through PdfService and PdfAService, backed by a temporary
 * dictionary store. The constructor writes one XSLT print form under PrintForms/ZENDATRA in a
 * fresh temp folder, and Dispose deletes that folder. The stub repository gives that folder as the
 * store's path and returns the same one-entry dictionary for any name, which the template loads
 * through document(). The produced PDFs are read back with PdfPig as words so the rendered text
 * can be checked.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using UglyToad.PdfPig;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    /// <summary>
    /// Print forms (XSLT templates in the dictionary store) turned into PDF and PDF/A.
    /// </summary>
    public class PdfServicesTests : IDisposable
    {
        /// <summary>
        /// The member is lower case so its name matches the stylesheet's xsl:param taxOffice. The
        /// value added under it shows up in the output as "Инспекция 7701".
        /// </summary>
        private enum Param { taxOffice }

        private sealed class Dictionaries : IDictionaryRepository
        {
            public string Root;
            public Stream GetDictionary(string name)
            {
                // Returns a new stream on every call whatever the name, so each read starts at
                // position zero. Its Code 77 entry matches the report's Регион attribute.
                return new MemoryStream(Encoding.UTF8.GetBytes("<Dictionary><Entry Code='77'>Москва</Entry></Dictionary>"));
            }
            public string GetPathToDoctionaries(DictionaryStoreType storeType) { return Root; }
            public DictionaryStoreType GetDictionaryStoreType(string dictionaryName) { return DictionaryStoreType.FileStoreFolder; }
            /// <summary>
            /// The tests never expect these members to be called; a call makes the test fail with
            /// NotSupportedException.
            /// </summary>
            public Stream GetDictionarySlice(string relatedPath) { throw new NotSupportedException(); }
            public void SaveDictionary(string name, Stream dicContent) { throw new NotSupportedException(); }
            public bool CanEditDictionary(string name) { return false; }
        }

        private sealed class Attach : IPdfAttach
        {
            public string FileName { get; set; }
            public byte[] FileData { get; set; }
            public string MimeType { get; set; }
        }

        /// <summary>
        /// The region is resolved by looking up Регион through document('RegionCode.xml'). With
        /// Регион='77' this gives Москва. The for-each writes one table row per Строка, holding its
        /// Код and its value.
        /// </summary>
        private const string Template =
            "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>" +
            "<xsl:output method='html'/><xsl:param name='taxOffice'/>" +
            "<xsl:template match='/'><html><body><h1>Декларация <xsl:value-of select='Файл/@ИдФайл'/></h1>" +
            "<xsl:variable name='region' select='Файл/@Регион'/><p>Инспекция <xsl:value-of select='$taxOffice'/>, регион " +
            "<xsl:value-of select=\"document('RegionCode.xml')/Dictionary/Entry[@Code=$region]\"/></p>" +
            "<table><tr><th>Строка</th><th>Сумма</th></tr><xsl:for-each select='Файл/Строка'>" +
            "<tr><td><xsl:value-of select='@Код'/></td><td><xsl:value-of select='.'/></td></tr></xsl:for-each></table>" +
            "</body></html></xsl:template></xsl:stylesheet>";

        /// <summary>
        /// Declared as windows-1251, which is why Xml encodes it with code page 1251.
        /// </summary>
        private const string Report =
            "<?xml version='1.0' encoding='windows-1251'?><Файл ИдФайл='NO_NDS_1' Регион='77'>" +
            "<Строка Код='010'>1500</Строка><Строка Код='020'>2750</Строка></Файл>";

        /// <summary>
        /// xunit creates a new instance for each test, so every test gets its own folder.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "pdf-" + Guid.NewGuid().ToString("N"));
        private readonly PdfService _service;
        /// <summary>
        /// The two key parts match the folder and file name written in the constructor. The
        /// missing-key test shows that another second part finds no print form.
        /// </summary>
        private readonly CompoundKey<string> _key = new CompoundKey<string>("ZENDATRA", "1151001_5.04");

        public PdfServicesTests()
        {
            Directory.CreateDirectory(Path.Combine(_root, "PrintForms", "ZENDATRA"));
            File.WriteAllText(Path.Combine(_root, "PrintForms", "ZENDATRA", "1151001_5.04.xslt"), Template);
            _service = new PdfService(new Dictionaries { Root = _root });
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        private static byte[] Xml(string text)
        {
            return Encoding.GetEncoding(1251).GetBytes(text);
        }

        private static string Text(byte[] pdf)
        {
            // Words on a page are joined with spaces and pages with newlines. A table row with Код
            // 010 and value 1500 therefore reads as "010 1500".
            using (var document = PdfDocument.Open(pdf))
                return string.Join("\n", document.GetPages().Select(p => string.Join(" ", p.GetWords().Select(w => w.Text))));
        }

        [Fact]
        public void AReportIsPrintedThroughItsPrintForm()
        {
            var catalog = new ParamsCatalog<object>().AddParameter(Param.taxOffice, "7701");

            var pdf = _service.GetPdfContent(Xml(Report), _key, catalog: catalog);

            Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
            var text = Text(pdf);
            Assert.Contains("Декларация NO_NDS_1", text);
            Assert.Contains("Инспекция 7701, регион Москва", text);
            Assert.Contains("010 1500", text);
            Assert.Contains("020 2750", text);
        }

        [Fact]
        public void OnlyKeysWithAPrintFormArePrintable()
        {
            // Same folder as the working key, but no template file exists for this second part.
            var missing = new CompoundKey<string>("ZENDATRA", "1151006_5.01");

            Assert.True(_service.Containts(_key));
            // ContainsAll is false as soon as any one key has no print form.
            Assert.False(_service.ContainsAll(new ICompoundKey<string>[] { _key, missing }));
            // For a key without a print form, GetPdfContent throws FileNotFoundException rather
            // than returning empty content.
            Assert.Throws<FileNotFoundException>(() => _service.GetPdfContent(Xml(Report), missing));
        }

        [Fact]
        public void HtmlIsLaidOutAsPdf()
        {
            var html = "<html><body><p>Договор <b>№ 5</b></p><ul><li>первый пункт</li></ul></body></html>";

            // Writes the PDF to a file and returns its path. The finally block removes the file
            // even when an assert fails.
            var path = _service.GetPdfFileFromHtml(new MemoryStream(Encoding.UTF8.GetBytes(html)));
            try
            {
                var pdf = File.ReadAllBytes(path);
                Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
                Assert.Contains("Договор № 5", Text(pdf));
                Assert.Contains("первый пункт", Text(pdf));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void APdfAGetsTheReportAndItsSignatureEmbedded()
        {
            // Wraps the existing PdfService, so the PDF/A is rendered from the same print form.
            var service = new PdfAService(_service);

            var pdf = service.CreatePdfA(Xml(Report), _key);
            // AddAttachments returns new bytes instead of changing its input, so the result is
            // assigned back to pdf.
            pdf = service.AddAttachments(pdf, new IPdfAttach[]
            {
                new Attach { FileName = "NO_NDS_1.xml", FileData = Xml(Report), MimeType = "xml" },
                new Attach { FileName = "NO_NDS_1.sig", FileData = new byte[] { 1, 2 }, MimeType = "x-pkcs7-signature" }
            });

            Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
            Assert.Contains("Декларация NO_NDS_1", Text(pdf));
            // These checks search the raw bytes as ASCII. They depend on the PDF/A identification,
            // the attachment name and the /EmbeddedFile marker appearing there uncompressed.
            var raw = Encoding.ASCII.GetString(pdf);
            Assert.Contains("pdfaid:part", raw);
            Assert.Contains("NO_NDS_1.sig", raw);
            Assert.Contains("/EmbeddedFile", raw);
        }
    }
}
