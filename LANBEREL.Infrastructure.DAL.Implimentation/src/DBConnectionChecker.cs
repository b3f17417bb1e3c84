/*
 * Reports whether the database behind a fresh InfrastructureDataContext is missing:
 * CheckDbUnavailableState returns true when DatabaseExists is false, and disposes the context
 * before returning.
 */
using System.Data.SqlClient;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;

namespace LANBEREL.Infrastructure.DAL.Implimentation
{
    public class DBConnectionChecker: IDBConnectionChecker
    {
        public bool CheckDbUnavailableState()
        {
            bool isAvailableDb = false;

            using (var context = new InfrastructureDataContext())
            {
                isAvailableDb = !context.DatabaseExists();
            }

            return isAvailableDb;
        }       
    }
}
