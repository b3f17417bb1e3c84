namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums
{
    /// <summary>
    /// Результат диалога с пользователем
    /// </summary>
    public enum UserDialogResult
    {
        /// <summary>
        /// Пользователь согласился
        /// </summary>
        UserConfirm,
        /// <summary>
        /// Пользователь отказался
        /// </summary>
        UserReject        
    }
}
