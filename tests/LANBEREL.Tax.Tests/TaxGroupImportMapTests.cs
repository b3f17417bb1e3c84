/*
 * Runs group imports in which parameter lookups go through the real tax parameter map, with the
 * module's own settings, save and form services. GroupThroughTheMap rewires the shared search mock
 * and builds the group activity. Each test writes its files into the temporary folder, runs the
 * group to pick an import activity, then runs that activity. It then checks the saved documents,
 * attachments or the sent package. The mocks, Write and FileName come from the TaxImportTests part
 * of this partial class, whose constructor prepares them per test.
 */
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Transform;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.Tax.Module;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    /// <summary>
    /// Group imports whose files are read through the shipped tax parameter map.
    /// </summary>
    public partial class TaxImportTests
    {
        /// <summary>
        /// Taxpayer title whose INN and KPP match the only pair for which the constructor's
        /// connection repository mock returns a connection.
        /// </summary>
        private const string Title = "<СвНП><НПЮЛ НаимОрг=\"ООО Ромашка\" ИННЮЛ=\"7701234567\" КПП=\"770101001\"/></СвНП>";

        /// <summary>
        /// Prolog for files stored in Windows-1251, so the declared encoding agrees with the bytes
        /// Write stores.
        /// </summary>
        private const string Ansi = "<?xml version=\"1.0\" encoding=\"windows-1251\"?>";
        /// <summary>
        /// Section names derived from FileName: NO_NDS_7701_… becomes NO_NDS.8_7701_… and
        /// NO_NDS.9_7701_…, so the declaration can name them and the group can find them beside it.
        /// </summary>
        private static readonly string Section8 = FileName.Replace("NO_NDS", "NO_NDS.8"), Section9 = FileName.Replace("NO_NDS", "NO_NDS.9");

        private CanDocsGroupImportActivity GroupThroughTheMap(params string[] files)
        {
            // These setups take precedence over the constructor's fixed stream answers for every
            // parameter, because Moq uses the latest matching setup. The stream lookups are
            // therefore read from the files by the real map, while the string-keyed lookups keep
            // their fixed answers.
            var map = new TaxSearchParamEngineService();
            _search.Setup(s => s.GetParamValue(It.IsAny<Stream>(), It.IsAny<TaxParamNames>()))
                .Returns((Stream s, TaxParamNames n) => map.GetParamValue(s, n));
            _search.Setup(s => s.GetParamValue(It.IsAny<Stream>(), It.IsAny<TaxParamNames>(), It.IsAny<Encoding>()))
                .Returns((Stream s, TaxParamNames n, Encoding e) => map.GetParamValue(s, n, e));
            _search.Setup(s => s.GetParamPathes(It.IsAny<Stream>(), It.IsAny<TaxParamNames>()))
                .Returns((Stream s, TaxParamNames n) => map.GetParamPathes(s, n));
            // The settings, save and form services as the module registers them. Mono writes a user
            // setting that still holds its declared default empty whenever the settings are saved (the
            // settings service's first start saves them): the declared default is put back, as .NET
            // Framework gives it from a fresh settings file.
            var program = ModuleStart.MainShell().WithInfrastructureSettings().WithFormChecks().Keep(_dal.Object).Keep(_uow.Object)
                .Initialize(typeof(TaxModule), "ConfigurerCommonAfter").Container;
            var settings = program.Resolve<ITaxSettingsService>();
            // Reads MaxNdsGroupSizeMB's declared default from the logic layer's Settings class by
            // reflection, then saves it under the tax key. The casts require Settings.Default to
            // exist and the default to be stored as text.
            settings.SaveSetting("tax:MaxNdsGroupSizeMB", (string)((ApplicationSettingsBase)settings.GetType().Assembly.GetType("LANBEREL.Tax.LogicLayer.Properties.Settings")
                .GetProperty("Default").GetValue(null)).Properties["MaxNdsGroupSizeMB"].DefaultValue);
            // The settings, save and form schema services come from the started module, and the
            // content type and file services are real, so stored content and attachments come from
            // the written files. Collaborators the group path doesn't need are plain mocks or
            // null.
            var group = new CanDocsGroupImportActivity(null, settings, _search.Object, _dal.Object, _uow.Object, _statistic.Object,
                new Mock<IReportingDataManageService>().Object, new Microsoft.Practices.Prism.Events.EventAggregator(), new Mock<ITaxActivitiesSet>().Object,
                program.Resolve<IDocumentSaveService>(), program.Resolve<IFormSchemasFacade>(),
                new FileNameTransformsFactory(_procuration.Object), _names.Object, _user.Object,
                new DocumentTransformFactory(new FileNameTransformsFactory(_procuration.Object), _search.Object), new ContentTypeService(), new FileService());
            group.SetImporInfo(files);
            // Reset to empty so each test can count exactly what the import attaches to the shared
            // document.
            _document.Attachments = new IAttachment[0];
            return group;
        }

        private string VatWithSections()
        {
            // The declaration names section 8 in КнигаПокуп and section 9 in КнигаПрод; it is
            // written in Windows-1251 to match its prolog.
            return Write(FileName, Ansi + "<Файл ИдФайл=\"NO_NDS\" ВерсФорм=\"5.08\"><Документ КНД=\"1151001\" Период=\"21\" ОтчетГод=\"2021\">" +
                                   Title + "<НДС><КнигаПокуп НаимКнПок=\"" + Section8 + "\"/><КнигаПрод НаимКнПрод=\"" + Section9 + "\"/></НДС></Документ></Файл>", Encodings.Windows1251);
        }

        [Fact]
        public void VatDeclarationOfAKnownFormatVersion_IsGroupedWithItsSections()
        {
            var declaration = VatWithSections();
            // Each section carries only its own КНД and format version, which the saved section
            // documents must later show.
            var sections = new[] { Write(Section8, Ansi + "<Файл ВерсФорм=\"5.08\"><Документ КНД=\"0000080\"/></Файл>", Encodings.Windows1251),
                                    Write(Section9, Ansi + "<Файл ВерсФорм=\"5.08\"><Документ КНД=\"0000090\"/></Файл>", Encodings.Windows1251) };
            var saved = new List<IDocument>();
            // CreateNew returns a fresh entity on every call, so the declaration and each section
            // become separate documents. The list records them in save order.
            _documents.Setup(r => r.CreateNew()).Returns(() => new DocumentBuilder(new DocumentEntity(false, null)));
            _documents.Setup(r => r.Save(It.IsAny<IDocument>())).Callback<IDocument>(saved.Add);
            // Files are handed over out of order: section 8, then the declaration, then section 9.
            var group = GroupThroughTheMap(sections[0], declaration, sections[1]);

            group.Run(new Mock<IProgressReport>().Object);
            Assert.True(group.CanImport);
            Assert.IsType<NdsWithSectionsImportActivity>(group.ImportActivities.Single());
            // The group must reorder them: declaration first, then section 8 and section 9.
            Assert.Equal(new[] { declaration, sections[0], sections[1] }, group.FilesToGroupImport);
            group.ImportActivities.Single().Run(new Mock<IProgressReport>().Object);

            // Stored as a draft declaration, with its sections.
            Assert.Equal(DocumentContentType.DeclarationXml, saved[0].ContentType);
            Assert.True(saved[0].IsDirty);
            // Sections are found by their TopDocument pointing at the declaration, and must come
            // as section 8 then section 9.
            Assert.Equal(new[] { "0000080", "0000090" }, saved.Where(d => d.TopDocument == saved[0]).Select(d => d.Knd));
        }

        [Fact]
        public void VatDeclarationGroup_WithoutTheFileOfASection_IsRefused()
        {
            var declaration = VatWithSections();
            // Only section 8 is written, with a bare root, while the declaration still names
            // section 9.
            var group = GroupThroughTheMap(Write(Section8, "<Файл/>"), declaration);

            // Running the group must throw a plain Exception that names the missing section file,
            // and CanImport must stay false.
            var error = Assert.Throws<Exception>(() => group.Run(new Mock<IProgressReport>().Object));

            Assert.Contains(Section9, error.Message);
            Assert.False(group.CanImport);
        }

        [Fact]
        public void AccountingReport_IsImportedWithItsNote()
        {
            // The report names its note in НаимФайлПЗ, and note.pdf is written beside it so the
            // import can find and attach it.
            var report = Write("NO_BUHOTCH_7701_7702_7701234567770101001_20210305_0a1b2c3d-4e5f.xml",
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл ИдФайл=\"NO_BUHOTCH\" ВерсФорм=\"5.05\"><Документ КНД=\"0710099\" ОтчетГод=\"2020\">" + Title +
                "<Пояснения НаимФайлПЗ=\"note.pdf\"/></Документ></Файл>");
            Write("note.pdf", "note");
            var group = GroupThroughTheMap(report);

            group.Run(new Mock<IProgressReport>().Object);
            Assert.True(group.CanImport);
            Assert.IsType<BuhOtchGroupImportActivity>(group.ImportActivities.Single());
            group.ImportActivities.Single().Run(new Mock<IProgressReport>().Object);

            // The note is picked by its original name and must carry the Note attachment type.
            Assert.Equal(AttachmentType.Note, _document.Attachments.Single(a => a.OriginalName == "note.pdf").Type);
        }

        /// <summary>
        /// An accounting report brought in by the group import is sent from the drafts as the single
        /// import's report is: packed as a declaration, it reaches the operator's message service.
        /// </summary>
        [Fact]
        public void AccountingReportOfTheGroupImport_IsSentToTheOperator()
        {
            // Here CreateNew builds on the shared _document, so the imported content lands in the
            // document that SendFromDetails then packs.
            _documents.Setup(r => r.CreateNew()).Returns(() => new DocumentBuilder(_document));
            var group = GroupThroughTheMap(Write("NO_BUHOTCH_7701_7702_7701234567770101001_20210305_0a1b2c3d-4e5f.xml",
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл ИдФайл=\"NO_BUHOTCH\" ВерсФорм=\"5.05\"><Документ КНД=\"0710099\" ОтчетГод=\"2020\">" + Title + "</Документ></Файл>"));
            group.Run(new Mock<IProgressReport>().Object);
            group.ImportActivities.Single().Run(new Mock<IProgressReport>().Object);

            var package = TaxDraftDetailsTests.SendFromDetails(_document);

            // The package's description file names its main document; that name is the key for the
            // packed file.
            var report = package.GetDescriptionFile().To<LANBEREL.Tax.Transport.Packages.Xml.PackageXml>().GetMainDocument();
            var imported = new MemoryStream();
            // Rewinds so the copy starts from the first byte, whatever position earlier reads
            // left.
            _document.Content.Position = 0;
            _document.Content.CopyTo(imported);
            // The packed main document must hold, byte for byte, the content the import stored.
            Assert.Equal(imported.ToArray(), package[report.File.Name].ContentAsArray);
        }

        [Fact]
        public void MonitoringPlan_IsImportedWithTheFilesItLists()
        {
            // The plan lists a.pdf under its single Сведения entry, and only that file is written
            // beside it.
            var plan = Write("ON_UCHPOLNALMON_7701_7702_7701234567770101001_20210305_0a1b2c3d-4e5f.xml",
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл ИдФайл=\"ON_UCHPOLNALMON\" ВерсФорм=\"5.01\"><Документ КНД=\"1110400\">" + Title +
                "<ПланПров><Сведения НаимДок=\"Акт 1\"><ИмяФайл>a.pdf</ИмяФайл></Сведения></ПланПров></Документ></Файл>");
            Write("a.pdf", "a");
            var group = GroupThroughTheMap(plan);

            group.Run(new Mock<IProgressReport>().Object);
            group.ImportActivities.Single().Run(new Mock<IProgressReport>().Object);

            // The attachment paths here come from the map, unlike the other plan test, which sets
            // them up on the mock.
            Assert.IsType<MonitoringGroupImportActivity>(group.ImportActivities.Single());
            Assert.Equal(AttachmentType.Monitoring, _document.Attachments.Single(a => a.OriginalName == "a.pdf").Type);
        }
    }
}
