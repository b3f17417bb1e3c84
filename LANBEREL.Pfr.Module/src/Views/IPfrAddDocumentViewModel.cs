using System;
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Интерфейс ViewModel, используемой в представлениях, отображающих содержимое 
    /// </summary>
    public interface IPfrAddDocumentViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Инициализирует 
        /// </summary>
        /// <param name="documents">Список документов, на основании которых формируется документ</param>
        /// <param name="confirmAction">Функция подтверждения. Выполняется в случае успешного
        ///             подтверждения действия пользователем</param>
        /// <param name="company">Предприятия, документ для которого формируется</param>
        void Initialize(IEnumerable<IDocument> documents, Action<IEnumerable<IDocument>> confirmAction, ICompany company);

        /// <summary>
        /// Список документов, на основании которых формируется документ
        /// </summary>
        IEnumerable<IDocument> DocumentsList { get; }

        /// <summary>
        /// Выбранный документ, на основании которого формируется документ
        /// </summary>
        IDocument SelectedDocument { get; set; }

        /// <summary>
        /// Диалоговое окно подтверждения
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Диалоговое окно с ошибкой
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Диалоговое окно закрытия
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }
    }
}
