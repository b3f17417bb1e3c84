using System;

namespace LANBEREL.Pfr.LogicLayer.Mail.Utility
{
    /// <summary>
    /// Класс данных для события вывода сообщений на форму
    /// </summary>
    public class MailLogEventArgs : EventArgs
    {
        /// <summary>
        /// Сообщение
        /// </summary>
        public string Message { get; private set; }
        
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="message">Сообщение</param>
        public MailLogEventArgs(string message)
        {
            // The message is stored as given, with no null check; subscribers must handle a null
            // message themselves.
            this.Message = message;
        }
    }
}
