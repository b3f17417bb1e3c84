using LANBEREL.Utility.Reflection;

namespace LANBEREL.Tax.Module.Enums
{
    /// <summary>
    /// RequisitesStep, ExtraRequisitesStep and ResponceStep share one StringValue, so a lookup by
    /// that string cannot tell them apart.
    /// </summary>
    public enum IonOnlineWizardsSteps
    {
        /// <summary>
        /// ИФНС
        /// </summary>
        [StringValue("1.ИФНС")]
        GreetingStep,
        /// <summary>
        /// ФСГС
        /// </summary>
        [StringValue("ФСГС")]
        RequisitesStep,
        /// <summary>
        /// КБК
        /// </summary>
        [StringValue("ФСГС")]
        ExtraRequisitesStep,
        /// <summary>
        /// Дата окончания отчетного периода
        /// </summary>
        [StringValue("ФСГС")]
        ResponceStep

    }
}
