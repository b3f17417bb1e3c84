using System.Xml.Linq;
using System.IO;

namespace LANBEREL.WpfFormEngine.Services
{
    public interface ILoadXDocumentResourcesService
    {
        /// <summary>
        /// Загружает XDocument из файла XSD
        /// </summary>
        /// <param name="name">Название файла XSD</param>
        /// <returns>Результирующий XDocument</returns>
        XDocument GetXSDDocument(string name);

        /// <summary>
        /// Загружает XDocument из файла XAML
        /// </summary>
        /// <param name="name">Название файла XAML</param>
        /// <returns>Результирующий XDocument</returns>
        XDocument GetXAMLDocument(string name);

        /// <summary>
        /// Loads a dictionary XML document by name.
        /// </summary>
        XDocument GetDictionaryDocument(string name);
        /// <summary>
        /// Loads a formula configuration document by name.
        /// </summary>
        XDocument GetEvolutorConfigDocument(string name);
        /// <summary>
        /// Reads a document from the stream.
        /// </summary>
        XDocument GetDocumentFromStream(Stream docStream);
    }
}
