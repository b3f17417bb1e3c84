using System.Collections.Generic;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.VOC.Templates;

namespace LANBEREL.WpfFormEngine.VOC
{
    /// <summary>
    /// Корневой интерфейс описывающий словарь
    /// </summary>
    public interface IDictionary
    {
        /// <summary>
        /// Словарь в виде xml
        /// </summary>
        XDocument Dictionary { get; }
        /// <summary>
        /// Отдает описание в виде потока xml узлов
        /// </summary>
        IEnumerable<IDictionaryValue> GetItems();
        /// <summary>
        /// Отдает описание колонки с наименованием словаря
        /// </summary>
        string GetHeader { get; }
        /// <summary>
        /// отдает значение по указанному описанию
        /// </summary>
        string GetValue(IDictionaryValue item);

        /// <summary>
        /// Returns the key of the item.
        /// </summary>
        string GetKey(IDictionaryValue item);

        /// <summary>
        /// По переданному ключу необходимо сформировать ключ для записи в xml формы
        /// </summary>
        string ConvertKeyToDicKey(string key);
    }
}
