using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Modules;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Shell.SplashScreen.Contents
{
    /// <summary>
    /// Модель представления информации по загруженным модулям
    /// </summary>
    public interface IModulesLoadingViewModel : IViewModel, IRegionMemberLifetime
    {
        /// <summary>
        /// Информация о модулях
        /// </summary>
        IEnumerable<ModulesLoadStateAdapter> Modules1 { get; }
        /// <summary>
        /// Second row of splash tiles; the first is documented above.
        /// </summary>
        IEnumerable<ModulesLoadStateAdapter> Modules2 { get; }
        /// <summary>
        /// Third row; all three stay null until SetModules is called.
        /// </summary>
        IEnumerable<ModulesLoadStateAdapter> Modules3 { get; }

        /// <summary>
        /// Установить состояние модулей
        /// </summary>
        void SetModules(IEnumerable<IModuleLoadInfo> modules);
    }
}
