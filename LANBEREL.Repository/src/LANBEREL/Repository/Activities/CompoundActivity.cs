/*
 * Runs child activities in order under one progress report, acting as a single activity. Halting
 * the compound halts every child. By default a halted child also halts the compound and skips the
 * remaining children.
 */
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Repository.Activities
{
    public class CompoundActivity : Activity
    {
        private IActivity[] _activities;
        private bool _haltIfAnyHalted;

        public CompoundActivity(params IActivity[] activities)
        {
            _activities = activities;
            _haltIfAnyHalted = true;
        }

        public CompoundActivity(bool haltIfAnyHalted, params IActivity[] activities)
        {
            _activities = activities;
            _haltIfAnyHalted = haltIfAnyHalted;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            foreach (var activity in _activities)
            {
                // Checked before each child, so a Halt made while an earlier child ran prevents
                // the next one from starting.
                if (IsHalted)
                {
                    return;
                }
                activity.Run(progress);
                // With haltIfAnyHalted false, a halted child is passed over and the next child
                // still runs.
                if (_haltIfAnyHalted && activity.IsHalted)
                {
                    IsHalted = true;
                    break;
                }
            }
        }
        public override void Halt()
        {
            foreach (var item in _activities)
            {
                item.Halt();
            }
            IsHalted = true;
        }
    }
}
