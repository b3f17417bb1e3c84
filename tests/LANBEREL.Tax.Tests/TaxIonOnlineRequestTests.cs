using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.Module.Views;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class TaxIonOnlineRequestTests
    {
        /// <summary>
        /// The extra requisites step of an ION request for the unpaid-in-time service, with a
        /// detalization chosen and «Версия для печати» left unticked: «Далее» is enabled.
        /// </summary>
        [Fact]
        public void NotPaidInTime_WithoutPrintableVersion_CanGoNext()
        {
            var step = new ExtraRequisitesViewModel(null, null, null)
            {
                SelectedIonService = IonOnlineServiceType.NotPaidInTime,
                SelectedDetalizationType = IonOnlineDetalizationType.AllDeclarationsTypes
            };

            Assert.True(step.Commands["GoNext"].CanExecute(null));
        }
    }
}
