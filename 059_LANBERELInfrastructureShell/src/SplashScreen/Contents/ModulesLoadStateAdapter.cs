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

        protected readonly IEnumerable<IModuleLoadInfo> _modules;

        #endregion

        #region .ctor

        /// <summary>
        /// The adapter merges the states of several modules into one row. With no modules, All
        /// returns true, so State becomes Completed.
        /// </summary>
        public ModulesLoadStateAdapter(string name, params IModuleLoadInfo[] modules)
        {
            Name = name;
            _modules = modules;
            // The adapter holds a subscription on each module until Dispose is called.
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

        protected void Module_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshState();
        }

        #endregion

        protected void RefreshState()
        {
            ProgressText = String.Empty;
            // The check order sets priority: Failed wins over Delayed, and Delayed wins over
            // Completed and Aborted. Any mix containing Aborted without an unfinished module
            // counts as Aborted.
            if (_modules.Any(m => m.State == ModuleState.Failed))
                State = ModuleState.Failed;
            else if (_modules.Any(m => m.State == ModuleState.Delayed))
            {
                State = ModuleState.Delayed;
                // Only the first delayed module's text is shown.
                ProgressText = _modules.First(m => m.State == ModuleState.Delayed).ProgressText;
            }
            else if (_modules.All(m => m.State == ModuleState.Completed))
                State = ModuleState.Completed;
            else if (_modules.All(m => m.State == ModuleState.Completed || m.State == ModuleState.Aborted))
                State = ModuleState.Aborted;
            else
                State = ModuleState.InProgress;
            RaisePropertyChanged(() => State);
            RaisePropertyChanged(() => ProgressText);
        }
    }
}
