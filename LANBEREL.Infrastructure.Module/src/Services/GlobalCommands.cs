/*
 * Keeps a dictionary from string keys to weakly referenced Prism CompositeCommands, so shared
 * commands can be looked up by key and handlers attached or detached. Registering under a key with
 * a live composite first clears that composite's children, so the composite then holds only the
 * newly registered command. When the key is absent or its composite has been collected, a new
 * composite is created. A key whose composite has been collected reads as null. Each change raises
 * a property change for "Item[]" so bindings to the indexer re-read their values.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Colletions;
using LANBEREL.Infrastructure.Interface.Services;

namespace LANBEREL.Infrastructure.Module.Services
{
    public class GlobalCommands : BaseViewModel, IGlobalCommands
    {
        /// <summary>
        /// The values are WeakReferences, so the dictionary does not keep a composite alive. A dead
        /// entry stays in the dictionary until its key is registered again or unregistered.
        /// </summary>
        private ObservableDictionary<string, WeakReference> _commands;

        public GlobalCommands()
        {
            _commands = new ObservableDictionary<string, WeakReference>();
        }

        /// <summary>
        /// Получение команды.
        /// </summary>
        /// <param name="key">Ключ команды</param>
        /// <returns>Если команда не найдена/потерялаась из памяти, то возвращается null</returns>
        public ICommand this[String key]
        {
            get
            {
                // A missing key and a collected composite both give null, so callers must handle
                // null.
                if (!_commands.ContainsKey(key) || !_commands[key].IsAlive)
                {
                    return null;
                }

                return (CompositeCommand)_commands[key].Target;
            }
        }

        /// <summary>
        /// Регистрирует команду.
        /// </summary>
        /// <param name="key">Ключ</param>
        /// <param name="command">Регистрируемая команда</param>
        /// <param name="monitorCommandActivity">Управление облостью видимости команды выполняется самой командой(на false) или InvalidateRequery(на true)</param>
        public void RegisterCommand(string key, ICommand command, bool monitorCommandActivity=false)
        {
            CompositeCommand compositeCommand;

            // When a live composite is reused, the monitorCommandActivity argument is ignored. The
            // composite keeps the flag it was created with.
            if (_commands.ContainsKey(key) && _commands[key].IsAlive)
            {
                compositeCommand = (CompositeCommand)_commands[key].Target;
                this.ClearCommands(compositeCommand);
            }
            else
            {
                compositeCommand = new CompositeCommand(monitorCommandActivity);
                _commands[key] = new WeakReference(compositeCommand);
            }           

            compositeCommand.RegisterCommand(command);

            // "Item[]" is the property name WPF uses for the indexer, so bindings written as [key]
            // refresh.
            this.RaisePropertyChanged("Item[]");
        }

        /// <summary>
        /// Удаляет команду из списка команд.
        /// </summary>
        /// <param name="key">Ключ удаляемой команды</param>
        /// <param name="command">Команда для удаления</param>
        public void UnregisterCommand(String key, ICommand command)
        {
            if (_commands.ContainsKey(key) && _commands[key].IsAlive)
            {
                var compositeCommand = (CompositeCommand)_commands[key].Target;

                compositeCommand.UnregisterCommand(command);

                // The key is removed once its composite has no children left.
                if (!compositeCommand.RegisteredCommands.Any())
                {
                    _commands.Remove(key);
                }

                this.RaisePropertyChanged("Item[]");
            }
        }

        /// <summary>
        /// Удаляет команду из списка команд.
        /// </summary>
        /// <param name="key">Ключ удаляемой команды</param>
        public void UnregisterCommand(String key)
        {
            // The key is removed even when its composite has already been collected. Children are
            // detached only from a live composite.
            if(this._commands.ContainsKey(key))
            {
                if(this._commands[key].IsAlive)
                {
                    this.ClearCommands((CompositeCommand)this._commands[key].Target);
                }

                this._commands.Remove(key);                

                this.RaisePropertyChanged("Item[]");
            }
        }

        private void ClearCommands(CompositeCommand command)
        {
            // Children are removed one at a time through UnregisterCommand, taking the first each
            // pass until none remain.
            while (command.RegisteredCommands.Any())
            {
                command.UnregisterCommand(command.RegisteredCommands.First());
            }
        }
    }
}
