using System;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Метод сохранения сведений о лицензии
    /// </summary>
    internal delegate void SaveLicenseDelegate(string serialNumber, DateTime? issuerDate, DateTime? expireDate, string issuerDepartment);
}
