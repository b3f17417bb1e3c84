using System;
using System.ComponentModel;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Contract for one node of the company tree: a connection with counters of documents by
    /// category. Counters are long. The owner must dispose the node when it is removed.
    /// </summary>
    public interface IEdoTreeViewModel : IViewModel, INotifyPropertyChanged, ICompanyConnectionInfo, IDisposable
    {
        /// <summary>
        /// Получает или задает соединение внутри компании (в пределах абонента)
        /// </summary>
        IConnection Connection { get; set; }

        /// <summary>
        /// Получает количество входящих документов
        /// </summary>
        long IncomingCount { get; }

        /// <summary>
        /// Получает количество исходящих документов
        /// </summary>
        long OutgoingCount { get; }

        /// <summary>
        /// Получает количество документов, которые находятся в процессе обработки
        /// </summary>
        long ProcessingCount { get; }

        /// <summary>
        /// Получает количество неисправленных документов
        /// </summary>
        long DirtyCount { get; }

        /// <summary>
        /// Получает количество обработанных с ошибкой документов (не подошли по формату)
        /// </summary>
        long ErrorsCount { get; }

        /// <summary>
        /// Получает количество документов, которые было отправлено, но на которые не пришло извещения, подтверждения или др. документов
        /// </summary>
        long NotProcessedCount { get; }

        /// <summary>
        /// Получает коллекцию команд контекстного меню
        /// </summary>
        ICommandCollection ContextMenuCommands { get; }
    }
}
