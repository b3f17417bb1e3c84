using LANBEREL.UnitOfWork;
using LANBEREL.Edo.DAL.Entities;

namespace LANBEREL.Edo.DAL.Includes
{
    /// <summary>
    /// Интерфейс предназначен для хранения <seealso cref="IInclude{TEntity}"/> для сообщений
    /// </summary>
    public interface IMessageIncludesSet
    {
        /// <summary>
        /// Загружает из <seealso cref="IMessage"/> <see cref="IMessage.MimeContent"/>. По умолчанию <see cref="IMessage.MimeContent"/> не загружается
        /// </summary>
        IInclude<IMessage> IncludeMimeContent { get; }

        /// <summary>
        /// Загружает из <seealso cref="IMessage"/> <see cref="IMessage.ZipContent"/>. По умолчанию <see cref="IMessage.ZipContent"/> не загружается
        /// </summary>
        IInclude<IMessage> IncludeZipContent { get; }
    }
}
