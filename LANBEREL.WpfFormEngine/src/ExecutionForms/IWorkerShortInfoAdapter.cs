using LANBEREL.OrgStructureInteraction.Entities;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Адаптер для короткой информации о пользователе.
    /// </summary>
    public interface IWorkerShortInfoAdapter
    {
        /// <summary>
        /// Полное имя.
        /// </summary>
        string FIO { get; }

        /// <summary>
        /// Адаптируемый элемент.
        /// </summary>
        IShortWorkerInfo AdaptedItem { get; set; }

        /// <summary>
        /// Имя.
        /// </summary>
        string FirstName { get; }

        /// <summary>
        /// Фамилия.
        /// </summary>
        string LastName { get; }

        /// <summary>
        /// Отчество.
        /// </summary>
        string Patronymic { get; }
        
        /// <summary>
        /// Позиция.
        /// </summary>
        string Post { get; }

        /// <summary>
        /// Определяет, выбран ли работник.
        /// </summary>
        bool IsSelected { get; set; }
    }
}
