using LANBEREL.WpfFormEngine.VOC.Templates;

namespace LANBEREL.WpfFormEngine.VOC
{
    /// <summary>
    /// Для получения значения о котором указывает IDitem
    /// </summary>
    public interface IDictionaryGetValue
    {
        /// <summary>
        /// Reads the named field of the item.
        /// </summary>
        object GetValue(IDictionaryValue item, string name);
    }
}
