/*
 * Extends the company mail settings view model with an observable list of per-connection mail
 * settings adapters.
 */
using System.Collections.ObjectModel;
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsCompanyMailSettingsViewModel :  ICompanyMailSettingsViewModel
    {
        ObservableCollection<CompanyMailSettingsConnectionAdapter> Connections { get; }
    }
}
