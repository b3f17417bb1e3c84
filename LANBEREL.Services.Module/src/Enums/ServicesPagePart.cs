/*
 * Sections of the services page, each with StringValue text for display.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Services.Module.Enums
{
    /// <summary>
    /// Раздел страницы сервисов
    /// </summary>
    public enum ServicesPagePart
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no named section.
        /// </summary>
        [StringValue("Выписки из ЕГРЮЛ/ЕГРИП")]
        StatementPart = 1,

        [StringValue("Бух.баланс")]
        Balance = 2,

        [StringValue("Проверка контрагентов")]
        ContractorsCheckResources = 3,

        [StringValue("Личные кабинеты")]
        PersonalArea = 4,

        [StringValue("ИНН ФЛ")]
        InnIndividual = 5
    }
}
