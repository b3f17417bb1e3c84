using System.ComponentModel;
using System.Windows.Input;
using LANBEREL.Utility.MVVM;
using FinancialAnalysis.Module.Enums;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Tax wizard driver, with next, back and cancel commands over TaxAnalysisStep.
    /// </summary>
    public interface ITaxAnalysisWizardViewModel : IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Текущий шаг, который выполняется.
        /// </summary>
        TaxAnalysisStep CurrentStep { get; }

        /// <summary>
        /// Получение команды перехода к следующему шагу.
        /// </summary>
        ICommand NextCommand { get; }

        /// <summary>
        /// Получение команды возвращения к предыдущему шагу.
        /// </summary>
        ICommand BackCommand { get; }

        /// <summary>
        /// Получение команды отмены анализа.
        /// </summary>
        ICommand CancelCommand { get; }
    }
}
