namespace LANBEREL.Pribevio.LogicLayer.Validators
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using LANBEREL.Pribevio.DAL.Entities;

    /// <summary>
    /// Объект для управления процессом валидации документов
    /// </summary>
    public interface IValidationControler
    {
        /// <summary>
        /// Выполнить проверку документа
        /// </summary>
        /// <param name="filePath">Путь до файла с отчетом</param>
        /// <param name="chooseConnectionFunc">Метод выбора подключения из списка, если их несколько</param>
        /// <returns>Результаты валидации</returns>
        IValidationDocumentResult Validate(string filePath, Func<IEnumerable<IConnection>, IConnection> chooseConnectionFunc);

        /// <summary>
        /// Выполнить проверку документа
        /// </summary>
        /// <param name="dataStream">Входящий поток данных</param>
        /// <param name="isStreamSigned">Подписан ли поток или надо подписать его перед проверкой</param>
        /// <param name="originalFileName">Имя исходного файла, для определения типа файла</param>
        /// <returns>Результат проверки валидации</returns>
        IValidationDocumentResult Validate(Stream dataStream, bool isStreamSigned, string originalFileName);
    }
}
