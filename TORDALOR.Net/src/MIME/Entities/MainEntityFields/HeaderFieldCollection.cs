using System;
using System.Collections;
using System.Collections.Generic;

namespace TORDALOR.Net.MIME.Entities.MainEntityFields
{
    /// <summary>
    /// Поле заголовка сущности: имя и значение в том виде, в каком оно пишется в письмо.
    /// </summary>
    internal sealed class HeaderField
    {
        public HeaderField(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// Поля заголовка в порядке их появления; имена сравниваются без учета регистра.
    /// </summary>
    internal sealed class HeaderFieldCollection : IEnumerable<HeaderField>
    {
        private readonly List<HeaderField> _fields = new List<HeaderField>();

        public void Add(string name, string value)
        {
            _fields.Add(new HeaderField(name, value));
        }

        public HeaderField Find(string name)
        {
            return _fields.Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Значение первого поля с этим именем или null.
        /// </summary>
        public string Get(string name)
        {
            var field = Find(name);
            return field == null ? null : field.Value;
        }

        /// <summary>
        /// Заменяет значение первого поля с этим именем (повторы удаляются) или добавляет поле в
        /// конец; null удаляет поле.
        /// </summary>
        public void Set(string name, string value)
        {
            if (value == null)
            {
                Remove(name);
                return;
            }

            var field = Find(name);
            if (field == null)
            {
                Add(name, value);
                return;
            }
            field.Value = value;
            _fields.RemoveAll(f => f != field && string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public void Remove(string name)
        {
            _fields.RemoveAll(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<HeaderField> GetEnumerator()
        {
            return _fields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
