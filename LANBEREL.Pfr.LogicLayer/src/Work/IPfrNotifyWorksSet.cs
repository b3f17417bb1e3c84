namespace LANBEREL.Pfr.LogicLayer.Work
{
    using Infrastructure.Interface.Entities;

    /// <summary>
    /// Набор заданий ПфР для оповещателя.
    /// </summary>
    public interface IPfrNotifyWorksSet
    {
        /// <summary>
        /// Проверка почты на наличие файлов протоколов.
        /// </summary>
        INotificationWork GetCheckMailWork { get; }
    }
}
