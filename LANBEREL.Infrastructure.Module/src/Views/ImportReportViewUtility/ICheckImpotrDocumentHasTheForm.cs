using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views.ImportReportViewUtility
{
    /// <summary>
    /// Модель представления отдельного элемента в списке проверки наличия формы для данного документа.
    /// </summary>
    public interface ICheckImpotrDocumentHasTheForm : IDocImportInfoAdapter, INotifyPropertyChanged
    {
        /// <summary>
        /// Устанавливает или возвращает отметку что для данного документа существует форма в базе данных
        /// </summary>
        bool IsDocumentHasTheForm { get; }
    }
}
