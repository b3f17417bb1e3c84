namespace LANBEREL.Infrastructure.Interface.Controls
{
    /// <summary>
    /// Интерфейс для настраиваемого дерева
    /// </summary>
    public interface IConfigurableTree
    {
        #region Public methods

        /// <summary>
        /// Настроить в соответствии с режимом
        /// </summary>
        /// <param name="isCompanyMode">Режим модуля</param>
        void Configure(bool isCompanyMode);

        #endregion
    }
}
