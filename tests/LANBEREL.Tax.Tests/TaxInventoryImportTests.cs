/*
 * Imports an inventory XML file end to end through the real tax module start. A temporary
 * directory holds the file, the mocked DAL answers the connection query for the file's INN and KPP
 * with one connection and one route, and the mocked document builder writes the KND and version it
 * receives into a single DocumentEntity. The import check is built by reflection from the module's
 * container, with mocks for whatever cannot be resolved; the import activity then runs on that
 * check, and the test inspects the entity and the recorded Save. The constructor prepares all of
 * this, and Dispose removes the directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.Module;
using LANBEREL.Tests;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    /// <summary>
    /// An inventory of the documents presented to the tax office, imported as the program imports a file: through the
    /// tax module's start, its activity set, parameter map and form configuration.
    /// </summary>
    public class TaxInventoryImportTests : IDisposable
    {
        /// <summary>
        /// The same name without the .xml extension is the file's ИдФайл, and the stored document
        /// must keep exactly this name as OriginalName.
        /// </summary>
        private const string FileName = "ON_DOCNPNO_7701_7702_7701234567770101001_20210305_0a1b2c3d-4e5f.xml";

        /// <summary>
        /// A GUID per test instance keeps repeated or parallel runs from sharing a directory; xUnit
        /// creates a new instance for each test.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "tax-inventory-" + Guid.NewGuid().ToString("N"));
        private readonly Mock<ITaxDalFacade> _dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
        /// <summary>
        /// The only entity the mocked builder hands out: the Knd and Version setups write into it,
        /// so the assertions read what the import passed to the builder.
        /// </summary>
        private readonly DocumentEntity _document = new DocumentEntity(false, new Mock<Microsoft.Practices.Prism.Logging.ILoggerFacade>().Object);
        private readonly Mock<ITaxRoute> _route = new Mock<ITaxRoute>();

        public TaxInventoryImportTests()
        {
            Directory.CreateDirectory(_dir);
            _route.Setup(r => r.TaxCode).Returns("7702");
            _route.Setup(r => r.KppString).Returns("770101001");
            var connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
            connection.Setup(c => c.IsCeo).Returns(true);
            connection.Setup(c => c.OneWindowTaxCode).Returns((string)null);
            connection.Setup(c => c.Routes).Returns(new[] { _route.Object });
            connection.Setup(c => c.Company).Returns(Mock.Of<ICompany>(c => c.InnString == "7701234567" && c.TitleWithComment == "ООО Ромашка"));
            // Only a query with this INN and KPP, the ones in the file's НПЮЛ element, finds the
            // connection; any other query gets Moq's default result.
            _dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.Is<ConnectionQueryParam>(q => q.Inn == "7701234567" && q.Kpp == "770101001")))
                .Returns(new[] { connection.Object });
            var built = new Mock<IEntityBuilder<IDocument>>();
            built.Setup(b => b.Done()).Returns(_document);
            var builder = new Mock<IDocumentBuilder>();
            // Each fluent step returns the same builder, so the calls can be chained in any order;
            // ForRoute ends the chain, and only for this route's object does it return the entity
            // builder whose Done yields _document.
            builder.Setup(b => b.CreationDate(It.IsAny<DateTime>())).Returns(builder.Object);
            builder.Setup(b => b.Knd(It.IsAny<string>())).Returns((string knd) => { _document.Knd = knd; return builder.Object; });
            builder.Setup(b => b.Version(It.IsAny<decimal>())).Returns((decimal version) => { _document.Version = version; return builder.Object; });
            builder.Setup(b => b.WithDocumentContentType(It.IsAny<DocumentContentType>())).Returns(builder.Object);
            builder.Setup(b => b.ForRoute(_route.Object)).Returns(built.Object);
            _dal.Setup(d => d.Repositories.DocumentRepository.CreateNew()).Returns(builder.Object);
        }

        public void Dispose()
        {
            // The recursive delete also removes the imported file written into the directory.
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// The check that the module's activity set makes, from the module's registrations; what needs WPF (the activity
        /// set itself, through its printing) is a mock.
        /// </summary>
        private static CanDocImportActivity CanImport(IUnityContainer container)
        {
            // Single throws unless CanDocImportActivity has exactly one public constructor.
            var constructor = typeof(CanDocImportActivity).GetConstructors().Single();
            // Every constructor parameter is filled by Resolve, from the container where possible.
            return (CanDocImportActivity)constructor.Invoke(constructor.GetParameters().Select(p => Resolve(container, p.ParameterType)).ToArray());
        }

        /// <summary>
        /// Any resolution failure, whatever the exception, is replaced by a fresh mock of the
        /// requested type, created through Mock&lt;T&gt; by reflection because the type is only
        /// known at run time.
        /// </summary>
        private static object Resolve(IUnityContainer container, Type type)
        {
            try
            {
                return container.Resolve(type);
            }
            catch (Exception)
            {
                return ((Mock)Activator.CreateInstance(typeof(Mock<>).MakeGenericType(type))).Object;
            }
        }

        [Fact]
        public void Inventory_IsImportedUnderTheInventorysName()
        {
            var path = Path.Combine(_dir, FileName);
            // The file carries the KND, one listed attachment name and the taxpayer's INN and KPP,
            // which must match the connection query setup.
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<Файл ИдФайл=\"ON_DOCNPNO_7701_7702_7701234567770101001_20210305_0a1b2c3d-4e5f\" ВерсПрог=\"1\" ВерсФорм=\"5.01\">" +
                "<Документ КНД=\"1184002\" ДатаДок=\"05.03.2021\"><ДокПредстНО КолФайл=\"1\"><ИмяФайл>act.pdf</ИмяФайл></ДокПредстНО>" +
                "<СвНП><НПЮЛ НаимОрг=\"ООО Ромашка\" ИННЮЛ=\"7701234567\" КПП=\"770101001\"/></СвНП>" +
                "<Подписант ПрПодп=\"1\"><ФИО Фамилия=\"Иванов\" Имя=\"Иван\"/></Подписант></Документ></Файл>", Encoding.UTF8);
            // The real module initialisation runs with the mocked DAL and unit-of-work service
            // kept in its container, so its registrations resolve to them; the second Initialize
            // argument names the configurer stage to run.
            var start = ModuleStart.MainShell().WithInfrastructureSettings()
                .Keep(_dal.Object)
                .Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Initialize(typeof(TaxModule), "ConfigurerCommonAfter");
            var check = CanImport(start.Container);
            // The path has to be set on the check before the import runs, because the import
            // activity receives only the check object.
            check.SetImporInfo(path);

            var import = new TaxImportActivity(check);
            import.Run(new Mock<IProgressReport>().Object);

            // ImportDescription is the failure message, so a refused import shows its reason.
            Assert.True(check.CanImport, check.ImportDescription);
            Assert.False(import.IsHalted);
            Assert.Equal("Опись документов", _document.Tax.Name);
            Assert.Equal(FileName, _document.OriginalName);
            // The import must save exactly the entity the builder produced.
            _dal.Verify(d => d.Repositories.DocumentRepository.Save(_document));
            // The inventory service taken from the module's container must also list form 1151001
            // among its forms info.
            Assert.Contains(start.Container.Resolve<IInventoryService>().GetAllFormsInfo(), f => f.Identifier == "1151001");
        }
    }
}
