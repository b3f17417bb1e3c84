using System;

namespace LANBEREL.Utility.Temp
{
    /// <summary>
    /// Runs an action on entering a using block and another on leaving it (also when it is left by an exception).
    /// Either action may be null.
    /// </summary>
    public sealed class EnterLeaveSection : IDisposable
    {
        private Action _leave;

        public EnterLeaveSection(Action enter, Action leave)
        {
            _leave = leave;
            if (enter != null)
                enter();
        }

        public void Dispose()
        {
            var leave = _leave;
            _leave = null;
            if (leave != null)
                leave();
        }
    }
}
