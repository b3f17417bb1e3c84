using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.DictionaryRepository.Properties;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.DictionaryRepository
{
    /// <summary>
    /// Репозиторий справочников
    /// </summary>
    public class DictionariesRepository : IDictionaryRepository
    {
        /// <summary>
        /// Сборка, в которой находится данная реализация
        /// </summary>
        private Assembly _currentAssembly;

        /// <summary>
        /// Конфигурационный XML документ
        /// </summary>
        private XDocument _configDocument;

        /// <summary>
        /// Каталог, в котором запущено приложение
        /// </summary>
        private readonly string _executingDirectory;

        /// <summary>
        /// Полный путь до хранилища файлов
        /// </summary>
        private readonly string _fileStoreDirectory;

        /// <summary>
        /// Имя каталога со справочниками
        /// </summary>
        private readonly string _dictionariesFolderName;

        /// <summary>
        /// Внешний метод получения справочника из файла
        /// </summary>
        private readonly Func<string, string, bool, Stream> _getDictionaryFromFileFunc;

        /// <summary>
        /// Внешний метод получения справочника из сборки
        /// </summary>
        private readonly Func<string, Stream> _getDictionaryFromAssemblyFunc;

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public DictionariesRepository()
        {
            // CodeBase is a URI, so taking the directory and cutting the leading "file:\" leaves a
            // local path; this depends on that exact prefix form.
            _executingDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring("file:\\".Length);
            _fileStoreDirectory = _executingDirectory;
            _currentAssembly = Assembly.GetExecutingAssembly();
            var configStream = GetConfigStream();
            _configDocument = GetXml(configStream);
            _getDictionaryFromAssemblyFunc = GetDicFromAssembly;
            _getDictionaryFromFileFunc = GetDictionaryFromFile;
        }

        /// <summary>
        /// Конструктор с каталогом хранилища файлов
        /// </summary>
        /// <param name="fileStoreDirectory">Каталог хранилища справочников, в котором размещается папка Dictionaries по умолчанию</param>
        public DictionariesRepository(string fileStoreDirectory)
        {
            _executingDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring("file:\\".Length);
            _fileStoreDirectory = fileStoreDirectory;
            _currentAssembly = Assembly.GetExecutingAssembly();
            var configStream = GetConfigStream();
            _configDocument = GetXml(configStream);
            _getDictionaryFromAssemblyFunc = GetDicFromAssembly;
            _getDictionaryFromFileFunc = GetDictionaryFromFile;
        }

        /// <summary>
        /// Конструктор с каталогом хранилища файлов и имененм каталога справочников в нем
        /// </summary>
        /// <param name="fileStoreDirectory">Каталог хранилища справочников</param>
        /// <param name="dictionariesFolderName">Каталог в хрнилище файлов, в котором находятся справочники</param>
        public DictionariesRepository(string fileStoreDirectory, string dictionariesFolderName)
        {
            _executingDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring("file:\\".Length);
            _fileStoreDirectory = fileStoreDirectory;
            _dictionariesFolderName = dictionariesFolderName;
            _currentAssembly = Assembly.GetExecutingAssembly();
            var configStream = GetConfigStream();
            _configDocument = GetXml(configStream);
            _getDictionaryFromAssemblyFunc = GetDicFromAssembly;
            _getDictionaryFromFileFunc = GetDictionaryFromFile;
        }

        /// <summary>
        /// Конструктор с внешними менодами получения файлов и расположением конфигурационного потока
        /// </summary>
        /// <param name="getDictionaryFromFileFunc">Метод получения справочника из файла</param>
        /// <param name="getDictionaryFromAssemblyFunc">Метод получения справочника из сборки</param>
        /// <param name="workingDirectory">Каталог, в котором запущено приложение</param>
        /// <param name="configStream">Поток с конфигурацией справочников</param>
        /// <param name="fileStoreDirectory">Каталог хранилища справочников</param>
        public DictionariesRepository(Func<string, string, bool, Stream> getDictionaryFromFileFunc, Func<string, Stream> getDictionaryFromAssemblyFunc, string workingDirectory, Stream configStream, string fileStoreDirectory)
        {
            // This constructor leaves the folder name null, so paths fall back to the folder name
            // from the settings.
            _executingDirectory = workingDirectory;
            _currentAssembly = Assembly.GetExecutingAssembly();
            _fileStoreDirectory = fileStoreDirectory;
            _configDocument = GetXml(configStream);
            _getDictionaryFromAssemblyFunc = getDictionaryFromAssemblyFunc;
            _getDictionaryFromFileFunc = getDictionaryFromFileFunc;
        }

        /// <summary>
        /// Получает представление справочника по имени файла
        /// </summary>
        /// <param name="name">ИМЯ ФАЙЛА справочника (определяется реализацией)</param>
        /// <returns>Представление справочника</returns>
        public Stream GetDictionary(string name)
        {
            return GetDicFromRepository(name, GetDictionaryStoreType(name));
        }

        /// <summary>
        /// Получает фрагмент справочника
        /// </summary>
        /// <param name="relatedPath">Относительный путь к фрагменту справочника</param>
        /// <returns>Поток фрагмента справочника</returns>
        public Stream GetDictionarySlice(string relatedPath)
        {
            // The store type is taken from the first segment of the relative path, split on
            // backslashes, which must match a configured dictionary name.
            DictionaryStoreType storeType = GetDictionaryStoreType(relatedPath.Split('\\').First());
            return _getDictionaryFromFileFunc(relatedPath, GetPathToDoctionaries(storeType), false);
        }

        /// <summary>
        /// Сохраняет справочник в репозиторий справочников
        /// </summary>
        /// <param name="name">ИМЯ ФАЙЛА справочника (определяется реализацией)</param>
        /// <param name="dicContent">Байтовое представление справочника</param>
        public void SaveDictionary(string name, Stream dicContent)
        {
            DictionaryStoreType storeType = GetDictionaryStoreType(name);
            if (storeType != DictionaryStoreType.Resource)
            {
                using (var writeStream = _getDictionaryFromFileFunc(name, GetPathToDoctionaries(storeType), true))
                {
                    // The file is truncated before copying, because it is opened with OpenOrCreate
                    // and a shorter dictionary would otherwise leave old bytes at the end.
                    writeStream.SetLength(0);
                    dicContent.StreamCopyTo(writeStream);
                }
            }
            else
            {
                throw new Exception("Невозможно сохранить справочник, находящийся в ресурсах!");
            }
        }


        /// <summary>
        /// Признак возможности редактирования справочника
        /// </summary>
        public bool CanEditDictionary(string name)
        {
            // Resource dictionaries are read-only; SaveDictionary throws for them.
            return GetDictionaryStoreType(name) != DictionaryStoreType.Resource;
        }

        /// <summary>
        /// Загружает справочник из репозитория
        /// </summary>
        /// <param name="name">имя справочника в файлах</param>
        /// <param name="storeType">Тип хранилища справочника</param>
        /// <returns>Поток справочника</returns>
        private Stream GetDicFromRepository(string name, DictionaryStoreType storeType)
        {
            switch (storeType)
            {
                case DictionaryStoreType.Resource:
                    return _getDictionaryFromAssemblyFunc(name);
                case DictionaryStoreType.ProgramFolder:
                case DictionaryStoreType.FileStoreFolder:
                    return _getDictionaryFromFileFunc(name, GetPathToDoctionaries(storeType), false);
                default:
                    throw new NotImplementedException(string.Format("Неизвестный тип хранилища справочника: {0}", storeType));
            }
        }

        /// <summary>
        /// Получает справочник из файла
        /// </summary>
        private Stream GetDictionaryFromFile(string name, string pathToDictionaries, bool openWrite)
        {            
            if (!Directory.Exists(pathToDictionaries))
            {
                throw new DictionaryLoadException(name);
            }
            // Matching is a case-insensitive substring test on the full path in all subfolders, so
            // "OKATO.xml" also matches "XOKATO.xml"; anything but exactly one match fails.
            var fileCollection = Directory.GetFiles(pathToDictionaries, "*.*", SearchOption.AllDirectories).Where(e => e.ToLower().Contains(name.ToLower())).ToList();
            if (fileCollection.Count() != 1)
            {
                throw new DictionaryLoadException(name);
            }
            return openWrite 
                ? File.Open(fileCollection.First(), FileMode.OpenOrCreate, FileAccess.ReadWrite) 
                : File.Open(fileCollection.First(), FileMode.Open, FileAccess.Read);
        }
       
        /// <summary>
        /// Получает справочник из ресурсов
        /// </summary>
        /// <returns>Поток-представление справочника</returns>
        private Stream GetDicFromAssembly(string name)
        {
            // Resource names carry the namespace prefix, so matching is by suffix; no match
            // returns null instead of throwing.
            var manifestResourceNames = _currentAssembly.GetManifestResourceNames().Where(e=> e.EndsWith(name));
            if (manifestResourceNames.Count() > 1)
            {
                throw new Exception("Не возможно загрузить справочник. Найдено более одного подходящего.");
            }
            if (manifestResourceNames.Count() == 1)
            {
                return _currentAssembly.GetManifestResourceStream(manifestResourceNames.First());
            }
            return null;
        }

        /// <summary>
        /// Получение типа хранилища справочника по его конфигурации
        /// </summary>
        public DictionaryStoreType GetDictionaryStoreType(string dictionaryName)
        {
            // Each catalog element needs a Name attribute, or the lookup throws a
            // NullReferenceException.
            var dictionaries =
                _configDocument.Root.Elements().Where(e => e.Attribute("Name").Value == Path.GetFileNameWithoutExtension(dictionaryName));
            if (dictionaries.Count() == 0)
            {
                throw new Exception(string.Format("Не найдена конфигурация справочника {0}", dictionaryName));
            }
            if (dictionaries.Count() > 1)
            {
                throw new Exception(string.Format("Найдено несколько конфигураций справочника {0}",
                    dictionaryName));
            }
            var storeTypeAttrib = dictionaries.First().Attribute("StoreType");
            // With no StoreType attribute the dictionary is assumed to live in the assembly
            // resources.
            return storeTypeAttrib == null ? DictionaryStoreType.Resource : storeTypeAttrib.Value.FromDescription<DictionaryStoreType>(StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Получение Xml из потока
        /// </summary>
        private XDocument GetXml(Stream docStream)
        {
            // The stream is rewound before and after loading so the same stream can be read again
            // by the caller.
            docStream.Position = 0;
            using (var reader = XmlReader.Create(docStream))
            {
                var document = XDocument.Load(reader);
                docStream.Position = 0;
                return document;
            }
        }

        /// <summary>
        /// Получение потока в конфигом
        /// </summary>
        private Stream GetConfigStream()
        {
            // First throws if the assembly has no resource whose name contains the catalog file
            // name.
            var configName = _currentAssembly.GetManifestResourceNames().Where(n => n.Contains("DictionariesCatalog.xml")).First();
            return _currentAssembly.GetManifestResourceStream(configName);
        }

        public string GetPathToDoctionaries(DictionaryStoreType storeType)
        {
            switch (storeType)
            {
                case DictionaryStoreType.ProgramFolder:
                    // An empty or whitespace folder name given to the constructor falls back to
                    // the one in the settings.
                    return Path.Combine(_executingDirectory, _dictionariesFolderName.IsNullEmptyOrWhiteSpace() ? Settings.Default.DictionariesFolderName : _dictionariesFolderName);
                case DictionaryStoreType.FileStoreFolder:
                    return Path.Combine(_fileStoreDirectory, _dictionariesFolderName.IsNullEmptyOrWhiteSpace() ? Settings.Default.DictionariesFolderName : _dictionariesFolderName);
                default:
                    throw new NotImplementedException(string.Format("Невозможно определить путь к хранилищу справочника: {0}", storeType));
            }
        }
    }
}
