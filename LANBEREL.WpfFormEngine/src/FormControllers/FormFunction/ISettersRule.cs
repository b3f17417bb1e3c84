namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    ///   Правило установки свойства
    /// </summary>
    public interface ISettersRule : ISetParent
    {
        /// <summary>
        /// True when the setter should run.
        /// </summary>
        bool Check();
    }
}
