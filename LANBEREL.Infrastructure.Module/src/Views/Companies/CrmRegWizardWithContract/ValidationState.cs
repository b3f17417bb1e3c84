using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Состояние проверки
    /// </summary>
    public enum ValidationState
    {
        /// <summary>
        /// Проверка не проводилась
        /// </summary>
        [StringValue("Проверка не проводилась")]
        NotValidate,
        
        /// <summary>
        /// Выполняется проверка
        /// </summary>
        [StringValue("Выполняется проверка")]
        Validation,
        
        /// <summary>
        /// Код не валиден
        /// </summary>
        [StringValue("Код не валиден")]
        NotValid,

        /// <summary>
        /// Код валиден
        /// </summary>
        [StringValue("Код валиден")]
        Valid
    }
}
