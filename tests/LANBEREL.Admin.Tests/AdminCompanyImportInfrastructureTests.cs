/*
 * Runs ImportFrom on the admin module's content-store migration and checks how a single company is
 * carried over. The source and target repository sets both come from one facade. The source
 * company belongs to a group named Филиалы and has one certificate history record, whose content
 * loader records whether a unit of work is current. The target already has its own Филиалы group,
 * and the company passed to its Save is captured.
 */
using System;
using LANBEREL.Admin.Module;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Admin.Tests
{
    /// <summary>
    /// The infrastructure part of the company import as the admin module registers it, over the
    /// DAL's interfaces (SQL Server is a host we lack): the other database's repositories answer
    /// while its read-only scope is open.
    /// </summary>
    public class AdminCompanyImportInfrastructureTests
    {
        [Fact]
        public void Import_JoinsTheCompanyToTheGroupOfItsName_AndSavesTheHistoryReadFromTheSource()
        {
            var facade = new Mock<IInfrastructureDalFacade>();
            var source = new Mock<IRepositorySet> { DefaultValue = DefaultValue.Mock };
            var target = new Mock<IRepositorySet> { DefaultValue = DefaultValue.Mock };
            // Only GetRepositories(false, null) returns the source set. ImportFrom is called with
            // false and null below; other arguments would get the facade's default of null.
            facade.Setup(f => f.GetRepositories(false, null)).Returns(source.Object);
            facade.Setup(f => f.Repositories).Returns(target.Object);
            var uow = new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock };
            var readInSource = false;
            var company = new ProxyCompanyEntity(null, () => new IBankRequisites[0], () => new ICompanyCertificatesHistoryRecord[]
            {
                new CompanyCertificatesHistoryRecord(() =>
                {
                    // This is true only if the record's content is read while a unit of work is
                    // open, that is, inside the source's scope.
                    readInSource = UnitOfWork.UnitOfWork.Current != null;
                    return new byte[] { 1, 2 };
                })
            }) { Identifier = Guid.NewGuid(), CompanyGroup = new CompanyGroupEntity("Филиалы") };
            Mock.Get(source.Object.CompanyGroupsRepository).Setup(r => r.GetAll()).Returns(new[] { company.CompanyGroup });
            Mock.Get(source.Object.CompaniesRepository).Setup(r => r.Query(It.IsAny<CompanyQueryParam>())).Returns(new[] { company });
            var group = new CompanyGroupEntity("Филиалы");
            var groups = Mock.Get(target.Object.CompanyGroupsRepository);
            groups.Setup(r => r.GetAll()).Returns(new[] { group });
            ICompany saved = null;
            Mock.Get(target.Object.CompaniesRepository).Setup(r => r.Save(It.IsAny<ICompany>())).Callback<ICompany>(c => saved = c);
            var migration = ModuleStart.AdminShell().Keep(new Mock<IApplicationSettingsService>().Object).Keep(facade.Object).Keep(uow.Object)
                .Initialize(typeof(AdminModule), "ConfigureContainerServices", "ConfigureContainerViewModels")
                .Container.Resolve<IInfrastructureContentStoreMigration>();

            migration.ImportFrom("Data Source=other;Initial Catalog=LANBEREL.DB;Integrated Security=True", false, null,
                new Mock<IProgressReport>().Object);

            // No group is added, and the saved company takes the target's existing instance, so
            // groups are matched by name, not by identity.
            groups.Verify(r => r.Add(It.IsAny<ICompanyGroup>()), Times.Never());
            Assert.Same(group, saved.CompanyGroup);
            // Both change flags are expected set, including bank requisites whose source list is
            // empty.
            Assert.True(saved.IsCertificatesHistoryChanged);
            Assert.True(saved.IsBankRequisitesChanged);
            Assert.True(readInSource);
        }
    }
}
