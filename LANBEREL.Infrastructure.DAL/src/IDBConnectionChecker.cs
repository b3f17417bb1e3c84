/*
 * Declares one boolean check of the database's unavailable state.
 */
namespace LANBEREL.Infrastructure.DAL
{
    public interface IDBConnectionChecker
    {
        bool CheckDbUnavailableState();
    }
}
