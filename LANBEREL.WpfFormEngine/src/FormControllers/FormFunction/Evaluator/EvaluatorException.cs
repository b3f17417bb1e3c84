using System;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator
{
    /// <summary>
    /// Ошибка вычисления выражения в узле дерева
    /// </summary>
    public class EvaluatorException : Exception
    {
        public EvaluatorException(string message, IEvaluatedNode node)
            : base(message)
        {
            Node = node;
        }

        /// <summary>
        /// Узел, в котором возникла ошибка
        /// </summary>
        public IEvaluatedNode Node { get; private set; }
    }
}
