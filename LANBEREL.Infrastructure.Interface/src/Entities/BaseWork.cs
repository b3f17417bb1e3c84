/*
 * Runs the subclass's InnerExecute with the given notifier factory; the two lambdas passed to
 * EnterLeaveSection set IsRun to true and back to false around that call inside the using block.
 */
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Temp;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    public abstract class BaseWork : INotificationWork
    {
        public bool IsRun { get; private set; }

        public void Execute(INotifyIconBuilderFactory notifierFactory)
        {
            using (new EnterLeaveSection(
                () => IsRun = true,
                () => IsRun = false)
                )
            {
                InnerExecute(notifierFactory);
            }
        }

        protected abstract void InnerExecute(INotifyIconBuilderFactory notifierFactory);
    }
}
