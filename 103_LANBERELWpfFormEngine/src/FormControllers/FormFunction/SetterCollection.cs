namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    ///   Коллекция установщиков свойств формы
    /// </summary>
    public class SetterCollection : SetParentCollection<IFormSetter>
    {
    }
}
