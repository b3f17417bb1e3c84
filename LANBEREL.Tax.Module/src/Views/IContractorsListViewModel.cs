/*
 * View model exposing a list of contractors and a settable selected contractor, with change
 * notification and commands.
 */
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Tax.Module.Views
{
  public interface IContractorsListViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel
  {
    IEnumerable<IContractorInfo> Contractors { get; }

    IContractorInfo SelectedContractor { get; set; }
  }
}
