using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.Repository.Enums
{
    /// <summary>
    /// Members have implicit values 0 to 3, so reordering them changes stored values.
    /// </summary>
    public enum PFRInformationType
    {
        /// <summary>
        /// Первичная отчётность (формируется единожды)
        /// </summary>
        [StringValue("ИСХОДНАЯ")]
        Initial,

        /// <summary>
        /// Пенсионная отчётность
        /// </summary>
        [StringValue("ПЕНСИОННАЯ")]
        Pension,

        /// <summary>
        /// Отчётность, содержащая скорректированную информацию
        /// </summary>
        /// <remarks>
        /// Используется для исправления ошибок <b>ВО ВСЕЙ записи,</b> полностью её заменяя.
        /// (<see cref="Cancels"/> используется для удаления <b>ОДНОЙ записи</b>)
        /// </remarks>
        [StringValue("КОРРЕКТИРУЮЩАЯ")]
        Corrective,

        /// <summary>
        /// Отчётность по отмене операции по корректировке
        /// </summary>
        /// <remarks>
        /// Используется для удаления <b>ОДНОЙ записи.</b>
        /// (для исправления ошибок используется соглашение о корректировкевсей записи,
        /// полностью её заменяя, см. <see cref="Corrective"/>)
        /// </remarks>
        [StringValue("ОТМЕНЯЮЩАЯ")]
        Cancels
    }
}
