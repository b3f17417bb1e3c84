using System;

namespace LANBEREL.DictionaryRepository
{
    /// <summary>
    /// Ошибка загрузки справочника
    /// </summary>
    public class DictionaryLoadException : Exception
    {
        /// <summary>
        /// Инициализация
        /// </summary>
        /// <param name="elementName">Имя загружаемого элемента</param>
        public DictionaryLoadException(string elementName)
        {
            // The name is the dictionary or path that could not be found or read, so the caller
            // can report which one failed.
            ElementName = elementName;
        }

        /// <summary>
        /// Имя элемента, который не удалось загрузить
        /// </summary>
        public string ElementName { get; protected set; }
    }
}
