using System.Collections.Generic;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.WpfFormEngine.XML
{
    /// <summary>
    /// Загрузчик
    /// </summary>
    public interface IXmlLoader
    {
        /// <summary>
        /// Команда предварительно проставляет информацию для секций, если не проходит по контексту, то в дальнейшем Rename
        /// команда будет удалена, если же всё нормально пройдет, то
        /// дальше уже Logic
        /// </summary>
        /// <param name="xamlDoc">Для обработки Xaml</param>
        void Prepare(XDocument xamlDoc);
        /// <summary>
        /// Prepare, also renaming sections by position.
        /// </summary>
        void PrepareWithRename(XDocument xamlDoc);
        /// <summary>
        /// Команда непосредственно загружает xml в форму
        /// </summary>
        /// <param name="xaml">Xaml Документ</param>
        /// <param name="xml">XML документ для отображения</param>
        void Load(XDocument xaml, XDocument xml);
    }

    public interface IXmlLoaderFactory
    {
        /// <summary>
        /// Creates a loader for the schemas and view mode.
        /// </summary>
        IXmlLoader CreateXmlLoader(IEnumerable<IXsdSchema> xsdShemas, ViewMode viewMode);
    }
}
