namespace LANBEREL.Infrastructure.Interface.Controls
{
    /// <summary>
    /// Интерфейс представления настроек дерева
    /// </summary>
    public interface IModuleTreeSettingsView
    {
        #region Public methods

        /// <summary>
        /// Параметры, необходимо сохранить
        /// </summary>
        void Save();

        #endregion
    }
}
