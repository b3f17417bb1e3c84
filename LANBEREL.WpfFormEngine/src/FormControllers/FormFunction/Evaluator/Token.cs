namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator
{
    /// <summary>
    /// Определяет токен на котором остановился lexer
    /// Данный перечень необходим для дальнейшего семантического синтаксического анализа
    /// </summary>
    public enum Token
    {
        /// <summary>
        /// Lexer tokens; Eof ends the formula.
        /// </summary>
        InValid, // Данный тип не используется
        /// <summary>
        /// Number literal.
        /// </summary>
        Literal, // Обычное число
        Symbol, // переменная
        Operator, // Синтаксические операторы, такие как минус, плюс, умножить и т.д.
        Function, // Функции такие как Sum()
        Const, // Константы, те которые уже отбиты в лексической грамматики
        /// <summary>
        /// Text value.
        /// </summary>
        String, // Текстовое значение переменной
        Eof // Конец строки для анализа формулы
    }
}
