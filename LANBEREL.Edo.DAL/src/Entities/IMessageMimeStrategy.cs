using TORDALOR.Net.MIME;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Strategy that builds and parses the MIME form of a message. A message delegates its ToMime
    /// and FromMime calls to the strategy set through SetMimeStrategy.
    /// </summary>
    public interface IMessageMimeStrategy
    {
        /// <summary>
        /// Преобразует <seealso cref="IMessage"/> в <seealso cref="Mime"/>
        /// </summary>
        /// <param name="message">Сообщение из которого необходимо сформировать Mime сообщение</param>
        Mime ToMime(IMessage message);

        /// <summary>
        /// Заполняет письмо из Mime
        /// </summary>
        /// <param name="mime">Письмо</param>
        /// <param name="message">Сообщение в которое необходимо поместить информацию из Mime письма</param>
        void FromMime(Mime mime, IMessage message);
    }
}
