using System;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Delegates;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Utility;
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Builds display and action information for documents, including names, forms, signers and
    /// activities.
    /// </summary>
    public interface IDocumentInfoFactory
    {
        /// <summary>
        /// Получить информацию о документе с использованием существующиз методов декларации и квитанций  
        /// </summary>
        /// <param name="document">Документ, для которого необходимо получить информацию.</param>
        /// <returns>Информация о документа.</returns>
        IDocumentInfo GetInfoAbout(IDocument document);

        /// <summary>
        /// Получить информацию о документе с использованием существующиз методов декларации и квитанций  
        /// </summary>
        /// <param name="document">Документ, для которого необходимо получить информацию.</param>
        /// <returns>Информация о документа.</returns>
        IDocumentInfo GetInfoWithCheck(IDocument document);

        /// <summary>
        /// The returned action takes a callback that receives a string message; isView opens the
        /// document read-only.
        /// </summary>
        Action<Action<string>> OpenActionFor(IReportingInformation repInfo, bool isView = false);

        /// <summary>
        /// The returned factory creates the check activity once it is given the open/view delegate.
        /// </summary>
        Func<ReportOpenViewDelegate, IDocumentCheckActivity> CheckActionFor(IReportingInformation repInfo);

        /// <summary>
        /// Получить информацию для события Send.
        /// </summary>
        /// <param name="repInfo">Инфрмация о документе.</param>
        /// <returns>Информация об отправке.</returns>
        Func<ReportConfirmViewDelegate, IDocumentSendActivity> SendActivity(IReportingInformation repInfo);

        /// <summary>
        /// Получить информацию для события Delete.
        /// </summary>
        /// <param name="repInfo">Инфрмация о документе.</param>
        /// <param name="decrementCounterAction">Действие, которое необходимо выполнить при успешном удалении документа. Обновление счетчика.</param>
        /// <returns>Информация об отправке.</returns>
        Func<ReportConfirmViewDelegate, IActivity> DeleteActivity(IReportingInformation repInfo,
            Action<ICompany, ITaxRoute, CounterType> decrementCounterAction);

        /// <summary>
        /// Same as GetInfoAbout, but the caller supplies how the document is opened.
        /// </summary>
        IDocumentInfo GetInfoAbout(IDocument document, OpenDocumentDelegate openDocumentAction);

        /// <summary>
        /// Получить информацию о документе с использованием существующиз методов декларации и квитанций  
        /// </summary>
        /// <param name="document">Документ, для которого необходимо получить информацию.</param>
        /// <returns>Информация о документа.</returns>
        IDocumentInfo GetInfoAboutTransaction(IDocument document);

        /// <summary>
        /// Получить информацию о документе с использованием существующиз методов декларации и квитанций  
        /// </summary>
        /// <param name="document">Документ, для которого необходимо получить информацию.</param>
        /// <param name="company">Компания документа.</param>
        /// <returns>Информация о документа.</returns>
        IDocumentInfo GetInfoAboutTransaction(IDocument document, ICompany company);

        /// <summary>
        /// Form information for a document that is included in a main document.
        /// </summary>
        IFormInfo GetIncludeInfo(IDocument mainDocument, IDocument includeDocument);

        /// <summary>
        /// Finds which form the document content belongs to.
        /// </summary>
        IFormInfo DetectForm(IDocument document);

        string GetName(IDocument document);

        /// <summary>
        /// The name depends on the requirement id together with the form code and version.
        /// </summary>
        string GetRequirementName(System.Guid requirementDocumentIdentifier, string knd, decimal version);
        string GetInventoryName();
        /// <summary>
        /// Signer details, taken from the document and its connection.
        /// </summary>
        SignerInfo GetSignerFor(IDocument document, IConnection connection);
    }
}
