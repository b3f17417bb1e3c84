/*
 * Builds the infrastructure module's container around a mocked DAL facade and a dispatcher that
 * runs UI work inline. The test then drives the drafts list through a filter, an all-pages
 * selection, a reload, a single tick and a group delete. Each draft records itself when its delete
 * activity is requested, which shows exactly which drafts the delete reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Module;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Tests;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    public class DirtyDocumentsListTests
    {
        /// <summary>
        /// Drafts on two pages of one, all pages selected; a filter arrives and the list reloads,
        /// and the user ticks the one shown draft: the group delete deletes that draft alone.
        /// Hosts stood in: the database (the DAL behind its interfaces) and WPF's UI thread, which
        /// runs what it is handed until the delete opens its progress window.
        /// </summary>
        [Fact]
        public void DraftsList_AfterAllPagesSelectedAndReload_DeletesOnlyTheTickedDraft()
        {
            // Each draft's DeleteActivity records the draft and returns a mock activity, so the
            // list sees no difference.
            var deleted = new List<IReportingInformation>();
            var drafts = Enumerable.Range(0, 2).Select(i => new ReportingInformationEntity { Identifier = Guid.NewGuid() }).ToList();
            drafts.ForEach(d => d.DeleteActivity = c => { deleted.Add(d); return Mock.Of<LANBEREL.Repository.Activities.IActivity>(); });
            var database = new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock };
            // A count of 2 with one item per page makes two pages.
            database.Setup(f => f.Repositories.ReportingInfoRepository.QueryCount(It.IsAny<ReportingInformationQueryParam>())).Returns(2);
            database.Setup(f => f.Repositories.ReportingInfoRepository.Query(It.IsAny<ReportingInformationQueryParam>()))
                .Returns((ReportingInformationQueryParam q) => drafts.Skip(q.SkipCount ?? 0).Take(q.TakeCount ?? 2).ToArray());
            var ui = true;
            var uiThread = new Mock<IDispatcherService>();
            // While ui is true, UI-thread work runs at once on the calling thread. Afterwards it
            // is dropped, so the progress window the delete opens does not run.
            uiThread.Setup(d => d.ExecuteInUIThread(It.IsAny<Action>())).Callback<Action>(a => { if (ui) a(); });
            // The container gets the mocked facade, the unit of work, the dispatcher and a null
            // content factory, then runs only the named configuration steps of
            // InfrastructureModule.
            var container = ModuleStart.MainShell().Keep(database.Object).Keep(new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(uiThread.Object).Keep<IHostContentFactory>(null)
                .Initialize(typeof(InfrastructureModule), "ConfigureContainerCommon", "ConfigureContainerServices", "ConfigureContainerServicesHeavy", "ConfigureContainerViewModels").Container;
            var list = (DirtyDocumentsListViewModel)container.Resolve<IDirtyDocumentsListViewModel>();
            var filter = container.Resolve<IEventAggregator>().GetEvent<DirtyDocumentsListFilterChangedEvent>();
            // One item per page is set before the first filter, so the first load shows one of the
            // two drafts.
            list.ItemsPerPage = 1;
            filter.Publish(new ReportingInformationQueryParam { ForCompanies = new List<ICompany>() });
            // SpinUntil returns false after 30 seconds, so a load that never finishes fails here.
            Assert.True(SpinWait.SpinUntil(() => list.Documents != null && list.Documents.Count() == 1 && !list.IsBusy, TimeSpan.FromSeconds(30)));
            // «Все страницы» in the selection mode dialog.
            list.SelectionModeDialog.Raised += (s, e) => ((UserDialogNotification)e.Context).Commands.Last().Command.Execute(null);
            // The command raises the selection mode dialog, and the handler above picks all pages.
            list.Commands["SelectDocuments"].Execute(null);

            filter.Publish(new ReportingInformationQueryParam { ForCompanies = new List<ICompany>() });
            // After the reload the shown draft must come back unticked, even though all pages were
            // selected before.
            Assert.True(SpinWait.SpinUntil(() => !list.Documents.Single().IsSelected && !list.IsBusy, TimeSpan.FromSeconds(30)));
            list.Documents.Single().IsSelected = true;
            ui = false;
            list.Commands["DeleteGroup"].Execute(null);

            // Only the first page's draft, the one ticked, is deleted. The draft on the other page
            // is left alone.
            Assert.Equal(new[] { drafts[0] }, deleted);
        }
    }
}
