/*
 * Read-only surname, given name and patronymic under Cyrillic property names.
 */
namespace LANBEREL.Repository
{
    public interface IBaseFioEntity
    {
        string Фамилия { get; }
        string Имя { get; }
        string Отчество { get; }
    }
}
