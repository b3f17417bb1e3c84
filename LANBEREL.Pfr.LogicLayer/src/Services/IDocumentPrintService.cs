using System.Collections.Generic;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Сервис печати документа
    /// </summary>
    public interface IDocumentPrintService
    {
        /// <summary>
        /// Печать документа
        /// </summary>
        /// <param name="mainDocument">Основной документ</param>
        /// <param name="allDocumentsInPack">Все документы в пакете</param>
        /// <param name="catalog">Параметры печати</param>
        void Print(IDocument mainDocument, IEnumerable<IDocument> allDocumentsInPack, IParamsCatalog<object> catalog);

        /// <summary>
        /// Проверка, можно ли напечатать документ
        /// </summary>
        /// <param name="document">Проверяемый документ</param>
        /// <returns>Можно ли напечатать документ</returns>
        bool CanPrint(IDocument document);
    }
}
