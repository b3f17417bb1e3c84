/*
 * Contract for a user settings view model that filters, shows busy state, exposes commands and
 * reports changes in whether it can close. It lists company adapters filtered by FilterInn and
 * FilterName; Setup takes a user identifier and a callback.
 */
namespace LANBEREL.Admin.Module.Views
{
    using System;
    using System.Collections.ObjectModel;

    using Utility.MVVM;
    using Utility.Interactions;

    public interface IUserSettingsViewModel : IFilterViewModel, IDelayBusyViewModel, IWithCommandsViewModel, INotifyCanCloseChanged
    {
        String Name { get; }

        String FilterInn { get; set; }

        String FilterName { get; set; }

        ObservableCollection<IUserSettingsCompanyAdapter> Companies { get; }

        void Setup(Guid userIdentifier, Action callback);
    }
}
