using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.ReportingPeriod;
using LANBEREL.Pribevio.LogicLayer.Validators;
using LANBEREL.Pribevio.Module;
using LANBEREL.Pribevio.Module.EventHandling;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.Module.ReportingQueryUpdate;
using LANBEREL.Pribevio.Module.Views;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;
using AbonentInfo = LANBEREL.InfoServiceProxy.InfoService.PribevioAbonentInfo;
using ICompany = LANBEREL.Infrastructure.DAL.Entities.ICompany;
using IConnection = LANBEREL.Pribevio.DAL.Entities.IConnection;
using ModuleType = LANBEREL.Repository.Enums.ModuleType;

namespace LANBEREL.Pribevio.Tests
{
    /// <summary>
    /// The social fund module's jobs, with the store, the activities and the forms behind their
    /// interfaces: connection status, mail and removal requests, reporting and drafts filters,
    /// form detection and the import of workers.
    /// </summary>
    public class PribevioModuleTests
    {
        /// <summary>
        /// The identifier is fixed when the mock is made, so query predicates below can match it
        /// against _company.Identifier.
        /// </summary>
        private readonly ICompany _company = Mock.Of<ICompany>(c => c.Identifier == Guid.NewGuid());
        /// <summary>
        /// Mock.Get on a nested repository only works because DefaultValue.Mock hands back a mock
        /// there rather than null.
        /// </summary>
        private readonly Mock<IPribevioDalFacade> _dal = new Mock<IPribevioDalFacade> { DefaultValue = DefaultValue.Mock };
        private readonly IPribevioUoWService _uow = new Mock<IPribevioUoWService> { DefaultValue = DefaultValue.Mock }.Object;
        private readonly Mock<IPribevioActivitiesSet> _activities = new Mock<IPribevioActivitiesSet> { DefaultValue = DefaultValue.Mock };

        [Fact]
        public void ConnectionStatus_ComparesTheServerAbonentWithTheCeoCertificateAndEmail()
        {
            // Both queries in the cases below are compared against this one abonent, with
            // thumbprint "AB".
            var same = new AbonentInfo { CertificateThumbprint = "AB", Email = "a@b.ru" };

            // With no abonents on the server, nothing else is compared.
            Assert.Equal(CheckConnectionStatusEnum.NotPresentOnServer, PribevioCompanyEditViewModel.GetConnectionStatus(new AbonentInfo[0], "AB", "a@b.ru"));
            // Two entries are reported as more than one even when both match the certificate and
            // email.
            Assert.Equal(CheckConnectionStatusEnum.HaveMoreThanOne, PribevioCompanyEditViewModel.GetConnectionStatus(new[] { same, same }, "AB", "a@b.ru"));
            // Thumbprint "CD" differs from "AB", so the email is not what decides.
            Assert.Equal(CheckConnectionStatusEnum.HasForOtherCertificate, PribevioCompanyEditViewModel.GetConnectionStatus(new[] { same }, "CD", "a@b.ru"));
            // "ab" matches "AB" ignoring case, and the differing email gives the differences
            // status.
            Assert.Equal(CheckConnectionStatusEnum.HasWithDifferencesOnServer, PribevioCompanyEditViewModel.GetConnectionStatus(new[] { same }, "ab", "c@d.ru"));
            Assert.Equal(CheckConnectionStatusEnum.HasTheSameOnServer, PribevioCompanyEditViewModel.GetConnectionStatus(new[] { same }, "ab", "A@B.ru"));
        }

        [Fact]
        public void MailRequest_ForACompanyWithAConnection_AddsReceiveMailAndSendActivities()
        {
            // Only a query for available connections of exactly this company answers true; any
            // other query falls back to false, and the handler would add nothing.
            Mock.Get(_dal.Object.Repositories.ConnectionRepository)
                .Setup(r => r.QueryExists(It.Is<PribevioConnectionQueryParam>(q => q.IsAvailable == true && q.CompanyIdentifiers.Single() == _company.Identifier)))
                .Returns(true);
            var added = new List<IForCompanyActivity>();

            // The event's second delegate receives the activities; the other two are no-ops here.
            new MailActivityRequestHandler(_activities.Object, _uow, _dal.Object)
                .Handle(new MailActivityRequestEvent(a => { }, added.AddRange, (s, a) => { }, _company));

            // Order counts: receive sync first, then mail, then send sync.
            Assert.Equal(new[] { _activities.Object.GetReportingReceiveSyncActivity(), _activities.Object.GetMailReceiveAndSendActivity(), _activities.Object.GetReportingSendSyncActivity() }, added);
        }

        [Fact]
        public void CompanyRemoval_AddsTheFundDataRemoval()
        {
            var activities = new List<IForCompanyActivity>();

            // The handler appends to the list it is given rather than returning one.
            new RemoveCompanyEventHandler(_activities.Object).Handle(activities);

            Assert.Equal(new[] { _activities.Object.GetRemoveCompanyDataActivity() }, activities);
        }

        /// <summary>
        /// Editing a represented organisation: its connection given the registration number of
        /// another organisation's stored connection is a duplicate, though that number is stored
        /// only once.
        /// </summary>
        [Fact]
        public void RepresentedCompanyEdit_FlagsANumberStoredForAnotherCompany()
        {
            // The edited company is a separate organisation from _company.
            var company = Mock.Of<ICompany>(c => c.Identifier == Guid.NewGuid() && c.TaxpayerType == TaxpayerTypeEnum.Organization);
            // The stored connection that already carries the number belongs to _company, not to
            // the edited company.
            var other = Mock.Of<IConnection>(c => c.Company == _company && c.RegNumber == "7701000002");
            var connections = Mock.Get(_dal.Object.Repositories.ConnectionRepository);
            // The card loads its own connections by company identifier and gets one, numbered
            // "7701000001".
            connections.Setup(r => r.Query(It.Is<PribevioConnectionQueryParam>(q => q.CompanyIdentifier == company.Identifier)))
                .Returns(new[] { Mock.Of<IConnection>(c => c.Company == company && c.RegNumber == "7701000001") });
            connections.Setup(r => r.Query(It.Is<PribevioConnectionQueryParam>(q => q.RegNumber == "7701000002"))).Returns(new[] { other });
            // A count of one means the number is stored once, and that one belongs to the other
            // company.
            connections.Setup(r => r.QueryCount(It.Is<PribevioConnectionQueryParam>(q => q.RegNumber == "7701000002"))).Returns(1);
            var events = new EventAggregator();
            SetModuleEditingCompanyActionEvent actions = null;
            // The card publishes its editing actions during Setup; the test keeps them to call
            // their Validation.
            events.GetEvent<SetModuleEditingCompanyActionEvent>().Subscribe(e => actions = e);
            // Only the aggregator, unit of work, DAL and error info are needed; the remaining
            // dependencies are passed as null.
            var card = new PribevioRepresentedCompanyViewModel(events, _uow, _dal.Object, null, Mock.Of<IViewModelErrorsInfo>(),
                null, null, null, null, null, null, null, null, null, null, null);
            card.Setup(new CompanyForEditLoadedEvent { Company = company });

            // Giving the card's single connection the other company's number makes the duplicate.
            card.ConnectionAdapters.Single().ConectionRegNumber = "7701000002";

            Assert.False(actions.Validation());
        }

        [Fact]
        public void ReportingQuery_GetsTheFundModuleOnce()
        {
            var updater = new ReportingQueryUpdater(new Mock<ILoggerFacade>().Object);

            // Update is applied twice to a query whose description names no document type.
            var query = updater.Update(updater.Update(new ReportingInformationQueryParam { Description = "нет такого документа" }));

            // The second Update does not add the fund module a second time.
            Assert.Equal(ModuleType.Pribevio, Assert.Single(query.ForModules));
            // The description matches no type, so the module's type list stays empty.
            Assert.Empty(query.Types[ModuleType.Pribevio]);
        }

        [Fact]
        public void FormDetector_TakesTheFormFromTheRootElement()
        {
            var form = new Mock<IPribevioFormInfo>().Object;
            // The facade has a form only for ELN; any other type returns null.
            var facade = Mock.Of<IPribevioFormInfoFacade>(f => f.GetActualForm(FormType.ELN) == form);
            var detector = new DocumentFormDetector(facade);

            Assert.Same(form, detector.DetectForm(new MemoryStream(Encoding.UTF8.GetBytes("<ELN><ROW/></ELN>"))));
            // A root element naming no known form gives null.
            Assert.Null(detector.DetectForm(new MemoryStream(Encoding.UTF8.GetBytes("<Other/>"))));
            // Input that is not XML gives null rather than an exception.
            Assert.Null(detector.GetFormName(new MemoryStream(Encoding.UTF8.GetBytes("not xml"))));
        }

        /// <summary>
        /// A 4-ФСС report's content names the form that DetectForm reads it as (Pribevio4), so the
        /// exchange's document view asks the renderer for it.
        /// </summary>
        [Fact]
        public void FormDetector_NamesTheFormOfA4FssReport()
        {
            // The form version sits in the F4FORM processing instruction ahead of the namespaced
            // root.
            var report = Encoding.UTF8.GetBytes("<?F4FORM version=\"0.93\"?><F4REPORT xmlns=\"http://fz122.pribevio.ru\"><TITLE REG_NUM=\"7701000001\"/></F4REPORT>");

            // The facade is left unconfigured, since only the name is asked for.
            Assert.Equal(FormType.Pribevio4.ToString(), new DocumentFormDetector(Mock.Of<IPribevioFormInfoFacade>()).GetFormName(new MemoryStream(report)));
        }

        /// <summary>
        /// An HTML form that users cannot create keeps the reporting info the program's own
        /// documents find it by, but that info is not offered for creation.
        /// </summary>
        [Fact]
        public void FormConfiguration_OffersNoHtmlFormThatUsersCannotCreate()
        {
            var forms = new ConfigurationWithAnHtmlFormNonCreate();

            // The one configured form keeps its reporting info.
            Assert.NotNull(forms.GetAll().Single().ReportingInfo);
            // Its only schema is non-creatable, so nothing is offered for creation.
            Assert.Empty(forms.GetAllInfosForCreating());
        }

        /// <summary>
        /// Overriding FormInfoXmlStream feeds the repository this inline configuration in place of
        /// its own.
        /// </summary>
        private class ConfigurationWithAnHtmlFormNonCreate : PribevioFormInfoRepository
        {
            protected override Stream FormInfoXmlStream
            {
                get
                {
                    // One ReportingInfo and one HtmlSchemaNonCreate schema, both for
                    // ApproveSocialAssist.
                    return new MemoryStream(Encoding.UTF8.GetBytes(
                        "<Configuration xmlns=\"http://www.quavomex.ru/Schema/pribevio/configuration\">" +
                        "<DefaultConfiguration NameCreator=\"LANBEREL.Pribevio.FormInfrastructure.NameCreation.PRIBEVIONameCreator\" />" +
                        "<ReportingInfos><ReportingInfo FormType=\"ApproveSocialAssist\"><Label>Подтверждение</Label><TaxSystems /><TaxpayerTypes /></ReportingInfo></ReportingInfos>" +
                        "<Schemas><HtmlSchemaNonCreate FormType=\"ApproveSocialAssist\" Version=\"1.0\" Start=\"2023-01-01\" Form=\"ApproveSocialAssist.html\" /></Schemas>" +
                        "</Configuration>"));
                }
            }
        }

        [Fact]
        public void DraftsFilter_AddsTheUserCriteriaToTheTreeQuery()
        {
            var events = new EventAggregator();
            var filter = new PribevioDirtyDocumentsListFilterViewModel(new Mock<IReportingPeriodSet>().Object, events, new Mock<IApplicationSettingsService>().Object);
            PribevioDirtyFilterChangedArg published = null;
            // true keeps the lambda alive; Prism otherwise holds subscribers weakly and the
            // captured local could be collected before publishing.
            events.GetEvent<PribevioDirtyDocumentsFilterChangedEvent>().Subscribe(a => published = a, true);
            // The tree's filter comes first, so applying builds on its query, which has
            // DirtyDocuments set.
            events.GetEvent<PribevioDirtyTreeFilterChangedEvent>().Publish(
                new PribevioDirtyFilterChangedArg(new IConnection[0], new PribevioDocumentQueryParam { DirtyDocuments = true }));
            // OnlyNew turns into Viewed = false.
            filter.OnlyNew = true;
            // The end date 5 March becomes the last tick of that day (6 March minus one tick), so
            // the whole day is included.
            filter.ToDate = new DateTime(2024, 3, 5);
            filter.Description = "4-ФСС";

            // Applying publishes a PribevioDirtyDocumentsFilterChangedEvent, caught in published.
            filter.Commands["ApplyFilter"].Execute(null);

            var query = published.QueryFilter.Value;
            Assert.True(query.DirtyDocuments);
            Assert.False(query.Viewed);
            Assert.Equal(new DateTime(2024, 3, 6).AddTicks(-1), query.CreatedBeforeDate);
            Assert.Equal("4-ФСС", query.Description);
        }

        /// <summary>
        /// The start's year/quarter fill over more than one batch: the documents it saves leave the
        /// uncorrected set, so the next batch starts again at its head and reaches the rest.
        /// </summary>
        [Fact]
        public void YearQuarterFill_CorrectsTheDocumentsOfEveryBatch()
        {
            // 51 documents, so the fill runs over more than one batch.
            var documents = Enumerable.Range(0, 51).Select(i => Mock.Of<IDocument>()).ToList();
            var repository = Mock.Get(_dal.Object.Repositories.DocumentRepository);
            // The count is recomputed on each call from the documents still lacking a year.
            repository.Setup(r => r.QueryCount(It.IsAny<PribevioDocumentQueryParam>())).Returns(() => documents.Count(d => d.Year == null));
            // Skip and take apply to the still-uncorrected set, so documents fixed in earlier
            // batches drop out, as they would in the store.
            repository.Setup(r => r.Query(It.IsAny<PribevioDocumentQueryParam>(), It.IsAny<LANBEREL.UnitOfWork.IInclude<IDocument>[]>()))
                .Returns((PribevioDocumentQueryParam q, LANBEREL.UnitOfWork.IInclude<IDocument>[] i) => documents.Where(d => d.Year == null).Skip(q.SkipCount.Value).Take(q.TakeCount.Value).ToArray());
            // The validator gives year "2023" as text; the assertion expects the number 2023.
            var result = Mock.Of<IValidationDocumentResult>(r => r.Year == "2023" && r.Quart == "3" && r.CorrectionNumber == "0");
            var container = new UnityContainer();
            container.RegisterInstance(_uow);
            container.RegisterInstance(_dal.Object);
            // Every document's content validates to the same result.
            container.RegisterInstance(Mock.Of<IValidationControler>(v => v.Validate(It.IsAny<Stream>(), false, It.IsAny<string>()) == result));
            // Only the container is needed for this job; the other constructor arguments are null.
            var module = new PribevioModule(container, null, null, null, null);

            // The private fill is called by reflection and runs to the end before the assertion.
            typeof(PribevioModule).GetMethod("LongFillYearQuarter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, null);

            Assert.All(documents, d => Assert.Equal(2023, d.Year));
        }

        [Fact]
        public void WorkersImport_RunsOverTheSheetsOfTheCompanyConnections_AndRefreshesTheWorkers()
        {
            var connection = Mock.Of<IConnection>();
            var sheet = Mock.Of<IDisabiltySheet>();
            // The company has one connection.
            Mock.Get(_dal.Object.Repositories.ConnectionRepository)
                .Setup(r => r.Query(It.Is<PribevioConnectionQueryParam>(q => q.CompanyIdentifier == _company.Identifier)))
                .Returns(new[] { connection });
            // The sheet is returned only for a query bound to that single connection.
            Mock.Get(_dal.Object.Repositories.DisabiltySheetRepository)
                .Setup(r => r.Query(It.Is<DisabiltySheetQueryParam>(q => q.RelatedConnections.Single() == connection)))
                .Returns(new[] { sheet });
            var import = new Mock<IActivity>();
            // The import activity is handed out only for exactly that sheet; any other sheet set
            // gets a default mock, and the Verify below would fail.
            _activities.Setup(a => a.GetDisabiltySheetImportOfWorkersActivity(It.Is<IEnumerable<IDisabiltySheet>>(s => s.Single() == sheet))).Returns(import.Object);
            var events = new EventAggregator();
            var refreshed = false;
            // Kept alive, as in the drafts filter test, so the flag is set when the event fires.
            events.GetEvent<IsUpdateWorkersEvent>().Subscribe(o => refreshed = true, true);
            var model = new PribevioImportWorkersViewModel(_dal.Object, _uow, _activities.Object, events);
            // Initialize binds the model to the company before the import reads its connections.
            model.Initialize(_company);

            model.ImportWorkers();

            import.Verify(a => a.Run(It.IsAny<IProgressReport>()), Times.Once());
            // The import publishes IsUpdateWorkersEvent so the workers list refreshes.
            Assert.True(refreshed);
        }
    }
}
