namespace LANBEREL.Pribevio.LogicLayer.Work
{
    using LANBEREL.Infrastructure.Interface.Entities;

    /// <summary>
    /// Объект, возвращает фоновые работы
    /// </summary>
    public interface IPribevioNotifyWorksSet
    {
        /// <summary>
        /// Работа по проверке почты
        /// </summary>
        INotificationWork GetCheckMailWork { get; }
    }
}
