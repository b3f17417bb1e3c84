/*
 * Represents an entry whose children live in another dictionary document, named by its
 * InnerEntriesPath. Key, Label, Abbreviation and Note come from the referencing element. The
 * children are read only when EntriesCollection or Childs is first used: the named content is
 * opened through the shared accessor and deserialized. Loaded children are cached in _innerEntries
 * for later calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using AS = System.Func<string, System.IO.Stream>;
using Linq = System.Linq.Enumerable;

namespace LANBEREL.DictionaryRepository
{
    /// <summary>
    /// Внешняя запись
    /// </summary>
    public class DeSerializationExternalEntry : DeSerializationBaseEntry, IDictionaryEntry, IEntryWithChilds
    {
        /// <summary>
        /// Аббревиатура
        /// </summary>
        private readonly string _abbriviation;

        /// <summary>
        /// Примечание
        /// </summary>
        private readonly string _note;

        /// <summary>
        /// Путь к справочнику
        /// </summary>
        private readonly string _innerEntriesPath;

        /// <summary>
        /// Аксессор получения зависимых объектов
        /// </summary>
        private readonly AS _contentByNameAccessor;

        /// <summary>
        /// Закгруженные внутренние элементы (вложенные записи)
        /// </summary>
        private List<IDictionaryEntry> _innerEntries;

        /// <summary>
        /// Инициализация 
        /// </summary>
        public DeSerializationExternalEntry(ExternalEntryType entry, AS contentByNameAccessor)
            : base(entry)
        {
            _abbriviation = entry.Abbreviation;
            _note = entry.Note;
            _innerEntriesPath = entry.InnerEntriesPath;
            _contentByNameAccessor = contentByNameAccessor;
        }

        /// <inheritdoc />
        /// <summary>
        /// Список дочерних сущностей
        /// </summary>
        public IEnumerable<IDictionaryEntry> EntriesCollection
        {
            get
            {
                // Null means the children are not loaded yet. The field is assigned only after
                // deserialization succeeds, so if loading throws it stays null and the next access
                // tries again.
                if (_innerEntries == null)
                {
                    LoadInnerEntries();
                }
                return _innerEntries;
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
        public IEnumerable<IDictionaryBaseEntry> Childs
        {
            get
            {
                // Never null. Reading this property also triggers the load.
                return EntriesCollection == null ? Linq.Empty<IDictionaryBaseEntry>() : EntriesCollection.Cast<IDictionaryBaseEntry>();
            }
        }

        /// <summary>
        /// Загрузка дочерних элементов (вложенных элементов и групп)
        /// </summary>
        private void LoadInnerEntries()
        {
            XmlSerializer descriptionSerializer = new XmlSerializer(typeof(DictionaryType));
            DictionaryType dictionary;
            // This method owns the stream returned by the accessor and disposes it once read.
            using (Stream innerDictionaryStream = _contentByNameAccessor(_innerEntriesPath))
            {
                // A missing or empty document is reported as a DictionaryLoadException carrying
                // the path.
                if (innerDictionaryStream == null || innerDictionaryStream.Length == 0)
                {
                    throw new DictionaryLoadException(_innerEntriesPath);
                }
                using (XmlReader reader = XmlReader.Create(innerDictionaryStream))
                {
                    dictionary = (DictionaryType)descriptionSerializer.Deserialize(reader);
                }
            }
            _innerEntries = new List<IDictionaryEntry>();
            // Only top-level Entry and ExternalEntry items become children; groups in the
            // referenced document are skipped. Nested external entries again load lazily.
            foreach (var item in dictionary.Items)
            {
                if (item is EntryType)
                {
                    _innerEntries.Add(new DeSerializationEntry(item as EntryType, _contentByNameAccessor));
                }
                if (item is ExternalEntryType)
                {
                    _innerEntries.Add(new DeSerializationExternalEntry(item as ExternalEntryType, _contentByNameAccessor));
                }
            }
        }
    }
}
