/*
 * Read-only worker summary: identifier, name parts, SNILS, INN and post title, each as a string.
 */
namespace LANBEREL.OrgStructureInteraction.Entities
{
    public interface IShortWorkerInfo
    {
        string Identifier { get; }
        string FirstName { get; }
        string LastName { get; }
        string Patronymic { get; }
        string Snils { get; }
        string Inn { get; }
        string Post { get; }
    }
}
