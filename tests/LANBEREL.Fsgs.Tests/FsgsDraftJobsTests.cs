/*
 * Drives the statistics module through its own container: each test builds a ModuleStart, keeps a
 * DAL facade mock, a unit-of-work mock and an inline dispatcher in it, runs FsgsModule's
 * ConfigureOtherClasses through Initialize, and then resolves view models and services from the
 * container. Report tests write XML templates to a fresh temp folder, point the
 * fsgs:MetaFormTemplatesPath setting at it, build a report with StatReportImplementation and
 * serialize it in code page 1251 so that a check can read it back. Company tests capture the
 * SetModuleEditingCompanyActionEvent payload from a real EventAggregator and call its validation,
 * registration and save delegates directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Input;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Fsgs.LogicLayer.Entities.Document;
using LANBEREL.Fsgs.LogicLayer.Infrastructure;
using LANBEREL.Fsgs.LogicLayer.ReportName;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories;
using LANBEREL.Fsgs.Module;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Fsgs.Module.Factories;
using LANBEREL.Fsgs.Module.Views;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.InfoServiceProxy.AbonentRegService;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;
using static LANBEREL.Tests.FakeWcfClients;

namespace LANBEREL.Fsgs.Tests
{
    /// <summary>
    /// A statistics report's draft from its creation to its send, and a company's import and
    /// self-registration, through
    /// the module's registrations; SQL Server is a host we lack, so the DAL stays behind its
    /// interfaces, and WPF doesn't run here, so the form isn't rendered.
    /// </summary>
    public class FsgsDraftJobsTests
    {
        /// <summary>
        /// DefaultValue.Mock makes unset interface-typed members return further Moq objects, so a
        /// deep chain such as Repositories.ConnectionRepository.Query can be set up in one
        /// expression and no unset link on the way returns null.
        /// </summary>
        private readonly Mock<IFsgsDalFacade> _dal = new Mock<IFsgsDalFacade> { DefaultValue = DefaultValue.Mock };
        /// <summary>
        /// Serves as the current statistics connection in every test; xUnit builds a new class
        /// instance for each test, so setups and assigned values made here don't carry over between
        /// tests.
        /// </summary>
        private readonly Mock<IConnection> _connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };

        /// <summary>
        /// SetupAllProperties lets assigned properties such as Okpo keep their values, and the
        /// explicit Identifier setup fixes one fresh GUID for the test's lifetime, which the send
        /// test matches against the draft's RelatedConnectionIdentifier.
        /// </summary>
        public FsgsDraftJobsTests()
        {
            _connection.SetupAllProperties();
            _connection.Setup(c => c.Identifier).Returns(Guid.NewGuid());
            // Tests use this OKPO as the report's title value, and the new represented-company
            // test sets the stored count for it to 1.
            _connection.Object.Okpo = "12345678";
        }

        /// <summary>
        /// Each action in keep receives the ModuleStart before Initialize, so a test can add its
        /// own instances on top of the three kept for every test; the returned ModuleStart's
        /// Container is what the tests resolve from.
        /// </summary>
        private ModuleStart Start(params Action<ModuleStart>[] keep)
        {
            var start = ModuleStart.MainShell().WithInfrastructureSettings().Keep(_dal.Object)
                .Keep(new Mock<IFsgsUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep<IDispatcherService>(new Inline());
            foreach (var k in keep)
                k(start);
            return start.Initialize(typeof(FsgsModule), "ConfigureOtherClasses");
        }

        /// <summary>
        /// Builds a report from an in-memory template and then checks both parts of the draft: the
        /// file name from IReportNameFactory, parsed back with ReportNameParser, and the XML body,
        /// deserialized with XmlSerializer into a fresh StatReportImplementation.
        /// </summary>
        [Fact]
        public void NewReport_BuiltInItsForm_IsSavedAsADraftThatTheModuleReadsBack()
        {
            // The template exists only as UTF-8 bytes. MetaFormSummaryXml receives a factory that
            // opens a new stream over them, their length and the name P1.xml, so the repository
            // reads the template without touching disk.
            var form = Encoding.UTF8.GetBytes("<metaForm code=\"601009\" idp=\"4\" idf=\"1\" shifr=\"0601009\" name=\"П-1\" OKUD=\"601009\" version=\"01012024\">" +
                                              "<title><item field=\"okpo\" name=\"ОКПО\"/></title></metaForm>");
            var container = Start().Container;

            // The form's builder stamps the new report with its form and the period the user picks.
            var metaForm = container.Resolve<IMetaFormRepository>().GetBySummary(new MetaFormSummaryXml(() => new MemoryStream(form), () => form.Length, () => "P1.xml"));
            var report = new StatReportImplementation(new StatisticalReportXML())
            {
                Code = metaForm.Code, Form = metaForm.IdF, Shifr = metaForm.Shifr, Version = metaForm.Version, Year = "2024", Period = "0403"
            };
            // One title item is added per template title field, each holding the connection's
            // OKPO; the template declares only okpo, which is why the last assertion finds exactly
            // one item.
            foreach (var item in metaForm.Title)
                report.Title.AddTitleItem(item.Field, _connection.Object.Okpo);
            var fileName = container.Resolve<IReportNameFactory>().GetReportName(_connection.Object, report, metaForm);
            var content = new MemoryStream();
            // Code page 1251 is the Windows Cyrillic encoding. CloseOutput = false keeps the
            // MemoryStream open after the writer is disposed, so it can be rewound and
            // deserialized below.
            using (var writer = XmlWriter.Create(content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251), CloseOutput = false }))
                report.SaveToXml().WriteTo(writer);

            var name = new ReportNameParser();
            name.Parse(fileName);
            // fileName is passed as the failure message, so a rejected name appears in the test
            // output.
            Assert.True(name.IsValid, fileName);
            Assert.Equal("0601009", name.Okud);
            Assert.Equal(2024, name.Year);
            Assert.True(name.HasGuid);
            // The writer left the stream at its end; without rewinding, the serializer would find
            // nothing to read.
            content.Position = 0;
            var saved = new StatReportImplementation((StatisticalReportXML)new XmlSerializer(typeof(StatisticalReportXML)).Deserialize(content));
            // 601009UL shows that the template's code attribute reached the report's numeric Code
            // unchanged.
            Assert.Equal(601009UL, saved.Code);
            Assert.Equal("0403", saved.Period);
            Assert.Equal("12345678", saved.Title.Single(i => i.Name == "okpo").Value);
        }

        /// <summary>
        /// A report begun on the creation page in the template chosen from the template list is
        /// saved with the template's version (ddMMyyyy, as the form's builder stamps it), and its
        /// check finds that template by it and runs its controls.
        /// </summary>
        [Fact]
        public void NewReport_OfATemplateChosenOnTheCreationPage_IsSaved_AndItsCheckFindsAWrongSum()
        {
            // A fresh folder under the temp path, named by a GUID in N format (32 hex digits, no
            // hyphens), keeps each test's templates apart. The single template declares one
            // control: in section 1, row 1 of column 3 must equal the sum of rows 2 and 3.
            var templates = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            File.WriteAllText(Path.Combine(templates, "P1.xml"),
                "<metaForm code='601009' idp='4' idf='1' shifr='0601009' name='П-1' obj='okpo' OKUD='601009' version='27072012'>" +
                "<title><item field='okpo' name='ОКПО'/></title><sections><section code='1' name='Раздел 1'><columns>" +
                "<column code='3' type='Z' name='Всего'><default-cell column='3' format='N(10,2)' inputType='0'/></column></columns>" +
                "<rows><row code='1' type='F' name='Итого'/><row code='2' type='F' name='a'/><row code='3' type='F' name='b'/></rows></section></sections>" +
                "<controls><control id='1' name='Итого' rule='{[1][1][3]} = {[1][2][3]} + {[1][3][3]}' condition='' periodClause='' tip='1'/></controls><dics/></metaForm>");
            // The reporting company comes from the module environment. The connection query
            // answers only when the filter's CompanyIdentifiers holds just that company's
            // identifier.
            var company = Mock.Of<LANBEREL.Infrastructure.DAL.Entities.ICompany>(c => c.Identifier == Guid.NewGuid());
            _dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.Is<FsgsConnectionQueryParam>(q => q.CompanyIdentifiers.Single() == company.Identifier)))
                .Returns(new[] { _connection.Object });
            var container = Start(s => s.Keep(Mock.Of<IFsgsModuleEnvironment>(e => e.GetParameter(ModuleEnvironmentParams.ReportingCompany) == company)),
                s => s.Keep<IErrorsHandlerService>(new ErrorsHandlerService(new EventAggregator(), Mock.Of<ILoggerFacade>(), null))).Container;
            // The setting is saved before the page and the list are resolved, and it points
            // template loading at the folder written above.
            container.Resolve<IFsgsSettingsService>().SaveSetting("fsgs:MetaFormTemplatesPath", templates);
            var page = container.Resolve<IFsgsReportCreationParamViewModel>();
            page.OnNavigatedTo(null);

            // The page's template choice opens the template list as a dialog and takes its choice
            // when it closes; WPF doesn't run here, so the list's model stands for its view.
            var list = container.Resolve<IReportListViewModel>();
            // Templates may arrive after Resolve returns, so the test polls for up to 5000 ms
            // until exactly one template is listed.
            Assert.True(SpinWait.SpinUntil(() => list.MetaForms.Count == 1, 5000));
            list.SelectedMetaForm = list.MetaForms.Single();
            // Commands is indexed by name. Once a template is selected, executing SelectCommand
            // has to leave the list closable.
            list.Commands["SelectCommand"].Execute(null);
            Assert.True(list.CanCloseDialog);
            page.SelectedMetaForm = list.SelectedMetaForm;
            // Mock.Get works only because the container's IGlobalCommands is a Moq object. The
            // verification shows that, after a template is chosen, the page has registered its
            // confirm command under inf:ConfirmReportingCreationCommand, and that the command can
            // execute.
            Mock.Get(container.Resolve<IGlobalCommands>())
                .Verify(g => g.RegisterCommand("inf:ConfirmReportingCreationCommand", It.Is<ICommand>(c => c.CanExecute(null)), true));

            var metaForm = container.Resolve<IMetaFormRepository>().GetBySummary(page.SelectedMetaForm);
            var report = new StatReportImplementation(new StatisticalReportXML())
            {
                Code = metaForm.Code, Form = metaForm.IdF, Shifr = metaForm.Shifr, Version = metaForm.Version, Year = "2024", Period = "0403"
            };
            foreach (var item in metaForm.Title)
                report.Title.AddTitleItem(item.Field, _connection.Object.Okpo);
            // Section 1 must exist before rows are added to it, and each row is added by code and
            // then looked up by that same code to receive its cell.
            report.Sections.AddReportSection(1);
            foreach (var value in new[] { 10.0, 4, 5 })
            {
                // Row codes follow the running count. The first pass sees no rows and writes 10
                // into row 1, the next writes 4 into row 2, and the last writes 5 into row 3.
                // These match the template's rows, so the control compares 10 with 4 + 5 = 9 and
                // fails.
                var code = (ulong)report.Sections[1].Rows.Count() + 1;
                report.Sections[1].Rows.AddRow(code);
                report.Sections[1].Rows[code].Cells.AddCell("3", value);
            }
            // Returns with a ready value hands back the same MemoryStream on every read of
            // Content, so the stream filled here is the one the check service reads.
            var draft = new Mock<IDocument>();
            draft.Setup(d => d.Content).Returns(new MemoryStream());
            using (var writer = XmlWriter.Create(draft.Object.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251), CloseOutput = false }))
                report.SaveToXml().WriteTo(writer);

            var results = container.Resolve<IDocumentCheckService>().Check(draft.Object);

            Assert.Equal("27072012", report.Version);
            // Exactly one control result is expected, and the failed sum is expected as Warning,
            // not Error.
            Assert.Equal(ControlCheckResultType.Warning, results.OfType<IControlCheckResult>().Single().CheckResultType);
        }

        /// <summary>
        /// An OKUD typed into the template list while its templates are still loading filters the
        /// list once they are in.
        /// </summary>
        [Fact]
        public void TemplateList_FilteredWhileItsTemplatesLoad_ListsTheMatchingTemplateOnceLoaded()
        {
            // Two templates differ only in OKUD, code, shifr and name, and each file is named by
            // its OKUD, so the filter has one match and one miss.
            var templates = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            foreach (var okud in new[] { "601009", "601010" })
                File.WriteAllText(Path.Combine(templates, okud + ".xml"),
                    $"<metaForm code='{okud}' idp='4' idf='1' shifr='0{okud}' name='П-{okud}' OKUD='{okud}' version='01012024'><title/></metaForm>");
            var container = Start(s => s.Keep<IErrorsHandlerService>(new ErrorsHandlerService(new EventAggregator(), Mock.Of<ILoggerFacade>(), null))).Container;
            container.Resolve<IFsgsSettingsService>().SaveSetting("fsgs:MetaFormTemplatesPath", templates);
            var list = container.Resolve<IReportListViewModel>();

            // The filter is set straight after Resolve, while loading may still be running, so it
            // has to hold once the templates arrive.
            list.OkudFilter = "601010";

            // Both conditions are needed. A count of one could also be seen while loading is still
            // going on, so a false IsBusy confirms that the list has settled.
            Assert.True(SpinWait.SpinUntil(() => list.MetaForms.Count == 1 && !list.IsBusy, 5000));
            Assert.Equal("601010", list.MetaForms.Single().Okud);
        }

        /// <summary>
        /// The details view model sends the draft through the activity that the activity set
        /// returns for it and its connection. The mocked activity reports success, so the command's
        /// state after sending can be checked.
        /// </summary>
        [Fact]
        public void Draft_SentFromItsDetails_GoesToItsConnection_AndLeavesTheDetails()
        {
            var draft = new Mock<IDocument>();
            draft.Setup(d => d.Type).Returns(DocumentType.Report);
            draft.Setup(d => d.RelatedConnectionIdentifier).Returns(_connection.Object.Identifier);
            // Reload hands back the same draft, and the connection query answers only for the
            // draft's RelatedConnectionIdentifier, which ties the draft to _connection.
            _dal.Setup(d => d.Repositories.DocumentRepository.Reload(draft.Object, It.IsAny<IInclude<IDocument>[]>())).Returns(draft.Object);
            _dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.Is<FsgsConnectionQueryParam>(q => q.ConnectionIdentifiers.Single() == _connection.Object.Identifier)))
                .Returns(new[] { _connection.Object });
            var send = new Mock<IDocumentSendActivity>();
            send.Setup(s => s.IsDocumentSendCorrect).Returns(true);
            // Only GetExpressStatisticalSendActivity for this draft and connection is set up; any
            // other activity request gets an automatic Moq object.
            var activities = new Mock<IFsgsActivitiesSet> { DefaultValue = DefaultValue.Mock };
            activities.Setup(a => a.GetExpressStatisticalSendActivity(draft.Object, _connection.Object)).Returns(send.Object);
            var details = Start(s => s.Keep(activities.Object)).Container.Resolve<IFsgsDirtyDetailsViewModel>();
            // Takes the user's part: whenever the confirmation dialog is raised, its single
            // command is executed at once.
            details.ConfirmSendDialog.Raised += (sender, e) => ((UserDialogNotification)e.Context).Commands.Single().Command.Execute(null);

            // The callback that receives the panel to show is ignored in this test.
            details.SetDocument(draft.Object, _ => { });
            details.Commands["Send"].Execute(null);

            send.Verify(s => s.Run(It.IsAny<IProgressReport>()));
            // After a successful send, the Send command can no longer execute.
            Assert.False(details.Commands["Send"].CanExecute(null));
        }

        /// <summary>
        /// The draft checked from its details shows its results in the panel the details were
        /// given; WPF doesn't run here, so the check view and its model (whose print facade needs
        /// WPF) stand as mocks.
        /// </summary>
        [Fact]
        public void Draft_CheckedFromItsDetails_ShowsItsResultsInThePanel()
        {
            var templates = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            File.WriteAllText(Path.Combine(templates, "P1.xml"),
                "<metaForm code='601009' idp='4' idf='1' shifr='0601009' name='П-1' obj='okpo' OKUD='601009' version='27072012'>" +
                "<title><item field='okpo' name='ОКПО'/></title><sections><section code='1' name='Раздел 1'><columns>" +
                "<column code='3' type='Z' name='Всего'><default-cell column='3' format='N(10,2)' inputType='0'/></column></columns>" +
                "<rows><row code='1' type='F' name='Итого'/><row code='2' type='F' name='a'/><row code='3' type='F' name='b'/></rows></section></sections>" +
                "<controls><control id='1' name='Итого' rule='{[1][1][3]} = {[1][2][3]} + {[1][3][3]}' condition='' periodClause='' tip='1'/></controls><dics/></metaForm>");
            // SetupProperty makes CheckResult keep whatever the details assign to it, so the
            // results can be read back. The view factory's check view carries this model.
            var checks = new Mock<IFsgsDocumentCheckViewModel>().SetupProperty(c => c.CheckResult);
            var view = Mock.Of<IView<IFsgsDocumentCheckViewModel>>(v => v.ViewModel == checks.Object);
            var container = Start(s => s.Keep(Mock.Of<IFsgsViewFactory>(f => f.GetCheckView() == view))).Container;
            container.Resolve<IFsgsSettingsService>().SaveSetting("fsgs:MetaFormTemplatesPath", templates);
            var report = new StatReportImplementation(new StatisticalReportXML()) { Code = 601009, Form = 1, Shifr = "0601009", Version = "27072012", Year = "2024", Period = "0403" };
            report.Title.AddTitleItem("okpo", _connection.Object.Okpo);
            report.Sections.AddReportSection(1);
            foreach (var value in new[] { 10.0, 4, 5 })
            {
                var code = (ulong)report.Sections[1].Rows.Count() + 1;
                report.Sections[1].Rows.AddRow(code);
                report.Sections[1].Rows[code].Cells.AddCell("3", value);
            }
            var draft = new Mock<IDocument>();
            draft.Setup(d => d.Type).Returns(DocumentType.Report);
            draft.Setup(d => d.Content).Returns(new MemoryStream());
            using (var writer = XmlWriter.Create(draft.Object.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251), CloseOutput = false }))
                report.SaveToXml().WriteTo(writer);
            _dal.Setup(d => d.Repositories.DocumentRepository.Reload(draft.Object, It.IsAny<IInclude<IDocument>[]>())).Returns(draft.Object);
            _dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.IsAny<FsgsConnectionQueryParam>())).Returns(new[] { _connection.Object });
            var details = container.Resolve<IFsgsDirtyDetailsViewModel>();
            // shown captures whatever the details pass to the panel callback given to SetDocument.
            object shown = null;
            details.SetDocument(draft.Object, panel => shown = panel);

            details.Commands["Check"].Execute(null);

            // Same rather than Equal: the panel shown must be the very view the factory returned.
            Assert.Same(view, shown);
            // Rows 10, 4 and 5 again fail the template's sum control, and the single result lands
            // on the mocked model's CheckResult.
            Assert.Equal(ControlCheckResultType.Warning, checks.Object.CheckResult.Single().CheckResultType);
        }

        /// <summary>
        /// The connection entered during a company import is created through the DAL builder and
        /// filled from the importer's parameters when the edit's save delegate runs.
        /// </summary>
        [Fact]
        public void CompanyImport_KeepsTheStatisticsConnection_AndSavesItWithTheCompany()
        {
            var company = new Mock<LANBEREL.Infrastructure.DAL.Entities.ICompany>();
            var created = new Mock<IConnection>();
            created.SetupAllProperties();
            // Every connection created through CreateNew().Done() is this mock, whose properties
            // keep assigned values, so the asserted fields show what the save copied into it.
            _dal.Setup(d => d.Repositories.ConnectionRepository.CreateNew().Done()).Returns(created.Object);
            var events = new EventAggregator();
            SetModuleEditingCompanyActionEvent actions = null;
            // The edit view models publish their delegates on this event during Setup, and
            // capturing the payload lets the test call those delegates directly.
            events.GetEvent<SetModuleEditingCompanyActionEvent>().Subscribe(e => actions = e);
            var container = Start(s => s.Keep<IEventAggregator>(events)).Container;
            var department = new Mock<IDepartment>().Object;
            // The module registers its importer as one instance, the run's parameters kept in it.
            var importer = container.Resolve<IFsgsConnectionImporter>();
            // RegisterInstance with an interface-typed variable makes later resolutions of
            // IFsgsConnectionImporter from this container return this same object, holding the
            // parameters added next.
            container.RegisterInstance(importer);
            ((IFsgsConnectionImportActivity)importer.ImportActivity).FsgsParams.Add(
                new FsgsConnectionParams { OKPO = "87654321", FSGSDepartment = department, Email = "p1@example.org" });
            var edit = container.Resolve<IFsgsCompanyEditViewModel>();

            edit.Setup(new CompanyForEditLoadedEvent { Company = company.Object, IsImport = true });
            // actions stays null unless Setup published the event, so this call also proves that
            // the delegates were handed out.
            actions.SaveAction();

            Assert.Equal("87654321", created.Object.Okpo);
            Assert.Same(department, created.Object.Department);
            Assert.Equal("p1@example.org", created.Object.Email);
            _dal.Verify(d => d.Repositories.ConnectionRepository.Save(created.Object));
        }

        [Fact]
        public void NewRepresentedCompany_WhoseOkpoIsStoredAlready_IsNotSaved()
        {
            // The stored connection belongs to the company being created and already has a
            // department.
            var company = Mock.Of<LANBEREL.Infrastructure.DAL.Entities.ICompany>(c => c.Identifier == Guid.NewGuid());
            _connection.Object.Company = company;
            _connection.Object.Department = Mock.Of<IDepartment>();
            _dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.IsAny<FsgsConnectionQueryParam>())).Returns(new[] { _connection.Object });
            // QueryCount answers 1 only for OKPO 12345678, the connection's own OKPO; every other
            // count falls back to the mock default of 0.
            _dal.Setup(d => d.Repositories.ConnectionRepository.QueryCount(It.Is<FsgsConnectionQueryParam>(q => q.Okpo == "12345678"))).Returns(1);
            var events = new EventAggregator();
            SetModuleEditingCompanyActionEvent actions = null;
            events.GetEvent<SetModuleEditingCompanyActionEvent>().Subscribe(e => actions = e);
            var edit = Start(s => s.Keep<IEventAggregator>(events)).Container.Resolve<IFsgsRepresentedCompanyViewModel>();

            // Create mode: the test expects an OKPO that is already counted once to block the
            // save.
            edit.Setup(new CompanyForEditLoadedEvent { Company = company, WorkMode = LANBEREL.Repository.Enums.WorkMode.Create });

            // Validation is called directly, and false means the company would not be saved.
            Assert.False(actions.Validation());
        }

        /// <summary>
        /// Editing a represented company: its connection given the OKPO of another company's
        /// stored connection is a duplicate, though that OKPO is stored only once.
        /// </summary>
        [Fact]
        public void EditedRepresentedCompany_GivenTheOkpoOfAnotherCompanysConnection_IsNotSaved()
        {
            var company = Mock.Of<LANBEREL.Infrastructure.DAL.Entities.ICompany>(c => c.Identifier == Guid.NewGuid());
            _connection.Object.Company = company;
            _connection.Object.Department = Mock.Of<IDepartment>();
            // other has OKPO 23456783 and a company with its own fresh identifier, so it cannot be
            // the edited company.
            var other = Mock.Of<IConnection>(c => c.Okpo == "23456783" && c.Company == Mock.Of<LANBEREL.Infrastructure.DAL.Entities.ICompany>(o => o.Identifier == Guid.NewGuid()));
            _dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.IsAny<FsgsConnectionQueryParam>())).Returns(new[] { _connection.Object });
            // Moq tries later setups first, so a query for 23456783 gets other while every other
            // query still gets _connection.
            _dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.Is<FsgsConnectionQueryParam>(q => q.Okpo == "23456783"))).Returns(new[] { other });
            _dal.Setup(d => d.Repositories.ConnectionRepository.QueryCount(It.Is<FsgsConnectionQueryParam>(q => q.Okpo == "23456783"))).Returns(1);
            var events = new EventAggregator();
            SetModuleEditingCompanyActionEvent actions = null;
            events.GetEvent<SetModuleEditingCompanyActionEvent>().Subscribe(e => actions = e);
            var edit = Start(s => s.Keep<IEventAggregator>(events)).Container.Resolve<IFsgsRepresentedCompanyViewModel>();
            edit.Setup(new CompanyForEditLoadedEvent { Company = company, WorkMode = LANBEREL.Repository.Enums.WorkMode.Edit });

            // The OKPO is set after Setup, so validation sees the adapter's current OKPO, not the
            // one that was loaded.
            edit.ConnectionAdapters.Single().ConectionOkpo = "23456783";

            Assert.False(actions.Validation());
        }

        /// <summary>
        /// Registration on the server comes first and fills the new connection's email; only then
        /// is the save delegate run.
        /// </summary>
        [Fact]
        public void SelfRegisteredCompany_RegistersItsNewConnectionOnTheServer_BeforeItIsSaved()
        {
            var company = new Mock<LANBEREL.Infrastructure.DAL.Entities.ICompany>();
            company.Setup(c => c.CeoCertificateThumbprint).Returns("ab12");
            company.Setup(c => c.InnString).Returns("7701234567");
            company.Setup(c => c.Title).Returns("ООО Ромашка");
            var created = new Mock<IConnection>();
            created.SetupAllProperties();
            _dal.Setup(d => d.Repositories.ConnectionRepository.CreateNew().Done()).Returns(created.Object);
            var registry = new Mock<IAbonentRegService>();
            // The registry answers success only for data carrying the imported OKPO, the
            // department's RegNumber as DepartmentCode and the company's INN; any other call
            // returns Moq's default, null.
            registry.Setup(r => r.RegisterFsgsAbonentForOwner(It.Is<FsgsRegData>(d => d.Okpo == "87654321" && d.DepartmentCode == "045-001" && d.Inn == "7701234567")))
                .Returns(new FsgsRegResult { IsSuccess = true, Email = "p1@example.org" });
            var wcf = new Mock<IWcfFactory> { DefaultValue = DefaultValue.Mock };
            // A proxy is created only for the CEO certificate thumbprint ab12, false and the FSGS
            // entity type, and the lambda calls Client anew for each proxy request.
            wcf.Setup(f => f.CreateAbonentRegServiceProxy(It.IsAny<string>(), It.IsAny<int>(), "ab12", It.IsAny<string>(), false, CERepEntityType.FSGS))
                .Returns(() => Client<AbonentRegServiceClient, IAbonentRegService>(registry));
            var events = new EventAggregator();
            SetModuleEditingCompanyActionEvent actions = null;
            events.GetEvent<SetModuleEditingCompanyActionEvent>().Subscribe(e => actions = e);
            // Two keep actions are applied to the ModuleStart in turn.
            var container = Start(s => s.Keep<IEventAggregator>(events), s => s.Keep(wcf.Object)).Container;
            var importer = container.Resolve<IFsgsConnectionImporter>();
            container.RegisterInstance(importer);
            ((IFsgsConnectionImportActivity)importer.ImportActivity).FsgsParams.Add(
                new FsgsConnectionParams { OKPO = "87654321", FSGSDepartment = Mock.Of<IDepartment>(d => d.RegNumber == "045-001") });
            var edit = container.Resolve<IFsgsCompanySelfRegistrationViewModel>();

            edit.Setup(new CompanyForEditLoadedEvent { Company = company.Object, IsImport = true });

            // RegistrationAction returns true and has already copied the email the server returned
            // onto the created connection, before any save.
            Assert.True(actions.RegistrationAction());
            Assert.Equal("p1@example.org", created.Object.Email);
            actions.SaveAction();
            // IsSuccessRegistration is read after SaveAction has run.
            Assert.True(edit.IsSuccessRegistration);
            _dal.Verify(d => d.Repositories.ConnectionRepository.Save(created.Object));
        }

        /// <summary>
        /// Runs the action synchronously on the calling thread, so work posted to the UI thread has
        /// finished before the posting call returns.
        /// </summary>
        private class Inline : IDispatcherService
        {
            public void ExecuteInUIThread(Action action)
            {
                action();
            }
        }
    }
}
