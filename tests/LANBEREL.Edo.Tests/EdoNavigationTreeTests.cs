/*
 * Checks that the navigation tree lists only the companies available to the current user, and that
 * archived ones appear only after IsShowArchive is set. The companies are made through the real
 * InfrastructureDalFacade company builder. They are added to the same list the mocked application
 * state already returns, so the state sees both. The tree is resolved from a module container that
 * also holds that state and facade.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.Module;
using LANBEREL.Edo.Module.Views;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Implimentation;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Tests;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Edo.Tests
{
    public class EdoNavigationTreeTests
    {
        [Fact]
        public void Tree_ListsTheCompaniesTheUserHasRightsTo_TheArchivedOnlyWhenAsked()
        {
            var available = new List<ICompany>();
            var state = new Mock<IApplicationState>();
            state.SetupGet(s => s.UseCurrentUserRestrictions).Returns(true);
            state.SetupGet(s => s.CompaniesAvailableForCurrentUser).Returns(available);
            // The real facade is built over the mocked state; its second argument is not needed
            // for creating companies.
            var facade = new InfrastructureDalFacade(state.Object, null);
            Func<string, bool, ICompany> company = (inn, archive) =>
            {
                var c = facade.Repositories.CompaniesRepository.CreateNew().SetRequiredParams(inn, null).SetFullName(inn).Done();
                // Each company gets a fresh identifier so the two stay distinct.
                c.Identifier = Guid.NewGuid();
                c.IsArchive = archive;
                return c;
            };
            var current = company("7707083893", false);
            var archived = company("7736050003", true);
            // The state mock returns this list object itself, so companies added after the setup
            // are still visible through it.
            available.AddRange(new[] { current, archived });
            var settings = new Mock<IApplicationSettingsService>();
            settings.Setup(s => s.GetSetting<bool>("UI:DocumentsPage.IsShowPage")).Returns(true);
            var tree = ModuleStart.MainShell()
                .Keep(new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IEdoUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(settings.Object)
                .Keep(state.Object)
                .Keep<IInfrastructureDalFacade>(facade)
                .Initialize(typeof(EdoModule)).Container.Resolve<INavigationTreeViewModel>();

            // Navigating with a null context loads the tree's companies; only the non-archived one
            // is listed.
            tree.OnNavigatedTo(null);
            Assert.Same(current, tree.Companies.Single());

            // Setting the flag alone refreshes the list, which then holds both companies in the
            // order the state gave them.
            tree.IsShowArchive = true;
            Assert.Equal(new[] { current, archived }, tree.Companies);
        }
    }
}
