using LANBEREL.FormInfrastructure.Services;

namespace LANBEREL.Pfr.FormInfrastructure.Forms
{
    /// <summary>
    /// Extends the general form detection with print key lookup by form name.
    /// </summary>
    public interface IPfrFormDetectService : IFormDetectService
    {
        /// <summary>
        /// Получение ключа печати по наименованию
        /// </summary>
        string GetPDFPrintKeyByFormName(string formName);
    }
}
