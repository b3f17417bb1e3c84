using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие получения сообщений завершено
    /// </summary>
    public class ReceiveMessagesCompleteEvent : CompositePresentationEvent<ReceiveMessagesCompleteEventArg>
    {
    }

    /// <summary>
    /// Аргументы события
    /// </summary>
    public class ReceiveMessagesCompleteEventArg
    {
        /// <summary>
        /// Организация
        /// </summary>
        public ICompany Company { get; set; }

        /// <summary>
        /// Количество квитанций
        /// </summary>
        public int ReceivedCount { get; set; }
    }
}
