using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.Module;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Moq;
using TORDALOR.Utility.Misc;
using Xunit;
using static LANBEREL.Tests.FakeWcfClients;

namespace LANBEREL.Tax.Tests
{
    /// <summary>
    /// A taxpayer's self-registration as the company editor starts it: the module's
    /// self-registration view model gets the company data, fills the connection's routes from it
    /// and, on the editor's registration step, asks the info service (a fake here: the server is a
    /// host we lack) whether the taxpayer is registered as a subscriber.
    /// </summary>
    public class TaxSelfRegistrationTests
    {
        [Fact]
        public void SelfRegisteringTaxpayer_GetsItsRoutes_AndIsRegisteredWhenTheInfoServiceKnowsIt()
        {
            var company = Mock.Of<ICompany>(c => c.TaxpayerType == TaxpayerTypeEnum.Organization && c.InnString == "7701234567");
            var connection = new ConnectionEntity();
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            dal.Setup(d => d.Repositories.ConnectionRepository.CreateNew()).Returns(() => new ConnectionBuilder(connection));
            var info = new Mock<IInfoService>();
            info.Setup(s => s.SearchTaxAbonent("2AA1234567890")).Returns(new TaxAbonentSearchResult { Abonents = new[] { new TaxAbonentInfo { Email = "np@example.org" } } });
            var wcf = new Mock<IWcfFactory> { DefaultValue = DefaultValue.Mock };
            wcf.Setup(f => f.CreateInfoServiceProxy()).Returns(() => Client<InfoServiceClient, IInfoService>(info));
            var events = new EventAggregator();
            SetModuleEditingCompanyActionEvent actions = null;
            events.GetEvent<SetModuleEditingCompanyActionEvent>().Subscribe(e => actions = e);
            var viewModel = SelfRegistrationViewModel(dal.Object, wcf.Object, events);

            viewModel.Setup(new CompanyForEditLoadedEvent
            {
                Company = company, IsSelfRegistrationCompany = true, ChangeObserver = new PropertyChangeObserver(() => { }),
                CompanyData = new CompanyData
                {
                    TaxIdentifier = " 2AA1234567890 ",
                    TaxRoutes = new List<RouteInfo> { new RouteInfo { Kpp = "770101001", TaxCode = "7701", isMain = true }, new RouteInfo { Kpp = "770201001", TaxCode = "7702" } }
                }
            });

            Assert.Equal(new[] { "7701", "7702" }, connection.Routes.Select(r => r.TaxCode));
            Assert.Equal(ModuleType.Tax, actions.ModuleType);
            Assert.True(actions.RegistrationAction());
            Assert.True(connection.ConnectionRegistered);
            Assert.Equal("np@example.org", connection.Email);
        }

        /// <summary>The module's view model, made as the container makes it, with the UI thread at hand.</summary>
        private static ITaxCompanySelfRegistrationViewModel SelfRegistrationViewModel(params object[] services)
        {
            var type = typeof(TaxModule).Assembly.GetType("LANBEREL.Tax.Module.Views.TaxCompanySelfRegistrationViewModel");
            var constructor = type.GetConstructors().Single(c => !c.IsDefined(typeof(InjectionConstructorAttribute), false));
            Action<Action> runInUI = action => action();
            return (ITaxCompanySelfRegistrationViewModel)constructor.Invoke(constructor.GetParameters()
                .Select(p => p.ParameterType == typeof(Action<Action>) ? runInUI
                    : services.FirstOrDefault(p.ParameterType.IsInstanceOfType) ?? Mocked(p.ParameterType)).ToArray());
        }

        /// <summary>A mock of the service; none where only WPF could make one (this job doesn't use them).</summary>
        private static object Mocked(Type type)
        {
            var mock = (Mock)Activator.CreateInstance(typeof(Mock<>).MakeGenericType(type));
            mock.DefaultValue = DefaultValue.Mock;
            try
            {
                return mock.Object;
            }
            catch (System.IO.FileNotFoundException)
            {
                return null;
            }
        }
    }
}
