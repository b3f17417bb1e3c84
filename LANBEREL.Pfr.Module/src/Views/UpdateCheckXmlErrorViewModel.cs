#region

using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

#endregion

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// View Model диалога "Ошибка проверки версии файла Xml"
    /// </summary>
    public class UpdateCheckXmlErrorViewModel : WithCommandsViewModel, IUpdateCheckXmlErrorViewModel
    {
        private bool _canClose;
        /// <summary>
        /// Конструктор
        /// </summary>
        public UpdateCheckXmlErrorViewModel()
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
                // Raising the change notification is what lets the dialog host see the flag flip
                // and close the window; a plain field write would leave the dialog open.
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        private void ConfigureCommands()
        { 
            // The key "Close" is the name the view binds to through Commands[...], so renaming it
            // here breaks the button.
            _commands["Close"] = new DelegateCommand(() =>
                {
                    CanCloseDialog = true;
                });
        }
    }
}
