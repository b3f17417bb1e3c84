namespace LANBEREL.Pribevio.LogicLayer.Services
{
    using System.Collections.Generic;

    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Pribevio.DocumentObjectModel.Sedo;
    using LANBEREL.Repository.ProgressReport;

    /// <summary>
    /// Интерфейс работы с проактивными сообщениями СЭДО
    /// </summary>
    public interface IProactiveService
    {
        /// <summary>
        /// Метод получает сообщение по конкретному обращению и формирует объект ответа на его основе
        /// </summary>
        /// <param name="connection">Активное подключение</param>
        /// <param name="progress">Отображение прогресса</param>
        /// <param name="newMessage">Информация о проактивном сообщении</param>
        /// <returns>Сообщение с проактивными обращениями ФСС</returns>
        SedoMessageResponseType GetProactiveMessage(IConnection connection, IProgressReport progress, MessageInfo newMessage);

        /// <summary>
        /// Метод запрашивает у сервера коллекцию инфомации о новых ожидающих сообщениях
        /// </summary>
        /// <param name="connection">Активное подключение</param>
        /// <param name="progress">Отображение прогресса</param>
        /// <returns>Информация о новых сообщениях</returns>
        IEnumerable<MessageInfo> GetNewMessagesInfo(IConnection connection, IProgressReport progress);

        /// <summary>
        /// Метод выполняет заполнение документа согласия ФСС на основании полученного замечания
        /// </summary>
        /// <param name="request">Объект замечания</param>
        /// <returns>Заполненный документ согласия</returns>
        approveSocialAssist FillApproveSocialAssist(confirmationRequest request);

        /// <summary>
        /// Метод создает и сохраняем проактивное обращение ФСС в базе данных по указанному обращению
        /// </summary>
        /// <param name="connection">Активное подключение</param>
        /// <param name="sedoMessage">Принятое инициативное сообщение</param>
        /// <param name="needConfirm">Требуется ли отравка согласия на прием выплат</param>
        /// <param name="progress">Оперативное уведомление</param>
        void CreateProactiveDocument(IConnection connection, SedoMessage sedoMessage, bool needConfirm, IProgressReport progress);
    }
}
