/*
 * Tests worker import from 2-NDFL XML files through WorkersFrom2NdflImporterFactory. The factory
 * is built over the real org structure facade, the worker part builder and a dictionary service
 * kept in a temporary folder. The theory runs the whole activity for each supported version, so it
 * also covers reading the version from the file. The facts call the 5.06 importer directly and ask
 * for a version that has no importer. Each save goes to a list callback and each progress text to
 * the Progress recorder. Every test gets its own folder, which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.DictionaryRepository;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Implementation;
using LANBEREL.OrgStructure.LogicLayer.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.ProgressReport.Enums;
using Xunit;

namespace LANBEREL.OrgStructure.Tests
{
    /// <summary>
    /// Workers imported from a 2-NDFL file by the importer that the factory picks for its version.
    /// </summary>
    public class Ndfl2ImportTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each instance keeps the folders of different tests apart.
        /// </summary>
        private readonly string _store = Path.Combine(Path.GetTempPath(), "ndfl2-" + Guid.NewGuid().ToString("N"));
        private readonly WorkersFrom2NdflImporterFactory _factory;

        public Ndfl2ImportTests()
        {
            Directory.CreateDirectory(_store);
            _factory = new WorkersFrom2NdflImporterFactory(new OrgStructureDalFacade(), new WorkerPartBuilder(),
                new SerializableDictionaryService(new DictionariesRepository(_store)));
        }

        public void Dispose()
        {
            Directory.Delete(_store, true);
        }

        /// <summary>
        /// The import the workers list starts: the activity asks the tax module's search service for the
        /// file's version, rewinds, takes the importer of that version and saves each recipient as a
        /// worker of the company.
        /// </summary>
        [Theory]
        [InlineData("5.04", "<Документ><ПолучДох ИННФЛ=\"500100732259\" Статус=\"1\"><ФИО Фамилия=\"Петров\" Имя=\"Иван\"/><АдрМЖРФ Город=\"Москва\"/></ПолучДох></Документ>")]
        [InlineData("5.05", "<Документ><ПолучДох ИННФЛ=\"500100732259\" Статус=\"1\"><ФИО Фамилия=\"Петров\" Имя=\"Иван\"/></ПолучДох></Документ>")]
        [InlineData("5.06", "<Документ><НДФЛ2><ПолучДох ИННФЛ=\"500100732259\" Статус=\"1\"><ФИО Фамилия=\"Петров\" Имя=\"Иван\"/></ПолучДох></НДФЛ2></Документ>")]
        public void TheImportActivity_SavesTheRecipientsOfAFileOfEachSupportedVersionAsWorkersOfTheCompany(string version, string document)
        {
            // The version is carried in the ВерсФорм attribute of the root element. The bytes are
            // UTF-8 to agree with the XML declaration.
            var file = new MemoryStream(Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл ВерсФорм=\"" + version + "\">" + document + "</Файл>"));
            var activities = new OrgStructureActivitiesSet(new OrgStructureDalFacade(), new WorkerPartBuilder(),
                new SerializableDictionaryService(new DictionariesRepository(_store)), new TaxSearchParamEngineService(), _factory);
            // The cast picks the string constructor overload; only the identifier matters here.
            var company = new LANBEREL.Infrastructure.DAL.Entities.ProxyCompanyEntity((string)null) { Identifier = Guid.NewGuid() };
            var saved = new List<IWorker>();
            var progress = new Progress();

            // The activity saves through the callback given here, so the list sees each saved
            // worker.
            var activity = activities.GetImportWorkersFrom2NdflActivity(file, saved.Add);
            // The company is set before Run, and its identifier is copied onto each worker as
            // text.
            activity.ForCompany(company);
            activity.Run(progress);

            var worker = Assert.Single(saved);
            Assert.Equal("Петров", worker.LastName);
            Assert.Equal("500100732259", worker.INN);
            Assert.Equal(company.Identifier.ToString(), worker.RelatedCompanyIdentifier);
            // Only the 5.04 document has an АдрМЖРФ element, so only it yields a registration
            // city. For the other versions the address may be null, hence the null-conditional.
            Assert.Equal(version == "5.04" ? "Москва" : null, worker.RegistrationAddress?.City);
            // The completion message is the last progress text reported.
            Assert.Equal("Импорт завершен.", progress.Messages.Last());
        }

        [Fact]
        public void AVersion506FileGivesOneWorkerPerRecipientWithNameInnAndStatus()
        {
            // Two recipients. The first is complete, with status 2; the second has no INN, no
            // first name and only a surname.
            const string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл ВерсФорм=\"5.06\"><Документ>"
                + "<НДФЛ2><ПолучДох ИННФЛ=\"500100732259\" Статус=\"2\"><ФИО Фамилия=\"Петров\" Имя=\"Иван\" Отчество=\"Ильич\"/></ПолучДох></НДФЛ2>"
                + "<НДФЛ2><ПолучДох Статус=\"1\"><ФИО Фамилия=\"Сидорова\"/></ПолучДох></НДФЛ2>"
                + "</Документ></Файл>";
            var company = new LANBEREL.Infrastructure.DAL.Entities.ProxyCompanyEntity((string)null) { Identifier = Guid.NewGuid() };
            var saved = new List<IWorker>();
            var progress = new Progress();

            // Calls the importer directly, so the version is chosen here rather than read from the
            // file.
            _factory.GetImporter("5.06").Import(progress, company, new MemoryStream(Encoding.UTF8.GetBytes(xml)), saved.Add);

            var worker = Assert.Single(saved);
            Assert.Equal("Иван", worker.FirstName);
            Assert.Equal("Петров", worker.LastName);
            Assert.Equal("Ильич", worker.Patronymic);
            Assert.Equal("500100732259", worker.INN);
            // Status 2 in the file maps to NotResident.
            Assert.Equal(Status.NotResident, worker.Status);
            // The recipient without a first name is skipped with this message instead of failing
            // the import.
            Assert.Contains("Не заполнены фамилия и имя, пропуск сотрудника.", progress.Messages);
        }

        [Fact]
        public void AFileOfAnUnknownVersionHasNoImporter()
        {
            // Assert.Throws needs exactly Exception, and the message names the version that has no
            // importer.
            var e = Assert.Throws<Exception>(() => _factory.GetImporter("5.03"));
            Assert.Contains("5.03", e.Message);
        }

        /// <summary>
        /// Records the text of both ReportProgress overloads in order; the other reports are
        /// ignored.
        /// </summary>
        private class Progress : IProgressReport
        {
            public readonly List<string> Messages = new List<string>();
            public void ReportProgress(string progress) { Messages.Add(progress); }
            public void ReportProgress(string progress, ProgressReportState progressState) { Messages.Add(progress); }
            public void ReportProgress(int percentage) { }
            public void ReportError(Exception ex) { }
            public void ReportError(string errorMessage) { }
            public void ReportValidationError(string errorMessage) { }
            public void AddAdditionalInformation(string key, object value) { }
            public void ReportHeader(string headerText) { }
        }
    }
}
