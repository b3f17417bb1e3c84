/*
 * Payload classes for the splash-screen events. They carry a wait handle, a process state, or an
 * error together with an optional stack trace and a critical flag. Every value is set in a
 * constructor and is read-only to callers.
 */
namespace LANBEREL.Infrastructure.Shell.SplashScreen
{
    using System;
    using System.Diagnostics;
    using System.Threading;

    public class SkipProcessEventArgs : EventArgs
    {
        public SkipProcessEventArgs(AutoResetEvent waiter)
        {
            this.Waiter = waiter;
        }

        /// <summary>
        /// The handle is only carried to subscribers; these arguments never signal or dispose it.
        /// </summary>
        public AutoResetEvent Waiter { get; private set; }
    }

    public class ProcessStateChangedEventArgs : EventArgs
    {
        public ProcessStateChangedEventArgs(ProcessState state)
        {
            this.State = state;
        }

        public ProcessState State { get; private set; }
    }

    public class ErrorOccurredEventArgs : EventArgs
    {
        /// <summary>
        /// This overload leaves StackFrames null, and IsCritical defaults to false.
        /// </summary>
        public ErrorOccurredEventArgs(Exception e, bool isCritical = false)
        {
            this.Exception = e;
            this.IsCritical = isCritical;
        }

        public ErrorOccurredEventArgs(Exception e, StackFrame[] stackFrames, bool isCritical = false)
        {
            this.Exception = e;
            this.StackFrames = stackFrames;
            this.IsCritical = isCritical;
        }

        public Exception Exception { get; private set; }

        public bool IsCritical { get; private set; }

        public StackFrame[] StackFrames { get; private set; }
    }
}
