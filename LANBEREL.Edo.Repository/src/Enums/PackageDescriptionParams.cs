namespace LANBEREL.Edo.Repository.Enums
{
    /// <summary>
    /// Параметры особого описания документа пакета (ключи пар, передаваемых в AddSpecialDescription).
    /// </summary>
    public enum PackageDescriptionParams
    {
    }
}
