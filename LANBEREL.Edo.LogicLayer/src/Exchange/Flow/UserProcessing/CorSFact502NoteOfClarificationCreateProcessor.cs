using System.Linq;
using Edo.Repository.Xml.Format.UVUTOCH;
using Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using ФайлDocument = Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01.Файл;
using ФайлNote = Edo.Repository.Xml.Format.UVUTOCH.Файл;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    /// <summary>
    /// Класс описывает алгоритм формирования экземпляра уведомления об уточнении получателем
    /// в результате реализации бизнес-процесса приглашения "Корректировочный счет-фактура"
    /// </summary>
    internal sealed class CorSFact502NoteOfClarificationCreateProcessor : NoteOfClarificationCreateProcessor<ФайлDocument>
    {
        #region Конструкторы
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="dalFacade">Фасад, для доступа к хранилищу данных ЭДО</param>
        /// <param name="varResources">Ресурсы изменяемые в процессе работы системы</param>
        /// <param name="serializationService">Сервис, для сериализации документов ЭДО</param>
        /// <param name="docNameFactory">Фабрика, для получения документа, трансформирующего наименование электронного документа</param>
        /// <param name="rejectionReason">Причина отказа от приглашения к обмену</param>
        public CorSFact502NoteOfClarificationCreateProcessor(IEdoDalFacade dalFacade, IVariableResources varResources,
            ISerializationService serializationService, IDocumentTransformFactory docNameFactory, string rejectionReason)
            : base(dalFacade, varResources, serializationService, docNameFactory, rejectionReason)
        {
        }
        #endregion

        #region Переопределение методов базового класса
        /// <summary>
        /// Переопределяемый метод, возвращает "Корректировочный счет-фактура получателя", зарегистрированный в рамках
        /// обмена, для которого создается уведомление об уточнении
        /// </summary>
        /// <param name="docExchange">Обмен, для которого формируется уведомление</param>
        /// <returns>"Корректировочный счет-фактура получателя" / null</returns>
        public override IDocument GetDocument(IDocumentExchange docExchange)
        {
            /*  На этапе, когда пакет с основным документом прошел формальный/структурный контроль, но еще не был принят 
              * статус обмена неопределенный, документ (получателя) прошедший переход  - 500_A  еще не добавлен в обмен.
              * Поэтому, для поиска используем связанные с обменом транзакции */
            return docExchange.RelatedTransactions.SelectMany(t => t.RelatedDocuments)
                .FirstOrDefault(d => d.Type == Repository.Enums.DocumentType.CorInvoiceContr);
        }

        /// <summary>
        /// Сформировать секцию "СвУведУточ" документа "Уведомление об уточнении"
        /// </summary>
        /// <param name="noteBody">Формируемое уведомление об уточнении</param>
        /// <param name="invoiceDocObjRep">Документ вида "Корректировочный счет-фактура покупателя"</param>
        public override void BodyOfDocument(ФайлNote noteBody, ФайлDocument invoiceDocObjRep)
        {
            // The note reuses the invoice-style fields ДатаСФ and НомСФ to carry the correction
            // invoice's date and number. With guards the СвКСчФ section when it is absent, so
            // those two fields stay null and no exception is thrown. НаимДок takes the file
            // identifier of the received document, so the note points at that exact file.
            noteBody.Документ.СвУведУточ.ДанПолучДок = new ФайлДокументСвУведУточДанПолучДок
            {
                НаимДок = invoiceDocObjRep.ИдФайл,
                ДатаСФ = invoiceDocObjRep.Документ.СвКСчФ.With(s => s.ДатаКСчФ),
                НомСФ = invoiceDocObjRep.Документ.СвКСчФ.With(s => s.НомерКСчФ),
            };
        }

        #endregion
    }
}
