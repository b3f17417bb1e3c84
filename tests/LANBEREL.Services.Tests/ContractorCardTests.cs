using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.Module;
using LANBEREL.Edo.Module.Views;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Services.DAL;
using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.Services.DAL.FinancialReporting;
using LANBEREL.Services.DAL.FinancialReporting.Entities;
using LANBEREL.Services.DAL.Services;
using LANBEREL.Services.Module;
using LANBEREL.Services.Module.Views;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Mono.Cecil;
using Moq;
using Xunit;

namespace LANBEREL.Services.Tests
{
    /// <summary>
    /// A counterparty's card opened from its row of the counterparties list, with the services
    /// module's panels in the card, as the main program starts both modules. The databases stay
    /// behind the DALs' interfaces. The card's view, its dialog host and the panels' views are
    /// WPF's, which Mono lacks: the test follows the row's command to the card's model and runs the
    /// list's setup of the card, as the command does once the view stands in its dialog;
    /// the services module's handler of the card's opening looks its panels' models up in the
    /// card's regions (WPF's), so that step runs here as the handler runs it.
    /// </summary>
    public class ContractorCardTests
    {
        static IContractingParty Party(string name, string inn, string ogrn, Guid? identifier = null, string email = null)
        {
            var party = new Mock<IContractingParty> { DefaultValue = DefaultValue.Mock }.SetupAllProperties().Object;
            party.Identifier = identifier ?? Guid.NewGuid();
            party.Email = email;
            party.LegalInfo = Mock.Of<ILegalInfo>(l => l.Title == name && l.Inn == inn && l.Ogrn == ogrn && l.PartyLawType == LawType.Legal);
            return party;
        }

        /// <summary>
        /// The list's OpenCard as far as the model it hands to the card's setup. OpenCard names the
        /// card's view, WPF's, so Mono can't run it: its calls are read from its built code and
        /// followed over the view as the module registers it, one for the session (a container
        /// singleton) made with a model of its own.
        /// </summary>
        static Func<IContractorEditViewModel> OpenCard(IUnityContainer container)
        {
            List<MethodReference> calls;
            using (var assembly = AssemblyDefinition.ReadAssembly(typeof(ContractorsListViewModel).Assembly.Location))
                calls = assembly.MainModule.GetType(typeof(ContractorsListViewModel).FullName).Methods.Single(m => m.Name == "OpenCard")
                    .Body.Instructions.Select(i => i.Operand as MethodReference).Where(m => m != null).ToList();
            IContractorEditViewModel view = null;
            return () =>
            {
                IContractorEditViewModel resolved = null;
                foreach (var call in calls)
                {
                    var resolves = call.Name == "Resolve" ? (call as GenericInstanceMethod)?.GenericArguments[0].Name : null;
                    if (resolves == "ContractorEditView")
                        view = view ?? container.Resolve<IContractorEditViewModel>();
                    else if (resolves == "IContractorEditViewModel")
                        resolved = container.Resolve<IContractorEditViewModel>();
                    else if (call.Name == "set_ViewModel")
                        view = resolved;
                }
                return view;
            };
        }

        [Fact]
        public void TheCardOpenedFromARow_ShowsItsCounterparty_AndItsSaveReachesTheRepositoryTheListAndTheServicesPanels_AndTheNextCardOpensAndSaves()
        {
            var romashka = Party("Ромашка", "7701000001", "1027700000001");
            var partner = Party("Партнер", "7802000002", "1027800000002");
            var dal = new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock };
            // The store: a query or a reload gives a new copy of each stored row, as the database does.
            var store = new[] { romashka, partner }.ToDictionary(p => p.Identifier);
            Func<IContractingParty, IContractingParty> copy = p => Party(p.LegalInfo.Title, p.LegalInfo.Inn, p.LegalInfo.Ogrn, p.Identifier, p.Email);
            dal.Setup(f => f.Repositories.ContractingPartyRepository.Query(It.IsAny<EdoContractorQueryParam>())).Returns(() => store.Values.Select(copy).ToArray());
            dal.Setup(f => f.Repositories.ContractingPartyRepository.Reload(It.IsAny<IContractingParty>())).Returns<IContractingParty, IInclude<IContractingParty>[]>((p, i) => copy(store[p.Identifier]));
            var saved = new List<string>();
            dal.Setup(f => f.Repositories.ContractingPartyRepository.Save(It.IsAny<IContractingParty>())).Callback<IContractingParty>(p => { saved.Add(p.Email); store[p.Identifier] = p; });
            // The services' store holds an extract and a financial statement of Ромашка.
            var services = new Mock<IServicesDalFacade> { DefaultValue = DefaultValue.Mock };
            var extract = new Mock<IOrderedStatement> { DefaultValue = DefaultValue.Mock }.SetupAllProperties().Object;
            var statement = new Mock<IFinancialStatement> { DefaultValue = DefaultValue.Mock }.SetupAllProperties().Object;
            services.Setup(f => f.Repositories.OrderedStatementRepository.Query(It.Is<DocumentQueryParam>(q => q.ContractorIdentifier == romashka.Identifier))).Returns(new[] { extract });
            services.Setup(f => f.Repositories.FinancialStatementRepository.Query(It.Is<FinancialStatementQueryParam>(q => q.ContractorIdentifier == romashka.Identifier))).Returns(new[] { statement });
            var settings = new Mock<IApplicationSettingsService>();
            settings.Setup(s => s.GetSetting<bool>("UI:DocumentsPage.IsShowPage")).Returns(true);
            settings.Setup(s => s.GetSetting<bool>("UI:ServicesPage.IsShowPage")).Returns(true);
            var uiThread = new Mock<IDispatcherService>();
            uiThread.Setup(d => d.ExecuteInUIThread(It.IsAny<Action>())).Callback<Action>(a => a());
            var start = ModuleStart.MainShell().Keep(dal.Object).Keep(new Mock<IEdoUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(services.Object).Keep(new Mock<IServicesUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(settings.Object).Keep(uiThread.Object).Keep<IHostContentFactory>(null)
                .Initialize(typeof(EdoModule));
            var container = start.Container;
            // The services module's handler after its navigation into the card's regions: it sets up their panels.
            container.Resolve<IEventAggregator>().GetEvent<OpenContractorEvent>().Subscribe(opened =>
            {
                container.Resolve<IContractorEgrulParametersViewModel>().Setup(opened.GetContractorFunc, opened.AddCancelAction, opened.AddSaveAction);
                container.Resolve<IContractorFinParametersViewModel>().Setup(opened.GetContractorFunc, opened.AddCancelAction, opened.AddSaveAction);
            }, true);
            start.Initialize(typeof(ServicesModule));
            var list = (ContractorsListViewModel)container.Resolve<IContractorsListViewModel>();
            list.LoadContractors();
            var row = list.ContractorAdapters.Single(a => a.Name == "Ромашка");

            var openCard = OpenCard(container);
            Func<IContractorAdapter, IContractorEditViewModel> open = opened =>
            {
                var model = openCard();
                // The services module's own handler, subscribed after the stand-in, stops where it looks the panels up.
                try { typeof(ContractorsListViewModel).GetMethod("SetupCard", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { model, opened.AdaptedItem }); }
                catch (TargetInvocationException e) when (e.InnerException is FileNotFoundException) { }
                return model;
            };
            Action<IContractorEditViewModel> awaitSave = model =>
            {
                var deadline = DateTime.Now.AddSeconds(10);
                while (model.IsBusy && DateTime.Now < deadline) Thread.Sleep(20);
            };

            var card = open(row);
            Assert.Equal(new[] { "Ромашка", "7701000001" }, new[] { card.OrganizationName, card.InnVal });
            // The e-mail dialog (WPF's) hands its address to the card's counterparty.
            card.Contractor.Email = "office@romashka.example";
            card.Commands["SaveAndClose"].Execute(null);

            awaitSave(card);
            Assert.True(card.CanCloseDialog);
            Assert.Equal(new[] { "office@romashka.example" }, saved);
            Assert.NotSame(row, list.ContractorAdapters.Single(a => a.Name == "Ромашка"));
            Assert.Equal("office@romashka.example", list.ContractorAdapters.Single(a => a.Name == "Ромашка").AdaptedItem.Email);
            Mock.Get(services.Object.Repositories.OrderedStatementRepository).Verify(r => r.Save(extract));
            Mock.Get(services.Object.Repositories.FinancialStatementRepository).Verify(r => r.Save(statement));
            Assert.Equal(new Guid?[] { romashka.Identifier, romashka.Identifier }, new[] { extract.ContractorIdentifier, statement.ContractorIdentifier });
            // The next card of the session stands open in its dialog (it doesn't close as it is shown), and saves.
            var next = open(list.ContractorAdapters.Single(a => a.Name == "Партнер"));
            Assert.False(next.CanCloseDialog);
            next.Contractor.Email = "office@partner.example";
            next.Commands["Save"].Execute(null);
            awaitSave(next);
            Assert.Equal(new[] { "office@romashka.example", "office@partner.example" }, saved);
        }
    }
}
