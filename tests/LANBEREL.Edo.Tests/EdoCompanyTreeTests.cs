using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.Module;
using LANBEREL.Edo.Module.Views;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tests;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Edo.Tests
{
    public class EdoCompanyTreeTests
    {
        /// <summary>
        /// The company chosen on the e-documents page shows its tree in edo:TreeRegion, in place of
        /// the last chosen one's. Stood in: the region's host (MainEdoView, WPF) and the trees the
        /// node service (the infrastructure module's) hands out, EDO tree views being WPF.
        /// </summary>
        [Fact]
        public void ChoosingACompany_PutsItsTreeIntoTheTreeRegion_InPlaceOfTheLastOne()
        {
            var first = Mock.Of<ICompany>();
            var second = Mock.Of<ICompany>();
            var secondTree = Mock.Of<IConnectionTree>();
            var nodes = new Mock<ITreeViewNodeService>();
            nodes.Setup(n => n.GetEdoTreeConnectionView(first)).Returns(Mock.Of<IConnectionTree>());
            nodes.Setup(n => n.GetEdoTreeConnectionView(second)).Returns(secondTree);
            var settings = new Mock<IApplicationSettingsService>();
            settings.Setup(s => s.GetSetting<bool>("UI:DocumentsPage.IsShowPage")).Returns(true);
            var container = ModuleStart.MainShell()
                .Keep(new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IEdoUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(settings.Object).Keep(nodes.Object)
                .Initialize(typeof(EdoModule)).Container;
            var region = new Region { Name = "edo:TreeRegion" };
            container.Resolve<IRegionManager>().Regions.Add(region);
            var page = container.Resolve<INavigationTreeViewModel>();

            page.SelectedCompany = first;
            page.SelectedCompany = second;

            Assert.Same(secondTree, region.Views.Cast<object>().Single());
        }
    }
}
