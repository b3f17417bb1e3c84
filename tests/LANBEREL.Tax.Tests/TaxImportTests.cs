/*
 * Tests single-file imports of tax documents, and also group refusals and monitoring plans,
 * against mocked repositories, unit of work and parameter lookups. xUnit builds a new instance for
 * each test, so each test gets its own temporary folder and fresh mocks, and Dispose deletes the
 * folder afterwards. The constructor wires a connection for one taxpayer with one route. It also
 * wires a document builder whose chain ends in the shared _document, so every import fills that
 * one entity and the assertions read it afterward. Files are written with Write and imported
 * either directly through XmlTaxFileImporter or through the activity classes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public partial class TaxImportTests : IDisposable
    {
        /// <summary>
        /// Its INN and KPP segment, 7701234567770101001, is the taxpayer the mocks return; the
        /// renaming test expects exactly this segment to be replaced.
        /// </summary>
        private const string FileName = "NO_NDS_7701_7702_7701234567770101001_20210305_0a1b2c3d-4e5f.xml";
        /// <summary>
        /// Power of attorney template. {0} is filled by string.Format with the representative
        /// organisation's KPP, and an empty argument yields an organisation without one.
        /// </summary>
        private const string Procuration =
            "<Файл><Документ><УчСвДов НомДовер=\"1\"/><СвУпПред><СвПред><СведФизЛ ИННФЛ=\"770987654321\"><ФИО Фамилия=\"Петров\" Имя=\"Пётр\"/></СведФизЛ>" +
            "<СвОрг ИННЮЛ=\"7709876543\" КПП=\"{0}\" НаимОрг=\"Представитель\"/></СвПред></СвУпПред>" +
            "<СвПредст><НПЮЛ ИННЮЛ=\"7701234567\" КПП=\"770101001\"><СвРукОрг><ФИО Фамилия=\"Иванов\" Имя=\"Иван\"/></СвРукОрг></НПЮЛ></СвПредст></Документ></Файл>";

        /// <summary>
        /// A GUID makes the folder unique to this instance, so no test sees another's files and
        /// Dispose can remove the whole folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "tax-import-" + Guid.NewGuid().ToString("N"));
        private readonly Mock<IUnitOfWorkScope> _scope = new Mock<IUnitOfWorkScope>();
        private readonly Mock<IDocumentRepository> _documents = new Mock<IDocumentRepository>();
        private readonly Mock<IConnection> _connection = new Mock<IConnection>();
        private readonly Mock<ITaxRoute> _route = new Mock<ITaxRoute>();
        private readonly Mock<IProcurationService> _procuration = new Mock<IProcurationService>();
        /// <summary>
        /// The single entity every import fills. The builder chain, and in some tests CreateNew,
        /// return it, so the assertions read its names, content and attachments.
        /// </summary>
        private readonly DocumentEntity _document = new DocumentEntity(false, new Mock<Microsoft.Practices.Prism.Logging.ILoggerFacade>().Object);
        private readonly Mock<IConnectionRepository> _connections = new Mock<IConnectionRepository>();
        private readonly Mock<ISearchParamEngineService> _search = new Mock<ISearchParamEngineService>();
        private readonly Mock<IUserHistoryService> _history = new Mock<IUserHistoryService>();
        private readonly Mock<ITaxReportingStatisticRepository> _statistic = new Mock<ITaxReportingStatisticRepository>();
        private readonly Mock<ITaxDalFacade> _dal = new Mock<ITaxDalFacade>();
        private readonly Mock<ITaxUoWService> _uow = new Mock<ITaxUoWService>();
        private readonly Mock<IDocumentInfoFactory> _names = new Mock<IDocumentInfoFactory>();
        private readonly Mock<IWindowsIdentifyService> _user = new Mock<IWindowsIdentifyService>();

        public TaxImportTests()
        {
            Directory.CreateDirectory(_dir);
            // The route's tax code 7702 is what the imported document must report as
            // TaxDepartmentCode.
            _route.Setup(r => r.TaxCode).Returns("7702");
            _route.Setup(r => r.KppString).Returns("770101001");
            // The representative tests switch IsCeo to false and supply a power of attorney
            // instead.
            _connection.Setup(c => c.IsCeo).Returns(true);
            _connection.Setup(c => c.Routes).Returns(new[] { _route.Object });
            _connection.Setup(c => c.Company).Returns(Mock.Of<ICompany>(c => c.InnString == "7701234567" && c.TitleWithComment == "ООО Ромашка"));
            // Connections are returned only for this INN and KPP pair; any other query has no
            // configured answer.
            _connections.Setup(r => r.Query(It.Is<ConnectionQueryParam>(q => q.Inn == "7701234567" && q.Kpp == "770101001"))).Returns(new[] { _connection.Object });
            var repositories = new Mock<IRepositorySet>();
            repositories.Setup(r => r.DocumentRepository).Returns(_documents.Object);
            repositories.Setup(r => r.ConnectionRepository).Returns(_connections.Object);
            _dal.Setup(d => d.Repositories).Returns(repositories.Object);
            // Both scope overloads return the same mock, so Commit can be verified whichever scope
            // the importer opens.
            _uow.Setup(u => u.GetScope()).Returns(_scope.Object);
            _uow.Setup(u => u.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew)).Returns(_scope.Object);
            // String-keyed and stream-keyed lookups are different overloads and are set up
            // separately, each with fixed answers for the declaration's KND, format, year and
            // period.
            _search.Setup(s => s.GetParamValue(It.IsAny<string>(), TaxParamNames.Knd)).Returns("1151001");
            _search.Setup(s => s.GetParamValue(It.IsAny<string>(), TaxParamNames.Inn)).Returns("7701234567");
            _search.Setup(s => s.GetParamValue(It.IsAny<string>(), TaxParamNames.Kpp)).Returns("770101001");
            _search.Setup(s => s.GetParamValue(It.IsAny<string>(), TaxParamNames.Version)).Returns("5.08");
            _search.Setup(s => s.GetParamValue(It.IsAny<Stream>(), TaxParamNames.KND)).Returns("1151001");
            _search.Setup(s => s.GetParamValue(It.IsAny<Stream>(), TaxParamNames.FormVersion)).Returns("5.08");
            _search.Setup(s => s.GetParamValue(It.IsAny<Stream>(), TaxParamNames.Year)).Returns("2021");
            _search.Setup(s => s.GetParamValue(It.IsAny<Stream>(), TaxParamNames.Period)).Returns("21");
            _names.Setup(n => n.GetName(It.IsAny<IDocument>())).Returns("Декларация по НДС");
            _user.Setup(u => u.GetCurrentUserLogin()).Returns("user");
            // Each builder step returns the builder itself, and only ForRoute with this route
            // leads to the entity builder whose Done returns _document; another route would not
            // reach it.
            var built = new Mock<IEntityBuilder<IDocument>>();
            built.Setup(b => b.Done()).Returns(_document);
            var builder = new Mock<IDocumentBuilder>();
            builder.Setup(b => b.CreationDate(It.IsAny<DateTime>())).Returns(builder.Object);
            builder.Setup(b => b.Knd(It.IsAny<string>())).Returns(builder.Object);
            builder.Setup(b => b.Version(It.IsAny<decimal>())).Returns(builder.Object);
            builder.Setup(b => b.WithDocumentContentType(It.IsAny<DocumentContentType>())).Returns(builder.Object);
            builder.Setup(b => b.ForRoute(_route.Object)).Returns(built.Object);
            _documents.Setup(r => r.CreateNew()).Returns(builder.Object);
        }

        public void Dispose()
        {
            // The recursive delete removes every file the test wrote, including the section and
            // attachment files.
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Writes into the test folder in UTF-8 unless an encoding is given, and returns the full
        /// path that the importers take.
        /// </summary>
        private string Write(string fileName, string content, Encoding encoding = null)
        {
            var path = Path.Combine(_dir, fileName);
            File.WriteAllText(path, content, encoding ?? Encoding.UTF8);
            return path;
        }

        private void Import(string fileName, string content, byte[] procuration = null)
        {
            var importer = new XmlTaxFileImporter(_dal.Object, _uow.Object, _search.Object, _names.Object,
                new FileNameTransformsFactory(_procuration.Object), _user.Object);
            // Imports the written file as an XML declaration for the fixed route and connection,
            // passing the power of attorney's bytes when given.
            importer.Import(Write(fileName, content), procuration, DocumentContentType.DeclarationXml, _route.Object, _connection.Object);
        }

        private TaxImportActivity ImportActivity(string path, out CanDocImportActivity check)
        {
            // Only the collaborators the single-file path uses are supplied; the rest are null or
            // bare mocks.
            check = new CanDocImportActivity(_search.Object, _dal.Object, _uow.Object, new Mock<IFormSchemasFacade>().Object, null, null, null, null, null,
                new Mock<ITaxActivitiesSet>().Object, new Mock<ITaxSettingsService>().Object, _statistic.Object, null, null, null, _procuration.Object,
                new FileNameTransformsFactory(_procuration.Object), _names.Object, _user.Object, _history.Object, null, null, null);
            // check is handed out so the tests can read its ImportDescription after
            // TaxImportActivity has run it.
            check.SetImporInfo(path);
            return new TaxImportActivity(check);
        }

        private static string Declaration()
        {
            // ИдФайл is set to "old" so the tests can see the importer rewrite it from the file
            // name.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл ИдФайл=\"old\" ВерсФорм=\"5.08\"><Документ КНД=\"1151001\"/></Файл>";
        }

        private string ContentFileId()
        {
            // Rewinds so XDocument reads the whole content, whatever position the import left the
            // stream at.
            _document.Content.Position = 0;
            return XDocument.Load(_document.Content).Root.Attribute("ИдФайл").Value;
        }

        [Fact]
        public void XmlDeclaration_IsImportedThroughTheImportActivity()
        {
            CanDocImportActivity check;
            var activity = ImportActivity(Write(FileName, Declaration()), out check);

            activity.Run(new Mock<IProgressReport>().Object);

            // ImportDescription is passed as the failure message, so a halted run shows its
            // reason.
            Assert.False(activity.IsHalted, check.ImportDescription);
            Assert.Equal(FileName, _document.OriginalName);
            _documents.Verify(r => r.Save(_document));
            // Besides the document, the import must save the connection and write a user history
            // entry that mentions the file name.
            _connections.Verify(r => r.Save(_connection.Object));
            _history.Verify(h => h.WriteHistory(It.IsAny<LANBEREL.Infrastructure.DAL.Enums.UserActionType>(), It.Is<string>(t => t.Contains(FileName))));
        }

        [Fact]
        public void XmlDeclaration_IsImportedIntoASavedDocumentOfItsFormat()
        {
            Import(FileName, Declaration());

            // With the connection acting as its own CEO, the name stays the file's name; the
            // department code comes from the route's 7702, and no relay code is set.
            Assert.Equal(FileName, _document.Name);
            Assert.Equal(FileName, _document.OriginalName);
            Assert.Equal(7702, _document.TaxDepartmentCode);
            Assert.Equal(0, _document.RelayTaxDepartmentCode);
            Assert.Equal(ContentType.Xml, _document.Order693ContentType);
            // The content's ИдФайл, "old" in the file, must become the file name without .xml.
            Assert.Equal(Path.GetFileNameWithoutExtension(FileName), ContentFileId());
            // Year 2021 and period 21 come from the fixed stream lookups set up in the
            // constructor.
            Assert.Equal(2021, _document.Tax.Year);
            Assert.Equal("21", _document.Tax.Order693PeriodCode);
            Assert.Equal("Декларация по НДС", _document.Tax.Name);
            _documents.Verify(r => r.Save(_document));
            _scope.Verify(s => s.Commit());
        }

        [Fact]
        public void DeclarationFiledByARepresentative_IsRenamedToTheRepresentative()
        {
            // The representative organisation's KPP 770901001 is put into the template.
            var procuration = Encoding.UTF8.GetBytes(string.Format(Procuration, "770901001"));
            _connection.Setup(c => c.IsCeo).Returns(false);
            _procuration.Setup(p => p.GetProcurationContent(_connection.Object, _route.Object)).Returns(procuration);

            Import(FileName, Declaration(), procuration);

            // The INN and KPP segment 7701234567770101001 is replaced by the representative's
            // 7709876543 and 770901001. The original name keeps the file's own name, and the
            // content's ИдФайл follows the new name.
            const string renamed = "NO_NDS_7701_7702_7709876543770901001_20210305_0a1b2c3d-4e5f.xml";
            Assert.Equal(renamed, _document.Name);
            Assert.Equal(FileName, _document.OriginalName);
            Assert.Equal(Path.GetFileNameWithoutExtension(renamed), ContentFileId());
        }

        [Fact]
        public void RepresentativeOrganisationWithoutKpp_IsRefused()
        {
            // An empty KPP must make the import throw an error mentioning КПП before anything is
            // saved.
            var procuration = Encoding.UTF8.GetBytes(string.Format(Procuration, ""));
            _connection.Setup(c => c.IsCeo).Returns(false);
            _procuration.Setup(p => p.GetProcurationContent(_connection.Object, _route.Object)).Returns(procuration);

            var error = Assert.Throws<Exception>(() => Import(FileName, Declaration(), procuration));
            Assert.Contains("КПП", error.Message);
            _documents.Verify(r => r.Save(It.IsAny<IDocument>()), Times.Never());
        }

        [Fact]
        public void FileOfAnUnknownFormat_IsNotImported()
        {
            var binary = Path.Combine(_dir, FileName);
            // Bytes that are neither XML nor text, written under a valid declaration name.
            File.WriteAllBytes(binary, new byte[] { 0x50, 0x4B, 3, 4, 0, 0 });
            CanDocImportActivity check;
            var activity = ImportActivity(binary, out check);

            activity.Run(new Mock<IProgressReport>().Object);

            // The activity halts with the not-XML-or-text message instead of throwing.
            Assert.True(activity.IsHalted);
            Assert.Equal(LANBEREL.Resources.Tax.Text.ErrImportIsNotXmlOrTxt, check.ImportDescription);
            // Called directly, the importer throws FormatException for a name outside the
            // declaration's pattern and XmlException for a file with an Отчёт root. Neither case
            // saves or commits.
            Assert.Throws<FormatException>(() => Import("declaration.xml", Declaration()));
            Assert.Throws<System.Xml.XmlException>(() => Import(FileName, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Отчёт/>"));
            _documents.Verify(r => r.Save(It.IsAny<IDocument>()), Times.Never());
            _scope.Verify(s => s.Commit(), Times.Never());
        }

        [Fact]
        public void NdsDeclarationWithAMissingSectionFile_IsRefused()
        {
            // Section names are kept exactly as written, one plain and one with a ../ prefix, and
            // neither file exists.
            var path = Write(FileName, "<Файл ИдФайл=\"NO_NDS\"><Документ><НДС><КнигаПокуп НаимКнПок=\"NO_NDS.8_7701_7702_1.xml\"/>" +
                                       "<КнигаПрод НаимКнПрод=\"../NO_NDS.9_7701_7702_1.xml\"/></НДС></Документ></Файл>");
            var activity = new NdsWithSectionsImportActivity(path, _search.Object, _dal.Object, _uow.Object, _statistic.Object, null, null,
                new Mock<ITaxActivitiesSet>().Object, null, null, null, new FileNameTransformsFactory(_procuration.Object), _names.Object, _user.Object, null, null);

            // The error must name both missing files as written, and no document may even be
            // created.
            var error = Assert.Throws<Exception>(() => activity.Run(new Mock<IProgressReport>().Object));

            Assert.Contains("NO_NDS.8_7701_7702_1.xml", error.Message);
            Assert.Contains("../NO_NDS.9_7701_7702_1.xml", error.Message);
            _documents.Verify(r => r.CreateNew(), Times.Never());
        }
    
        [Fact]
        public void GroupHoldingAFileAlreadyImported_IsRefusedWhole()
        {
            var declaration = Write(FileName, Declaration());
            // The repository reports this original name as already stored, so the whole group must
            // be refused, with the file named in the message.
            _documents.Setup(r => r.QueryExists(It.Is<TaxDocumentQueryParam>(q => q.OriginalName == FileName))).Returns(true);
            var group = new CanDocsGroupImportActivity(null, new Mock<ITaxSettingsService>().Object, _search.Object, _dal.Object, _uow.Object, _statistic.Object,
                null, null, new Mock<ITaxActivitiesSet>().Object, null, null, new FileNameTransformsFactory(_procuration.Object), _names.Object, _user.Object, null, null, null);
            group.SetImporInfo(new[] { declaration });

            var error = Assert.Throws<Exception>(() => group.Run(new Mock<IProgressReport>().Object));

            Assert.Contains(FileName, error.Message);
            Assert.False(group.CanImport);
        }
    
        [Fact]
        public void MonitoringPlan_IsImportedWithItsFiles_AttachedByTheActTheyAreListedUnder()
        {
            // One path serves as both the monitoring attachment path and the annex path, so the
            // activity finds the ИмяФайл entries under each Сведения.
            const string path = "/Файл/Документ/ПланПров/Сведения/ИмяФайл";
            var plan = Write("ON_UCHPOLNALMON_7701_7702_7701234567770101001_20210305_0a1b2c3d-4e5f.xml",
                "<Файл><Документ><ПланПров><Сведения НаимДок=\"Акт 1\"><ИмяФайл>a.pdf</ИмяФайл><ИмяФайл>b.pdf</ИмяФайл></Сведения>" +
                "<Сведения НаимДок=\"Акт 2\"><ИмяФайл>c.pdf</ИмяФайл></Сведения></ПланПров></Документ></Файл>");
            foreach (var file in new[] { "a.pdf", "b.pdf", "c.pdf" })
                Write(file, file);
            _search.Setup(s => s.GetParamPathes(It.IsAny<Stream>(), TaxParamNames.MonitoringAttachName)).Returns(new[] { path });
            _search.Setup(s => s.GetParamPathes(It.IsAny<Stream>(), TaxParamNames.AnnexName)).Returns(new[] { path });
            _search.Setup(s => s.GetParamValue(It.IsAny<Stream>(), TaxParamNames.TitleInnfl)).Returns("7701234567");
            _search.Setup(s => s.GetParamValue(It.IsAny<Stream>(), TaxParamNames.TitleKpp)).Returns("770101001");
            _search.Setup(s => s.GetParamValue(It.IsAny<Stream>(), TaxParamNames.GeneralKND)).Returns("1110400");
            _search.Setup(s => s.GetParamValue(It.IsAny<Stream>(), TaxParamNames.GeneralVersion)).Returns("5.01");
            _connections.Setup(r => r.Query(It.Is<ConnectionQueryParam>(q => q.Inn == "7701234567" && q.Kpp == "770101001"))).Returns(new[] { _connection.Object });
            _document.Attachments = new IAttachment[0];
            var group = new CanDocsGroupImportActivity(null, new Mock<ITaxSettingsService>().Object, _search.Object, _dal.Object, _uow.Object, _statistic.Object,
                new Mock<IReportingDataManageService>().Object, new Microsoft.Practices.Prism.Events.EventAggregator(), new Mock<ITaxActivitiesSet>().Object,
                new Mock<IDocumentSaveService> { DefaultValue = DefaultValue.Mock }.Object, new Mock<IFormSchemasFacade>().Object,
                new FileNameTransformsFactory(_procuration.Object), _names.Object, _user.Object, null, new ContentTypeService(), new FileService());
            group.SetImporInfo(new[] { plan });

            group.Run(new Mock<IProgressReport>().Object);
            group.ImportActivities.Single().Run(new Mock<IProgressReport>().Object);

            Assert.IsType<MonitoringGroupImportActivity>(group.ImportActivities.Single());
            // Keyed by original name; ToDictionary throws on a duplicate key, so each file must be
            // attached exactly once.
            var attachments = _document.Attachments.ToDictionary(a => a.OriginalName);
            Assert.Equal(new[] { "a.pdf", "b.pdf", "c.pdf" }, attachments.Keys.OrderBy(k => k));
            Assert.All(attachments.Values, a => Assert.Equal(AttachmentType.Monitoring, a.Type));
            // Files listed under the same Сведения share a GroupId and take that entry's НаимДок
            // as DocName. a.pdf and b.pdf share Акт 1's group, while c.pdf gets Акт 2 and a
            // different group.
            Assert.Equal("Акт 1", attachments["a.pdf"].CommonAttachData[AttachmentParam.DocName]);
            Assert.Equal(attachments["a.pdf"].CommonAttachData[AttachmentParam.GroupId], attachments["b.pdf"].CommonAttachData[AttachmentParam.GroupId]);
            Assert.Equal("Акт 2", attachments["c.pdf"].CommonAttachData[AttachmentParam.DocName]);
            Assert.NotEqual(attachments["a.pdf"].CommonAttachData[AttachmentParam.GroupId], attachments["c.pdf"].CommonAttachData[AttachmentParam.GroupId]);
        }
    }
}
