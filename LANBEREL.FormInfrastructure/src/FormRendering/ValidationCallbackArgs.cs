using System;
using System.Threading;

namespace LANBEREL.FormInfrastructure.FormRendering
{
	/// <summary>
	/// Carries a continue decision back to the raiser, which can block on Waiter until a handler
	/// sets it.
	/// </summary>
	public class ValidationCallbackArgs : EventArgs
	{
		public ValidationCallbackArgs()
		{
			// Created unsignalled, so a waiter blocks until a handler calls Set.
			Waiter = new AutoResetEvent(false);
			// A handler that checks the form's data answers through ValidateDataDelegate; the
			// answer releases the waiting raiser, which goes on unless the check itself failed.
			ValidateDataDelegate = result =>
			{
				IsContinue = !(result is InnerException);
				Waiter.Set();
			};
		}

		public bool IsContinue { get; set; }
		public AutoResetEvent Waiter { get; private set; }

		/// <summary>
		/// Takes the result of the data check: the errors found, or an <see cref="InnerException"/>
		/// when the check could not run.
		/// </summary>
		public Action<object> ValidateDataDelegate { get; set; }
	}
}
