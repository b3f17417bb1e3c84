using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.DAL.QueryObjects;
using LANBEREL.CalviNia.Module;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.Module;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Infrastructure.Module.Services;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.Module;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.Module;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.Talrefen.Module;
using LANBEREL.Tests;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Shell.Tests
{
    public class NavigationTreeFactoryTests
    {
        /// <summary>A module's database (a host we lack) with a connection of the company.</summary>
        private static void Connected<TDal, TUoW>(ModuleStart start, Expression<Func<TDal, bool>> connectionExists) where TDal : class where TUoW : class
        {
            var dal = new Mock<TDal> { DefaultValue = DefaultValue.Mock };
            dal.Setup(connectionExists).Returns(true);
            start.Keep(dal.Object).Keep(new Mock<TUoW> { DefaultValue = DefaultValue.Mock }.Object);
        }

        /// <summary>
        /// The functions the navigation tree factory hands the main program's trees (the trees are WPF
        /// controls), over the node service as the started modules fill it, run for a company with
        /// connections of every module: the modules that registered no tree give none, and each that did
        /// gets as far as making its tree view, which needs WPF. The node service is the infrastructure
        /// module's singleton (Mono refuses the method that registers it, and its replay drops the
        /// lifetime); the tax and statistics modules register their trees in methods that Mono refuses
        /// too, so they are not started.
        /// </summary>
        [Fact]
        public void ConnectionsTreeFunctions_RunForACompany_AndReachEachRegisteredModulesTree()
        {
            var start = ModuleStart.MainShell();
            var nodes = new TreeViewNodeService(start.Container.Resolve<IEventAggregator>());
            start.Keep<ITreeViewNodeService>(nodes);
            Connected<IFsrarDalFacade, IFsrarUoWService>(start, d => d.Repositories.ConnectionRepository.QueryExists(It.IsAny<FsrarConnectionQueryParam>()));
            Connected<IPribevioDalFacade, IPribevioUoWService>(start, d => d.Repositories.ConnectionRepository.QueryExists(It.IsAny<PribevioConnectionQueryParam>()));
            Connected<IPfrDalFacade, IPfrUoWService>(start, d => d.Repositories.ConnectionRepository.QueryExists(It.IsAny<PfrConnectionQueryParam>()));
            Connected<ICalviNiaDalFacade, ICalviNiaUoWService>(start, d => d.Repositories.ConnectionRepository.QueryExists(It.IsAny<CalviNiaConnectionQueryParam>()));
            Connected<ITalrefenDalFacade, ITalrefenUoWService>(start, d => d.Repositories.ConnectionRepository.QueryExists(It.IsAny<TalrefenConnectionQueryParam>()));
            foreach (var module in new[] { typeof(FsrarModule), typeof(PribevioModule), typeof(PfrModule), typeof(CalviNiaModule), typeof(TalrefenModule) })
                start.Initialize(module);
            var functions = (IEnumerable<Func<ICompany, IConnectionTree>>)typeof(NavigationTreeFactory)
                .GetMethod("GetConnectionsTreeFunc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new NavigationTreeFactory(nodes), null);
            var company = Mock.Of<ICompany>(c => c.Identifier == Guid.NewGuid());

            var reached = functions.Select(f =>
            {
                try
                {
                    return f(company) == null ? null : "a tree made without WPF";
                }
                catch (TypeLoadException ex)
                {
                    return ex.TargetSite.DeclaringType.Assembly.GetName().Name;
                }
            }).Where(m => m != null).ToList();

            Assert.Equal(new[] { "LANBEREL.Pribevio.Module", "LANBEREL.Pfr.Module", "LANBEREL.Fsrar.Module", "LANBEREL.CalviNia.Module", "LANBEREL.Talrefen.Module" }, reached);
        }

        /// <summary>
        /// The navigation tree's «Просмотрено» hands no company: the company chosen in the tree (the
        /// application state's) reaches a module's handler, the social fund's, which looks up its
        /// connection to mark its exchanges viewed.
        /// </summary>
        [Fact]
        public void SetViewed_WithNoParameter_ReachesAModulesHandler_WithTheChosenCompany()
        {
            var start = ModuleStart.MainShell();
            var appState = new ApplicationState(start.Container.Resolve<IEventAggregator>());
            var fss = new Mock<IPribevioDalFacade> { DefaultValue = DefaultValue.Mock };
            start.Keep<IApplicationState>(appState).Keep(fss.Object).Keep(new Mock<IPribevioUoWService> { DefaultValue = DefaultValue.Mock }.Object).Initialize(typeof(PribevioModule));
            var tree = start.Container.Resolve<NavigationTreeViewModel>();
            var company = Mock.Of<ICompany>(c => c.Identifier == Guid.NewGuid());
            appState.CurrentSelectedCompany = company;

            tree.Commands["SetViewed"].Execute(null);

            fss.Verify(d => d.Repositories.ConnectionRepository.Query(It.Is<PribevioConnectionQueryParam>(q => q.CompanyIdentifier == company.Identifier)));
        }
    }
}
