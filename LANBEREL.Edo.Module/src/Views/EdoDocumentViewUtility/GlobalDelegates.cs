using System.IO;

namespace LANBEREL.Edo.Module.Views.EdoDocumentViewUtility
{
    /// <summary>
    /// Метод сохранения файла представления
    /// </summary>
    public delegate void DocumentSaveDelegate(Stream documentContent, string documentName);
}
