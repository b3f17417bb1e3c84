/*
 * Contract for the reporting page view model: SelectedPart holds which EdoPagePartsNames part is
 * selected, and changes raise notification.
 */
using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Edo.Module.Views.EdoReportingManagementViewEnums;

namespace LANBEREL.Edo.Module.Views
{
    public interface IEdoReportingManagementViewModel : IViewModel, INotifyPropertyChanged
    {
        EdoPagePartsNames SelectedPart { get; set; }
    }
}
