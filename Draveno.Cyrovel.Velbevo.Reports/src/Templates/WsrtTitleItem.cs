using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    /// <summary>
    /// A title page field of a template, read by XmlSerializer from a title item element.
    /// </summary>
    public class WsrtTitleItem
    {
        /// <summary>
        /// Set after deserialization through UpdateInternalLinks; until then Dictionary stays null.
        /// </summary>
        [XmlIgnore]
        public WsrtTemplate OwnerTemplate { get; set; }

        /// <summary>
        /// Получает или задает идентификатор поля.
        /// </summary>
        [XmlAttribute("field")]
        public string FieldId
        {
            // Always holds a trimmed, non-empty value once set.
            get { return _fieldId; }
            set
            {
                // Null, empty and whitespace-only ids are all rejected, the last case by the check
                // after trimming.
                if (string.IsNullOrEmpty(value))
                {
                    throw new Exception("В шаблоне задано титульное поле без идентификатора");
                }
                _fieldId = value.Trim();
                if (string.IsNullOrEmpty(_fieldId))
                {
                    throw new Exception("В шаблоне задано титульное поле без идентификатора");
                }
            }
        }

        /// <summary>
        /// Получает или задает имя поля.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// Получает или задает идентификатор справочника значений поля.
        /// </summary>
        [XmlAttribute("dic")]
        public string DictionaryId { get; set; }

        /// <summary>
        /// Получает справочник значений поля.
        /// </summary>
        [XmlIgnore]
        public WsrtDictionary Dictionary
        {
            get
            {
                // The cached dictionary is looked up again when DictionaryId has changed since it
                // was resolved.
                if ((_dictionary == null) || (_dictionary.Id != DictionaryId))
                {
                    // If DictionaryId is cleared or there is no owner, the previously resolved
                    // dictionary is returned unchanged.
                    if (!string.IsNullOrEmpty(DictionaryId) && !string.IsNullOrEmpty(DictionaryId) && OwnerTemplate != null)
                    {
                        _dictionary = OwnerTemplate.Dictionaries.GetById(DictionaryId);
                    }
                }
                return _dictionary;
            }
        }

        /// <summary>
        /// Содержит ссылку на справочник значений поля.
        /// </summary>
        private WsrtDictionary _dictionary;

        /// <summary>
        /// Содержит идентификатор поля.
        /// </summary>
        private string _fieldId;

        /// <summary>
        /// Обновляет ссылки на другие элементы шаблона.
        /// </summary>
        /// <param name="wsrtTemplate">Шаблон, которому принадлежит данный элемент.</param>
        internal void UpdateInternalLinks(WsrtTemplate wsrtTemplate)
        {
            OwnerTemplate = wsrtTemplate;
        }
    }

    /// <summary>
    /// Представляет список полей титульного листа ФС.
    /// </summary>
    public class WsrtTitleItemList : IEnumerable<WsrtTitleItem>
    {
        /// <summary>
        /// Содержит список полей титульного листа.
        /// </summary>
        private readonly List<WsrtTitleItem> _items = new List<WsrtTitleItem>();

        /// <summary>
        /// Получает шаблон, которому принадлежит текущий список.
        /// </summary>
        public WsrtTemplate OwnerTemplate { get; set; }

        /// <summary>
        /// Получает элемент списка по его индексу.
        /// </summary>
        /// <param name="index">Индекс элемента.</param>
        /// <returns>Возвращает элемент списка.</returns>
        public WsrtTitleItem this[int index]
        {
            get { return _items[index]; }
        }

        /// <summary>
        /// Получает элемент списка по его идентификатору.
        /// </summary>
        /// <param name="fieldId">Идентификатор элемента списка.</param>
        /// <returns>Возвращает элемент списка.</returns>
        public WsrtTitleItem this[string fieldId]
        {
            get
            {
                // A null or blank id yields null without scanning the list.
                fieldId = (fieldId ?? string.Empty).Trim();
                if (!string.IsNullOrEmpty(fieldId))
                {
                    foreach (var item in _items)
                    {
                        // Ids match case-insensitively; with duplicates the first in list order is
                        // returned.
                        if (string.Compare(item.FieldId, fieldId, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            return item;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Получает число элементов в списке.
        /// </summary>
        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Возвращает перечислитель для списка.
        /// </summary>
        /// <returns>Перечислитель для списка.</returns>
        public IEnumerator<WsrtTitleItem> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        /// <summary>
        /// Возвращает перечислитель для списка.
        /// </summary>
        /// <returns>Перечислитель для списка.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        /// <summary>
        /// Добавление объекта в список.
        /// </summary>
        /// <param name="obj">Объект конфигурации ФС.</param>
        public void Add(object obj)
        {
            // XmlSerializer fills the list through this Add; non-WsrtTitleItem objects are
            // silently ignored.
            var item = obj as WsrtTitleItem;
            if (item == null)
            {
                return;
            }
            _items.Add(item);
        }

        /// <summary>
        /// Обновляет ссылки на другие элементы шаблона.
        /// </summary>
        /// <param name="wsrtTemplate">Шаблон, которому принадлежит данный элемент.</param>
        internal void UpdateInternalLinks(WsrtTemplate wsrtTemplate)
        {
            // Must run after deserialization so every field can resolve its dictionary through the
            // owner.
            OwnerTemplate = wsrtTemplate;
            foreach (var item in _items)
            {
                item.UpdateInternalLinks(wsrtTemplate);
            }
        }
    }
}
