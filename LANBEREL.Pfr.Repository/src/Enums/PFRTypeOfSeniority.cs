using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.Repository.Enums
{
    /// <summary>
    /// Implicit values 0 and 1; StringValue is the single-letter code written to the file.
    /// </summary>
    public enum PFRTypeOfSeniority
    {
        /// <summary>
        /// Абоненты, осуществляющие деятельность в сфере образования, культуры, 
        /// здравоохранения, ветеринарии, лечебной физкультуры и спорта
        /// </summary>
        [StringValue("Л"), EnumDescription("Льготный")]
        Concessional,

        /// <summary>
        /// Все остальные абоненты.
        /// </summary>
        [StringValue("О"), EnumDescription("Общий")]
        Common
    }
}
