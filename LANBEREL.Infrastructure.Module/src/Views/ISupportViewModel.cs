using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представляет интерфейс модели-представления, связанной с окном 'Техническая поддержка'  
    /// </summary>
    public interface ISupportViewModel : IWithCommandsViewModel, INotifyPropertyChanged, INotifyCanCloseChanged
    {
        /// <summary>
        /// Получает объект, предоставляющий запросы к пользователю
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Получает объект, предоставляющий запросы к пользователю об ошибках
        /// </summary>
        UserDialogRequest ErrorDialog { get; }


        /// <summary>
        /// Получает список организаций в структуре
        /// </summary>
        IEnumerable<ICompany> CompanyList { get; }

        /// <summary>
        /// Получает выбранную компанию
        /// </summary>
        ICompany SelectedCompany { get; }

        /// <summary>
        /// Получает текст сообщения
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Получает телефон
        /// </summary>
        string Phone { get; }

        /// <summary>
        /// Получает контактное лицо
        /// </summary>
        string Contact { get; }

        /// <summary>
        /// Получает количество вложение в обращении
        /// </summary>
        int LetterAttachmentsCount { get; }

        /// <summary>
        /// Возвращает является ли данная сборка 'Representative Edition'
        /// </summary>
        bool IsCERepMode { get; }

    }
}
