/*
 * Holds the observable state of one activity group's update run: message text, percent progress,
 * processing state and a dictionary of update counts. Three commands injected through the
 * constructor stand for check, get and cancel, and State decides which of them ProcessCommand
 * exposes. Each State change also tells the UI to re-read ProcessCommand. Reading ProcessCommand
 * sets IsBusy as a side effect, so IsBusy only changes when that getter runs. Reset sets State
 * back to Unknown, which makes the check command current again.
 */
using System.Collections.Generic;
using System.Windows.Input;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class UpdateActivityGroupViewModel : BaseViewModel, IUpdateActivityGroupViewModel
    {
        private bool _isBusy;
        private string _message;

        /// <summary>
        /// Drives ProcessCommand. Change it only through the State setter, so the ProcessCommand
        /// notification is raised.
        /// </summary>
        private ActivityGroupProcessigState _state;

        private UpdateActivityGroupName _groupName;
        private int? _progress;

        private ICommand _checkUpdates;
        private ICommand _getUpdates;
        private ICommand _cancelProcessing;
        /// <summary>
        /// Created empty in the constructor. Reset clears this same instance in place.
        /// </summary>
        private IDictionary<UpdateRequestNames, int> _updates;

        public UpdateActivityGroupViewModel(UpdateActivityGroupName groupName, ICommand checkUpdates, ICommand getUpdates, ICommand cancelProcessing)
        {
            _groupName = groupName;
            _checkUpdates = checkUpdates;
            _getUpdates = getUpdates;
            _cancelProcessing = cancelProcessing;
            _updates = new Dictionary<UpdateRequestNames, int>();
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                // The equality guard stops repeated notifications when the same value is assigned.
                if (_isBusy == value) { return; }
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public UpdateActivityGroupName Group
        {
            get { return _groupName; }
        }

        public string Message
        {
            get { return _message; }
            private set
            {
                if (_message == value) { return; }
                _message = value;
                RaisePropertyChanged(() => Message);
            }
        }

        public ActivityGroupProcessigState State
        {
            get { return _state; }
            private set
            {
                if (_state == value) { return; }
                _state = value;
                RaisePropertyChanged(() => State);
                // ProcessCommand is computed from _state, so bindings must re-read it after a
                // change. That re-read is also what updates IsBusy.
                RaisePropertyChanged(() => ProcessCommand);
            }
        }

        public IDictionary<UpdateRequestNames, int> Updates
        {
            get { return _updates; }
            private set
            {
                _updates = value;
                RaisePropertyChanged(() => Updates);
            }
        }

        public int? Progress
        {
            get { return _progress; }
            private set
            {
                if (_progress == value) { return; }
                _progress = value;
                RaisePropertyChanged(() => Progress);
            }
        }

        /// <summary>
        /// Maps the state to a command. For example, Checking returns the cancel command with
        /// IsBusy true, and Error returns the check command with IsBusy false. Any state not listed
        /// returns null.
        /// </summary>
        public ICommand ProcessCommand
        {
            get
            {
                switch (_state)
                {
                    case ActivityGroupProcessigState.ReadyToUpdate:
                        // IsBusy is assigned inside a getter. It stays stale until something reads
                        // ProcessCommand.
                        IsBusy = false;
                        return _getUpdates;

                    case ActivityGroupProcessigState.Checking:
                    case ActivityGroupProcessigState.Updating:
                        IsBusy = true;
                        return _cancelProcessing;

                    case ActivityGroupProcessigState.Unknown:
                    case ActivityGroupProcessigState.Interupted:
                    case ActivityGroupProcessigState.Updated:
                    case ActivityGroupProcessigState.Error:
                        IsBusy = false;
                        return _checkUpdates;

                    default:
                        IsBusy = false;
                        return null;
                }
            }
        }

        public void UpdateProgress(string message)
        {
            this.Message = message;
        }

        public void UpdateProgress(int percentProgress)
        {
            //не корректное значение
            if (percentProgress < 0 || percentProgress > 100)
            {
                return;
            }

            this.Progress = percentProgress;
        }

        public void UpdateState(ActivityGroupProcessigState newState)
        {
            this.State = newState;
        }

        public void Reset()
        {
            this.State = ActivityGroupProcessigState.Unknown;
            this.Progress = null;
            this.Message = string.Empty;
            // Clearing in place does not go through the Updates setter, so the notification below
            // is raised by hand.
            _updates.Clear();
            base.RaisePropertyChanged(() => Updates);
        }
    }
}
