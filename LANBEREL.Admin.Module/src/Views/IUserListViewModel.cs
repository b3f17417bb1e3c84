/*
 * Contract for a user list view model that filters, shows delayed busy state and exposes commands.
 * It holds an observable user collection that bound views can track, the FilterFIO text and four
 * dialog request objects.
 */
namespace LANBEREL.Admin.Module.Views
{
    using System;
    using System.Collections.ObjectModel;

    using Utility.MVVM;
    using Utility.Interactions;

    public interface IUserListViewModel : IFilterViewModel, IDelayBusyViewModel, IWithCommandsViewModel
    {
        ObservableCollection<IUserAdapter> Users { get; }

        String FilterFIO { get; set; }

        UserDialogRequest AddRequest { get; }

        CanCloseUserDialogRequestt DialogRequest { get; }

        UserDialogRequest ErrorDialog { get; }

        UserDialogRequest InfoDialog { get; }
    }
}
