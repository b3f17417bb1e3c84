using System;
using System.Windows;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    ///   Позволяет отключать автоматический перерасчет во время редактирования до момента нажатия кнопку "Обновить данные из XSD"
    /// </summary>
    internal interface ICanDisableAutoCalculation : IEvaluate, IFormViewMode
    {
        /// <summary>
        /// Controls whether auto recalculation may be switched off during editing.
        /// </summary>
        CanDisableAutoCalculationMode CanDisableAutoCalculation { get; set; }
        bool IsEditableMode { get; set; }
        bool IsEditModeAllowed { get; }
        /// <summary>
        /// Set once edit mode has been worked out after loading.
        /// </summary>
        bool EditModeAfterLoadEvaluated { get; }
        /// <summary>
        /// Raised when edit mode has been worked out.
        /// </summary>
        event EventHandler OnEditModeEvaluated;
    }
}
