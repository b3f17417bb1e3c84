namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// тип шага
    /// </summary>
    public enum StepType
    {
        /// <summary>
        /// Приветствие
        /// </summary>
        Greetings,

        /// <summary>
        /// 1.заключить договор
        /// </summary>
        Contract,

        /// <summary>
        /// 2.создать сертификаты
        /// </summary>
        CreateCertificates,

        /// <summary>
        /// 3.отправить заявки
        /// </summary>
        SendRequests,

        /// <summary>
        /// 4.распечатать заявления
        /// </summary>
        Print,

        /// <summary>
        /// 5.настройка ПО
        /// </summary>
        Setup
    }
}
