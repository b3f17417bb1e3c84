namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Интерфейс индикатора для замораживания UI
    /// </summary>
    public interface IUIFreezeIndicator
    {
        #region Public methods

        /// <summary>
        /// Заморозить
        /// </summary>
        void Freeze();

        /// <summary>
        /// Разморозить
        /// </summary>
        void UnFreeze();

        #endregion
    }
}
