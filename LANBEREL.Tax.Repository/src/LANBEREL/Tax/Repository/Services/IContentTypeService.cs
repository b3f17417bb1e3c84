namespace LANBEREL.Tax.Repository.Services
{
    using System.Collections.Generic;
    using Enums;

    /// <summary>
    /// Сопоставление типов содержимого вложений с расширениями файлов.
    /// </summary>
    public interface IContentTypeService
    {
        string GetFilterFromContentTypes(IEnumerable<ContentType> cTypes);

        ContentType ContentTypeByExtension(string @extension);
    }
}
