/*
 * Dialog view model for choosing which exchange content to include. Initialize resets the choice
 * to AllPackages and stores a callback, and each of the two commands reports a value through that
 * callback and then sets CanCloseDialog. Initialize must run before either command executes,
 * because both commands invoke the stored callback.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using System;
using System.Linq.Expressions;

namespace LANBEREL.Infrastructure.Module.Views
{
    // дополнительный функционал для модели представления
    internal class ChoosePackageContentViewModel : WithCommandsViewModel, IChoosePackageContentViewModel,
        IRegionMemberLifetime
    {
        private bool _canClose = false;
        #region Реализация интерфейса IChoosePackageContentViewModel

        public ChoosePackageContentViewModel()
        {
            // Commands are registered in the constructor so they exist before the view binds to
            // them.
            ConfigureCommands();
        }
        public void Initialize(Action<ExchangeContentTypeEnum> okAction)
        {
            ChoosenMode = ExchangeContentTypeEnum.AllPackages;
            RaisePropertyChanged(() => ChoosenMode);
            _okAction = okAction;
        }
		/// <summary>
		/// Returning false lets the Prism region remove this view model once its view is
		/// deactivated, rather than keeping it alive.
		/// </summary>
		public bool KeepAlive
		{
			get { return false; }
		}

        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public ExchangeContentTypeEnum ChoosenMode { get; set; }

        #endregion

        private void ConfigureCommands()
        {
            _commands["ChooseComplete"] = new DelegateCommand(() =>
            {
                _okAction(ChoosenMode);
                // Set only after the callback returns, so if the callback throws, the dialog is
                // not marked closable.
                CanCloseDialog = true;
            });
            // Cancel reports ExchangeContentTypeEnum.Uncnown through the same callback rather than
            // skipping it, so callers must treat None as "nothing chosen".
            _commands["Cancel"] = new DelegateCommand(() =>
            {
                _okAction(ExchangeContentTypeEnum.Uncnown);
                CanCloseDialog = true;
            });
        }

        private System.Action<ExchangeContentTypeEnum> _okAction;
    }
}
