using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.TagFunction
{
    /// <summary>
    /// Интерфейс для вычисления специальный тегов
    /// </summary>
    public interface ITagFunction
    {
        /// <summary>
        /// Где XElement специальный тег
        /// </summary>
        string GetResult(XElement xml);
    }
}
