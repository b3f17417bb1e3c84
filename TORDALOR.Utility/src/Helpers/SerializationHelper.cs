using System.IO;
using System.Xml.Serialization;

namespace TORDALOR.Utility.Helpers
{
    /// <summary>
    /// Чтение объектов из XML с помощью <see cref="XmlSerializer"/>.
    /// </summary>
    public static class SerializationHelper
    {
        /// <summary>
        /// Десериализует объект типа <typeparamref name="T"/> из потока, начиная с его текущей
        /// позиции.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Содержимое потока не является XML-представлением <typeparamref name="T"/>.</exception>
        public static T Load<T>(Stream stream)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }
}
