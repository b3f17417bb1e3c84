using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface.Entities;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Wizard view model exposing the navigation path for the current analysis.
    /// </summary>
    public interface IAnalysisWizardViewModel : IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Получение структуры шагов для отображения текущего анализа в wizard
        /// </summary>
        NavigationPathInfo NavigationPathInfo { get; }
    }
}
