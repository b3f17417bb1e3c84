using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using LANBEREL.Utility.Interactions;
using Microsoft.Practices.Prism.Commands;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// Base of the settings pages. Each setting is loaded into a property and watched with
    /// WatchForChanges; SaveChangedSettings is enabled exactly while some watched property differs
    /// from its loaded value, and saves those that do. DiscardChanges puts the loaded values back.
    /// </summary>
    public abstract class BaseSettingsViewModel : WithCommandsViewModel
    {
        private readonly List<ISettingWatcher> _watchers = new List<ISettingWatcher>();
        private readonly DelegateCommand _saveChangedSettings;
        private bool _restartNeeded;

        protected BaseSettingsViewModel()
        {
            InfoDialog = new UserDialogRequest();
            _saveChangedSettings = new DelegateCommand(SaveChanges, () => _watchers.Any(x => x.IsChanged));
        }

        public ICommand SaveChangedSettings
        {
            get { return _saveChangedSettings; }
        }

        /// <summary>
        /// Tells the user, among other things, that saved settings take effect after a restart.
        /// </summary>
        protected UserDialogRequest InfoDialog { get; private set; }

        /// <summary>
        /// Watches the property the lambda reads, taking its present value as the loaded one;
        /// <paramref name="save"/> stores a changed value.
        /// </summary>
        protected SettingWatcher<T> WatchForChanges<T>(Expression<Func<T>> propertyExpression, Action<T> save)
        {
            var watcher = new SettingWatcher<T>(propertyExpression, save, _saveChangedSettings.RaiseCanExecuteChanged);
            _watchers.Add(watcher);
            _saveChangedSettings.RaiseCanExecuteChanged();
            return watcher;
        }

        /// <summary>
        /// Saves through <paramref name="save"/> a setting that the program reads only at start;
        /// once the save is over the user is told to restart.
        /// </summary>
        protected void ChangeSettingWithNotifyRestart(Action save)
        {
            save();
            _restartNeeded = true;
        }

        /// <summary>
        /// Puts the loaded value back into every changed property.
        /// </summary>
        protected void DiscardChanges()
        {
            foreach (var watcher in _watchers.Where(x => x.IsChanged).ToList())
            {
                watcher.Restore();
            }

            _saveChangedSettings.RaiseCanExecuteChanged();
        }

        private void SaveChanges()
        {
            foreach (var watcher in _watchers.Where(x => x.IsChanged).ToList())
            {
                watcher.Save();
            }

            // A save may correct the value it was given, so what is there now counts as saved.
            _watchers.ForEach(x => x.Accept());
            _saveChangedSettings.RaiseCanExecuteChanged();

            if (_restartNeeded)
            {
                _restartNeeded = false;
                InfoDialog.Raise("Изменения вступят в силу после перезапуска программы.");
            }
        }

        private interface ISettingWatcher
        {
            bool IsChanged { get; }

            void Save();

            void Accept();

            void Restore();
        }

        /// <summary>
        /// One watched setting.
        /// </summary>
        public sealed class SettingWatcher<T> : ISettingWatcher
        {
            private readonly WatchedProperty _property;
            private readonly Action<T> _save;
            private Func<T, T, bool> _isChanged;

            internal SettingWatcher(Expression<Func<T>> propertyExpression, Action<T> save, Action changed)
            {
                _property = new WatchedProperty(propertyExpression, changed);
                _save = save;
            }

            public bool IsChanged
            {
                get
                {
                    return _isChanged != null
                        ? _isChanged((T)_property.OriginalValue, (T)_property.CurrentValue)
                        : _property.IsChanged;
                }
            }

            /// <summary>
            /// Replaces the test "differs from the loaded value" with
            /// <paramref name="isChanged"/>(loaded value, current value).
            /// </summary>
            public SettingWatcher<T> OverrideWatchChange(Func<T, T, bool> isChanged)
            {
                _isChanged = isChanged;
                return this;
            }

            void ISettingWatcher.Save()
            {
                _save((T)_property.CurrentValue);
            }

            void ISettingWatcher.Accept()
            {
                _property.Accept();
            }

            void ISettingWatcher.Restore()
            {
                _property.Restore();
            }
        }
    }
}
