using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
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
    /// filter, as the module joins them.
    /// </summary>
    public class TaxTreeNodesTests
    {
        [Fact]
        public void DraftsNodeSelected_ReachesTheDraftsListFilter_WithTheConnectionsDrafts()
        {
            var start = ModuleStart.MainShell().WithInfrastructureSettings()
                .Keep(new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object).Initialize(typeof(TaxModule));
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
    }
}
