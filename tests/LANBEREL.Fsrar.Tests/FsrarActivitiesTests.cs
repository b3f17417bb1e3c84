/*
 * Exercises the declaration upload and import activities with the program's real transport
 * packaging, real certificates and temporary files, and uses Moq only for the data facades. Each
 * test instance makes its own temporary directory and installs the two receiver certificates in
 * the current user's AddressBook store. Dispose removes both by thumbprint and deletes the
 * directory. Errors reported to any progress report are collected in _errors, in order, for the
 * assertions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Builders;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.FormInfrastructure;
using LANBEREL.Fsrar.FormInfrastructure.Enums;
using LANBEREL.Fsrar.FormInfrastructure.SearchParams;
using LANBEREL.Fsrar.LogicLayer.Activities.Documents;
using LANBEREL.Fsrar.LogicLayer.ReportingStatistic;
using LANBEREL.Fsrar.LogicLayer.WorkWithDocuments.Import;
using LANBEREL.Fsrar.Module.Activities;
using LANBEREL.Fsrar.LogicLayer.Settings;
using LANBEREL.Fsrar.Transport;
using LANBEREL.Fsrar.Transport.Packaging;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.IO;
using Moq;
using TORDALOR.Crypto;
using Xunit;

namespace LANBEREL.Fsrar.Tests
{
    public class FsrarActivitiesTests : IDisposable
    {
        /// <summary>
        /// The upload writes its container under this name plus .sig.zip.enc, and the import test
        /// saves its declaration under this name.
        /// </summary>
        private const string FileName = "R1_0000000001_20240101.xml";
        private static readonly byte[] Declaration = Encoding.UTF8.GetBytes("<Файл><ФормаОтч НомФорм=\"11\"/></Файл>");

        private readonly string _directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        /// <summary>
        /// RSA certificates from FsrarTransportTests.Rsa: the company's CEO certificate, plus the
        /// two receivers whose serial numbers must appear as recipients of the container.
        /// </summary>
        private readonly X509Certificate2 _ceo = FsrarTransportTests.Rsa("CEO");
        private readonly X509Certificate2 _fsrar = FsrarTransportTests.Rsa("FSRAR");
        private readonly X509Certificate2 _authority = FsrarTransportTests.Rsa("Authority");
        /// <summary>
        /// Collects the messages of errors reported to every progress report made by Progress,
        /// across all runs within a test.
        /// </summary>
        private readonly List<string> _errors = new List<string>();

        public FsrarActivitiesTests()
        {
            // The receivers are installed as copies built from RawData, which holds only the
            // public certificate.
            Directory.CreateDirectory(_directory);
            // The activity looks the receivers up in the user's certificate stores.
            Store(s => s.AddRange(new X509Certificate2Collection(new[] { new X509Certificate2(_fsrar.RawData), new X509Certificate2(_authority.RawData) })));
        }

        public void Dispose()
        {
            // Removal looks certificates up by thumbprint, so every copy with that thumbprint is
            // removed from the store.
            foreach (var receiver in new[] { _fsrar, _authority })
                Store(s => s.RemoveRange(s.Certificates.Find(X509FindType.FindByThumbprint, receiver.Thumbprint, false)));
            // Recursive deletion also removes the containers and files the tests wrote into the
            // directory.
            Directory.Delete(_directory, true);
        }

        /// <summary>
        /// Opens the current user's AddressBook store for reading and writing, runs the action, and
        /// closes the store even if the action throws.
        /// </summary>
        private static void Store(Action<X509Store> action)
        {
            var store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            try { action(store); }
            finally { store.Close(); }
        }

        /// <summary>
        /// Builds a new upload activity for the declaration. ceoCanSign feeds the Rerelease check,
        /// and fsrarThumbprint, when given, replaces the receiver thumbprint in the settings, so an
        /// empty string leaves the activity with no receiver certificate to find.
        /// </summary>
        private DocumentPackageUploadActivity Upload(bool ceoCanSign = true, string fsrarThumbprint = null)
        {
            // The document writes the declaration bytes into whatever stream it is handed, and it
            // has no signatures.
            var document = new DocumentEntity(s => s.Write(Declaration, 0, Declaration.Length), () => new ISignature[0]) { FileName = FileName };
            // The connection's company carries the CEO certificate, and its licence and activity
            // area lists are empty.
            var connection = new ConnectionEntity(() => new List<ILicense>(), () => new List<IActivityArea>()) { Company = new ProxyCompanyEntity(_ceo) };
            var settings = new Settings
            {
                { "fsrar:FsrarCertificateThumbprint", fsrarThumbprint ?? _fsrar.Thumbprint },
                { "fsrar:AuthorityCertificateThumbprint", _authority.Thumbprint }
            };
            // The activity writes into _directory through the program's TransportFacade and
            // PackageFactory, so the signing, packing and encryption all run for real.
            return new DocumentPackageUploadActivity(document, connection, _directory, new TransportFacade(new PackageFactory()), settings, new Rerelease(ceoCanSign));
        }

        private IProgressReport Progress()
        {
            // Status messages are dropped, and only error messages are collected.
            return new CustomProgressReport(s => { }, e => _errors.Add(e.Message));
        }

        [Fact]
        public void Declaration_Uploaded_LeavesTheContainerForBothReceiversInTheDirectory()
        {
            var upload = Upload();
            upload.Run(Progress());

            Assert.Empty(_errors);
            Assert.False(upload.IsHalted);
            // Reading the container by its expected name fails the test if no file was written
            // under that name.
            var container = File.ReadAllBytes(Path.Combine(_directory, FileName + ".sig.zip.enc"));
            // CMS.GetRecipients reads the recipients of the enveloped container, and comparing
            // sorted serial numbers checks that both receivers, and no others, are present in any
            // order.
            var recipients = CMS.GetRecipients(new MemoryStream(container)).Select(r => r.SerialNumber).ToArray();
            Assert.Equal(new[] { _fsrar.SerialNumber, _authority.SerialNumber }.OrderBy(s => s), recipients.OrderBy(s => s));
        }

        [Fact]
        public void Upload_Refused_IsReportedAndWritesNothing()
        {
            var existing = Path.Combine(_directory, FileName + ".sig.zip.enc");

            // All three uploads are built before any of them runs: one whose CEO certificate
            // cannot sign, one with an empty receiver thumbprint, and one valid upload that runs
            // only after a container already exists.
            var refused = new[] { Upload(ceoCanSign: false), Upload(fsrarThumbprint: string.Empty), Upload() };
            refused[0].Run(Progress());
            refused[1].Run(Progress());
            // Neither of the first two refusals may create the container.
            Assert.False(File.Exists(existing));

            // Writing the container by hand makes the third upload, otherwise valid, meet an
            // existing file, and that file's text must survive the run.
            File.WriteAllText(existing, "earlier");
            refused[2].Run(Progress());

            Assert.Equal("earlier", File.ReadAllText(existing));
            // A halted upload is what leaves the declaration's state as it was (not "выгружен").
            Assert.All(refused, a => Assert.True(a.IsHalted));
            // Each refusal reports exactly one error, in the order the uploads ran, so _errors[i]
            // belongs to refused[i].
            Assert.Equal(3, _errors.Count);
            Assert.Contains("перевыпустить сертификат", _errors[0]);
            Assert.Equal("Сертификат ФСРАР не задан в настройках или не установлен в системе.", _errors[1]);
            Assert.Equal("Транспортный контейнер для документа " + FileName + " в указанной дирректории уже существует.", _errors[2]);
        }

        /// <summary>The declaration's search configuration as the module loads it.</summary>
        private static readonly SearchParamConfig DeclarationMap = SearchParamConfig.Load(
            "LANBEREL.Fsrar.FormInfrastructure.SearchParams.Configuration.Implementation_Xml.SearchParamMap.xml", typeof(SearchParamConfig).Assembly);

        [Fact]
        public void FileOfAnotherFormat_IsRefusedForImport()
        {
            // A file that starts like a PDF and an XML file whose root element is not a
            // declaration are both offered for import.
            var pdf = Path.Combine(_directory, "scan.pdf");
            File.WriteAllBytes(pdf, Encoding.ASCII.GetBytes("%PDF-1.4\n%âãÏÓ\n1 0 obj"));
            var invoice = Path.Combine(_directory, "invoice.xml");
            File.WriteAllText(invoice, "<Накладная><Номер>17</Номер></Накладная>");

            var results = new[] { pdf, invoice }.Select(path =>
            {
                // A separate activity is built for each file, so one result cannot leak into the
                // other.
                var activity = new CanDocImportActivity(new SearchParamService(DeclarationMap), null, null, null, null, null, null, null);
                activity.SetImporInfo(path);
                activity.Run(Progress());
                return activity;
            }).ToList();

            // Both files are refused, with different descriptions for a foreign format and for XML
            // of another kind, and neither refusal is reported as an error.
            Assert.All(results, a => Assert.False(a.CanImport));
            Assert.Equal("ФСРАР. Документ не может быть импортирован.", results[0].ImportDescription);
            Assert.Equal("Документ не является алкогольной декларацией.", results[1].ImportDescription);
            Assert.Empty(_errors);
        }

        [Fact]
        public void Declaration_Imported_IsSavedForTheConnectionOfItsInn_WithItsPeriodAndFormVersion()
        {
            var path = Path.Combine(_directory, FileName);
            // The declaration carries form 11, version 4.31, period attribute 9, a year and an
            // organisation INN; the INN is what selects the connection.
            File.WriteAllText(path, "<Файл ВерсФорм=\"4.31\"><ФормаОтч НомФорм=\"11\" ПризПериодОтч=\"9\" ГодПериодОтч=\"2024\"/><Документ><Организация><Реквизиты>"
                + "<ЮЛ ИННЮЛ=\"7701234567\" КППЮЛ=\"770101001\"/></Реквизиты></Организация></Документ></Файл>");
            // Mock.Of with a predicate builds a connection whose Identifier and company short name
            // are set up through the chained properties.
            var connection = Mock.Of<IConnection>(c => c.Identifier == Guid.NewGuid() && c.Company.CompanyShortName == "ООО Ромашка");
            var dal = new Mock<IFsrarDalFacade> { DefaultValue = DefaultValue.Mock };
            // Only a connection query for this INN returns the connection; the facade's other
            // members come from DefaultValue.Mock.
            Mock.Get(dal.Object.Repositories.ConnectionRepository)
                .Setup(r => r.Query(It.Is<FsrarConnectionQueryParam>(q => q.CompanyInn == "7701234567"))).Returns(new[] { connection });
            var documents = Mock.Get(dal.Object.Repositories.DocumentRepository);
            // Every CreateNew gets a new builder over a fresh DocumentEntity, and Save captures
            // the built document for the assertions.
            documents.Setup(r => r.CreateNew()).Returns(() => new DocumentBuilder(new DocumentEntity(s => { }, () => new ISignature[0])));
            IDocument saved = null;
            documents.Setup(r => r.Save(It.IsAny<IDocument>())).Callback<IDocument>(d => saved = d);
            var uow = new Mock<IFsrarUoWService> { DefaultValue = DefaultValue.Mock }.Object;
            var search = new SearchParamService(DeclarationMap);
            var forms = new FsrarFormInfoRepository();
            // The FileImportersFactory, the search service and the form repository are the
            // program's own, and the data facade is shared with the importers.
            var activities = new FsrarActivitiesSet(search, dal.Object, uow, new FileImportersFactory(dal.Object, search, forms), new Mock<IFsrarReportingStatisticRepository>().Object,
                null, null, null, null, null, null, new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock }.Object, null, forms, null, null, null, null, new FileService());
            // The cast exposes CanImport, CompanyName and the follow-up ImportActivity.
            var activity = (CanDocImportActivity)activities.GetCanDocImportActivity();
            activity.SetImporInfo(path);

            activity.Run(Progress());
            // CanImport must hold before ImportActivity runs, and the import description serves as
            // the assertion message, so a refusal shows its reason.
            Assert.True(activity.CanImport, activity.ImportDescription);
            Assert.Equal("ООО Ромашка", activity.CompanyName);
            // Running the follow-up activity performs the import and triggers the Save captured
            // above.
            activity.ImportActivity.Run(Progress());

            Assert.Empty(_errors);
            Assert.NotNull(activity.ImportActivity.CheckActivity);
            Assert.Equal(FileName, saved.FileName);
            Assert.Equal(connection.Identifier, saved.ConnectionIdentifier);
            Assert.Equal(DocumentState.Created, saved.State);
            // The form code and version stay strings, the year becomes an int, and period
            // attribute 9 is expected as PeriodType.ThirdQuart; the object arrays compare all four
            // values at once.
            Assert.Equal(new object[] { "11", "4.31", 2024, PeriodType.ThirdQuart },
                new object[] { saved.ReportInfo.FormCode, saved.ReportInfo.Version, saved.ReportInfo.Year, saved.ReportInfo.Period });
            // The saved content, read as UTF-8, must equal the file's text exactly.
            Assert.Equal(File.ReadAllText(path), new StreamReader(saved.Content, Encoding.UTF8).ReadToEnd());
        }

        /// <summary>
        /// Settings are read by key: GetSetting casts the stored string to T, so only string
        /// settings can be read, and a missing key throws KeyNotFoundException.
        /// </summary>
        private class Settings : Dictionary<string, string>, IFsrarSettingsRepository
        {
            public T GetSetting<T>(string settingName) { return (T)(object)this[settingName]; }

            public T GetSetting<T>(string settingName, T defaultValue) { return GetSetting<T>(settingName); }

            public void SaveSetting<T>(string name, T value) { this[name] = (string)(object)value; }
        }

        /// <summary>
        /// CanSign returns the value Rerelease was built with for every certificate, which is how
        /// Upload(ceoCanSign: false) gets refused; the list of companies passed to
        /// ShowCompaniesForRereleaseCert is ignored.
        /// </summary>
        private class Rerelease : ICheckNeedRereleaseCertificate
        {
            private readonly bool _canSign;

            public Rerelease(bool canSign) { _canSign = canSign; }

            public bool CanSign(X509Certificate2 cert) { return _canSign; }

            public void ShowCompaniesForRereleaseCert(List<string> companiesName) { }
        }
    }
}
