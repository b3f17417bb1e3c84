/*
 * Defines a view model contract with one read-only text property and property-change notification.
 */
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace FinancialAnalysis.Module.Views
{
    public interface IWelcomViewModel : IViewModel, INotifyPropertyChanged
    {
        string FinanctialStabilityText { get; }
    }
}
