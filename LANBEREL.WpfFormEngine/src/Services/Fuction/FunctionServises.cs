namespace LANBEREL.WpfFormEngine.Services.Fuction
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator;
    using System.Windows;
    using LANBEREL.WpfFormEngine.ExecutionForms;
    using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

    /// <summary>
    /// Класс предоставляющий использование функций
    /// </summary>
    public class FunctionServises : IFunctionServices
    {
        #region IFunctionServices Members

        /// <summary>
        /// Получить объект отслеживания изменения следующего значения
        /// </summary>
        /// <param name="parts">элементы пути</param>
        /// <param name="element">объект начинающий цепочку</param>
        /// <returns>объект отслеживания следующего значения</returns>
        public FormControllers.FormFunction.IValueChange GetNextValueObject(string[] parts, System.Windows.FrameworkElement element)
        {
            // The first path segment is dropped because it names the starting element itself; a
            // path of one segment yields an empty chain path, and an empty array throws on the
            // negative count.
            var elem = new ReferenceObject(element);
            // For parts ["a","b","c"] the chain path is "b.c", resolved from element.
            return new ChainValue(string.Join(".", parts, 1, parts.Length - 1), elem);
        }

        /// <summary>
        /// Получить объект отслеживания изменения значения
        /// </summary>
        /// <param name="path">путь</param>
        /// <param name="element">первый объект цепочки</param>
        /// <returns>объект отслеживания значения</returns>
        public IValueChange GetValueChange(string path, FrameworkElement element)
        {
            // The element is wrapped so every overload hands ChainValue the same ReferenceObject
            // starting point.
            var elem = new ReferenceObject(element);
            return new ChainValue(path, elem);
        }

        /// <summary>
        /// Получить объект отслеживания изменения значения
        /// </summary>
        /// <param name="path">путь</param>
        /// <param name="element">первый объект цепочки</param>
        /// <returns>объект отслеживания значения</returns>
        public IValueChange GetValueChange(string path, ReferenceObject element)
        {
            return new ChainValue(path, element);
        }

        /// <summary>
        /// Получить объект отслеживания изменения значения
        /// </summary>
        /// <param name="path">путь</param>
        /// <param name="elements">первые объекты цепочки</param>
        /// <returns>объект отслеживания значения</returns>
        public IValueChange GetValueChange(string path, IEnumerable<FrameworkElement> elements)
        {
            // Several starting elements share one path and are tracked together as a group.
            return new GroupValueChange(path, elements);
        }

        /// <summary>
        /// Получить словарь объектов на которых построено вычесление
        /// </summary>
        /// <param name="node">дерево выражения</param>
        /// <param name="functionParent">объект оределения контекста функции</param>
        /// <returns>словарь объектов</returns>
        public Dictionary<string, object> GetSymbolsDic(IEvaluatedNode node, DependencyObject functionParent)
        {
            // Keys are symbol names, values the objects they resolve to under functionParent.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            foreach (var symbolNode in EvaluatedNodeService.GetSymbolsNode(node))
            {
                // A symbol that occurs several times in the tree is resolved only once; the first
                // occurrence decides the reference.
                if (!dic.ContainsKey(symbolNode.Symbol))
                {
                    object reference = FormFunctionHelper.GetReferenceObject(symbolNode, functionParent);
                    // An unresolved symbol stops the whole lookup with an exception, so callers
                    // never get a partial dictionary.
                    if (reference == null)
                    {
                        throw new Exception(string.Format("элемент '{0}' не найден!", symbolNode.Symbol));
                    }

                    dic[symbolNode.Symbol] = reference;
                }
            }

            return dic;
        }

        /// <summary>
        /// Создать объекты отслеживания изменения символов
        /// </summary>
        /// <param name="node">дерево выражения</param>
        /// <param name="symbol">символ</param>
        /// <param name="eval"> объект отвечающий за выполнения</param>
        /// <returns>объект отслеживания изменения символов</returns>
        public IValueChange CreateValueChangeTracker(IEvaluatedNode node, string symbol, IEvaluate eval)
        {
            // Variables and plain symbols need different trackers; the choice rests only on
            // whether the tree holds a variable node for this symbol.
            if (this.IsVariable(node, symbol))
            {
                return new EvaluatorVariableValue(node, symbol, eval);
            }
            else
            {
                return new EvaluatorValue(node, symbol, eval);
            }
        }

        /// <summary>
        /// Создать объекты отслеживания изменения символов
        /// </summary>
        /// <param name="node">дерево выражения</param>
        /// <param name="symbol">символ</param>
        /// <param name="vc">объект отслеживания изменения значения</param>
        /// <returns>объект отслеживания изменения символов</returns>
        public IValueChange CreateValueChangeTracker(IEvaluatedNode node, string symbol, IValueChange vc)
        {
            // Same rule as the evaluator overload, but the tracker wraps an existing value-change
            // object instead of an evaluator.
            if (this.IsVariable(node, symbol))
            {
                return new EvaluatorVariableValue(node, symbol, vc);
            }
            else
            {
                return new EvaluatorValue(node, symbol, vc);
            }
        }

        /// <summary>
        /// Проверка является ли выражение переменной
        /// </summary>
        /// <param name="node">дерево выражения</param>
        /// <param name="symbol">символ, который проверяется на принадлежность к переменной</param>
        /// <returns>истина - если полученный симовол является перменной</returns>
        private bool IsVariable(IEvaluatedNode node, string symbol)
        {
            // Any variable node with this symbol makes it a variable, however many there are.
            return EvaluatedNodeService.GetVariablesNode(node, symbol).Count() != 0;
        }

        /// <summary>
        /// Создать объекты отслеживания изменения символов не имеющих привязки
        /// </summary>
        /// <param name="node">дерево выражения</param>
        /// <returns>объект последовательности объектов отслеживания изменения символов</returns>
        public IEnumerable<IValueChange> CreateNonSymbolTrekers(IEvaluatedNode node)
        {
            List<IValueChange> trekers = new List<IValueChange>();
            // Only assignments whose right side holds no symbols or variables are taken: their
            // value never changes with other elements, so nothing else would trigger them.
            foreach (var valueNode in EvaluatedNodeService.GetNodes(node, "=", TreeNodeType.Operator).Where(e => EvaluatedNodeService.GetNodes(e.RightBrunch, TreeNodeType.Symbol, TreeNodeType.Variable).Count() == 0))
            {
                // The assignment node itself supplies the value; the tracker then binds it to the
                // symbol on the left side.
                IValueChange vc = new FormControllers.FormFunction.EquateValue(valueNode);
                // The variable check runs against the whole tree, not only this assignment.
                vc = this.CreateValueChangeTracker(node, valueNode.LeftBrunch.Symbol, vc);
                trekers.Add(vc);
            }

            // An expression without such assignments yields an empty list.
            return trekers;
        }

        /// <summary>
        /// Создать объект отслеживания изменения значения
        /// </summary>
        /// <param name="expression">выражение</param>
        /// <param name="parent">объект контекста функции</param>
        /// <returns>объект отслеживания изменения значения</returns>
        public IValueChange CreateValueChangeEvaluate(string expression, DependencyObject parent)
        {
            // The tracker reevaluates the expression in the context of parent.
            return new ExpressionValueChangeEvaluate(expression, parent);
        }

        /// <summary>
        /// Создать объект отслеживания изменения значения с получением значения
        /// </summary>
        /// <param name="expression">выражение</param>
        /// <param name="parent">объект контекста функции</param>
        /// <returns>объект отслеживания изменения значения</returns>
        public IValueChange CreateValueChangeGetResult(string expression, DependencyObject parent)
        {
            // Unlike CreateValueChangeEvaluate, this tracker also obtains the expression's result.
            return new ExpressionValueChangeGetResult(expression, parent);
        }
        #endregion
    }
}
