namespace LANBEREL.WpfFormEngine.FormBuild.ParamsSetter
{
    /// <summary>
    /// Обозначает класс, который знает
    /// как установать совйство.
    /// </summary>
    internal interface ISetValue
    {
        /// <summary>
        /// Sets the stored value on target and reports whether it was set.
        /// </summary>
        bool setValueTo(object target);
    }
}
