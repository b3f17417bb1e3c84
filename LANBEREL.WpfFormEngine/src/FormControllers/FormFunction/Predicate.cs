/*
 * Tests an element against a boolean expression whose symbols are dotted names of elements below
 * it. The expression is parsed on the first Check, and the tree is reused afterwards. Each Check
 * binds every symbol to the element found from the checked element, then evaluates with GetResult.
 * ViewMode is passed to any function this class creates.
 */
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using LANBEREL.WpfFormEngine.SyntaxTree;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Предикат
    /// </summary>
    public class Predicate : DependencyObject, IFormPredicate
    {
        IEvaluatedNode _node;
       
        IExpressionParcing _parcer;
        /// <summary>
        /// Symbol nodes of the parsed tree; each one is rebound on every Check.
        /// </summary>
        IEnumerable<IEvaluatedNode> _vars;

        /// <summary>
        /// Вид формы
        /// </summary>
        public static readonly DependencyProperty ViewModeProperty;

        /// <summary>
        /// Выражение
        /// </summary>
        public static readonly DependencyProperty ExpressionProperty;
        #region DependencyProperties
        static Predicate()
        {
            ExpressionProperty =
                DependencyProperty.Register(
                    "Expression",
                    typeof(string),
                    typeof(Predicate),
                    new PropertyMetadata(null));

            ViewModeProperty =
                DependencyProperty.Register(
                    "ViewMode",
                    typeof(bool),
                    typeof(Predicate),
                    new PropertyMetadata(false));
        }

        public Predicate()
        {
            _parcer = new ExpressionParcing();
        }
        #endregion
        #region IPredicate Members
        /// <summary>
        /// Вид формы
        /// </summary>
        public bool ViewMode
        {
            get { return (bool)GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }
        /// <summary>
        /// Выражение
        /// </summary>
        public string Expression
        {
            get { return (string)GetValue(ExpressionProperty); }
            set { SetValue(ExpressionProperty, value); }
        }
        /// <summary>
        /// Проверка
        /// </summary>
        /// <param name="dep"></param>
        /// <returns></returns>
        public bool Check(DependencyObject dep)
        {
            // A null or empty expression is false without parsing.
            if (Expression == null || Expression == string.Empty)
                return false;
            // Parsed only once, so setting Expression after the first Check does not change the
            // cached tree.
            if (_node == null)
            {
                _node = _parcer.ParcingExpression(Expression);
                _vars = EvaluatedNodeService.GetNodes(_node, TreeNodeType.Symbol);
            }
            return Evaluate(dep);
        }
        /// <summary>
        /// Вычислить
        /// </summary>
        /// <param name="dep"></param>
        /// <returns></returns>
        bool Evaluate(DependencyObject dep)
        {
            foreach (var item in _vars)
            {
                DependencyObject tempDep = dep;
                // Each dotted segment is searched depth-first below the result of the previous
                // one, so "A.B" finds B inside A. A missing segment throws with that segment and
                // the full path.
                var pathSplit = item.Symbol.Split('.');
                foreach (var node in pathSplit)
                {
                    tempDep = FormFunctionHelper.GetChildByName(tempDep, node);
                    if (tempDep == null)
                        throw new Exception(string.Format("Элемент с именем '{0}' не найден в '{1}'", node, string.Join(".", pathSplit)));
                }

                if (tempDep is IEvaluate)
                {
                    IEvaluate eval = (IEvaluate)tempDep;
                    // An IEvaluate without a function gets a new EvaluatorFunction using this
                    // predicate's ViewMode before it is bound.
                    if (eval.Function == null)
                    { 
                        EvaluatorFunction func = new EvaluatorFunction();
                        func.ViewMode = this.ViewMode;
                        eval.Function = func;
                    }
                }
                    
                // The symbol node holds the element itself, not a value taken from it.
                item.Value = tempDep;
            }
            try
            {
               // A non-boolean result fails the cast inside the try, so it is reported like an
               // evaluation error: as a new Exception carrying the expression and the original
               // message.
               return (bool)ExpressionEvaluate.GetResult(_node);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Невозможно вычислить предикат {0}, Ошибка {1}", Expression, ex.Message));
            }
           
        }
        #endregion
    }
}
