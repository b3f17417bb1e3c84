using System.Collections.Generic;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    /// <summary>
    /// Для добавления нового элемента формы
    /// </summary>
    public interface IAddElement
    {
        /// <summary>
        /// Adds a new form element built from the given row.
        /// </summary>
        void AddElement(XElement row);
        /// <summary>
        /// Row templates used to build new elements.
        /// </summary>
        List<XElement> Template { get; }
    }
}
