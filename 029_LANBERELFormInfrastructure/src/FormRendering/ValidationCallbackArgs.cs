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
		}

		public bool IsContinue { get; set; }
		public AutoResetEvent Waiter { get; private set; }
	}
}
