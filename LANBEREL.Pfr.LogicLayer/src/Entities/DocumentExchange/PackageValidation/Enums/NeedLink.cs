namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums
{
    /// <summary>
    /// Необходимо ли связываться с пфр 
    /// </summary>
    public enum NeedLink
    {
        /// <summary>
        /// Да
        /// </summary>
        Yes,
        /// <summary>
        /// Нет
        /// </summary>
        No,
        /// <summary>
        /// Не проверяли
        /// </summary>
        NotTested
    }
}
