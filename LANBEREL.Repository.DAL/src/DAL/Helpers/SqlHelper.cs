using System;
using System.Globalization;

namespace LANBEREL.Repository.DAL.Helpers
{
    /// <summary>
    /// Значения для текста SQL-команд репозиториев
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// Литерал даты SQL Server, не зависящий от языка сервера, например '2020-04-15T13:05:00.000'
        /// </summary>
        public static string ToSql(this object repository, DateTime value)
        {
            return "'" + value.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
        }
    }
}
