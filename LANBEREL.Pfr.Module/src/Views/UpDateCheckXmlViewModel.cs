/*
 * View model for a confirmation dialog about an Xml file version check, exposing "Confirm" and
 * "Cansel" commands through its inherited command collection. Both commands set CanCloseDialog,
 * whose change notification lets the view close. Confirm then calls the OnConfirm callback, so
 * callers assign OnConfirm before the command runs.
 */
#region

using System;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

#endregion

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// View Model диалога "Ошибка проверки версии файла Xml"
    /// </summary>
    public class UpDateCheckXmlViewModel : WithCommandsViewModel, IUpDateCheckXmlViewModel
    {
        /// <summary>
        /// Текст сообщения об ошибке
        /// </summary>
        protected string _errorDescription;

        private Action _OnConfirmAction;

        /// <summary>
        /// Starts false, so the dialog stays open until one of the commands sets it.
        /// </summary>
        private bool _canClose;
        /// <summary>
        /// Конструктор
        /// </summary>
        public UpDateCheckXmlViewModel()
        {
            ConfigureCommands();
        }

        /// <summary>
        /// Признак "Закрыть диалог" реализует <see cref="INotifyCanCloseChanged"/>
        /// </summary>    
        public bool CanCloseDialog
        {
            get { return _canClose; }
            set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        private void ConfigureCommands()
        {
            // A new collection is created before the two commands are added under their keys.
            _commands = new CommandCollection();
            _commands["Confirm"] = new DelegateCommand(() =>
                {
                    Confirm();
                });
            _commands["Cansel"] = new DelegateCommand(() =>
                {
                    Cansel();
                });
        }

        private void Cansel()
        {
            CanCloseDialog = true;
        }

        private void Confirm()
        {
            // The flag is set before the callback runs, so the dialog is already closable even if
            // OnConfirm throws.
            CanCloseDialog = true;
            OnConfirm.Invoke();
        }

        /// <summary>
        /// Действия, при обновлении
        /// </summary>
        public Action OnConfirm
        {
            get { return _OnConfirmAction; }
            set
            {
                _OnConfirmAction=value;
                RaisePropertyChanged(()=>OnConfirm);
            }
        }
    }
}
