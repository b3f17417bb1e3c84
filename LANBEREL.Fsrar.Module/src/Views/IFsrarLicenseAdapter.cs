using System;
using System.ComponentModel;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Адаптер лицензии
    /// </summary>
    internal interface IFsrarLicenseAdapter : INotifyPropertyChanged, IViewModelErrorsInfo, IDataErrorInfo
    {
        /// <summary>
        /// Адаптируемый объект
        /// </summary>
        ILicense AdaptedItem { get; }

        /// <summary>
        /// Серия
        /// </summary>
        string Series { get; set; }

        /// <summary>
        /// Номер
        /// </summary>
        string SerialNumber { get; set; }

        /// <summary>
        /// Дата выдачи
        /// </summary>
        DateTime? IssueDate { get; set; }

        /// <summary>
        /// Дата истечения действия
        /// </summary>
        DateTime? ExpireDate { get; set; }

        /// <summary>
        /// Тип лицензии
        /// </summary>
        DictionaryAdapter Type { get; set; }

        /// <summary>
        /// Кем выдана
        /// </summary>
        string IssuingDepartment { get; set; }

        /// <summary>
        /// Подключение к Заявителю, к которому относится лицензия
        /// </summary>
        Guid RelatedConnectionIdentifier { get; }
    }
}
