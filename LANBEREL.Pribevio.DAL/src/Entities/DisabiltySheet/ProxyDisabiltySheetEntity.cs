namespace LANBEREL.Pribevio.DAL.Entities.DisabiltySheet
{
    using System;
    using System.IO;

    /// <summary>
    /// Больничный лист прокси-сущность для ленивой загрузки
    /// </summary>
    public class ProxyDisabiltySheetEntity : AbstractDisabiltySheet
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="ProxyDisabiltySheetEntity"/>.
        /// </summary>
        /// <param name="getContent">
        /// Действие по получению контента
        /// </param>
        public ProxyDisabiltySheetEntity(Action<Stream> getContent)
            : base(getContent)
        {
        }
    }
}
