namespace LANBEREL.Pribevio.LogicLayer.Services
{
    using LANBEREL.Utility.Collections;

    /// <summary>
    /// Сервис локальной печати документов
    /// </summary>
    public interface IExcelPrinter
    {
        /// <summary>
        /// Операция для печати документов без взаимодействия с пользователем
        /// </summary>
        /// <param name="xmlContent">содержимое документа</param>
        /// <param name="paramsCatalog">содержимое бланков</param>
        void Print(byte[] xmlContent, IParamsCatalog<object> paramsCatalog);
    }
}
