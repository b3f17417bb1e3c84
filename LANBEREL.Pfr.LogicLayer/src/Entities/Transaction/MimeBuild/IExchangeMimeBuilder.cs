namespace LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild
{
    /// <summary>
    /// Конструктор MIME для обмена
    /// </summary>
    public interface IExchangeMimeBuilder
    {
        /// <summary>
        /// Построить MIME для транзакции
        /// </summary>
        /// <param name="transaction"></param>
        void BuildMime(DAL.Entities.ITransaction transaction);
    }
}
