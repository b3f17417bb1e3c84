/*
 * Contract for one update group's view model: a read-only busy flag, state, message and optional
 * progress, plus a map of updates, with methods that push progress and state changes and a Reset.
 */
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представляет модель-представления группы обновлений
    /// </summary>
    public interface IUpdateActivityGroupViewModel : IViewModel, INotifyPropertyChanged
    {
        bool IsBusy { get; }

        UpdateActivityGroupName Group { get; }

        string Message { get; }

        ActivityGroupProcessigState State { get; }

        int? Progress { get; }		

        ICommand ProcessCommand { get; }

        void UpdateProgress(string message);

        /// <summary>
        /// Overload of UpdateProgress that takes a percent; Progress is int?, so it may also hold
        /// no value.
        /// </summary>
        void UpdateProgress(int percentProgress);

        /// <summary>
        /// Keyed by UpdateRequestNames with int values, so it holds at most one entry per request
        /// name.
        /// </summary>
        IDictionary<UpdateRequestNames, int> Updates { get; }		
		
		void UpdateState(ActivityGroupProcessigState newState);

        void Reset();
    }
}
