using System;
using System.Collections.Generic;
using System.Windows;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    ///<summary>
    /// Интерфейс предоставляет функциональность формулы на WPF-элемент в рамках обрабатывающий формул
    ///</summary>
    public interface IEvaluatorFunction : IFormViewMode
    {
        /// <summary>
        ///   Код выполняемой формулы
        /// </summary>
        string Expression { get; set; }

        /// <summary>
        ///   Результат выполнения формулы
        /// </summary>
        object Value { get; set; }

        /// <summary>
        ///   Режим выполнения функций формулы
        /// </summary>
        FunctionMode Mode { get; set; }

        /// <summary>
        ///   Разрешено или нет выполнения функции формулы
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// Raised when the formula result changes.
        /// </summary>
        event EventHandler IsValueChanged;

        /// <summary>
        /// Form element the formula belongs to; relative paths resolve from it.
        /// </summary>
        DependencyObject Parent { get; set; }

        /// <summary>
        /// Trackers for fields the formula reads; changes in them trigger recalculation.
        /// </summary>
        IEnumerable<IValueChange> LinkedValues { get; }

        /// <summary>
        /// Производит первичный вызов расчета формул
        /// </summary>
        void Evaluate();

        /// <summary>
        /// True - после вызова Evaluate и расчета формул.
        /// False - только в процессе вычисления эвалюатором формулы.
        /// </summary>
        bool IsEvaluate { get; }

        /// <summary>
        /// True once a result has been calculated.
        /// </summary>
        bool IsCalculated { get; }
        /// <summary>
        /// Можно ли производить расчет.
        /// </summary>
        bool CanCalculate { get; }

        /// <summary>
        /// Returns the result as text.
        /// </summary>
        string GetStringValue();
        /// <summary>
        /// Возвращает вышестоящего родителя
        /// </summary>
        string GetRealValue();
        /// <summary>
        /// Возвращает все объекты слежения за значениями для поддеревая формул.
        /// </summary>
        IList<IValueChange> GetAllChildrenAndSelfValueChanges(IValueChange valueChange = null);
    }
}
