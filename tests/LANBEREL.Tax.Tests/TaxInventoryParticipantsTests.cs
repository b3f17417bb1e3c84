/*
 * Drives the inventory participants dialog only through its event aggregator and commands. An edit
 * event hands it the participant being edited with a continuation, a contractor event then
 * supplies other requisites, and the close command must write those requisites into the edited
 * participant and call the continuation once. The test publishes the edit before the contractor
 * event and closes only after both.
 */
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Declarations.Inventory;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Module.Views;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class TaxInventoryParticipantsTests
    {
        /// <summary>
        /// A participant of the inventory opened for editing, filled from a contractor picked in the
        /// contractors list (which hands back the dialog's continuation) and saved: the edited
        /// participant takes the contractor's requisites.
        /// </summary>
        [Fact]
        public void ContractorPickedWhileEditing_IsSavedIntoTheEditedParticipant()
        {
            var events = new EventAggregator();
            // Created before either publish so it can receive both events; the other three
            // constructor arguments are null.
            var dialog = new InventoryPersonalParamsViewModel(events, null, null, null);
            var edited = new RequisitePerson<InformationAboutOrganization> { InformationAbout = { Inn = "7701234567", Kpp = "770101001", FullName = "ООО Ромашка" } };
            // Both events carry the same continuation, so saved counts calls from either of them,
            // and exactly one call in total is expected.
            var saved = 0;
            System.Action continuation = () => saved++;
            events.GetEvent<EditPersonInfoEvent<InformationAboutOrganization>>()
                .Publish(new EditPersonInfoEvent<InformationAboutOrganization> { RequisiteToEdit = edited, Continuation = continuation });
            events.GetEvent<AddPersonInfoFromContractorEvent<InformationAboutOrganization>>()
                .Publish(new AddPersonInfoFromContractorEvent<InformationAboutOrganization>
                {
                    Requisite = new RequisitePerson<InformationAboutOrganization> { InformationAbout = { Inn = "7702345678", Kpp = "770201001", FullName = "ООО Лютик" } },
                    Continuation = continuation
                });

            // Nothing is checked before the close command, which the assertions expect to apply
            // the save and call the continuation.
            dialog.Commands["CloseCommand"].Execute(null);

            Assert.Equal(1, saved);
            Assert.Equal(new[] { "7702345678", "770201001", "ООО Лютик" },
                new[] { edited.InformationAbout.Inn, edited.InformationAbout.Kpp, edited.InformationAbout.FullName });
        }
    }
}
