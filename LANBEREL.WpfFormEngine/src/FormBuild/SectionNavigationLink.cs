using System;
using System.Windows;
using LANBEREL.Repository;
using LANBEREL.Utility.Interactions;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    /// <summary>
    /// Ссылка на новую копию выбираемой секции: перед добавлением копии пользователь вводит в
    /// диалоге Ф.И.О. и СНИЛС застрахованного лица.
    /// </summary>
    internal class SectionNavigationLink : BaseNavigationLink, INavigationLinkWithSource
    {
        private readonly SelectingExSection _section;
        private readonly UserDialogRequest _dialogRequest;

        public SectionNavigationLink(SelectingExSection section, UserDialogRequest dialogRequest)
        {
            _section = section;
            _dialogRequest = dialogRequest;
            Position = section.Position;
        }

        public FrameworkElement ControlFromLinkBuilded
        {
            get { return _section; }
        }

        /// <summary>
        /// Shows the dialog; on OK the section takes the entered person, gets it as its header and
        /// the confirmation runs. Cancel does nothing.
        /// </summary>
        public void ShowDialog(Action confirmed)
        {
            var info = new FioWithSnilsEntity();
            _dialogRequest.Raise(info,
                CommandInfo.GetInfo("OK", () =>
                {
                    _section.OnCreateNew(info);
                    _section.Header = info;
                    Header = info.ToString();
                    confirmed();
                }),
                CommandInfo.GetInfo("Отмена", () => { }));
        }

        public override void UpdateCanExecuteCommands()
        {
        }
    }
}
