using System.ComponentModel;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using LANBEREL.Repository.UI;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// IDirtyAdapter
    /// </summary>
    /// <remarks>
    /// Описывает контракт адаптера доступа к модели данных для списка документов обмена (грязезащитных документов).
    /// Помимо того, что здесь перечислены свойства адаптера, описан интерфейс 
    /// адаптера, определяющий порядок доступа элементов представления
    /// к данным и соответственно к элементам управления данными. Реализация данного интерфейса позволяет
    /// выстроить логику отображения данных в представлении независимо от самого представления.
    /// </remarks>
    public interface IDirtyAdapter : INotifyPropertyChanged
    {
        /// <summary>
        /// The exchange document this adapter presents in the list.
        /// </summary>
        IDocumentExchange Dirty { get; }

        
        /// <summary>
        /// Наименование документа
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Состояние проверки
        /// </summary>
        CheckDocumentState CheckState { get; set; }
        
        /// <summary>
        /// Выделен ли документ
        /// </summary>
        bool IsChecked { get; set; }
        /// <summary>
        /// Дата создания документа
        /// </summary>
        string CreationDate { get; }

        /// <summary>
        /// Tells whether the document has a visual form, so the view can decide if it can be
        /// opened.
        /// </summary>
        bool IsDocumentHasTheForm { get; }

   }
}
