namespace LANBEREL.Pribevio.DAL.Entities.DisabiltySheet
{
    /// <summary>
    /// Больничный лист
    /// </summary>
    public class DisabiltySheetEntity : AbstractDisabiltySheet
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="DisabiltySheetEntity"/>.
        /// </summary>
        public DisabiltySheetEntity()
            : base(a => { })
        {
        }     
    }
}
