namespace Draveno.Cyrovel.Velbevo.DalmeVia
{
    /// <summary>Часть контроля</summary>
    public enum ExpressionPart
    {
        /// <summary>Правило контроля</summary>
        Rule,
        /// <summary>Условие применения правила</summary>
        Condition,
        /// <summary>Условие на период действия контроля</summary>
        PeriodClause
    }

    /// <summary>Режим контроля (атрибут mode)</summary>
    public enum Mode
    {
        /// <summary>Необязательный контроль (предупреждение)</summary>
        Warning = 0,
        /// <summary>Обязательный контроль</summary>
        Normal = 1,
        /// <summary>Контроль не выполняется: он задан с ошибкой</summary>
        Blocked = 2
    }

    /// <summary>Этап разбора контроля; после ошибки показывает, где разбор остановился</summary>
    public enum ParserStage
    {
        Attributes,
        Parsing,
        Validate,
        Ok
    }

    /// <summary>Язык выражения</summary>
    public enum GrammarType
    {
        /// <summary>Правило или условие контроля: ячейки отчёта, арифметика, сравнения</summary>
        Control,
        /// <summary>Условие на период: номер периода, сравнения, in</summary>
        PeriodClause,
        /// <summary>Признак (pr_inp): выражение на период или число, отличное от 0 - истина</summary>
        Boolean
    }

    /// <summary>Результат вычисления выражения</summary>
    public enum RunResult
    {
        False = 0,
        True = 1,
        /// <summary>Выражение задано с ошибкой</summary>
        Error = 2,
        /// <summary>То же, что True: признак выполнен</summary>
        OK = True
    }
}
