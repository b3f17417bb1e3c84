using System.ComponentModel;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    /// ViewModel фильтрации дерева компаний
    /// </summary>
    public interface ICompanyTreeFilterViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Текст фильтра по наименованию или ИНН компании
        /// </summary>
        string FilterText { get; set; }

        /// <summary>
        /// Включен ли фильтр "Только компании с неподтвержденными входящими документами"
        /// </summary>
        bool OnlyWithNotViewed { get; set; }
        
        /// <summary>
        /// Включен ли фильтр "Только компании с неполученными сообщениями"
        /// </summary>
        bool OnlyWithNotReceivedMessages { get; set; }

        /// <summary>
        /// Включен ли фильтр "Только компании, у которых есть заканчивающиеся сертификаты"
        /// </summary>
        bool OnlyWithExpiringCert { get; set; }

        /// <summary>
        /// Включен ли фильтр "Показывать в архиве"
        /// </summary>
        bool IsShowArchive { get; set; }

        /// <summary>
        /// Возможность применять фильтры вручную
        /// </summary>
        bool CanManualAcceptFilter { get; }
    }
}
