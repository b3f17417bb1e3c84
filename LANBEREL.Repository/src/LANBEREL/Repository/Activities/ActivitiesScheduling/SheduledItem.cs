/*
 * Immutable pairing of an activity with the progress report it runs against, as queued by
 * ActivityScheduler.Shedule. Items queued in one batch share a single progress object.
 */
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Repository.Activities.ActivitiesScheduling
{
    internal class SheduledItem<T>: ISheduledItem<T> where T:IActivity 
    {
        private readonly T _activity;
        private readonly IShedulProgressReport _progressReport;

        public SheduledItem(T activity, IShedulProgressReport progressReport)
        {
            _activity = activity;
            _progressReport = progressReport;
        }


        public T Activity
        {
            get { return _activity; }
        }

        public IShedulProgressReport Progress
        {
            get { return _progressReport; }
        }


    }
}
