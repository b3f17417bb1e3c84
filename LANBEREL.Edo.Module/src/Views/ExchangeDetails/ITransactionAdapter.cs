using System;
using System.Windows.Input;

namespace LANBEREL.Edo.Module.Views.ExchangeDetails
{
    /// <summary>
    /// Интерфейс для адаптера переходов состояния.
    /// </summary>
    public interface ITransactionAdapter
    {
        /// <summary>
        /// Получает идентификатор документа, к которому относится переход состояния.
        /// </summary>
        string DocumentIdentifier { get; }

        /// <summary>
        /// Получает тип перехода.
        /// </summary>
        string TransactionType { get; }

        /// <summary>
        /// Получает состояние.
        /// </summary>
        string Status { get; }

        /// <summary>
        /// Получает дату совершения события.
        /// </summary>
        DateTime? DateTransaction { get; }

        /// <summary>
        /// Получает комманду просмотра документа.
        /// </summary>
        ICommand OpenCommand { get; }

        /// <summary>
        /// Получает комманду сохранения тела ТТН в файл с расширением *.xml.
        /// </summary>
        ICommand ExportToFile { get; }

        /// <summary>
        /// Сохранение пакета в сыром формате ЭДО бинарных данных в виде MIME в файл .mime.
        /// </summary>
        ICommand SaveMIME { get; }

        /// <summary>
        /// Получает команду сохранения пакета в сжатом бинарном формате ЭДО в файл .edi.
        /// </summary>
        ICommand SaveZip { get; }

        /// <summary>
        /// Открытие MIME пакета в просмотре MIME.
        /// </summary>
        ICommand OpenMIME { get; }

        /// <summary>
        /// Получает команду Открытие пакета в просмотре необработанных данных ЭДО бинарного формата.
        /// </summary>
        ICommand OpenZip { get; }

        /// <summary>
        /// Получает адаптированный объект
        /// </summary>
        /// <returns>Адаптированный объект</returns>
        object GetItem();

        /// <summary>
        /// Получает признак, что команда сохранения MIME пакета активна.
        /// </summary>
        bool IsCommandActive { get; }
    }
}
