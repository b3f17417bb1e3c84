using System;

namespace LANBEREL.Tax.DAL.Repositories
{
    /// <summary>
    /// Модель описания запроса количества сообщений для соединения
    /// </summary>
    public class TaxConnectionMessagesCountInfo
    {
        /// <summary>
        /// Number of <see cref="LANBEREL.Tax.DAL.Entities.IMessage"/> object with not viewed docs
        /// </summary>
        public long MessagesCount { get; set; }

        /// <summary>
        /// Идентификаторы маршрутов, по которым производился запрос
        /// </summary>
        public Guid[] RoutesIdentifiers { get; set; }
    }
}
