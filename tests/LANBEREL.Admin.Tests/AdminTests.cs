/*
 * Checks the connection-string type round-tripping through its string form and judging its own
 * validity. It also checks that the connection dialog passes a chosen connection to the company
 * import over a shared EventAggregator. The start-up login check runs through LoginCheck, which
 * wires mocks for one user and one setting value and returns whatever message the handler sends.
 * Two further tests drive the company user dialog: applying its list removes users marked deleted
 * or holding no rights, and adding an unknown Windows name fails with a field error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using LANBEREL.Admin.DAL;
using LANBEREL.Admin.DAL.Entities;
using LANBEREL.Admin.DAL.Facade;
using LANBEREL.Admin.Module.Enums;
using LANBEREL.Admin.Module.Events;
using LANBEREL.Admin.Module.Views;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Specifications;
using Microsoft.Practices.Prism.Events;
using Moq;
using Xunit;

namespace LANBEREL.Admin.Tests
{
    /// <summary>
    /// The admin program: the SQL connection string of the company import, built in its dialog
    /// and read back, and the check at the start that the Windows user may administer.
    /// </summary>
    public class AdminTests
    {
        [Fact]
        public void AConnectionString_BuiltFromItsParts_IsReadBackWithTheSameParts()
        {
            // Every part is set away from its default, including a Cyrillic password and a
            // backslash instance name. A part dropped or mangled by ToString and the parsing
            // constructor then shows up in one of the assertions.
            var built = new SqlConnectionString { Server = @"SRV01\SQLEXPRESS", Database = "LANBEREL.DB", IntegratedSecurity = false, UserName = "sa", Password = "секрет", Pooling = false };

            var read = new SqlConnectionString(built.ToString());

            Assert.Equal(@"SRV01\SQLEXPRESS", read.Server);
            Assert.Equal("LANBEREL.DB", read.Database);
            Assert.False(read.IntegratedSecurity);
            Assert.Equal("sa", read.UserName);
            Assert.Equal("секрет", read.Password);
            Assert.False(read.Pooling);
            Assert.True(read.IsValid);
        }

        [Fact]
        public void AConnectionString_WithSqlServerLoginButNoUser_IsNotValid()
        {
            // The three cases show the rule: a server and a database are needed, plus a user name
            // when IntegratedSecurity is off. The third case lacks only the database.
            Assert.False(new SqlConnectionString { Server = "SRV01", Database = "LANBEREL.DB", IntegratedSecurity = false }.IsValid);
            Assert.True(new SqlConnectionString { Server = "SRV01", Database = "LANBEREL.DB", IntegratedSecurity = true }.IsValid);
            Assert.False(new SqlConnectionString { Server = "SRV01", IntegratedSecurity = true }.IsValid);
        }

        [Fact]
        public void TheConnectionChosenInTheDialog_ReachesTheCompanyImport()
        {
            var events = new EventAggregator();
            // The import is built on the same aggregator as the dialog, and that shared aggregator
            // is the only link through which the chosen connection can reach it.
            var import = new ImportCompaniesViewModel(null, null, events, null, new ViewModelErrorsInfo());
            var dialog = new SqlConnectionStringViewModel(events, new ViewModelErrorsInfo());
            // The dialog starts from a connection with Windows authentication; the steps below
            // switch it to a SQL Server login with a user.
            events.GetEvent<ShowConnectionStringDilaogEvent>().Publish(new SqlConnectionString { IntegratedSecurity = true, Pooling = false });

            dialog.EnteredServerName = "SRV01";
            dialog.ConnectionString.Database = "LANBEREL.DB";
            dialog.AuthenticationType = AuthenticationType.SQLServer;
            dialog.ConnectionString.UserName = "sa";
            // Apply must accept the edited connection and allow the dialog to close. The import's
            // SqlConnectionString must then parse back to the same server, database,
            // authentication and user.
            dialog.Commands["Apply"].Execute(null);

            Assert.True(dialog.CanCloseDialog);
            var chosen = new SqlConnectionString(import.SqlConnectionString);
            Assert.Equal("SRV01", chosen.Server);
            Assert.Equal("LANBEREL.DB", chosen.Database);
            Assert.False(chosen.IntegratedSecurity);
            Assert.Equal("sa", chosen.UserName);
        }

        /// <summary>
        /// Runs ErrorLoginEventHandler once for a current login whose lookup yields the SID
        /// S-1-5-21-1. The user repository returns stored, or nothing when it is null, and the
        /// OBMENO setting is set as given. Returns the text the handler passes to the event's
        /// Message callback, or null if it passes none.
        /// </summary>
        private static string LoginCheck(IUser stored, bool obmeno)
        {
            var dal = new Mock<IAdminDalFacade> { DefaultValue = DefaultValue.Mock };
            Mock.Get(dal.Object.Repositories.UserRepository)
                .Setup(r => r.Query(It.IsAny<ISpecification<IUser>>()))
                .Returns(stored == null ? new IUser[0] : new[] { stored });
            var identify = new Mock<IWindowsIdentifyService>();
            // Every identity call the handler may make is answered: the directory is available,
            // and the current login resolves to the SID the stored users carry.
            identify.Setup(i => i.IsActiveDirectoryAvailable()).Returns(true);
            identify.Setup(i => i.GetCurrentUserLogin()).Returns(@"DOMAIN\ivanov");
            identify.Setup(i => i.GetUserInfoByLogin(@"DOMAIN\ivanov")).Returns(new WindowsUserInfo(@"DOMAIN\ivanov", "S-1-5-21-1"));
            var settings = new Mock<IApplicationSettingsService>();
            settings.Setup(s => s.GetSetting<bool>("OBMENO")).Returns(obmeno);
            string message = null;

            new ErrorLoginEventHandler(new Mock<IAdminUoWService> { DefaultValue = DefaultValue.Mock }.Object, dal.Object, identify.Object, settings.Object)
                .Handle(new ErrorLoginEvent { Message = m => message = m });
            return message;
        }

        [Fact]
        public void AtTheStart_AUserWhoIsNoAdministrator_IsTurnedAway()
        {
            // The same SID with IsAdmin false gets the refusal naming the login; with IsAdmin true
            // the handler sends no message.
            Assert.Equal(@"Пользователь DOMAIN\ivanov не имеет доступа к администрированию",
                LoginCheck(Mock.Of<IUser>(u => u.SecurityIdentifier == "S-1-5-21-1" && u.IsAdmin == false), false));
            Assert.Null(LoginCheck(Mock.Of<IUser>(u => u.SecurityIdentifier == "S-1-5-21-1" && u.IsAdmin), false));
        }

        [Fact]
        public void AtTheStart_AnUnknownUser_IsTurnedAwayOnlyWhenUsersAreChecked()
        {
            // With no stored user, the handler refuses only when OBMENO is true; with it false an
            // unknown user passes.
            Assert.NotNull(LoginCheck(null, true));
            Assert.Null(LoginCheck(null, false));
        }

        /// <summary>
        /// Builds a company user whose User carries the given SID and whose rights map holds only
        /// the Tax module, enabled or not as taxAvailable says.
        /// </summary>
        private static ICompanyUser CompanyUser(string securityIdentifier, bool taxAvailable)
        {
            return Mock.Of<ICompanyUser>(u => u.User == Mock.Of<IUser>(x => x.SecurityIdentifier == securityIdentifier)
                && u.DepartmentsAvailability == new Dictionary<ModuleType, bool> { { ModuleType.Tax, taxAvailable } });
        }

        [Fact]
        public void CompanyAccess_Applied_KeepsTheListedUsersWithRights_AndRemovesTheDeletedAndThoseWithoutRights()
        {
            var events = new EventAggregator();
            var company = new Mock<ICompany>();
            // S-KEEP has Tax rights and stays. S-NONE has no rights. S-GONE has rights but is
            // deleted in the dialog below.
            company.Setup(c => c.Users).Returns(new[] { CompanyUser("S-KEEP", true), CompanyUser("S-NONE", false), CompanyUser("S-GONE", true) });
            var dal = new Mock<IAdminDalFacade> { DefaultValue = DefaultValue.Mock };
            // Reload hands back the same company mock, so RemoveUser and Save can be verified on
            // it.
            Mock.Get(dal.Object.Repositories.CompanyRepository).Setup(r => r.Reload(company.Object)).Returns(company.Object);
            var uow = new Mock<IAdminUoWService> { DefaultValue = DefaultValue.Mock };
            var changed = false;
            events.GetEvent<CompanyUsersChangedEvent>().Subscribe(e => changed = true);
            var dialog = new AddUserDialogViewModel(events, uow.Object, dal.Object, new ViewModelErrorsInfo(), null, null);

            events.GetEvent<CompanySelectedEvent>().Publish(company.Object);
            // Selecting the company loads its users while IsBusy is set. The wait ends once
            // loading has finished and all three are listed, or fails after five seconds.
            Assert.True(SpinWait.SpinUntil(() => !dialog.IsBusy && dialog.UserInfos.Count() == 3, 5000));
            dialog.Commands["DeleteUser"].Execute(dialog.UserInfos.Single(u => u.SecurityIdentifier == "S-GONE"));
            dialog.Commands["Apply"].Execute(null);

            // Apply must remove both the deleted user and the one without rights, keep S-KEEP,
            // save the company, raise CompanyUsersChangedEvent and let the dialog close.
            company.Verify(c => c.RemoveUser("S-GONE"));
            company.Verify(c => c.RemoveUser("S-NONE"));
            company.Verify(c => c.RemoveUser("S-KEEP"), Times.Never());
            Mock.Get(dal.Object.Repositories.CompanyRepository).Verify(r => r.Save(company.Object));
            Assert.True(changed && dialog.CanCloseDialog);
        }

        [Fact]
        public void AddingAUser_ThatWindowsDoesNotKnow_IsRefusedWithItsError()
        {
            var dialog = new AddUserDialogViewModel(new EventAggregator(), null, null, new ViewModelErrorsInfo(), null, null) { UserName = "нет-такого-пользователя" };

            dialog.Commands["AddUser"].Execute(null);

            // The failure is read through IDataErrorInfo under the UserName key, which ties the
            // message to that input field.
            Assert.Equal("Не удается найти пользователя с таким именем", ((IDataErrorInfo)dialog)["UserName"]);
        }
    }
}
