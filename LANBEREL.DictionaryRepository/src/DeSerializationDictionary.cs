/*
 * Builds an editable object tree from a dictionary XML document and can write the tree back. Load
 * deserializes the stream into a DictionaryType model, and the constructor walks its top-level
 * Items, wrapping each as an entry, an external entry or a group; nested items are wrapped by
 * those classes in turn. The wrappers share the DictionaryType objects, so edits through them and
 * new entries from AddEntry change the same model that ToStream serializes. The content accessor
 * is handed down the tree so external entries can later open the documents they reference.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;
using AS = System.Func<string, System.IO.Stream>;
using Linq = System.Linq.Enumerable;

namespace LANBEREL.DictionaryRepository
{
    /// <summary>
    /// Справочник десериализованный из XML
    /// </summary>
    public class DeSerializationDictionary : IXmlEditableDictionary, IXmlDictionary, IEntryWithChilds
    {
        /// <summary>
        /// Аксессор получения зависимых объектов
        /// </summary>
        private readonly AS _contentByNameAccessor;

        /// <summary>
        /// Список групп
        /// </summary>
        private readonly List<IDictionaryGroup> _groupList;

        /// <summary>
        /// Список сущностей
        /// </summary>
        private readonly List<IEditableDicEntry> _entryList;

        /// <summary>
        /// Список сущностей из другого справочника
        /// </summary>
        private readonly List<IDictionaryEntry> _externalEntryList;

        /// <summary>
        /// Десериализованная коллекция
        /// </summary>
        private readonly DictionaryType _dictionary;

        /// <summary>
        /// A null stream gives an empty dictionary whose model has null Items, so no children are
        /// built. A non-null stream must be seekable, because it is rewound to the start before
        /// reading. Only the XmlReader is disposed here, not the stream.
        /// </summary>
        public static IXmlDictionary Load(Stream content, AS contentByNameAccessor)
        {
            if (content != null)
            {
                XmlSerializer descriptionSerializer = new XmlSerializer(typeof(DictionaryType));
                content.Position = 0;
                DictionaryType dictionary;
                using (XmlReader reader = XmlReader.Create(content))
                {
                    dictionary = (DictionaryType)descriptionSerializer.Deserialize(reader);
                }
                return new DeSerializationDictionary(dictionary, contentByNameAccessor);
            }
            return new DeSerializationDictionary(new DictionaryType(), contentByNameAccessor);
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        private DeSerializationDictionary(DictionaryType dictionary, AS contentByNameAccessor)
        {
            _groupList = new List<IDictionaryGroup>();
            _entryList = new List<IEditableDicEntry>();
            _externalEntryList = new List<IDictionaryEntry>();
            _contentByNameAccessor = contentByNameAccessor;
            // Label is copied from the model once. After that the property and the model's label
            // are separate, and ToStream writes the model's value.
            Label = dictionary.Label;
            _dictionary = dictionary;
            // Must run after the lists and the accessor are set, because InitItems fills the lists
            // and passes the accessor to every wrapper it creates.
            InitItems(dictionary.Items);
        }

        /// <summary>
        /// Лейбл
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Список групп
        /// </summary>
        public IEnumerable<IDictionaryGroup> GroupsCollection
        {
            get
            {
                // Returns null rather than an empty sequence when there are no groups, so callers
                // must check for null.
                return _groupList.Count == 0 ? null : _groupList.AsEnumerable();
            }
        }

        /// <summary>
        /// Список сущностей
        /// </summary>
        public IEnumerable<IDictionaryEntry> EntriesCollection
        {
            get
            {
                // Gives local entries followed by external ones, or null when both lists are
                // empty. Union drops an object that appears in both lists.
                return _entryList.Count + _externalEntryList.Count == 0 ? null : _entryList.OfType<IDictionaryEntry>().Union(_externalEntryList.OfType<IDictionaryEntry>());
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Дочерние элементы
        /// </summary>
        public IEnumerable<IDictionaryBaseEntry> Childs
        {
            get
            {
                // Unlike the collections above, this is never null: an empty dictionary yields an
                // empty sequence. The order is local entries, then groups, then external entries.
                return _entryList.OfType<IDictionaryBaseEntry>().Union(_groupList.OfType<IDictionaryBaseEntry>()).Union(_externalEntryList.OfType<IDictionaryBaseEntry>());
            }
        }

        /// <summary>
        /// Получает представление справочника в виде Stream
        /// </summary>
        /// <returns>Stream справочника</returns>
        public Stream ToStream()
        {
            XmlSerializer descriptionSerializer = new XmlSerializer(typeof(DictionaryType));
            Stream stream = StreamLocator.GetTempStream();
            descriptionSerializer.Serialize(stream, _dictionary);
            // Rewound so the caller reads the serialized XML from its start.
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// The editable interface exposes only locally defined entries, because external entries
        /// cannot be edited. Returns null when there are none.
        /// </summary>
        IEnumerable<IEditableDicEntry> IXmlEditableDictionary.EntriesCollection
        {
            get
            {
                return _entryList.Count == 0 ? null : _entryList;
            }
        }

        IEnumerable<IEditableDicBaseEntry> IXmlEditableDictionary.Items
        {
            get { return _entryList.Count == 0 ? null : _entryList.OfType<IEditableDicBaseEntry>(); }
        }

        public IEditableDicEntry AddEntry(string key, string label)
        {
            // The model object is created first and the wrapper wraps that same object. Later
            // Label or Key edits on the returned wrapper therefore land in _dictionary too.
            var entry = new EntryType() { Key = key, Label = label };
            // Stores the new item back into the model's top-level Items so that ToStream includes
            // it. Groups are not touched.
            _dictionary.Items = _dictionary.Items.Add<EntryTypeBase>(entry);
            var deSerializationEntry = new DeSerializationEntry(entry, _contentByNameAccessor);
            _entryList.Add(deSerializationEntry);
            return deSerializationEntry;
        }

        /// <summary>
        /// Удаление всех вложенных элементов. Группы, записи, внешние записи
        /// </summary>
        public void RemoveAllItems()
        {
            _entryList.Clear();
            _groupList.Clear();
            // Replaces the model's items with an empty array only when there is something to
            // clear. A null Items array stays null.
            if (_dictionary != null && _dictionary.Items != null && _dictionary.Items.Any())
            {
                _dictionary.Items = new EntryTypeBase[0];
            }
        }

        /// <summary>
        /// Инициализация элементов
        /// </summary>
        private void InitItems(EntryTypeBase[] entries)
        {
            if (entries == null)
            {
                return;
            }
            foreach (var e in entries)
            {
                // Dispatches on the runtime type. The XML mapping turns Entry, Group and
                // ExternalEntry elements into EntryType, GroupType and ExternalEntryType, so the
                // last branch handles groups.
                if (e is EntryType)
                {
                    AddEntry((EntryType)e);
                }
                else if (e is ExternalEntryType)
                {
                    AddExternalEntry((ExternalEntryType)e);
                }
                else
                {
                    AddGroup((GroupType)e);
                }
            }
        }

        /// <summary>
        /// Добавление внешней сущности
        /// </summary>
        private void AddExternalEntry(ExternalEntryType entry)
        {
            _externalEntryList.Add(new DeSerializationExternalEntry(entry, _contentByNameAccessor));
        }

        /// <summary>
        /// Добавление группы
        /// </summary>
        private void AddGroup(GroupType group)
        {
            _groupList.Add(new DeSerializationGroup(group, _contentByNameAccessor));
        }

        /// <summary>
        /// Добавление сущности
        /// </summary>
        private void AddEntry(EntryType entry)
        {
            _entryList.Add(new DeSerializationEntry(entry, _contentByNameAccessor));
        }
    }
}
