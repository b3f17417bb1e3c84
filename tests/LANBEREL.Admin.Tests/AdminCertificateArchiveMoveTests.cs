/*
 * Resolves the admin module's content-store migration with settings that point
 * inf:DatabaseDirrectoryPath at a fresh temporary folder. It then moves one certificate history
 * row's archive out to that folder and back. The row's bytes are cleared between the two moves, so
 * the bytes it ends up with can only have been read back from the file store.
 */
using System;
using System.IO;
using LANBEREL.Admin.Module;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Implimentation;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Tests;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Admin.Tests
{
    /// <summary>
    /// The move of the companies' certificate archives as the admin module registers it. The rows
    /// are given in memory (SQL Server is a host we lack); the file store is a temporary folder.
    /// </summary>
    public class AdminCertificateArchiveMoveTests
    {
        [Fact]
        public void CertificateArchive_MovesToTheFileStore_AndBack()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var settings = new Mock<IApplicationSettingsService>();
            settings.Setup(s => s.GetSetting<string>("inf:DatabaseDirrectoryPath")).Returns(folder);
            // The resolved interface is cast to InfrastructureContentStoreMigration, and the cast
            // throws if the module registers another type. DefaultValue.Mock makes unset members
            // of the facade and unit-of-work objects return further Moq objects instead of null.
            var migration = (InfrastructureContentStoreMigration)ModuleStart.AdminShell().Keep(settings.Object)
                .Keep(new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Initialize(typeof(AdminModule), "ConfigureContainerServices", "ConfigureContainerViewModels")
                .Container.Resolve<IInfrastructureContentStoreMigration>();
            var row = new CompanyCertificatesHistory
            {
                Identifier = Guid.NewGuid().ToString(), NameFromCertificate = "ООО Альфа", DocumentsZipContent = new byte[] { 1, 2, 3 },
                Company = new Company { Identifier = Guid.NewGuid().ToString() }
            };
            var rows = new[] { row };
            try
            {
                // The first move reports 1, the single row in the array.
                Assert.Equal(1, migration.Move(rows, () => null, true));
                row.DocumentsZipContent = null;
                migration.Move(rows, () => null, false);

                Assert.Equal(new byte[] { 1, 2, 3 }, row.DocumentsZipContent);
                Assert.Equal("ООО Альфа", row.NameFromCertificate);
            }
            finally
            {
                // The folder may not exist if the first move failed before writing, hence the
                // check before deleting it.
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}
