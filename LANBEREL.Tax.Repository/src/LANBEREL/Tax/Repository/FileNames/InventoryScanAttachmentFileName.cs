using System.Text.RegularExpressions;

namespace LANBEREL.Tax.Repository.FileNames
{
    /// <summary>
    /// Имя файла скан-образа, приложенного к описи, вида D_O_K_G_GGGGMMDD_I: код документа
    /// межведомственного обмена, отправитель (ИНН и КПП организации или ИНН физического лица), код
    /// налогового органа, идентификатор файла, дата и идентификатор приложения.
    /// </summary>
    public static class InventoryScanAttachmentFileName
    {
        public static readonly Regex Pattern = new Regex(
            @"^[a-z]{2}_(?:\d{10}\d{4}[a-z\d]{2}\d{3}|\d{12})_\d{4}_[a-z\d-]{1,36}_\d{8}_[a-z\d-]{1,36}(?:\.\w+)?$",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        /// <summary>
        /// Имя уже составлено по правилам имени скан-образа описи.
        /// </summary>
        public static bool IsMatch(string fileName)
        {
            return fileName != null && Pattern.IsMatch(fileName);
        }

        /// <summary>
        /// Составить имя из частей в порядке параметров, через "_".
        /// </summary>
        public static string Create(string docCode, string senderId, string taxCode, string fileGuid, string date, string attachmentId)
        {
            return string.Join("_", docCode, senderId, taxCode, fileGuid, date, attachmentId);
        }
    }
}
