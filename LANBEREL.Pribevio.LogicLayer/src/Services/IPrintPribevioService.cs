namespace LANBEREL.Pribevio.LogicLayer.Services
{
    using System;

    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Utility.Collections;

    /// <summary>
    /// Интерфейс объекта, который реализует функциональность печати без взаимодействия с пользователем
    /// </summary>
    public interface IPrintPribevioService
    {
        /// <summary>
        /// Операция для печати документов без взаимодействия с пользователем
        /// </summary>
        /// <param name="document">Объект документа</param>
        /// <param name="actualContent">Содержимое документа в байтах</param>
        /// <param name="paramsCatalog">содержимое бланков</param>
        /// <param name="showMessageAction">Функция выдачи сообщения</param>
        void PrintDocument(IDocument document, byte[] actualContent, IParamsCatalog<object> paramsCatalog, Action<string> showMessageAction);

        /// <summary>
        /// Операция для печати квитанции без взаимодействия с пользователем
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="actualContent">Содержимое документа в байтах</param>
        /// <param name="paramsCatalog">Содержимое бланков</param>
        /// <param name="showMessageAction">Функция выдачи сообщения</param>
        void PrintStatement(IDocument document, byte[] actualContent, IParamsCatalog<object> paramsCatalog, Action<string> showMessageAction);

        /// <summary>
        /// Операция для печати уведомления без взаимодействия с пользователем
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="actualContent">Содержимое документа в байтах</param>
        /// <param name="paramsCatalog">Содержимое бланков</param>
        /// <param name="showMessageAction">Функция выдачи сообщения</param>
        void PrintNotification(IDocument document, byte[] actualContent, IParamsCatalog<object> paramsCatalog, Action<string> showMessageAction);
    }
}
