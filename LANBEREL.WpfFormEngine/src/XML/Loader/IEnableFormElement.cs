using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.XML.Loader
{
    /// <summary>
    /// Разблокировка элемента формы
    /// </summary>
    public interface IEnableFormElement
    {
        /// <summary>
        /// Makes the form element editable.
        /// </summary>
        void Enable(XElement xaml);
    }
}
