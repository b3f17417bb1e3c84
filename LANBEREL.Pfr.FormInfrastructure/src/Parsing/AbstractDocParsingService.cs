using System;
using System.IO;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Extensions.StringExtensions;

namespace LANBEREL.Pfr.FormInfrastructure.Parsing
{
    /// <summary>
    /// Абстрактная реализация сервиса разбора пакетов с PFR-отчётностью
    /// </summary>
    public abstract class AbstractDocParsingService : IDocumentParsingService
    {
        /// <summary>
        /// Выполняет проверку результата разбора PFR-отчётности
        /// </summary>
        /// <param name="parsedData">Данные PFR-отчётности</param>
        protected abstract void Validate(IPFRDocParsingData parsedData);

        /// <summary>
        /// Выполняет разбор документа
        /// 
        /// В случае неудачи разбора будет выброшено исключение
        /// </summary>
        /// <param name="filePath">Путь к документу</param>
        /// <returns>Данные PFR-отчётности</returns>
        public abstract IPFRDocParsingData Parse(string filePath);

        /// <summary>
        /// Выполняет разбор документа
        /// 
        /// В случае неудачи разбора будет выброшено исключение
        /// </summary>
        /// <param name="docStream">Поток с содержимым документа</param>
        /// <param name="fileName">Имя документа</param>
        /// <returns>Данные PFR-отчётности</returns>
        public abstract IPFRDocParsingData
            Parse(Stream docStream, string fileName);

        /// <summary>
        /// Выполняет разбор и проверку документа
        /// 
        /// В случае неудачи разбора будет выброшено исключение
        /// </summary>
        /// <param name="filePath">Путь к документу</param>
        /// <returns>Данные PFR-отчётности</returns>
        public IPFRDocParsingData ParseAndValidateResult(string filePath)
        {
            // Validation runs only after parsing succeeds; an exception from either step reaches
            // the caller.
            var docParsingData = Parse(filePath);
            Validate(docParsingData);

            return docParsingData;
        }

        /// <summary>
        /// Пытается выполнить разбор документа
        /// 
        /// В случае неудачи разбора вернёт false и не будет выброшено исключение
        /// </summary>
        /// <param name="docStream">Поток с содержимым документа</param>
        /// <param name="fileName">Имя документа</param>
        /// <param name="parsingData">Данные для разбора документа</param>
        /// <returns>Признак удачного разбора документа</returns>
        public bool TryParse(Stream docStream, string fileName, out IPFRDocParsingData parsingData)
        {
            // Every exception is swallowed, and this overload only parses; it never validates.
            try
            {
                parsingData = Parse(docStream, fileName);
                return true;
            }
            catch (Exception)
            {
                // An out parameter must be assigned on every path, so failure reports null.
                parsingData = null;
                return false;
            }
        }
    }
}
