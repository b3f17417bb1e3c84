namespace LANBEREL.Pribevio.DAL.Entities
{
    /// <summary>
    /// Транзакция
    /// </summary>
    public class TransactionEntity : AbstractTransaction
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="TransactionEntity"/>.
        /// </summary>
        public TransactionEntity()
            : base(a => { }, a => { })
        {
        }
        
        /// <summary>
        /// Gets a value indicating whether был ли загружен mime-контент
        /// </summary>
        public override bool IsMimeContentChanged
        {
            get
            {
                // The fill actions are no-ops, so there is nothing loaded to compare with. Mime
                // content always counts as changed.
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether был ли загружен zip-контент
        /// </summary>
        public override bool ISPackageContentChanged
        {
            get
            {
                // For the same reason, package content always counts as changed, even when empty.
                return true;
            }
        }
    }
}
