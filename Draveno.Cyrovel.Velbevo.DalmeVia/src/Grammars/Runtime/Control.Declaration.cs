namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime
{
  #region class Control

  /// <summary>
  /// Класс вычислительной среды для оболочки проверки выражений
  /// </summary>
  internal partial class Control : Irony.Interpreter.LanguageRuntime, IRuntimeData
  {
  }

  #endregion
}
