namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    ///   Источник и приемник данных одновременно: значение читается и записывается через один объект
    /// </summary>
    public interface ITwoWaySetter : ISettersSource, ISettersTarget
    {
    }
}
