using System;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Interface.Controls
{
    /// <summary>
    /// Коллекция представлений настроек дерева
    /// </summary>
    public interface IModuleTreeSettingsViewsSet
    {
        #region Public methods

        /// <summary>
        /// Регистрируем представление
        /// </summary>
        /// <param name="getViewFunc">Функция, возвращающая настройку дерева представления</param>
        void RegView(Func<IModuleTreeSettingsView> getViewFunc);

        /// <summary>
        /// Получить все представления
        /// </summary>
        IEnumerable<IModuleTreeSettingsView> GetAllViews();

        #endregion
    }
}
