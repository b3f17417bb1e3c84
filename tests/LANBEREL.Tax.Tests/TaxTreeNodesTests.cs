using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.Module;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tests;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    /// <summary>
    /// The tax tree of a connection hands its drafts node to the drafts list through the list's
    /// filter, as the module joins them, and tells the company's row in the navigation tree its count.
    /// </summary>
    public class TaxTreeNodesTests
    {
        /// <summary>The tax module started over its database (a host we lack) behind its interfaces.</summary>
        private static ModuleStart Started()
        {
            return ModuleStart.MainShell().WithInfrastructureSettings()
                .Keep(new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object).Initialize(typeof(TaxModule));
        }

        [Fact]
        public void DraftsNodeSelected_ReachesTheDraftsListFilter_WithTheConnectionsDrafts()
        {
            var start = Started();
            var connection = Mock.Of<IConnection>(c => c.Identifier == Guid.NewGuid() && c.Company == Mock.Of<ICompany>(m => m.TitleWithComment == "ООО Ромашка"));
            var tree = start.Container.Resolve<CommonTreeViewModel>();
            tree.InitializeConnection(connection);
            var filter = start.Container.Resolve<ITaxDirtyDocumentsListFilterViewModel>();
            TaxDirtyFilterChangedArg listFilter = null;
            start.Container.Resolve<IEventAggregator>().GetEvent<TaxDirtyDocumentsFilterChangedEvent>().Subscribe(a => listFilter = a, true);

            tree.NodeCommands[NavigationTreeNodes.DirtyDocuments].Execute(null);

            GC.KeepAlive(filter);
            Assert.Equal(NavigationTreeNodes.DirtyDocuments, tree.State);
            Assert.Same(connection, listFilter.Connection);
            Assert.True(listFilter.QueryFilter.Value.IsDirty);
            Assert.Equal(new[] { connection.Identifier.ToString() }, listFilter.QueryFilter.Value.RelatedConnectionsIdentifiers);
        }

        /// <summary>
        /// The tree as the tax tree factory makes it in its default mode (its view needs WPF), for
        /// a company with an unviewed document: the company's row reads it as a connection info and
        /// gets its count when it recounts, and its new count when a mail check, a send from the
        /// header or «Просмотрено» ask every tree to recount (TreesCountersRecalsEvent).
        /// </summary>
        [Fact]
        public void TreeOfACompanyWithAnUnviewedDocument_RaisesCountChanged_WithItsCount_AfterARecount_AndOnTreesCountersRecals()
        {
            var start = Started();
            var connection = Mock.Of<IConnection>(c => c.Identifier == Guid.NewGuid() && c.Company == Mock.Of<ICompany>(m => m.Identifier == Guid.NewGuid()));
            var statistic = start.Container.Resolve<ITaxReportingStatisticRepository>();
            statistic.UpdateCounterOnViewedChanged(connection.Company, Mock.Of<IDocument>(d => d.IsDocument));
            var tree = start.Container.Resolve<CommonTreeViewModel>();
            tree.InitializeConnection(connection);
            ICompanyConnectionInfo info = tree;
            long? counted = null;
            info.CountChanged += (s, e) => counted = ((ICompanyConnectionInfo)s).AttentionDocumentsCount;
            var events = start.Container.Resolve<IEventAggregator>();

            events.GetEvent<RecalcTreeCounters>().Publish(connection);
            Assert.Equal(1, counted);

            statistic.UpdateCounterOnViewedChanged(connection.Company, Mock.Of<IDocument>(d => d.IsDocument));
            events.GetEvent<TreesCountersRecalsEvent>().Publish(null);
            Assert.Equal(2, counted);
            GC.KeepAlive(tree);
        }
    }
}
