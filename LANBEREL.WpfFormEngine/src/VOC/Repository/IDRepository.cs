using System;
using System.IO;
using LANBEREL.DictionaryRepository;

namespace LANBEREL.WpfFormEngine.VOC.Repository
{
    /// <summary>
    /// Интерфейс для взаимодействия c односторонним репозиторием словарей
    /// </summary>
    public interface IDRepository
    {
        /// <summary>
        /// По переданному tag необходимо найти в репозитории в соответствии с перечнем словарей
        /// </summary>
        Stream GetDictionary(String tag);
        /// <summary>
        /// Loads a dictionary file from the given store type.
        /// </summary>
        Stream GetDictionaryFromFile(String name, DictionaryStoreType storeType);

    }
}
