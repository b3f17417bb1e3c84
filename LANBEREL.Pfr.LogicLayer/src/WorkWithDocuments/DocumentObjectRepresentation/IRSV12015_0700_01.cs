namespace LANBEREL.Pfr.LogicLayer.WorkWithDocuments.DocumentObjectRepresentation
{
    /// <summary>
    /// Объектное представление документа РСВ-1 2015 года
    /// </summary>
    public interface IRSV12015_0700_01
    {
    }
}
