/*
 * Tests the print-document services. Text pagination is checked by driving the text service's
 * private page handler through reflection against a bitmap-backed Graphics and counting how far
 * its line index moves on each call. The TIFF tests check template lookup from a cache listing,
 * and the failure when the print module is absent. The last test loads print settings from an XML
 * file and from a name that matches nothing. Each test gets its own temporary folder, created in
 * the constructor and removed with everything in it in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using LANBEREL.PrintDocuments;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.PrintDocuments.PrintTextService;
using Xunit;

namespace LANBEREL.Repository.Tests
{
    public class PrintDocumentsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so the GUID-named folder keeps each test's
        /// files apart from other tests and earlier runs.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "print-" + Guid.NewGuid().ToString("N"));

        public PrintDocumentsTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// PrintText asks for a printer in a dialog and then lets the print document call the page
        /// handler once per page; the test plays the print document's part on a bitmap and returns
        /// how many lines each page took.
        /// </summary>
        private static List<int> PrintPages(IEnumerable<DrawString> lines, int? maxLineLength)
        {
            var service = new PrintTextService();
            var type = typeof(PrintTextService);
            // The private member names must match PrintTextService exactly; after a rename
            // GetField or GetMethod returns null and the test fails with a NullReferenceException
            // instead of an assertion.
            type.GetField("_drawStringArrayToPrint", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(service, lines);
            var index = type.GetField("_listPrintIndex", BindingFlags.Instance | BindingFlags.NonPublic);
            var printPage = type.GetMethod("PrintDrawStringArray", BindingFlags.Instance | BindingFlags.NonPublic);

            var pages = new List<int>();
            using (var bitmap = new Bitmap(850, 1200))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                var page = new Rectangle(0, 0, 850, 1200);
                PrintPageEventArgs args;
                // The loop runs until the handler clears HasMorePages, but stops after 10 pages so
                // a handler that never clears it cannot hang the test.
                do
                {
                    // Lines placed on a page are measured as the growth of _listPrintIndex over
                    // one handler call.
                    int before = (int)index.GetValue(service);
                    // New event args are built for each page because the handler sets HasMorePages
                    // on them; the page rectangle serves as both margin and page bounds, and the
                    // page settings are null.
                    args = new PrintPageEventArgs(graphics, page, page, null);
                    // The sender is null and maxLineLength is passed as is: null in the first test
                    // and a limit of 10 in the second.
                    printPage.Invoke(service, new object[] { null, args, maxLineLength });
                    pages.Add((int)index.GetValue(service) - before);
                } while (args.HasMorePages && pages.Count < 10);
            }
            return pages;
        }

        [Fact]
        public void TextIsLaidOutOnPagesOf1100Units()
        {
            var lines = new DrawStringCollection().AddForEach(Enumerable.Range(1, 100), i => "Строка " + i);
            int height = lines.First().Font.Height;
            // The first line stands at 50 and each next one a font height lower, up to 1100.
            int perPage = 1050 / height + 1;

            var pages = PrintPages(lines, null);

            Assert.Equal(100, pages.Sum());
            // With a font height of 15, for example, perPage is 1050 / 15 + 1 = 71, so the first
            // page holds 71 lines.
            Assert.Equal(perPage, pages[0]);
            // Ceiling division gives the page count; with 71 lines per page, (100 + 70) / 71 = 2
            // pages, holding 71 and 29 lines.
            Assert.Equal((100 + perPage - 1) / perPage, pages.Count);
        }

        [Fact]
        public void LinesLongerThanTheLimitTakeOneLinePerPiece()
        {
            // Each 30-character string is split at the limit of 10 into three pieces.
            var lines = new DrawStringCollection().AddForEach(Enumerable.Range(1, 40), i => new string('ж', 30));
            int height = lines.First().Font.Height;

            // With a font height of 15 there are 1050 / 15 = 70 line slots; 70 / 3 = 23 whole
            // strings fit, and the +1 is a 24th string that starts in the last slot and runs past
            // it.
            var pages = PrintPages(lines, 10);

            // The sum counts strings, not pieces, because the index advances once per string.
            Assert.Equal(40, pages.Sum());
            // Each string is three pieces; only the start of a string is checked against the limit.
            Assert.Equal((1050 / height) / 3 + 1, pages[0]);
        }

        [Fact]
        public void TiffTemplatesAreFoundByFormCodeAndVersion()
        {
            // Only the .tif entry names a template; its name carries form code 1151001 and version
            // 5.04000, and the text file is ignored.
            File.WriteAllText(Path.Combine(_dir, "cache.xml"),
                "<ArrayOfUpdateExtensionInfo>" +
                "<UpdateExtensionInfo fileName=\"1151001_5.04000_01.tif\" fileSize=\"10\" fileHash=\"0\" />" +
                "<UpdateExtensionInfo fileName=\"readme.txt\" fileSize=\"1\" fileHash=\"0\" />" +
                "</ArrayOfUpdateExtensionInfo>");
            var service = new TiffPrintService(_dir);

            // Version 5.04 matches 5.04000, while 5.05 and another form code find nothing.
            Assert.True(service.CanPrintTiff("1151001", "5.04"));
            Assert.False(service.CanPrintTiff("1151001", "5.05"));
            Assert.False(service.CanPrintTiff("1151006", "5.04"));
        }

        [Fact]
        public void PrintingWithoutThePrintModuleFailsWithTaxPrintServiceException()
        {
            // The temporary folder holds no print module, so Print and Preview both end in
            // TaxPrintServiceException instead of another exception type.
            var service = new TiffPrintService(_dir);

            Assert.Throws<TaxPrintServiceException>(() => service.Print(new MemoryStream(Encoding.ASCII.GetBytes("@")), "ИФНС"));
            Assert.Throws<TaxPrintServiceException>(() => service.Preview(Encoding.ASCII.GetBytes("@"), "ИФНС"));
        }

        [Fact]
        public void PrintSettingsLoadFromAFileOrAreEmptyWithoutOne()
        {
            var path = Path.Combine(_dir, "print.xml");
            File.WriteAllText(path,
                "<PrintSettings xmlns=\"http://quavomex/menu-xml\">" +
                "<Activators><Config ID=\"1\" Type=\"A.Activator\" AssemblyName=\"A\" /></Activators>" +
                "<Resolvers><Config ID=\"2\" Type=\"R.Resolver\" AssemblyName=\"R\" /></Resolvers>" +
                "</PrintSettings>");

            // Both sections are read: Activators gets the Type from its Config element, and
            // Resolvers gets the ID parsed as a number.
            var settings = new PrintSettings().LoadFrom(path, true);
            Assert.Equal("A.Activator", settings.Activators.Single().Type);
            Assert.Equal(2, settings.Resolvers.Single().ID);

            // A name that matches nothing gives settings whose lists stay null, and no exception
            // is thrown.
            var missing = new PrintSettings().LoadFrom("No.Such.Resource.xml");
            Assert.Null(missing.Activators);
        }
    }
}
