/*
 * Takes a report path and returns the updated name as a string.
 */
namespace LANBEREL.Fsgs.LogicLayer.Infrastructure
{
    public delegate string UpdateNameFunction(string reportPath);
}
