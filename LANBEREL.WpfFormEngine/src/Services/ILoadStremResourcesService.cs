using System.IO;

namespace LANBEREL.WpfFormEngine.Services
{
    /// <summary>
    /// Opens resource streams; callers own and must dispose them.
    /// </summary>
    public interface ILoadStremResourcesService
    {
        /// <summary>
        /// Получить поток shablone_hierarchical.xml
        /// </summary>
        /// <param name="fileName">Имя Xaml файла</param>
        Stream GetXaml(string fileName);
        /// <summary>
        /// Получить поток файла xsd.
        /// </summary>
        /// <param name="strShemaName">Имя xsd файла</param>
        Stream GetXsd(string strShemaName);
        /// <summary>
        /// Получить поток файла словаря
        /// </summary>
        Stream GetDictionary(string strDicName);
        /// <summary>
        /// Получить поток для файла EvolutorConfig
        /// </summary>
        Stream GetEvolutorConfig(string strConfig);
        /// <summary>
        /// Получить поток для файла в сборке
        /// </summary>
        Stream GetStream(string path);
        /// <summary>
        /// Получить из папки рессурсов сборки 
        /// </summary>
        Stream GetStreamFromAssembly(string name);
    }
}
