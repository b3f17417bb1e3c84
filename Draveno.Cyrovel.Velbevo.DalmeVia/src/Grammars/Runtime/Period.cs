using System;
using System.Collections.Generic;
using Irony.Interpreter;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime
{
  #region class Period

  /// <summary>
  /// Класс вычислительной среды для оболочки проверки выражений периодов
  /// </summary>
  internal class Period : Irony.Interpreter.LanguageRuntime, IRuntimeData
  {
    #region Constructor

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="language">Данные языка</param>
    /// <param name="externalRuntime">Среда получения иформации о переменных параметрах и значениях переменных</param>
    /// <param name="gatherSource">Источник для формирования информации о графе расчетов</param>
    public Period(Irony.Parsing.LanguageData language, IExternalRuntime externalRuntime, IGatherSource gatherSource)
      : base(language)
    {
      this.ExternalRuntime = externalRuntime;
      this.GatherSource = gatherSource;
    }

    #endregion

    #region LanguageRuntime overrides

    /// <summary>
    /// The base type list holds only int, period lists and bool, so operators are dispatched among
    /// these three types alone.
    /// </summary>
    public override void InitBaseTypeList()
    {
      BaseTypeSequence.Clear();
      BaseTypeSequence.AddRange(
        new Type[] {
          typeof(int),
          typeof(Types.PeriodList),
          typeof(bool),
        }
      );
    }

    /// <summary>
    /// Every base type except string gets a converter to string, so any value can be rendered as
    /// text.
    /// </summary>
    public override void InitTypeConverters()
    {
      Type toType = typeof(string);
      foreach (Type fromType in BaseTypeSequence)
        if (fromType != toType)
          TypeConverters.Add(fromType, toType, LanguageRuntime.ConvertAnyToString);
    }

    public override void InitOperatorImplementations()
    {
      // A fresh table replaces any previously registered operators, so only the operators below
      // exist in period conditions.
      _baseOperatorImplementations = new Irony.Interpreter.OperatorImplementationTable();
      AddImplementation("and", typeof(bool), delegate(object x, object y) { return (bool)x && (bool)y; });
      AddImplementation("or", typeof(bool), delegate(object x, object y) { return (bool)x || (bool)y; });
      // Comparisons take ints and yield bool, with the result converted through
      // BoolResultConverter so it can feed "and" and "or".
      AddImplementation("<", typeof(int), delegate(object x, object y) { return (int)x < (int)y; }, BoolResultConverter);
      AddImplementation(">", typeof(int), delegate(object x, object y) { return (int)x > (int)y; }, BoolResultConverter);
      AddImplementation("<=", typeof(int), delegate(object x, object y) { return (int)x <= (int)y; }, BoolResultConverter);
      AddImplementation(">=", typeof(int), delegate(object x, object y) { return (int)x >= (int)y; }, BoolResultConverter);
      AddImplementation("=", typeof(int), delegate(object x, object y) { return (int)x == (int)y; }, BoolResultConverter);
      AddImplementation("<>", typeof(int), delegate(object x, object y) { return (int)x != (int)y; }, BoolResultConverter);
      // Membership is registered for the mixed pair int and PeriodList, so "x in list" dispatches
      // only with the period on the left.
      AddImplementation("in", typeof(int), typeof(Types.PeriodList), delegate(object x, object y) { return ((Types.PeriodList)y).Contains((int)x); }, BoolResultConverter);
    }

    /// <summary>
    /// Добавление метода с явным указанием типов аргументов
    /// </summary>
    /// <param name="op">Оператор</param>
    /// <param name="arg1Type">Тип первого аргумента</param>
    /// <param name="arg2Type">Тип второго аргумента</param>
    /// <param name="baseMethod">Реализуемый метод</param>
    /// <param name="resultConverter">Конвертер результата</param>
    protected void AddImplementation(string op, Type arg1Type, Type arg2Type, Irony.Interpreter.BinaryOperatorMethod baseMethod, Irony.Interpreter.TypeConverter resultConverter)
    {
      // Создаем
      Irony.Interpreter.OperatorDispatchKey key = Irony.Interpreter.OperatorDispatchKey.CreateFromTypes(op, arg1Type, arg2Type);
      // The dispatch key carries both argument types, while the implementation is given only the
      // first type as common type; no argument converters are supplied.
      Irony.Interpreter.OperatorImplementation impl = new Irony.Interpreter.OperatorImplementation(key, arg1Type, baseMethod, null, null, resultConverter);

      // Добавляем
      _baseOperatorImplementations.Add(key, impl);
    }

    #endregion

    #region Additional interface implementation by request

    /// <summary>
    /// Среда получения иформации о переменных параметрах и значениях переменных
    /// </summary>
    public IExternalRuntime ExternalRuntime { get; private set; }

    /// <summary>
    /// Источник для формирования информации о графе расчетов
    /// </summary>
    public IGatherSource GatherSource { get; private set; }

    // Список условий работы строк в условных ячейках
    public List<string[]> ConditionalRows { get { return null; } }

    // Перекрестный расчет или нет (текущая или кросс-перекрестная ячейка)
    public bool IsCrossPeriod { get { return false; } }

    #endregion
  }

  #endregion
}
