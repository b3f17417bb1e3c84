using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.Specifications;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Infrastructure.Module;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Repository.Enums;
using LANBEREL.Tests;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Moq;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    public class CompaniesListTests
    {
        /// <summary>
        /// The page size that the view's constructor sets from the start height, worked out from
        /// its built code (the view needs WPF): the height, the constants and the arithmetic it
        /// applies before it sets ItemsPerPage.
        /// </summary>
        private static int PageSizeOf(string view, double startHeight)
        {
            var stack = new Stack<double>();
            using (var assembly = AssemblyDefinition.ReadAssembly(typeof(InfrastructureModule).Assembly.Location))
            {
                foreach (var instruction in assembly.MainModule.GetType(view).Methods.Single(m => m.IsConstructor).Body.Instructions)
                {
                    var called = (instruction.Operand as MethodReference)?.Name;
                    if (instruction.OpCode == OpCodes.Ldc_R8)
                        stack.Push((double)instruction.Operand);
                    else if (called == "get_WindowStartHeight")
                        stack.Push(startHeight);
                    else if (instruction.OpCode == OpCodes.Sub || instruction.OpCode == OpCodes.Div)
                    {
                        var right = stack.Pop();
                        var left = stack.Pop();
                        stack.Push(instruction.OpCode == OpCodes.Sub ? left - right : left / right);
                    }
                    else if (called == "Floor")
                        stack.Push(Math.Floor(stack.Pop()));
                    else if (called == "set_ItemsPerPage")
                        return Convert.ToInt32(stack.Pop());
                }
            }
            throw new InvalidOperationException(view + " sets no page size");
        }

        /// <summary>
        /// The companies list of the main program's infrastructure module, with the page size its
        /// view sets from a start height of 700, lists the user's 25 companies on two pages, each
        /// as full as that size allows. Hosts stood in: the database (the DAL behind its
        /// interfaces, with its own company specifications) and WPF (the view, whose page size is
        /// read from its code, the UI thread, which runs what it is handed, and the dialogs' host
        /// factory, which the paging never calls).
        /// </summary>
        [Fact]
        public void CompaniesList_WithItsViewsPageSize_Lists25CompaniesOnTwoPages()
        {
            var companies = Enumerable.Range(1, 25).Select(i => Mock.Of<ICompany>(c => c.Identifier == Guid.NewGuid() && c.Title == "Компания " + i.ToString("00"))).ToList();
            var list = ListOf(companies, out _);
            var pageSize = PageSizeOf("LANBEREL.Infrastructure.Module.Views.CompaniesListView", 700);

            list.ItemsPerPage = pageSize;
            Assert.True(SpinWait.SpinUntil(() => !list.IsBusy, TimeSpan.FromSeconds(30)));
            var first = list.Companies.Select(c => c.FullTitle).ToList();
            list.CurrentPageNumber = 2;
            Assert.True(SpinWait.SpinUntil(() => !list.IsBusy, TimeSpan.FromSeconds(30)));
            var second = list.Companies.Select(c => c.FullTitle).ToList();

            Assert.Equal(15, pageSize);
            Assert.Equal(new[] { 15, 10 }, new[] { first.Count, second.Count });
            Assert.Equal(companies.Select(c => c.Title).OrderBy(t => t), first.Concat(second));
            Assert.Equal(25, list.TotalItemsCount);
        }

        /// <summary>
        /// Deleting the only company of the last page, while that page is shown, lists the page
        /// before it.
        /// </summary>
        [Fact]
        public void CompaniesList_AfterTheLastPagesOnlyCompanyIsDeleted_ListsThePageBefore()
        {
            var companies = Enumerable.Range(1, 16).Select(i => Mock.Of<ICompany>(c => c.Identifier == Guid.NewGuid() && c.Title == "Компания " + i.ToString("00"))).ToList();
            var list = ListOf(companies, out var events);
            list.ItemsPerPage = 15;
            Assert.True(SpinWait.SpinUntil(() => !list.IsBusy, TimeSpan.FromSeconds(30)));
            list.CurrentPageNumber = 2;
            Assert.True(SpinWait.SpinUntil(() => !list.IsBusy, TimeSpan.FromSeconds(30)));

            events.GetEvent<CompanyEditCompleteEvent>().Publish(new CompanyEditCompleteEventArgs(companies.Last(), WorkMode.Delete));

            Assert.True(SpinWait.SpinUntil(() => !list.IsBusy, TimeSpan.FromSeconds(10)));
            Assert.Equal(1, list.CurrentPageNumber);
            Assert.Equal(15, list.Companies.Count);
        }

        /// <summary>The companies list over the user's companies, with the module's events.</summary>
        private static ICompaniesListViewModel ListOf(List<ICompany> companies, out IEventAggregator events)
        {
            var start = ModuleStart.MainShell();
            var state = new ApplicationState(start.Container.Resolve<IEventAggregator>()) { CompaniesAvailableForCurrentUser = companies, WindowStartHeight = 700 };
            var database = new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock };
            database.Setup(f => f.Specifications).Returns(new SpecificationsSets(state));
            var uiThread = new Mock<IDispatcherService>();
            uiThread.Setup(d => d.ExecuteInUIThread(It.IsAny<Action>())).Callback<Action>(a => a());
            var container = start.Keep(database.Object).Keep(new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep<IApplicationState>(state).Keep(uiThread.Object)
                // HostContentFactory's CreateHost returns a WPF content (BaseCanCloseContent): where
                // its type is set up before that content's type was ever looked up, as the light
                // module's start test does when xunit runs it first, Mono refuses it for the process.
                .Keep<IHostContentFactory>(null)
                .Initialize(typeof(InfrastructureModule), "ConfigureContainerCommon", "ConfigureContainerServices", "ConfigureContainerServicesHeavy", "ConfigureContainerViewModels").Container;
            events = container.Resolve<IEventAggregator>();
            return container.Resolve<ICompaniesListViewModel>();
        }
    }
}
