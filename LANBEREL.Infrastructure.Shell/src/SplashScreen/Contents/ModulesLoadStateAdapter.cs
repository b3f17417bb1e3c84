/*
 * Combines the load states of several modules into one State and one ProgressText for display.
 * Both are recomputed whenever any module raises PropertyChanged. Dispose detaches those handlers,
 * and until it is called the modules hold references to the adapter.
 */
using LANBEREL.Infrastructure.Interface.Modules;
using LANBEREL.Utility.WPF.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LANBEREL.Infrastructure.Shell.SplashScreen.Contents
{
    public class ModulesLoadStateAdapter : PropertyChangedObject, IDisposable
    {
        #region Поля

        /// <summary>
        /// The params array as passed in. With no modules, RefreshState finds no Error or Loading
        /// module and All over an empty sequence is true, so State becomes Complete.
        /// </summary>
        protected readonly IEnumerable<IModuleLoadInfo> _modules;

        #endregion

        #region .ctor

        public ModulesLoadStateAdapter(string name, params IModuleLoadInfo[] modules)
        {
            Name = name;
            _modules = modules;
            // Handlers are attached before the first RefreshState, so changes made after
            // construction are picked up.
            foreach (var module in _modules) module.PropertyChanged += Module_PropertyChanged;
            RefreshState();
        }

        #endregion
        #region Свойства


        /// <summary>
        /// Наименование.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Состояние загрузки.
        /// </summary>
        public ModuleState State { get; protected set; }

        public string ProgressText { get; protected set; }

        #endregion

        #region IDisposable implementation

        public void Dispose()
        {
            foreach(var module in _modules)
                module.PropertyChanged -= Module_PropertyChanged;
        }

        #endregion

        #region Обработчики событий

        /// <summary>
        /// Any property change on any module triggers a full recompute, whatever property or module
        /// changed.
        /// </summary>
        protected void Module_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshState();
        }

        #endregion

        protected void RefreshState()
        {
            // Reset first so that only the Loading branch leaves non-empty text.
            ProgressText = String.Empty;
            // The check order sets priority: Error wins over Loading, and Loading wins over
            // Complete and Disabled. Any mix containing Disabled without an unfinished module
            // counts as Disabled.
            if (_modules.Any(m => m.State == ModuleState.Error))
                State = ModuleState.Error;
            else if (_modules.Any(m => m.State == ModuleState.Loading))
            {
                State = ModuleState.Loading;
                // Only the first loading module's text is shown.
                ProgressText = _modules.First(m => m.State == ModuleState.Loading).ProgressText;
            }
            else if (_modules.All(m => m.State == ModuleState.Complete))
                State = ModuleState.Complete;
            else if (_modules.All(m => m.State == ModuleState.Complete || m.State == ModuleState.Disabled))
                State = ModuleState.Disabled;
            else
                State = ModuleState.Ready;
            // Both notifications are raised on every recompute, even when the values are
            // unchanged. Example: one Complete module and one Ready module reach the last branch
            // and give Ready.
            RaisePropertyChanged(() => State);
            RaisePropertyChanged(() => ProgressText);
        }
    }
}
