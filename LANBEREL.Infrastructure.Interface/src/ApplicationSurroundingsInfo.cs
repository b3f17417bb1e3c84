/*
 * Checks under a lock whether the named event given at construction already exists elsewhere,
 * reporting true when opening it finds it was not newly created.
 */
using System.Threading;

namespace LANBEREL.Infrastructure.Interface
{
	public class ApplicationSurroundingsInfo : IApplicationSurroundingsInfo
	{
		private readonly object _sync = new object();
		private string _fullAppName;

		public ApplicationSurroundingsInfo(string fullAppName)
		{
			_fullAppName = fullAppName;
		}

		public bool IsStartedFullApplication
		{
			get
			{
				lock (_sync)
				{
					bool firstMutex;
					// The handle is disposed at once, so this check alone never keeps the name
					// held.
					using(new EventWaitHandle(false, EventResetMode.AutoReset, _fullAppName, out firstMutex))
					{
						if (firstMutex == false) return true;
						else return false;
					}
				}
			}
		}
	}
}
