using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// This is a filterable department list. Both filters apply together.
    /// </summary>
    public interface IFsgsDepartmentListViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
         IEnumerable<IDepartment> FsgsDepartmentList { get; }

        /// <summary>
        /// Запрос показать диалог с ошибкой
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Фильтр по регистрационному номеру
        /// </summary>
        string FilterRegNumber { get; set; }

        /// <summary>
        /// Фильтр по наименованию
        /// </summary>
        string FilterName { get; set; }
    }
}
