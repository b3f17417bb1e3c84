/*
 * Checks the infrastructure module's view models one at a time. Each test builds its view model
 * through Make, which fills the single public constructor from the objects given and Moq mocks for
 * the rest, then runs one command, property change or event and checks the result. A real
 * EventAggregator is passed wherever events are involved, so published events reach the view
 * model's own subscriptions. The mocks use DefaultValue.Mock, so chained calls on a service return
 * further mocks instead of null.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using Microsoft.Practices.Prism.Events;
using Moq;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    /// <summary>
    /// The infrastructure module's view models on their own, over a real event aggregator and
    /// mocks of the services they don't reach here.
    /// </summary>
    public class InfrastructureViewModelsTests
    {
        /// <summary>Makes a view model with the given services and mocks for the others.</summary>
        private static T Make<T>(params object[] given)
        {
            // Single throws unless the type has exactly one public constructor, so Make suits only
            // view models built that way.
            var constructor = typeof(T).GetConstructors().Single();
            // For each parameter, the first given object that is an instance of its type wins: an
            // EventAggregator fills an IEventAggregator parameter, and a parameter nothing matches
            // gets MockOf. Given objects that match no parameter are ignored.
            return (T)constructor.Invoke(constructor.GetParameters()
                .Select(p => given.FirstOrDefault(p.ParameterType.IsInstanceOfType) ?? MockOf(p.ParameterType)).ToArray());
        }

        /// <summary>A mock of the service, or null where it names WPF types (Mono has none).</summary>
        private static object MockOf(Type type)
        {
            // Closes Mock<> over the runtime type and holds it as the non-generic Mock base,
            // because the parameter type is known only through reflection.
            var mock = (Mock)Activator.CreateInstance(typeof(Mock<>).MakeGenericType(type));
            mock.DefaultValue = DefaultValue.Mock;
            try
            {
                // Reading Object creates the proxy, which loads the assemblies that the interface
                // refers to. A FileNotFoundException from that load is caught below and becomes a
                // null argument.
                return mock.Object;
            }
            catch (System.IO.FileNotFoundException)
            {
                return null;
            }
        }

        [Fact]
        public void TheLastLineOfAFullProtocolPage_IsShown()
        {
            var progress = Make<ProgressReportViewModel>(new EventAggregator());

            // Writes exactly MaxProtocolLinesPerPage lines, so the last line lands on the boundary
            // where a page is full.
            for (var line = 1; line <= ProgressReportViewModel.MaxProtocolLinesPerPage; line++)
                progress.ReportProgress("строка " + line);

            Assert.EndsWith("строка " + ProgressReportViewModel.MaxProtocolLinesPerPage, progress.ProtocolText);
        }

        [Fact]
        public void TheGroupsButton_BeforeAnyCompaniesListIsShown_SwitchesGroupEditing()
        {
            var page = Make<MainCompanyViewModel>(new EventAggregator());

            // The command is looked up by its key and run before any list has been loaded into the
            // page.
            page.Commands["ChangeGroupEditorMode"].Execute(null);

            Assert.True(page.IsGroupEditorMode);
        }

        [Fact]
        public void ASavedCompany_BeforeTheReportingPageIsOpened_IsTakenByTheNavigationTree()
        {
            var events = new EventAggregator();
            var settings = new Mock<IApplicationSettingsService> { DefaultValue = DefaultValue.Mock };
            // With this setting true, the reporting page counts as shown, and the navigation
            // tree's handling of the event below takes that branch.
            settings.Setup(s => s.GetSetting<bool>("UI:ReportingPage.IsShowPage")).Returns(true);
            Make<NavigationTreeViewModel>(events, settings.Object);

            // No assertion follows. The test passes as long as publishing the edit-complete event
            // throws nothing inside the view model's handler.
            events.GetEvent<CompanyEditCompleteEvent>().Publish(new CompanyEditCompleteEventArgs(Mock.Of<ICompany>(), WorkMode.Edit));
        }

        [Fact]
        public void TheLetterToSupport_KeepsOneProductLine_WhenItsTextIsSetAgain()
        {
            var support = Make<SupportViewModel>(new EventAggregator(),
                Mock.Of<IVariableResources>(r => r.ProductName == "LANBEREL" && r.ProductVersion == "1.2"));

            support.Text = "Вопрос";
            // The text read back already ends with ProductInfo. Assigning it again must not add a
            // second copy, so the expected value has one suffix.
            support.Text = support.Text;

            Assert.Equal("Вопрос" + support.ProductInfo, support.Text);
        }

        [Fact]
        public void TheUpdaterDialog_SchedulesEachManualUpdateOnce_AndStartsOnce()
        {
            var update = Mock.Of<IUpdateActivity>();
            var requests = new Mock<IUpdateRequestService> { DefaultValue = DefaultValue.Mock };
            // The setup matches RequestSet(Manual), then exactly four Request calls, then Done.
            // Only a chain of that shape returns the single update activity.
            requests.Setup(r => r.RequestSet(UpdateMode.Manual).Request(It.IsAny<UpdateRequestNames>()).Request(It.IsAny<UpdateRequestNames>())
                .Request(It.IsAny<UpdateRequestNames>()).Request(It.IsAny<UpdateRequestNames>()).Done()).Returns(new[] { update });
            var scheduler = new Mock<IUpdateActivityScheduler>();

            Make<UpdaterProcessDialogViewModel>(requests.Object, scheduler.Object);

            // Both checks run right after construction with no other call, so the scheduling and
            // the start happen while the dialog's view model is being built.
            scheduler.Verify(s => s.Shedule(update, It.IsAny<IShedulProgressReport>()), Times.Once());
            scheduler.Verify(s => s.Start(), Times.Once());
        }
    }
}
