/*
 * Runs an activity and tracks its state: Run sets the running status to During, calls the
 * subclass's InnerRun, then sets Completed on a normal return or Error when it throws and rethrows
 * the exception. Halt only raises IsHalted, which InnerRun implementations must check themselves,
 * and progress percentages reach listeners through NeedDisplayPercent.
 */
using System;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Repository.Activities {
    /// <summary>
    /// Базовый класс для активностей.
    /// </summary>
    public abstract class Activity : IActivity {
        private ActivityRunningStatus _runningStatus;

        /// <summary>
        /// Without a name, a fresh GUID string is used, so unnamed instances still get distinct
        /// names.
        /// </summary>
        public Activity()
                : this(Guid.NewGuid().ToString()) {
        }

        public Activity(string name) {
            this.Name = name;
        }

        public string Name { get; private set; }

        public bool IsHalted { get; protected set; }

        public virtual ActivityRunningStatus RunningStatus {
            get {
                return _runningStatus;
            }
        }

        public void Run(IProgressReport progress) {
            _runningStatus = ActivityRunningStatus.During;
            try {
                InnerRun(progress);
                _runningStatus = ActivityRunningStatus.Completed;
            }
            catch {
                _runningStatus = ActivityRunningStatus.Error;
                throw;
            }
        }

        public virtual void Halt() {
            IsHalted = true;
        }

        protected abstract void InnerRun(IProgressReport progress);

        /// <summary>
        /// Предоставляет значение процента для возможного отображения со стороны.
        /// </summary>
        public event EventHandler<PercentRecalcEventArgs> NeedDisplayPercent;

        protected void OnDisplayPercent(PercentRecalcEventArgs e) {
            // Copying the delegate to a local before the null check stops a handler removed
            // concurrently from causing a null invocation.
            EventHandler<PercentRecalcEventArgs> handler = this.NeedDisplayPercent;
            if (handler != null) {
                handler(this, e);
            }
        }
    }

}
