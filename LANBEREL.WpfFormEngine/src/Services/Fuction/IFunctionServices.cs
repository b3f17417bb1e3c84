/*
 * Services behind the formula engine. They resolve paths into IValueChange trackers from form
 * elements and build trackers tied to the symbols of a parsed IEvaluatedNode. They also create
 * trackers that evaluate an expression, or return its result, relative to a parent object.
 */
using System.Collections.Generic;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator;
using System.Windows;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.WpfFormEngine.Services.Fuction
{
    /// <summary>
    ///   Функции для обработчика формул
    /// </summary>
    public interface IFunctionServices
    {
        /// <summary>
        /// Takes a path that is already split into parts, together with the element it starts from.
        /// </summary>
        IValueChange GetNextValueObject(string[] parts, FrameworkElement element);
        IValueChange GetValueChange(string path, FrameworkElement element);
        IValueChange GetValueChange(string path, ReferenceObject element);
        IValueChange GetValueChange(string path, IEnumerable<FrameworkElement> elements);
        /// <summary>
        /// The keys are strings, matching the string-keyed indexer of IEvaluatedNode.
        /// </summary>
        Dictionary<string, object> GetSymbolsDic(IEvaluatedNode node, DependencyObject functionParent);

        IValueChange CreateValueChangeTracker(IEvaluatedNode node, string symbol, IEvaluate eval);
        /// <summary>
        /// Same as the overload above, but linked to an existing tracker instead of an IEvaluate.
        /// </summary>
        IValueChange CreateValueChangeTracker(IEvaluatedNode node, string symbol, IValueChange vc);
        /// <summary>
        /// Ищет не полностью совпадающие пути из формул.
        /// </summary>
        IEnumerable<IValueChange> CreateNonSymbolTrekers(IEvaluatedNode node);
        /// <summary>
        /// Создаем объект ValueChange для вычисления YEvaluate c учётом относительной адресации
        /// </summary>
        IValueChange CreateValueChangeEvaluate(string expression, DependencyObject parent);
        IValueChange CreateValueChangeGetResult(string expression, DependencyObject parent);
    }
}
