/*
 * Hands out dictionary streams by name and keeps each opened stream in a per-name cache.
 * GetDictionary always reads from the Resource store, and GetDictionaryFromFile takes the store
 * type from its caller. Both return the cached stream while it is non-null and readable, and
 * otherwise go through LoadDictionary to GetDicFromRep. GetDicFromRep sends the Resource store to
 * the assembly loader and every other store to the file loader, with a folder chosen by
 * GetPathToDoctionaries. Either loader can be replaced through the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.CodeDom.Compiler;
using System.Globalization;
using System.IO;
using LANBEREL.DictionaryRepository;

namespace LANBEREL.WpfFormEngine.VOC.Repository
{
    public class DRepository : IDRepository
    {
        /// <summary>
        /// The cache is keyed by name alone. A stream first loaded for a name from one store type
        /// is returned for that name whatever store type later calls pass, until it stops being
        /// readable.
        /// </summary>
        private readonly Dictionary<string, Stream> _chanel;
        private readonly Assembly _dictionaryAssembly;
        private readonly string _executingDirectory;
        private readonly Func<string, string, Stream> _getDicFromFile;
        private readonly Func<string, Stream> _getDicFromAssembly;



        /// <summary>
        /// Создает экземпляр класса VOC.Dictionaries.DRepository (singleton)
        /// </summary>
        /// <param name="getDicFromFile">Метод, загружающий справочник из папки files. Если getDicFromFile == null - загрузки будет производиться из MainProject\Settings.Default.PathTo\...\Settings.Default.DictionariesFolderName</param>
        /// <param name="getDicFromAssembly">Метод, загружающий справочник из сборки. Если getDicFromAssembly == null - загрузка производиться из сборки VOC.Dictionaries\Settings.Default.DictionaryFile</param>
        /// <param name="workingDirectory">Путь к рабочей директории. Если workingDirectory == null - рабочей директорией будет считаться директория сборки</param>
        public DRepository(Func<string, string, Stream> getDicFromFile = null, Func<string, Stream> getDicFromAssembly = null, string workingDirectory = null)
        {
            _getDicFromFile = getDicFromFile ?? GetDicFromFile;
            _getDicFromAssembly = getDicFromAssembly ?? GetDicFromAssembly;
            _chanel = new Dictionary<string, Stream>();
            // The assembly that declares IDictionaryRepository is the one searched for embedded
            // dictionary resources.
            _dictionaryAssembly = typeof(IDictionaryRepository).Assembly;
            _executingDirectory = workingDirectory ?? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(@"file:\".Length);
        }

        Stream IDRepository.GetDictionary(string name)
        {
            // A cached stream that has been closed reports CanRead false, so the dictionary is
            // reopened instead of the dead stream being returned.
            return _chanel.ContainsKey(name) && _chanel[name] != null && _chanel[name].CanRead ? _chanel[name] : LoadDictionary(name, DictionaryStoreType.Resource);
        }

        public Stream GetDictionaryFromFile(string name, DictionaryStoreType storeType)
        {
            return _chanel.ContainsKey(name) && _chanel[name] != null && _chanel[name].CanRead ? _chanel[name] : LoadDictionary(name, storeType);
        }


        private Stream GetDicFromFile(string name, string pathToDictionaries)
        {
            if (!Directory.Exists(pathToDictionaries))
                throw new Exception(string.Format("Не удалось найти элемент справочника {0}. Необходимо загрузить в центре обновлений актуальный справочник.", name));
            // The match is a case-insensitive suffix match over all subfolders. The name "a.xml"
            // matches both "a.xml" and "data.xml", and two such hits raise the "more than one"
            // exception below.
            var dicAdreses = Directory.GetFiles(pathToDictionaries, "*.*", SearchOption.AllDirectories).Where(e => e.EndsWith(name, true, CultureInfo.InstalledUICulture)).ToList();
            if (!dicAdreses.Any())
                throw new Exception(string.Format("Не удалось найти элемент справочника {0}. Необходимо загрузить в центре обновлений актуальный справочник.", name));
            if (dicAdreses.Count() > 1)
                throw new Exception(string.Format("Найдено больше одного элемента справочника {0}. Необходимо загрузить в центре обновлений актуальный справочник.", name));
            // The open FileStream goes back to LoadDictionary, which caches it under the name.
            return File.OpenRead(dicAdreses.First());
        }
        private Stream GetDicFromRep(string name, DictionaryStoreType storeType)
        {
            // GetPathToDoctionaries is evaluated before the delegate is called, so an unsupported
            // store type throws even when a custom file loader was supplied.
            if (storeType != DictionaryStoreType.Resource)
                return _getDicFromFile(name, GetPathToDoctionaries(storeType));
            return _getDicFromAssembly(name);
        }

        private Stream LoadDictionary(string name, DictionaryStoreType storeType)
        {
            // A null stream from the assembly lookup is stored as well and then returned; the
            // next request for that name looks it up again.
            _chanel[name] = GetDicFromRep(name, storeType);
            return _chanel[name];
        }


        private Stream GetDicFromAssembly(string name)
        {
            // This is a case-sensitive suffix match on manifest resource names. The query is lazy,
            // so Count and First each list the resource names again.
            IEnumerable<string> dic = _dictionaryAssembly.GetManifestResourceNames().Where(e => e.EndsWith(name));
            if (dic.Count() > 1) throw new Exception("Не возможно определить справочник! Совпадение имен");
            if (dic.Count() == 1)
                return _dictionaryAssembly.GetManifestResourceStream(dic.First());
            // A null return means no resource matched. LoadDictionary caches that null, and the
            // next request retries.
            return null;
        }       
        /// <summary>
        /// Only ProgramFolder and FileStoreFolder have a folder; any other non-assembly store type throws.
        /// </summary>
        private string GetPathToDoctionaries(DictionaryStoreType storeType)
        {
            switch (storeType)
            {
                case DictionaryStoreType.ProgramFolder:
                    return Path.Combine(_executingDirectory, DictionaryRepository.Properties.Settings.Default.DictionariesFolderName);
                case DictionaryStoreType.FileStoreFolder:
                    // This folder sits under the data-layer DbRootDir setting rather than the
                    // program folder.
                    return Path.Combine(LANBEREL.Infrastructure.DAL.Properties.Settings.Default.DbRootDir, DictionaryRepository.Properties.Settings.Default.DictionariesFolderName);
                default:
                    throw new NotImplementedException(string.Format("Невозможно определить путь к хранилищу справочника: {0}", storeType));
            }
        }

    }
}
