/*
 * Kind of legal entity; only Individual and Legal carry StringValue labels, Abonent and
 * UnIndividual have none.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.DAL.Enums
{
    /// <summary>
    /// Тип юридического лица
    /// </summary>
    public enum LawType : byte
    {
        [StringValue("ФЛ")]
        Individual = 0,

        [StringValue("ЮЛ")]
        Legal = 1,

        Abonent = 2,

        UnIndividual = 3
    }
}
