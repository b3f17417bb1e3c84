/*
 * Drives the group import of a VAT declaration whose purchase and sales books sit in separate
 * files, and then the declaration's save path, through services resolved from the tax module's
 * container. Services sets up the DAL so that saved documents accumulate in _saved, and
 * related-document queries are answered from that list by TopDocument. This is how the check run
 * during import finds the sections. The import test captures its check results through the checks
 * view model's SetCheckResults callback. The save test runs the save manager picked by the
 * declaration's name, KND and version, then reads the stored content back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Enums;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Talmetra;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.ControlChecks;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Transform;
using LANBEREL.Tax.Module;
using LANBEREL.Tax.Module.Activities;
using LANBEREL.Tax.Module.Factories;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Tests;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    /// <summary>
    /// A VAT declaration imported with its section files, as the group import hands it to the
    /// module's services, and checked as the import then checks it.
    /// </summary>
    public class VatSectionsTests : IDisposable
    {
        /// <summary>
        /// Section file names are made by replacing NO_NDS with NO_NDS.8 or NO_NDS.9, the same
        /// names that the declaration's НаимКнПок and НаимКнПрод attributes carry.
        /// </summary>
        private const string Name = "NO_NDS_7701_7702_7701234567770101001_20210420_0a1b2c3d-4e5f";

        private static readonly string Declaration = "<Документ КНД=\"1151001\" ДатаДок=\"20.04.2021\" Период=\"21\" ОтчетГод=\"2021\" КодНО=\"7702\" НомКорр=\"0\" ПоМесту=\"214\">" +
            "<СвНП><НПЮЛ НаимОрг=\"ООО Ромашка\" ИННЮЛ=\"7701234567\" КПП=\"770101001\"/></СвНП><Подписант ПрПодп=\"1\"/>" +
            "<НДС><КнигаПокуп НаимКнПок=\"" + Name.Replace("NO_NDS", "NO_NDS.8") + ".xml\"/><КнигаПрод НаимКнПрод=\"" + Name.Replace("NO_NDS", "NO_NDS.9") + ".xml\"/></НДС></Документ>";

        /// <summary>
        /// xUnit creates one instance for each test, so each test gets its own directory and its
        /// own _saved list.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "vat-sections-" + Guid.NewGuid().ToString("N"));
        private readonly Mock<ITaxDalFacade> _dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
        private readonly List<IDocument> _saved = new List<IDocument>();

        public VatSectionsTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // The recursive delete also removes the section files written during the test.
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Writes a Файл root whose ИдФайл is the name, encoded in windows-1251 as its XML
        /// declaration states, and returns the file's path.
        /// </summary>
        private string Write(string name, string root)
        {
            var path = Path.Combine(_dir, name + ".xml");
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"windows-1251\"?><Файл ИдФайл=\"" + name + "\" ВерсПрог=\"1\" ВерсФорм=\"5.08\">" + root + "</Файл>",
                Encoding.GetEncoding(1251));
            return path;
        }

        /// <summary>
        /// The module's services over the DAL stand-in, which stores what is saved.
        /// </summary>
        private IUnityContainer Services()
        {
            // Tax code 7702 and KPP 770101001 match the declaration's КодНО and КПП. The
            // connection query is set up only for the ИННЮЛ and КПП written in its НПЮЛ element.
            var route = Mock.Of<ITaxRoute>(r => r.TaxCode == "7702" && r.KppString == "770101001");
            var connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
            connection.Setup(c => c.IsCeo).Returns(true);
            connection.Setup(c => c.Routes).Returns(new[] { route });
            _dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.Is<ConnectionQueryParam>(q => q.Inn == "7701234567" && q.Kpp == "770101001")))
                .Returns(new[] { connection.Object });
            // The factory form of Returns runs on each call, so every created document gets its
            // own DocumentEntity rather than all of them sharing one.
            _dal.Setup(d => d.Repositories.DocumentRepository.CreateNew()).Returns(() => new DocumentBuilder(new DocumentEntity(false, null)));
            // Saves are recorded in call order, and the KND order assertion in the import test
            // relies on that order.
            _dal.Setup(d => d.Repositories.DocumentRepository.Save(It.IsAny<IDocument>())).Callback<IDocument>(_saved.Add);
            // A query returns the saved documents whose TopDocument is the queried document, so
            // sections saved during the import become visible to the declaration's check.
            _dal.Setup(d => d.Repositories.DocumentRepository.Query(It.IsAny<TaxDocumentQueryParam>(), It.IsAny<IInclude<IDocument>[]>()))
                .Returns((TaxDocumentQueryParam q, IInclude<IDocument>[] i) => _saved.Where(d => d.TopDocument != null && d.TopDocument == q.RelatedForDocument).ToList());
            var start = ModuleStart.MainShell().WithInfrastructureSettings().WithFormChecks()
                .Keep(_dal.Object).Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Initialize(typeof(TaxModule));
            // Passing true to GetType makes it throw when the type is not found, so a missing
            // factory fails here rather than later.
            start.Container.RegisterType(typeof(ICheckProxyFactory), typeof(TaxModule).Assembly.GetType("LANBEREL.Tax.Module.Factories.CheckProxyFactory", true), null, null);
            start.Container.RegisterInstance<IControlChecksInfo>(new ControlChecksInfoLogic(ControlChecksInfoXml.Load(), start.Container));
            start.Container.RegisterType<IDocumentContentSyncFactory, DocumentContentSyncFactory>();
            return start.Container;
        }

        /// <summary>
        /// The sections are saved under their indexes; the declaration's check sees them, each passing
        /// its format's schema, and its purchase book's total differs from its rows (ratio 1.32).
        /// </summary>
        [Fact]
        public void VatDeclarationImportedWithItsSections_IsCheckedWithThem()
        {
            var services = Services();

            ITalmetraResult formats = null;
            IEnumerable<ICameralCheckResult> results = null;
            // The check activity hands over both the format validation result and the check
            // results in this call, and the callback keeps them for the assertions.
            var checksModel = new Mock<ITaxDocumentChecksViewModel>();
            checksModel.Setup(m => m.SetCheckResults(It.IsAny<ITalmetraResult>(), It.IsAny<IEnumerable<ICameralCheckResult>>()))
                .Callback<ITalmetraResult, IEnumerable<ICameralCheckResult>>((t, r) => { formats = t; results = r; });
            var views = new Mock<ITaxViewFactory>();
            views.Setup(f => f.GetChecksView()).Returns(Mock.Of<IView<ITaxDocumentChecksViewModel>>(v => v.ViewModel == checksModel.Object));
            var activities = new Mock<ITaxActivitiesSet> { DefaultValue = DefaultValue.Mock };
            // Each document the import asks to check gets a CheckDocumentActivity built on the
            // container's services, with the setting lookup returning true. Its last argument runs
            // each action at once on the calling thread, so the results are captured before Run
            // returns.
            activities.Setup(a => a.GetDocumentCheckActivity(It.IsAny<IDocument>())).Returns((IDocument d) =>
            {
                var check = new CheckDocumentActivity(d, services.Resolve<ITaxTalmetraService>(), services.Resolve<ICameralCheckService>(), services.Resolve<ITaxUoWService>(), _dal.Object,
                    services.Resolve<IEventAggregator>(), services.Resolve<IFormSchemasFacade>(), null, views.Object, null,
                    Mock.Of<IApplicationSettingsService>(s => s.GetSetting<bool>("inf:EnableCameralChecks") == true), action => action());
                check.SetShowCheckResultsTo(true);
                // Any view meant for a panel is discarded.
                check.SetShowInPanelAction(view => { });
                return check;
            });

            var declaration = Write(Name, Declaration);
            // The book's total is 301, against rows of 100 + 200 = 300, so ratio 1.32 must report
            // Error.
            Write(Name.Replace("NO_NDS", "NO_NDS.8"), "<Документ Индекс=\"0000080\" НомКорр=\"0\" ПризнСвед8=\"0\">" +
                "<КнигаПокуп СумНДСВсКПк=\"301\"><КнПокСтр НомерПор=\"1\" СумНДСВыч=\"100\"/><КнПокСтр НомерПор=\"2\" СумНДСВыч=\"200\"/></КнигаПокуп></Документ>");
            // The sales book has no rows; it is written so that both references in the declaration
            // have a file.
            Write(Name.Replace("NO_NDS", "NO_NDS.9"), "<Документ Индекс=\"0000090\" НомКорр=\"0\" ПризнСвед9=\"0\"><КнигаПрод/></Документ>");
            var names = new FileNameTransformsFactory(new Mock<IProcurationService>().Object);
            var search = services.Resolve<ISearchParamEngineService>();
            var import = new NdsWithSectionsImportActivity(declaration, search, _dal.Object, services.Resolve<ITaxUoWService>(),
                new Mock<ITaxReportingStatisticRepository>().Object, new Mock<IReportingDataManageService>().Object, services.Resolve<IEventAggregator>(), activities.Object,
                text => true, services.Resolve<IDocumentSaveService>(), services.Resolve<IFormSchemasFacade>(), names,
                services.Resolve<IDocumentInfoFactory>(), new Mock<IWindowsIdentifyService>().Object, new DocumentTransformFactory(names, search), null);

            import.Run(new Mock<IProgressReport>().Object);

            // Only sections have a TopDocument, and they must be saved in this order: the purchase
            // book, then the sales book.
            Assert.Equal(new[] { "0000080", "0000090" }, _saved.Where(d => d.TopDocument != null).Select(d => d.Knd));
            Assert.Empty(formats.Errors);
            Assert.Equal(ControlCheckStatus.Error, results.Single(r => r.CheckNumber == "1.32").CheckStatus);
        }

        /// <summary>
        /// The declaration view saves a declaration through the strategy that the save service gives
        /// for it, configured with the name generator only: it is stored under its new name and keeps
        /// its sections' references.
        /// </summary>
        [Fact]
        public void VatDeclarationWithSections_SavedAsTheDeclarationViewSavesIt_KeepsItsSections()
        {
            var services = Services();
            // The KND and Version set here are what GetSaveManagerFor receives below.
            var declaration = new DocumentEntity(false, null) { Name = Name + ".xml", Knd = "1151001", Version = 5.08m };
            // The content is the same windows-1251 file that the import test starts from.
            var content = File.ReadAllBytes(Write(Name, Declaration));
            declaration.Content.Write(content, 0, content.Length);
            var parameters = new ParamsCatalog<DocumentSaveParams>();
            // The generator returns the new name with .xml, while the stored ИдФайл is expected to
            // equal that name without the extension.
            parameters.AddParameter(DocumentSaveParams.NameGenerator, new Func<string>(() => Name.Replace("0a1b2c3d", "9f8e7d6c") + ".xml"));

            // The completion callback does nothing, so the save is observed only through _saved.
            services.Resolve<IDocumentSaveService>().GetSaveManagerFor(Name, declaration.Knd, declaration.Version).Configure(parameters).SaveDocument(declaration, d => { });

            // There must be exactly one Save call, and it must get the very object passed in.
            Assert.Same(declaration, _saved.Single());
            declaration.Content.Position = 0;
            var root = XDocument.Load(declaration.Content).Root;
            Assert.Equal(Name.Replace("0a1b2c3d", "9f8e7d6c"), root.Attribute("ИдФайл").Value);
            // Each child of НДС holds one attribute, the section's file name, and both names must
            // survive the renaming unchanged.
            Assert.Equal(new[] { Name.Replace("NO_NDS", "NO_NDS.8") + ".xml", Name.Replace("NO_NDS", "NO_NDS.9") + ".xml" },
                root.Descendants("НДС").Elements().Select(e => e.Attributes().Single().Value));
        }
    }
}
