/*
 * Adds a command collection to the base IViewModel.
 */
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Services.Module.Views
{
    public interface IPassReportingViewModel : IViewModel
    {
        ICommandCollection Commands { get; }
    }
}
