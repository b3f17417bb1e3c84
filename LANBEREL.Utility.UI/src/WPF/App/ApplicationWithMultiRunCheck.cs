using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows;
using LANBEREL.Utility.ApplicationArgs;

namespace LANBEREL.Utility.WPF.App
{
    /// <summary>
    /// Application that runs once per user session unless the settings allow more. A named mutex
    /// (<see cref="EventName"/>) marks the running copy. A second copy started by the user stops at
    /// once (the derived application may first signal the running one to come forward). A copy
    /// started with arguments replaces the one that started it (restart, restore, migration) and
    /// waits for that one to exit first.
    /// </summary>
    public abstract class ApplicationWithMultiRunCheck : ApplicationWithThemes
    {
        /// <summary>
        /// How long a replacing copy waits for the one it replaces to exit.
        /// </summary>
        private static readonly TimeSpan ReplaceWaitTimeout = TimeSpan.FromMinutes(1);

        private Mutex _runMutex;
        private bool _ownsRunMutex;

        /// <summary>
        /// Name shared by all copies of this program: the entry assembly's name.
        /// </summary>
        protected string BaseEventName
        {
            get { return Assembly.GetEntryAssembly().GetName().Name; }
        }

        /// <summary>
        /// Name of the mutex that marks the running copy.
        /// </summary>
        protected abstract string EventName { get; }

        /// <summary>
        /// Whether the settings allow several copies to run at once.
        /// </summary>
        protected abstract bool AllowMultipleInstancesSetting { get; }

        /// <summary>
        /// The rest of the start (bootstrapper), run only when this copy goes on.
        /// </summary>
        protected abstract void ContinueStartup();

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            _runMutex = new Mutex(true, EventName, out _ownsRunMutex);
            if (IsRunContinue(ApplicationCommandArgs.Parse(e.Args)))
            {
                ContinueStartup();
            }
            else
            {
                Shutdown();
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            if (_ownsRunMutex)
            {
                _runMutex.ReleaseMutex();
                _ownsRunMutex = false;
            }

            base.OnExit(e);
        }

        /// <summary>
        /// True when another copy holds the mutex.
        /// </summary>
        protected bool IsAppRunning()
        {
            return !_ownsRunMutex;
        }

        /// <summary>
        /// Decides whether this copy goes on: always when it is the only one or the settings allow
        /// several; with startup arguments, once the copy that started it has exited.
        /// </summary>
        protected virtual bool IsRunContinue(IDictionary<CommandArgs, string> startupParams)
        {
            if (_ownsRunMutex || AllowMultipleInstancesSetting)
            {
                return true;
            }

            if (startupParams.Count == 0)
            {
                return false;
            }

            try
            {
                _ownsRunMutex = _runMutex.WaitOne(ReplaceWaitTimeout);
            }
            catch (AbandonedMutexException)
            {
                // The copy being replaced exited without releasing the mutex; it is ours now.
                _ownsRunMutex = true;
            }

            return _ownsRunMutex;
        }
    }
}
