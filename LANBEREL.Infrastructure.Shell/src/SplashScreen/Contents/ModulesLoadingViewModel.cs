/*
 * Groups the module load states into three fixed lists for the splash screen's module-loading
 * view. SetModules finds each module by its exact Name and puts the infrastructure, XAML forms and
 * HTML forms modules together in one entry. It then raises change notifications for all three
 * lists so bound views refresh.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.Interface.Modules;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Shell.SplashScreen.Contents
{
    /// <summary>
    /// Представление о загрузке модулей
    /// </summary>
    internal class ModulesLoadingViewModel : BaseViewModel, IModulesLoadingViewModel
    {
        public ModulesLoadingViewModel()
        {
        }

        public IEnumerable<ModulesLoadStateAdapter> Modules1 { get; private set; }
        public IEnumerable<ModulesLoadStateAdapter> Modules2 { get; private set; }
        public IEnumerable<ModulesLoadStateAdapter> Modules3 { get; private set; }

        public void SetModules(IEnumerable<IModuleLoadInfo> modules)
        {
            Modules1 = new[]
            {
                new ModulesLoadStateAdapter("Инфраструктура", modules.Single(m => m.Name == "Инфраструктура"), modules.Single(m => m.Name == "Формы XAML"), modules.Single(m => m.Name == "Формы HTML")),
                new ModulesLoadStateAdapter("Орг. структура", modules.Single(m => m.Name == "Орг. структура")),
                new ModulesLoadStateAdapter("Фин. анализ", modules.Single(m => m.Name == "Фин. анализ")),
                new ModulesLoadStateAdapter("Сервисы", modules.Single(m => m.Name == "Сервисы"))
            };
            Modules2 = new[]
            {
                new ModulesLoadStateAdapter("ФНС", modules.Single(m => m.Name == "ФНС")),
                new ModulesLoadStateAdapter("ПФР", modules.Single(m => m.Name == "ПФР")),
                new ModulesLoadStateAdapter("ФСС", modules.Single(m => m.Name == "ФСС")),
                new ModulesLoadStateAdapter("ФСГС", modules.Single(m => m.Name == "ФСГС")),
            };
            Modules3 = new[]
            {
                new ModulesLoadStateAdapter("ЭДО", modules.Single(m => m.Name == "ЭДО")),
                new ModulesLoadStateAdapter("РПН", modules.Single(m => m.Name == "РПН")),
                new ModulesLoadStateAdapter("ФСРАР", modules.Single(m => m.Name == "ФСРАР")),
                new ModulesLoadStateAdapter("РосТруд", modules.Single(m => m.Name == "РосТруд"))
            };
            // The setters are private and raise no notification themselves, so these calls are
            // what update the bindings.
            RaisePropertyChanged(() => Modules1);
            RaisePropertyChanged(() => Modules2);
            RaisePropertyChanged(() => Modules3);
        }

        /// <summary>
        /// False tells Prism to remove this view model's view from its region once it is
        /// deactivated.
        /// </summary>
        public bool KeepAlive => false;
    }
}
