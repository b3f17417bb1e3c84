using System.Collections;
using System.Collections.Generic;

namespace LANBEREL.WpfFormEngine.VOC.Templates
{
    /// <summary>
    /// Обозначает класс, который позволяет
    /// взаимодействовать с заполнением контетной 
    /// информации для словаря.
    /// </summary>
    public interface IDictionaryContentManager<T> where T : class
    {
        /// <summary>
        /// Загружает содержимое в словарь.
        /// </summary>
        void LoadItems(T content,int level = 0);

        /// <summary>
        /// Items loaded into the dictionary.
        /// </summary>
        IEnumerable<IDictionaryValue> IncludedItems { get;}

        /// <summary>
        /// ShowItems and HideItems toggle item visibility.
        /// </summary>
        void ShowItems();

        void HideItems();
    }
}
