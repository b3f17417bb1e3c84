/*
 * Reports the folder where log files are written.
 */
namespace LANBEREL.Utility.Log
{
	public interface ILogInfo
	{
		string GetPathToLogs();
	}
}
