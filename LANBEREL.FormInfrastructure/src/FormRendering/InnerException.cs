using System;

namespace LANBEREL.FormInfrastructure.FormRendering
{
	/// <summary>
	/// The exception that stopped a data check, handed to the form in place of the check's
	/// result (see <see cref="ValidationCallbackArgs.ValidateDataDelegate"/>).
	/// </summary>
	public class InnerException
	{
		public InnerException(Exception exception)
		{
			Exception = exception;
		}

		public Exception Exception { get; private set; }
	}
}
