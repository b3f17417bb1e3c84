/*
 * A dialog view model that lets the user pick a signing mode and hands the result to the callback
 * given to the constructor. Both commands call that callback and then set CanCloseDialog, whose
 * setter raises PropertyChanged so a bound view sees the change. Both commands are wrapped in
 * AntiClickerCommandWrapper, and the callback is read from the field only when a command runs.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using Microsoft.Practices.Prism.Commands;
    using LANBEREL.Tax.Module.Enums;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF.Commands;

    /// <summary>
    /// Модель предсатвления добавления ЭП к документу.
    /// </summary>
    public class ChooseModeAddSignViewModel : WithCommandsViewModel, IChooseModeAddSignViewModel
    {
        /// <summary>
        /// Признак необходимости закрытия окна.
        /// </summary>
        private bool _canCloseDialog;

        /// <summary>
        /// Действие на подписание.
        /// </summary>
        private Action<SignModeEnum> _okAction;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ChooseModeAddSignViewModel"/>.
        /// </summary>
        /// <param name="okAction">Действие на подписание.</param>
        public ChooseModeAddSignViewModel(Action<SignModeEnum> okAction)
        {
            _okAction = okAction;
            ConfigureCommands();
        }

        /// <inheritdoc/>
        public bool CanCloseDialog
        {
            get
            {
                return _canCloseDialog;
            }

            set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <inheritdoc />
        public SignModeEnum ChoosenMode { get; set; }

        /// <summary>
        /// Конфигурирует команды.
        /// </summary>
        protected void ConfigureCommands()
        {
            Commands["ChooseComplete"] = new AntiClickerCommandWrapper(new DelegateCommand(
                () =>
                {
                    // ChoosenMode has a public setter and is read only here, so whatever value it
                    // holds when the command runs is delivered, before the close flag is set.
                    _okAction.Invoke(ChoosenMode);
                    CanCloseDialog = true;
                }));

            Commands["Cancel"] = new AntiClickerCommandWrapper(new DelegateCommand(
                () =>
                {
                    // Cancel uses the same callback and passes CancelChooseSign, so the caller
                    // must treat that value as a cancellation rather than as a signing mode.
                    _okAction.Invoke(SignModeEnum.CancelChooseSign);
                    CanCloseDialog = true;
                }));
        }
    }
}
