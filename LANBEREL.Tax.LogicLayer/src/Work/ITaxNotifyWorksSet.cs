using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Tax.LogicLayer.Work
{
    /// <summary>
    /// Набор работ уведомления.
    /// </summary>
    public interface ITaxNotifyWorksSet
    {
        /// <summary>
        /// Работа проверки почты.
        /// </summary>
        INotificationWork GetCheckMailWork { get; }
    }
}
