/*
 * Shows the reglament text and reports the user's join decision to a handler. Each display event
 * supplies a new handler and text and resets the choice. Join, allowed only once Accept is ticked,
 * or Cancel calls the handler once and then lets the dialog close.
 */
using System;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Shows the text of the reglament and passes the user's answer to the join handler.
    /// </summary>
    public class JoinReglamentViewModel : WithCommandsViewModel, IJoinReglamentViewModel
    {
        private Action<bool> _joinResultHandler;
        private bool _accept;
        private string _text;
        private bool _isJoin;
        private bool _canCloseDialog;

        public JoinReglamentViewModel(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<DisplayEdoReglamentEvent>().Subscribe(OnDisplayReglament);
            _commands["Join"] = new DelegateCommand(() => Finish(true), () => Accept);
            _commands["Cancel"] = new DelegateCommand(() => Finish(false));
        }

        public bool Accept
        {
            get { return _accept; }
            set { _accept = value; RaisePropertyChanged("Accept"); }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; RaisePropertyChanged("Text"); }
        }

        public bool IsJoin
        {
            get { return _isJoin; }
            private set { _isJoin = value; RaisePropertyChanged("IsJoin"); }
        }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            private set { _canCloseDialog = value; RaisePropertyChanged("CanCloseDialog"); }
        }

        private void OnDisplayReglament(DisplayEdoReglamentEvent arg)
        {
            _joinResultHandler = arg.JoinResultHandler;
            Text = arg.ReglamentText;
            // Reset on each display, so a tick from a previous showing does not carry over.
            Accept = false;
            CanCloseDialog = false;
        }

        private void Finish(bool join)
        {
            // Accept is checked again here, so Join with Accept unticked still reports false.
            IsJoin = join && Accept;
            _joinResultHandler?.Invoke(IsJoin);
            // Cleared so that a second Finish before the next display calls no handler.
            _joinResultHandler = null;
            // Set after the handler has run, so closing follows the delivery of the result.
            CanCloseDialog = true;
        }
    }
}
