/*
 * Builds a document row in memory and writes its content, plus one attachment's content, to a
 * temporary file store at the paths FilePathBuilder gives. It then checks that
 * FilestoreDocumentMapper turns the row into a business document that reads both contents back
 * from those files. Each test instance gets its own root folder, created in the constructor and
 * removed with its siblings in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.Talrefen.DAL.Enums;
using LANBEREL.Talrefen.DAL.Implementation.DataContext;
using LANBEREL.Talrefen.DAL.Implementation.Mappers;
using LANBEREL.Talrefen.DAL.Implementation.Utility;
using Xunit;

namespace LANBEREL.Talrefen.Tests
{
    public class TalrefenDocumentsTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens. xUnit builds a new instance per
        /// test, so every test gets a fresh root.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public TalrefenDocumentsTests()
        {
            Directory.CreateDirectory(_root);
        }

        public void Dispose()
        {
            // Off Windows the backslashes of the store's paths are part of the names, so the folders
            // and files of the store lie beside the root.
            var parent = Path.GetDirectoryName(_root);
            // Using the root's name as a prefix catches the root itself and every sibling whose
            // name starts with it. Files are removed first, then directories with their contents.
            foreach (var file in Directory.GetFiles(parent, Path.GetFileName(_root) + "*"))
                File.Delete(file);
            foreach (var directory in Directory.GetDirectories(parent, Path.GetFileName(_root) + "*"))
                Directory.Delete(directory, true);
        }

        [Fact]
        public void StoredReport_ListedFromTheFileStore_ComesWithItsAttachmentsAndTheirContent()
        {
            // The same creation date goes into the row and into both path calls, because the store
            // paths are built from company, identifier and date.
            var created = new DateTime(2024, 3, 15);
            var company = new Company { Identifier = Guid.NewGuid().ToString() };
            var row = new Document
            {
                Identifier = Guid.NewGuid().ToString(),
                CreationDate = created,
                FileName = "2-ТП (отходы).xml",
                State = (int)DocumentState.Created,
                Connection = new Connection { Identifier = Guid.NewGuid().ToString(), Company = company },
                ReportInfo = new ReportInfo { FormName = "2-ТП (отходы)", FormCode = "2-TP", Year = 2023, Period = (short)PeriodType.Year }
            };
            // The attachment row is linked to the document only through Document and is never
            // added to the context. The mapper has to list it from what lies in the store.
            var attachment = new Attachment { Identifier = Guid.NewGuid().ToString(), FileName = "паспорт отходов.pdf", Document = row };
            var paths = new FilePathBuilder(_root);
            File.WriteAllText(paths.GetPathForDocument(company.Identifier, row.Identifier, created), "<Отчет/>");
            File.WriteAllText(paths.GetPathForAttachment(company.Identifier, attachment.Identifier, created), "%PDF-1.4");

            // One context serves both mappers through their factories. Its connection string names
            // no real source.
            var context = new TalrefenDataContext("Data Source=none");
            var mapper = new FilestoreDocumentMapper(paths, new FilestoreAttachmentMapper(paths, () => context), () => context);
            var document = mapper.MapStorageToBusines(row);

            // The row keeps its identifiers as strings and the business document gives them back
            // as Guids, hence the ToString comparisons.
            Assert.Equal(row.Connection.Identifier, document.ConnectionIdentifier.ToString());
            Assert.Equal("2-TP", document.ReportInfo.FormCode);
            // File.WriteAllText writes UTF-8 by default, so reading the content back as UTF-8
            // gives the same text.
            Assert.Equal("<Отчет/>", new StreamReader(document.Content, Encoding.UTF8).ReadToEnd());
            var listed = Assert.Single(document.Attachments);
            Assert.Equal("паспорт отходов.pdf", listed.Name);
            Assert.Equal(attachment.Identifier, listed.Identifier.ToString());
            Assert.Equal("%PDF-1.4", new StreamReader(listed.Content).ReadToEnd());
        }
    }
}
