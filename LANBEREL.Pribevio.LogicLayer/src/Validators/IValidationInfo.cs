namespace LANBEREL.Pribevio.LogicLayer.Validators
{
    using System.Collections.Generic;

    /// <summary>
    /// Минимальный набор информации о результатах валидаии
    /// </summary>
    public interface IValidationInfo
    {
        /// <summary>
        /// Список ошибок валидации
        /// </summary>
        IList<System.Exception> ListErrors { get; set; }
    }
}
