namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Режим выбора функций СКЗИ
    /// </summary>
    internal enum ReleaseCertMode
    {
        /// <summary>
        /// Создание компании
        /// </summary>
        CreateCompany = 1,

        /// <summary>
        /// Изменение компании
        /// </summary>
        EditCompany = 2
    }
}
