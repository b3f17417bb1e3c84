using System;
using System.ComponentModel;
using LANBEREL.Edo.DAL.Entities;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Определяет адаптер для объекта Черновик
    /// </summary>
    public interface IDirtyAdapter : INotifyPropertyChanged
    {
        /// <summary>
        /// Черновик
        /// </summary>
        IDocument Dirty { get; }

        /// <summary>
        /// Заголовок
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Признак отмеченности
        /// </summary>
        bool IsChecked { get; set; }

        /// <summary>
        /// Обновить информацию
        /// </summary>
        void UpdateInfo();

        /// <summary>
        /// Получает дату создания черновика
        /// </summary>
        DateTime CreationDate { get; }
    }
}
