using System;
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.Module.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Представление модели дерева каталогов
    /// </summary>
    internal interface IFsrarTreeViewModel : IViewModel, INotifyPropertyChanged, ICompanyConnectionInfo, IDisposable
    {
        /// <summary>
        /// Commands are keyed by tree node. Because NavigationTreeNodes values are bit flags, a key
        /// may combine nodes, for example AllNodes, which is DirtyNode together with UnloadedNode.
        /// </summary>
        ICommandCollection<NavigationTreeNodes> Commands { get; }

        /// <summary>
        /// Коллекция команд выделенного элемента при обращении к контекстому меню дерева
        /// </summary>
        ICommandCollection ContextMenuCommands { get; }

        /// <summary>
        /// Инициализирует всё.
        /// </summary>
        /// <param name="company">У-ка.</param>
        /// <param name="connections">Коллекция подключений для организации.</param>
        void Initialize(ICompany company, IEnumerable<IConnection> connections);

        /// <summary>
        /// Возвращает кол-во черновиков.
        /// </summary>
        long DirtyCount { get; }

        /// <summary>
        /// Возвращает кол-во выгруженных.
        /// </summary>
        long UnloadedCount { get; }

        /// <summary>
        /// Очищает визуальную форму, вызывается при операциях с выделенным заявителем
        /// </summary>
        Action ClearVisualForm { get; set; }

        /// <summary>
        /// Возвращает признак занятости: занят, свободен.
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Возвращает У-ку.
        /// </summary>
        ICompany Company { get; }

        /// <summary>
        /// Режим отображения.
        /// </summary>
        bool IsCompanyMode { get; set; }

        /// <summary>
        /// Возвращает/задает признак того, что строка дерева Развернута или нет.
        /// </summary>        
        bool IsExpanded { get; set; }

        /// <summary>
        /// Возвращает признак того, что строка дерева выделена или нет.
        /// </summary>
        bool IsSelected { get; }

        /// <summary>
        /// Состояние узла дерева
        /// </summary>
        NavigationTreeNodes State { get; }
    }
}
