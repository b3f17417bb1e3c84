using System;

namespace LANBEREL.Tax.DAL.Entities
{
    /// <summary>
    /// Описание сущности "Отключение формирования отчетности"
    /// </summary>
    public interface IDisabledReporting
    {
        string Knd { get; set; }

        Guid CompanyIdentifier { get; set; }
    }
}
