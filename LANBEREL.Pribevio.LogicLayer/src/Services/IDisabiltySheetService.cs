namespace LANBEREL.Pribevio.LogicLayer.Services
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00;
    using LANBEREL.Pribevio.DocumentObjectMode.ELN;
    using LANBEREL.Repository.ProgressReport;

    /// <summary>
    /// Сервис для работы с бюлетенями ФСС
    /// </summary>
    public interface IDisabiltySheetService
    {
        /// <summary>
        /// Получить новый (после изменения) бюлетень для указанного подключения
        /// </summary>
        /// <param name="elnNumber">Номер ELN</param>
        /// <param name="snils">СНИЛС работника</param>
        /// <param name="connection">Подключение</param>
        /// <param name="progress">Оперативное уведомление</param>
        /// <returns>Бюллетень ФСС</returns>
        ResponseRow GetDisabiltySheetFromPribevio(string elnNumber, string snils, IConnection connection, IProgressReport progress);

        /// <summary>
        /// Послать бюллетени на сервер
        /// </summary>
        /// <param name="disabiltySheetsToSend">Бюлетени для посылки</param>
        /// <param name="progress">Оперативное уведомление</param>
        IEnumerable<InfoInfoRow> SendDisabiltySheetsToPribevio(IEnumerable<IDisabiltySheet> disabiltySheetsToSend, IProgressReport progress);

        /// <summary>
        /// Конвертировать содержимое бюлетеня, из старого формата ELN в новый
        /// </summary>
        /// <param name="oldEln">Бюлетень для конвертации</param>
        /// <returns>Ответ о бюлетене</returns>
        ResponseRow ConvertDisabiltySheetContent(ROW oldEln);

        /// <summary>
        /// Создать процедурные бюллетени по пути
        /// </summary>
        /// <param name="fileStream">Путь до файла</param>
        /// <param name="showConfirmFunc">Функция отображения запроса подтверждения пользователю</param>
        /// <returns></returns>
        ICollection<ResponseRow> CreateSheets(Stream fileStream, Func<string, bool> showConfirmFunc);
    }
}
