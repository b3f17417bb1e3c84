/*
 * Drives the signed-extract order view model through its whole path. The register is searched by
 * INN, and its callback supplies the found company. The extract is then ordered by that company's
 * OGRN, its status is polled, and the PDF is downloaded. Finally the extract is saved inside a
 * unit of work and committed. One test lets a second order replace one still in flight, one uses
 * the demo register, and one runs the real register client against a local HTTP listener that
 * answers its SOAP calls. Saves and commits are recorded in the test's own fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.Enums;
using LANBEREL.Services.DAL;
using LANBEREL.Services.DAL.EGRUL;
using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.Services.DAL.EGRUL.Repositories;
using LANBEREL.Services.DAL.Implementation;
using LANBEREL.Services.DAL.Services;
using LANBEREL.Services.LogicLayer;
using LANBEREL.Services.LogicLayer.EGRUL;
using LANBEREL.Services.LogicLayer.EGRUL.Enums;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Services.Module.Events;
using LANBEREL.Services.Module.Views;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Moq;
using Xunit;
using EgrulService = LANBEREL.EgrulServiceProxy.EgrulServiceReference.EgrulService;

namespace LANBEREL.Services.Tests
{
    /// <summary>
    /// The order of a signed company register extract from the services page's search: the register
    /// is searched by the requisite, the extract of the first company found is ordered, awaited and
    /// stored through the services store (an in-memory repository under the store's scope service).
    /// </summary>
    public class EgrulSearchAndOrderTests
    {
        /// <summary>
        /// This is a real aggregator, shared by the view model, its error handler and the tests'
        /// subscriptions.
        /// </summary>
        private readonly EventAggregator _events = new EventAggregator();
        private readonly List<IOrderedStatement> _saved = new List<IOrderedStatement>();
        private readonly Units _units = new Units();
        /// <summary>
        /// The certificate's bytes come from another test class's constant; the mocks below match
        /// on this exact instance.
        /// </summary>
        private readonly X509Certificate2 _cert = new X509Certificate2(Convert.FromBase64String(FinancialReportingSearchTests.Cert));

        private IServicesDalFacade Store()
        {
            var statements = new Mock<IOrderedStatementRepository>();
            statements.Setup(r => r.CreateNew()).Returns(() => new OrderedStatementBuilder(new OrderedStatementEntity()));
            // The assertion inside Save fails the order if it saves outside an open unit of work.
            statements.Setup(r => r.Save(It.IsAny<IOrderedStatement>())).Callback((IOrderedStatement s) => { Assert.NotNull(LANBEREL.UnitOfWork.UnitOfWork.Current); _saved.Add(s); });
            return Mock.Of<IServicesDalFacade>(f => f.Repositories.OrderedStatementRepository == statements.Object);
        }

        private GetStatementWithSignViewModel NewOrder(IEgrulSubsystem subsystem)
        {
            // The unit-of-work service is built over _units, so every unit it opens is that one
            // object and each commit is counted. Inline runs UI-thread work synchronously on the
            // caller.
            return new GetStatementWithSignViewModel(_events, new ErrorsHandlerService(_events, Mock.Of<ILoggerFacade>(), null), subsystem,
                Mock.Of<ILoggerFacade>(), Store(), new ServicesUoWService(_units), new InnFactory(), new OgrnFactory(), Mock.Of<IShellExecuteHelper>(), new Inline());
        }

        private static void WaitUntil(Func<bool> done)
        {
            // Polls every 20 ms for up to 15 seconds, then asserts, so a stalled order fails the
            // test instead of hanging it.
            var deadline = DateTime.Now.AddSeconds(15);
            while (!done() && DateTime.Now < deadline) Thread.Sleep(20);
            Assert.True(done());
        }

        [Fact]
        public void ASignedExtractOrderedByInn_IsOrderedByTheFoundOgrn_AndStoredAsASignedPdfWithTheCompanysRequisites()
        {
            var register = new Mock<IEgrulSubsystem>();
            // The callback runs synchronously and reports one company, whose OGRN differs from the
            // INN searched for; the "1" is the search's returned identifier.
            register.Setup(r => r.StartSearchQueryAsync(It.Is<IInn>(i => i.StringRepresentation == "7707083893"), "", "", It.IsAny<Action<IEnumerable<ISearchQueryOrgInfo>>>(), _cert))
                .Callback((IInn i, string n, string r, Action<IEnumerable<ISearchQueryOrgInfo>> found, X509Certificate2 c) =>
                    found(new[] { Mock.Of<ISearchQueryOrgInfo>(o => o.Ogrn == "1027700132195" && o.Inn == "7707083893" && o.FullName == "ПАО Сбербанк") }))
                .Returns("1");
            // Ordering by the found OGRN gives query 7, whose first status poll already reports
            // Success and whose download is three bytes.
            register.Setup(r => r.QueryStatementWithSignaturesByOgrn("1027700132195", _cert)).Returns(7);
            register.Setup(r => r.GetQueryStatus(7, _cert)).Returns(EgrulQueryStatus.Success);
            register.Setup(r => r.DownloadStatementWithSignaturesPDF(7, _cert)).Returns(new byte[] { 1, 2, 3 });
            var completed = 0;
            // Passing true keeps the subscribing lambda referenced, so it cannot be collected
            // before the order completes.
            _events.GetEvent<EgrulOrderStatementCompleted>().Subscribe(o => completed++, true);

            NewOrder(register.Object).Setup(true, "7707083893", _cert);

            WaitUntil(() => completed == 1);
            var stored = Assert.Single(_saved);
            Assert.True(stored.IsSignedStatement);
            Assert.Equal(OrderedStatementFormat.Pdf, stored.FormatType);
            Assert.Equal("ПАО Сбербанк", stored.CompanyName);
            Assert.Equal("7707083893", stored.Inn.StringRepresentation);
            Assert.Equal("1027700132195", stored.Ogrn.StringRepresentation);
            Assert.Equal(new byte[] { 1, 2, 3 }, stored.Content);
            // Exactly one commit means the save went through a single unit of work.
            Assert.Equal(1, _units.Commits);
        }

        [Fact]
        public void AnOrderReplacedByANewOne_NeitherStoresItsExtractNorChangesTheNewOrdersState()
        {
            var register = new Mock<IEgrulSubsystem>();
            // Each INN finds its own OGRN and has the INN itself as the company name and search
            // identifier, so the two orders stay distinguishable.
            foreach (var inn in new[] { "7707083893", "7736050003" })
                register.Setup(r => r.StartSearchQueryAsync(It.Is<IInn>(i => i.StringRepresentation == inn), "", "", It.IsAny<Action<IEnumerable<ISearchQueryOrgInfo>>>(), _cert))
                    .Callback((IInn i, string n, string r, Action<IEnumerable<ISearchQueryOrgInfo>> found, X509Certificate2 c) =>
                        found(new[] { Mock.Of<ISearchQueryOrgInfo>(o => o.Ogrn == (inn == "7707083893" ? "1027700132195" : "1027700070518") && o.Inn == inn && o.FullName == inn) }))
                    .Returns(inn);
            var firstOrdered = new ManualResetEventSlim();
            var secondStarted = new ManualResetEventSlim();
            var firstChecked = false;
            // The first order signals once it reaches the OGRN query, then blocks for up to 15
            // seconds until the second order has started. The replacement therefore happens while
            // the first is in flight.
            register.Setup(r => r.QueryStatementWithSignaturesByOgrn("1027700132195", _cert)).Returns(() => { firstOrdered.Set(); secondStarted.Wait(15000); return 7; });
            register.Setup(r => r.GetQueryStatus(7, _cert)).Returns(() => { firstChecked = true; return EgrulQueryStatus.Success; });
            register.Setup(r => r.DownloadStatementWithSignaturesPDF(7, _cert)).Returns(new byte[] { 1 });
            // The second order stays InProcess, so any state written by the first would show as a
            // different value.
            register.Setup(r => r.QueryStatementWithSignaturesByOgrn("1027700070518", _cert)).Returns(8);
            register.Setup(r => r.GetQueryStatus(8, _cert)).Returns(EgrulQueryStatus.InProcess);
            var order = NewOrder(register.Object);

            order.Setup(true, "7707083893", _cert);
            WaitUntil(() => firstOrdered.IsSet);
            order.Setup(true, "7736050003", _cert);
            secondStarted.Set();

            // After the first order reaches its status check, the extra 500 ms gives a late save
            // or state change time to appear.
            WaitUntil(() => firstChecked);
            Thread.Sleep(500);
            Assert.Empty(_saved);
            Assert.Equal(EgrulQueryStatus.InProcess, order.RequestState);
        }

        [Fact]
        public void InTheDemoRegister_ASignedExtractCanNotBeOrdered_TheUserIsToldAndNothingIsStored()
        {
            var order = NewOrder(new EgrulSubsystemDemo());
            string told = null;
            // The error reaches the user as the interaction request's content, captured here as a
            // string.
            order.ErrorRequest.Raised += (s, e) => told = e.Context.Content as string;

            order.Setup(false, "1027700132195", _cert);

            WaitUntil(() => order.RequestState == EgrulQueryStatus.Error);
            Assert.Equal("В демо версии недоступно", told);
            Assert.Empty(_saved);
            Assert.Equal(0, _units.Commits);
        }

        [Fact]
        public void AnExtractAskedForByAnInnTheRegisterDoesNotFind_IsRefusedWithThatReason()
        {
            // The register's web service: the search is taken, done at once and finds nothing.
            var listener = new HttpListener();
            // Random.Next excludes its upper bound, so the port lies between 20000 and 39999.
            var url = "http://localhost:" + new Random().Next(20000, 40000) + "/";
            listener.Prefixes.Add(url);
            listener.Start();
            ThreadPool.QueueUserWorkItem(_ =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    // GetContext throws once the listener is closed, which ends this loop.
                    try { context = listener.GetContext(); } catch { return; }
                    // The operation name is the SOAPAction header with its quotes trimmed and the
                    // tempuri namespace removed.
                    var operation = context.Request.Headers["SOAPAction"].Trim('"').Replace("http://tempuri.org/", "");
                    // Search returns 1 and GetQueryStatus returns Ok; every other operation gets
                    // an empty result.
                    var body = Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><" + operation + "Response xmlns=\"http://tempuri.org/\"><"
                        + operation + "Result>" + (operation == "Search" ? "1" : operation == "GetQueryStatus" ? "Ok" : "") + "</" + operation + "Result></" + operation + "Response></soap:Body></soap:Envelope>");
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            var services = new Mock<IEgrulServiceFactory>();
            // Each call builds a new generated proxy whose Url is set by reflection to the local
            // listener.
            services.Setup(f => f.CreateEgrulService(_cert)).Returns(() =>
            {
                var service = new EgrulService();
                typeof(EgrulService).GetProperty("Url").SetValue(service, url);
                return service;
            });
            var register = new EgrulSubsystem(Mock.Of<ILoggerFacade>(), null, null, services.Object, Mock.Of<IBackgroundScheduler>());

            // Assert.Throws matches the exact type, so the refusal must be a plain Exception and
            // not a subclass.
            var refused = Assert.Throws<Exception>(() => register.DownloadStatementAsync("7707083893", OrderedStatementFormat.Pdf, b => { }, _cert));
            listener.Close();

            Assert.Equal("Организация с таким ИНН не найдена", refused.Message);
        }

        private class Inline : IDispatcherService
        {
            public void ExecuteInUIThread(Action action) { action(); }
        }

        /// <summary>
        /// One object acts as both the unit factory and the unit itself: Create returns it and
        /// Dispose does nothing, so Commits totals the commits of every unit opened.
        /// </summary>
        private class Units : IServicesUoWFactory, IUnitOfWork
        {
            public int Commits;
            public IUnitOfWork Create() { return this; }
            public void Commit() { Commits++; }
            public void Dispose() { }
        }
    }
}
