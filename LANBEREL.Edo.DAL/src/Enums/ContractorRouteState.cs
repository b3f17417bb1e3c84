using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.DAL.Enums
{
    /// <summary>
    /// Состояние маршрута обмена
    /// </summary>
    public enum ContractorRouteState
    {
        /// <summary>
        /// Route connected. InviteSended and WaitingConfirm share the same display string, so the
        /// two states look the same in the interface.
        /// </summary>
        [StringValue("Подключен")]
        Active = 0,

        /// <summary>
        /// Приглашение к обмену отправлено
        /// </summary>
        [StringValue("Приглашение отправлено")]
        InviteSended = 1,

        /// <summary>
        /// Ждем подтверждение от получателя(Отправлен и не подтвержден)
        /// </summary>
        [StringValue("Приглашение отправлено")]
        WaitingConfirm=2,
        
        /// <summary>
        /// Получатель отклонил приглашение
        /// </summary>
        [StringValue("Приглашение отклонено")]
        InviteRejected=3,

        Accepted = 4,

        Broken = 5,

        Confirmed = 6,

        InvalidRate3Drop = 7,

        InviteNotReceived = 8,

        NoMyCertificate = 9,

        NotRequested = 10,

        ОжиданиеПодтверждОтключения = 11,

        Остановлен = 12
    }
}
