/*
 * Each test builds its own objects and shares no state with the others. The first turns a demand's
 * XML into answer data and hands it to a view model through a real Prism event aggregator. It then
 * checks that sending becomes possible only once every purchase-book row is flagged. The second
 * sends an info-service search through a mocked WCF factory into the connection import activity
 * and reads what the activity concluded. The third clones an attachment error and checks that
 * translating the copy leaves the original's description alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module;
using LANBEREL.Tax.Module.Activities;
using LANBEREL.Tax.Module.Entities;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Moq;
using Xunit;
using LANBEREL.Tests;
using static LANBEREL.Tests.FakeWcfClients;

namespace LANBEREL.Tax.Tests
{
    /// <summary>
    /// The tax module's answer to a demand for explanations, its connection import by certificate and the
    /// errors found in a declaration's attachments.
    /// </summary>
    public class TaxModuleJobsTests
    {
        [Fact]
        public void AnswerToADemandWithOnlyItsBookOfPurchases_CanBeSentOnceEachRowIsMarked()
        {
            var demand = new DocumentEntity(false, new Mock<Microsoft.Practices.Prism.Logging.ILoggerFacade>().Object);
            // The two СведСтр rows under СведРазд8 are the rows later flagged through
            // data.Section8. No other section is present, so these rows alone decide whether the
            // answer can be sent.
            var xml = Encoding.UTF8.GetBytes("<Файл><Документ><ПрилТребНДС><СведРазд8><СведСтр НомерПор=\"1\" НомСчФПрод=\"15\"/>"
                + "<СведСтр НомерПор=\"2\" НомСчФПрод=\"16\"/></СведРазд8></ПрилТребНДС></Документ></Файл>");
            demand.Content.Write(xml, 0, xml.Length);
            var data = new AnswerForInventoryService().GetAnswerData(demand, null);
            var events = new EventAggregator();
            // The view model is created before the open event is published, and it receives the
            // answer data only through that event.
            var viewModel = new AnswerForInventoryViewModel(events, new AnswerForInventoryService());
            var module = typeof(TaxModule).Assembly;
            // The event type is found by its full name and GetEvent is closed over it by
            // reflection. Passing true makes a missing or renamed type throw TypeLoadException at
            // run time instead of yielding null.
            var openEvent = typeof(IEventAggregator).GetMethod("GetEvent").MakeGenericMethod(module.GetType("LANBEREL.Tax.Module.Events.AnswerForInventoryOpenEvent", true))
                .Invoke(events, null);
            // Constructor arguments are matched by position: the answer data, null, then the
            // demand document.
            var arg = Activator.CreateInstance(module.GetType("LANBEREL.Tax.Module.AnswerForInventoryOpenEventArg", true), data, null, demand);
            openEvent.GetType().GetMethod("Publish").Invoke(openEvent, new[] { arg });

            Assert.False(viewModel.IsSendDataToAnswer);
            // Flagging the rows one by one flips IsSendDataToAnswer after the last one, so the
            // view model must observe each row's flag.
            foreach (var row in data.Section8)
                row.SetPrimaryFlag(true);
            Assert.True(viewModel.IsSendDataToAnswer);
        }

        [Fact]
        public void ConnectionFoundByTheCertificateOfARepresentative_MarksTheCompanyRepresentative()
        {
            var certificate = TestCertificates.Rsa("CN=Петров");
            var info = new Mock<IInfoService>();
            // The search answers only this certificate's thumbprint; any other argument gets Moq's
            // default result.
            info.Setup(s => s.SearchTaxAbonentByCert(certificate.Thumbprint)).Returns(new TaxAbonentSearchResult { Abonents = new[] { new TaxAbonentInfo
            {
                // A single abonent marked both main and authorised representative, with one route,
                // so the activity has exactly one candidate.
                AbonentIdentifier = "2AA0987654321", Inn = "7701234567", IsMain = true, AuthRepresentative = true, Email = "rep@example.org",
                Routes = new[] { new InfoServiceProxy.InfoService.TaxRouteInfo { Kpp = "770101001", TaxCode = "7701" } }
            } } });
            // DefaultValue.Mock makes any member not set up return a mock instead of null.
            var wcf = new Mock<IWcfFactory> { DefaultValue = DefaultValue.Mock };
            // The lambda form of Returns builds a fresh client around the info mock on every proxy
            // request, whatever address, port and options are asked for.
            wcf.Setup(f => f.CreateInfoServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>())).Returns(() => Client<InfoServiceClient, IInfoService>(info));
            var activity = new TaxConnectionImportActivity(Mock.Of<LANBEREL.Tax.LogicLayer.Services.ITaxSettingsService>(), wcf.Object, Mock.Of<IDispatcherService>(), Mock.Of<IRegionManager>());

            // Configure must precede Run; the empty dictionary and the region callback are all the
            // configuration the run needs here.
            activity.Configure(certificate, new Dictionary<string, string>(), () => "region");
            activity.Run(new Mock<IProgressReport>().Object);

            Assert.True(activity.HasParameters);
            // The abonent identifier from the search result becomes the connection's Order693Guid.
            Assert.Equal("2AA0987654321", activity.TaxConnectionParams.Order693Guid);
            Assert.True(activity.IsRepresentative);
        }

        [Fact]
        public void AttachmentErrorTranslatedOnItsCopy_KeepsItsOwnText()
        {
            // The description is the form's label, " - ", then the error text. With label "Раздел
            // 8" this gives the string checked below.
            var error = new IncludeTalmetraError(new XsdTalmetraError(3, "The element 'КНД' is invalid"), null, Mock.Of<IFormInfo>(f => f.Label == "Раздел 8"));

            var copy = (IXsdTalmetraError)error.Clone();
            copy.SetTranslatedText("Неверный код формы");

            // The original keeps its untranslated text, so Clone does not share the translated
            // text with the copy.
            Assert.Equal("Раздел 8 - The element 'КНД' is invalid", error.Description);
            Assert.Equal("Раздел 8 - Неверный код формы", copy.Description);
        }
    }
}
