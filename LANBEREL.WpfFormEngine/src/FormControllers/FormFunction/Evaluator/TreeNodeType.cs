namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator
{
    /// <summary>
    ///   Перечень всех возможных деревоьяьев в формуле
    /// </summary>
    public enum TreeNodeType
    {
        /// <summary>
        /// Node kinds mirror lexer tokens, plus Variable.
        /// </summary>
        Literal,
        Symbol,
        Operator,
        Function,
        Const,
        Variable,
        String,
        /// <summary>
        /// Unsupported node; the error is reported after the full tree is built.
        /// </summary>
        InValid // Запрещенное дерево, те которе не будут поддерживаться 
// и нужно оповестить конечного пользователя, что данная несуществующая функция
// грубо говоря - Надо прекратить выполнение, так как вычислительный граф построен не до конца и не полоностью.
// сообщить об ошибке в выражении можно только после полного отстроения графа, что бы была возможность, построить трассировщик ошибок
    }
}
