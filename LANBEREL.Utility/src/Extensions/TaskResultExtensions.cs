using System.Threading.Tasks;

namespace LANBEREL.Utility.Extensions
{
    public static class TaskResultExtensions
    {
        /// <summary>
        /// Waits for the task to finish and returns its result; a failed task throws its AggregateException.
        /// </summary>
        public static T WaitAndGetResult<T>(this Task<T> task)
        {
            task.Wait();
            return task.Result;
        }
    }
}
