using System;

namespace LANBEREL.DictionaryRepository
{
    /// <summary>
    /// Базовый справочник с коммон-инфорфмацией
    /// </summary>
    public abstract class DeSerializationBaseEntry : IEditableDicBaseEntry
    {
        /// <summary>
        /// Десериализованная коллекция
        /// </summary>
        private readonly EntryTypeBase _xmlObjectRepresentation;

        /// <summary>
        /// Инициализация
        /// </summary>
        internal DeSerializationBaseEntry(EntryTypeBase baseentry)
        {
            // The wrapper holds the deserialized object itself, so setting Label or Key edits the
            // XML model that is later written out by ToStream.
            _xmlObjectRepresentation = baseentry;
        }

        /// <summary>
        /// Лейбл сущности
        /// </summary>
        public string Label
        {
            get
            {
                return _xmlObjectRepresentation.Label;
            }
            set
            {
                _xmlObjectRepresentation.Label = value;
            }
        }

        /// <summary>
        /// Ключ сущности
        /// </summary>
        public string Key
        {
            get
            {
                return _xmlObjectRepresentation.Key;
            }
            set
            {
                _xmlObjectRepresentation.Key = value;
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Получает дополнительную информаицю для сущности
        /// </summary>
        public abstract string this[DictionaryPartKey key] { get; }

        /// <summary>
        /// Shown as "key - label"; a null Key or Label prints as an empty part, for example " -
        /// Moscow".
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0} - {1}", Key, Label);
        }
    }
}
