using System;
using System.Windows;
using LANBEREL.WpfFormEngine.VOC.Templates;

namespace LANBEREL.WpfFormEngine.VOC
{
    /// <summary>
    /// Описывает словарь с возможностью его инициализировать и получить значение установленного ключа
    /// </summary>
    public interface IDictionaryHost : IDisposable
    {
        /// <summary>
        /// Наименование колоки в таблице, в которой отображается значение словаря.
        /// </summary>
        string Header { get; }
        /// <summary>
        /// Ключ, который будет отображаться в xml
        /// </summary>
        string Key { get; }
        /// <summary>
        /// Полное имя файла включая расширение и путь по каталогу
        /// </summary>
        string Path { get; set; }
        /// <summary>
        /// Ссылка на описание словаря
        /// </summary>
        ItemDictionary DicItem { get; set; }
        /// <summary>
        /// Событие указывает, что выбрано значение в словаре
        /// </summary>
        event RoutedEventHandler SelectedChange;
        /// <summary>
        /// Событие указывает, что произошла фильтрация в словаре
        /// </summary>
        event RoutedEventHandler FilterChange;
        /// <summary>
        /// Событие указывает, что отменен переход по словарю
        /// </summary>
        event RoutedEventHandler Cancel;
        /// <summary>
        /// Возвращает установленное значени по установленному справочнику
        /// </summary>
        IDictionaryValue SelectedItem { get; }
        /// <summary>
        /// Устанавливает значение по ключу
        /// </summary>
        void FindKey(string valueKey);
        /// <summary>
        /// Возвращает ключ для значения по правилу соответсвия
        /// </summary>
        string FindKeyBySpecification(string value);
        /// <summary>
        /// Указывает, что словарь загружен
        /// </summary>
        bool IsDictionaryLoaded { get; }

        /// <summary>
        /// Правило соответствия xsd. Указывает, какие атрибуты xsd включать в рассмотнрение при поиске по xml
        /// </summary>
        string xsdEqual { get; set; }

        /// <summary>
        /// Returns the dictionary value for the key.
        /// </summary>
        IDictionaryValue GetDictionaryValue(string key);

        /// <summary>
        /// Reloads the items, for example after filtering.
        /// </summary>
        void RefreshItems();
    }
}
