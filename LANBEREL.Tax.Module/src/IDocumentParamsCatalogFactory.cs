using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Collections;
using LANBEREL.Tax.DAL.Entities;
using System;
using System.Collections.Generic;

namespace LANBEREL.Tax.Module
{
    /// <summary>
    /// Фабрика для создания параметров документов
    /// </summary>
    public interface IDocumentParamsCatalogFactory
    {
        /// <summary>
        /// Создать каталог параметров 
        /// </summary>
        /// <param name="document"> Документ </param>
        /// <param name="connection">Подключение к компании документа</param>
        /// <returns>Каталог параметров</returns>
        IParamsCatalog<object> CreateCatalog(IConnection connection, IDocument document, Func<Byte[]> actualData);

        /// <summary>
        /// Создать каталог параметров для вложенного документа
        /// </summary>
        /// <param name="connection">Подключение к компании документа</param>
        /// <param name="document">Документ</param>
        /// <param name="includedDocInfo">Информация о форме вложения</param>
        /// <param name="mainDocument">Основной документ</param>
        /// <returns>Каталог параметров</returns>
        IParamsCatalog<object> CreateCatalogForIncludedDocument(IConnection connection, IDocument document, Func<Byte[]> actualData, FormInfrastructure.Forms.Entities.IFormInfo includedDocInfo, IDocument mainDocument = null);
        /// <summary>
        /// Создать каталог параметров для доверенности
        /// </summary>
        /// <param name="connection">Подключение к компании документа</param>
        /// <param name="route">Документ</param>
        /// <returns>Каталог параметров</returns>
        IParamsCatalog<object> CreateCatalogForProcuration(IConnection connection, ITaxRoute route);
        /// <summary>
        /// Создать каталог параметров для приложений
        /// </summary>
        /// <param name="connection">Подключение к компании документа</param>
        /// <param name="mainDocument">Основной документ</param>
        /// <param name="attachment">Приложение</param>
        /// <returns>Каталог параметров</returns>
        IParamsCatalog<object> CreateCatalogForAttachment(IConnection connection, IDocument mainDocument, IAttachment attachment, Func<Byte[]> actualData);

        /// <summary>
        /// Создать каталог параметров для приложений
        /// </summary>
        /// <param name="connection">Подключение к компании документа</param>
        /// <param name="mainDocument">Основной документ</param>
        /// <param name="attachment">Приложение</param>
        /// <param name="formInfo">Информация о связанном документе-форме, если вложение содержит такой документ</param>
        /// <returns>Каталог параметров</returns>
        IParamsCatalog<object> CreateCatalogForAttachment(IConnection connection, IDocument mainDocument, IAttachment attachment, Func<Byte[]> actualData, FormInfrastructure.Forms.Entities.IFormInfo formInfo);
        /// <summary>
        /// Создать каталог параметров для устаревших продуктов (справки 2-ндфл)
        /// </summary>
        /// <param name="connection">Подключение к компании документа</param>
        /// <param name="signs">Подписи документа (для получения организации, от имени которой была выдана доверенность)</param>
        IParamsCatalog<object> CreateCatalog(IConnection connection, IDocument document, IEnumerable<ISignature> signs, Func<Byte[]> actualData);

    }
}
