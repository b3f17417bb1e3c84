namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    ///   Обозначает класс, у которого есть процедуры
    ///   на определение паттернов для нумерических типов.
    /// </summary>
    public interface INumberTypeInfo
    {
        /// <summary>
        ///   Паттерны для работы с нумерическими типами.
        /// </summary>
        int[] patterns { get; }

        /// <summary>
        ///   Определяет правила длины дробной части указанного типа. Осуществляет
        ///   округление при необходимости.
        /// </summary>
        int? fractionDigits { get; }
    }
}
