/*
 * Wraps one XML EntryType, or a GroupType through the protected constructor, as a dictionary entry
 * with child entries. Construction builds the whole subtree of local child entries eagerly, since
 * each child constructs its own children. External children are wrapped right away but load their
 * content only when asked. Key and Label reach the shared model object through the base class,
 * Abbreviation and Note are copied at construction, and AddEntry updates both the model and the
 * wrapper list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.Utility.Extensions;
using AS = System.Func<string, System.IO.Stream>;
using Linq = System.Linq.Enumerable;

namespace LANBEREL.DictionaryRepository
{
    /// <summary>
    /// Сущность десериализации из XML
    /// </summary>
    public class DeSerializationEntry : DeSerializationBaseEntry, IEditableDicEntry, IDictionaryEntry, IEntryWithChilds
    {
        /// <summary>
        /// This is the model object that AddEntry extends. It stays null when the wrapper is built
        /// from a group.
        /// </summary>
        private readonly EntryType _entryXmlRepresentation;

        /// <summary>
        /// Аббревиатура
        /// </summary>
        private readonly string _abbriviation;

        /// <summary>
        /// Примечание
        /// </summary>
        private readonly string _note;

        /// <summary>
        /// Дочерние элементы
        /// </summary>
        private readonly List<IEditableDicEntry> _entriesList;

        /// <summary>
        /// Дочерние элементы - ссылки на внешние записи
        /// </summary>
        private readonly List<IDictionaryEntry> _externalEntryList;

        /// <summary>
        /// Аксессор с сылки на другую сущность
        /// </summary>
        protected readonly Func<string, Stream> _contentByNameAccessor;

        /// <summary>
        /// Инициализация десериализацитором.
        /// </summary>
        internal DeSerializationEntry(EntryType entry, Func<string, Stream> contentByNameAccessor)
            : base(entry)
        {
            _abbriviation = entry.Abbreviation;
            _note = entry.Note;
            _contentByNameAccessor = contentByNameAccessor;
            _entryXmlRepresentation = entry;
            _entriesList = new List<IEditableDicEntry>();
            _externalEntryList = new List<IDictionaryEntry>();
            // Recurses: each child EntryType becomes a DeSerializationEntry, which in turn builds
            // its own children.
            InitEntries(entry.Entry);
            InitExternalEntries(entry.ExternalEntries);
        }

        /// <summary>
        /// Инициализация через группу.
        /// </summary>
        protected DeSerializationEntry(GroupType group, Func<string, Stream> contentByNameAccessor)
            : base(group)
        {
            _abbriviation = null;
            _note = null;
            _contentByNameAccessor = contentByNameAccessor;
            _entriesList = new List<IEditableDicEntry>();
            _externalEntryList = new List<IDictionaryEntry>();
            // An empty Group element deserializes with a null Items array, which yields no children.
            InitEntries(group.Items != null ? group.Items.OfType<EntryType>().ToArray() : null);
            InitExternalEntries(group.Items != null ? group.Items.OfType<ExternalEntryType>().ToArray() : null);
        }

        /// <summary>
        /// Дочерние элементы
        /// </summary>
        public IEnumerable<IDictionaryEntry> EntriesCollection
        {
            get
            {
                // Returns null when there are no children at all. Otherwise it gives local entries
                // followed by external ones.
                return _entriesList.Count + _externalEntryList.Count == 0
                    ? null
                    : _entriesList.OfType<IDictionaryEntry>().Union(_externalEntryList.OfType<IDictionaryEntry>());
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Получает дополнительную информаицю для сущности
        /// </summary>
        public override string this[DictionaryPartKey key]
        {
            get
            {
                // Values come from the copies taken in the constructor, and any other key gives
                // null. For a group wrapper both values are null.
                switch (key)
                {
                    case DictionaryPartKey.Abbriviation:
                        return _abbriviation;
                    case DictionaryPartKey.Note:
                        return _note;
                    default:
                        return null;
                }
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Дочерние элементы
        /// </summary>
        public virtual IEnumerable<IDictionaryBaseEntry> Childs
        {
            get
            {
                // Never null: an entry without children yields an empty sequence.
                return EntriesCollection == null ? Linq.Empty<IDictionaryBaseEntry>() : EntriesCollection.Cast<IDictionaryBaseEntry>();
            }
        }

        /// <summary>
        /// Инициализация дочерних элементов - записей
        /// </summary>
        private void InitEntries(EntryType[] entries)
        {
            if (entries.IsNotNull())
            {
                // OfType only converts the sequence to the list's element type; every created
                // wrapper passes it.
                _entriesList.AddRange(entries.Select(e => new DeSerializationEntry(e, _contentByNameAccessor)).OfType<IEditableDicEntry>());
            }
        }

        /// <summary>
        /// Инициализация дочерних элементов - внешних записей
        /// </summary>
        private void InitExternalEntries(ExternalEntryType[] entries)
        {
            if (entries.IsNotNull())
            {
                _externalEntryList.AddRange(entries.Select(e => new DeSerializationExternalEntry(e, _contentByNameAccessor)).OfType<IDictionaryEntry>());
            }
        }

        /// <summary>
        /// Gives only local, editable entries and leaves out externals. Returns null when empty.
        /// </summary>
        IEnumerable<IEditableDicEntry> IEditableDicEntry.EntriesCollection
        {
            get { return _entriesList.Count == 0 ? null : _entriesList; }
        }

        public IEditableDicEntry AddEntry(string key, string label)
        {
            var entry = new EntryType() { Key = key, Label = label };
            // Keeps the model in step when there is one. For example, an entry loaded without
            // child elements has a null Entry array, so the first AddEntry sets it to a
            // one-element array holding the new item, and later calls go through Add. For a group
            // wrapper this step is skipped, and the new child exists only in _entriesList.
            if (_entryXmlRepresentation.IsNotNull())
            {
                if (_entryXmlRepresentation.Entry.IsNotNull())
                {
                    _entryXmlRepresentation.Entry = _entryXmlRepresentation.Entry.Add(entry);
                }
                else
                {
                    _entryXmlRepresentation.Entry = new[] { entry };
                }
            }
            var deSerializationEntry = new DeSerializationEntry(entry, _contentByNameAccessor);
            _entriesList.Add(deSerializationEntry);
            return deSerializationEntry;
        }
    }
}
