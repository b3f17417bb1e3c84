/*
 * Provides classification and display helpers for document-exchange documents. Two switches group
 * document types into seller-invoice and customer-invoice families. The other helpers decide
 * whether an incoming document can be shown, gather signatures, and build a readable title from a
 * document's description, number and date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.IO;
using System.Diagnostics.Contracts;
using LANBEREL.Repository.Enums;
using System.Xml.Schema;
using System.Xml.Linq;
using static LANBEREL.Utility.Extensions.EnumExtensions.EnumExtensions;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.LogicLayer.Services;

namespace LANBEREL.Edo.LogicLayer.Utility
{
    public static class DocumentHelper
    {
        /// <summary>
        /// Returns true only for the eleven listed seller-side types. Any other value, including
        /// ones added to the enum later, gives false.
        /// </summary>
        public static bool IsSellerInvoice(this DocumentType documentType)
        {
            switch (documentType)
            {
                case DocumentType.SellerInvoice:
                case DocumentType.SellerInvoiceADopxXml:
                case DocumentType.XmlInvSellerRev1_995:
                case DocumentType.XmlInvSellerRev1_995MChD:
                case DocumentType.XmlInvSellerRev2_995:
                case DocumentType.XmlInvSellerRev2_995MChD:
                case DocumentType.XmlInvSellerAddInfRev1_995:
                case DocumentType.XmlInvSellerAddInfRev2_995:
                case DocumentType.Torg12XmlINVEDX:
                case DocumentType.Torg12XmlSchfDopEDX:
                case DocumentType.SellerInvoiceRevision1:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true only for the seven listed buyer-side types. Any other value gives false.
        /// </summary>
        public static bool IsCustomerInvoice(this DocumentType documentType)
        {
            switch (documentType)
            {
                case DocumentType.CustomerInvoice:
                case DocumentType.CustomerInvoiceADopxXml:
                case DocumentType.XmlInvBuyerRev1_995:
                case DocumentType.XmlInvBuyerRev1_995MChD:
                case DocumentType.XmlInvBuyerRev2_995:
                case DocumentType.XmlInvBuyerAddInfRev1_995:
                case DocumentType.CustomerInvoiceRevision1:
                    return true;
                default:
                    return false;
            }
        }

        public static bool CanShowIncomingDocFor(IDocumentExchange exchange)
        {
            // Incoming and other non-outgoing exchanges always qualify. An outgoing exchange
            // qualifies only when its first transaction has more than one document, for example a
            // sent document together with its response.
            return exchange.Type != DocumentExchangeType.Outgoing || exchange.FirstTransaction.RelatedDocuments.Count() > 1;
        }
   
       
        /// <summary>
        /// Получает все подписи для документа.
        /// </summary>
        /// <param name="initialDocument">Документ, для которого собираются подписи</param>
        /// <param name="exchanges">Обменные пакеты</param>
        public static IEnumerable<ISignature> GetSignsForDocument(IEdoExchangeMember initialDocument, IEnumerable<IDocumentExchange> exchanges)
        {
            //получаем все подписи, которые есть у initialDocument
            var result = initialDocument.DocumentSignatures.ToList();

            //получаем все подписи, которые есть у счет-фактуры
            if (exchanges != null)
            {
            // The signatures of every customer-invoice document in every transaction of every
            // exchange are appended. They are not de-duplicated against the document's own
            // signatures, and a null exchanges returns only those.
            result.AddRange(exchanges.SelectMany(e => e.RelatedTransactions.SelectMany(t => t.RelatedDocuments.Where(d => IsCustomerInvoice (d.Type)))
                .SelectMany(d => d.DocumentSignatures)));
            }

            return result;
        }

       public static string GetDescription(IEdoExchangeMember doc)
        {
            // Falls back to the type's description when NullIfEmpty yields null for Description.
            // The number and the date (formatted as dd.MM.yyyy) are appended only when present.
            // For example, the description "Акт" with the number "15" and no date gives "Акт №
            // 15".
            string result = doc.Description.NullIfEmpty() ?? doc.Type.ToDescription();
            if (!string.IsNullOrEmpty(doc.DocNumber))
            {
                result += string.Format(" № {0}", doc.DocNumber);
            }

            if (doc.DocDate.HasValue)
            {
                result += string.Format(" от {0}", doc.DocDate.Value.ToString("dd.MM.yyyy"));
            }

            return result;
        }
    }
}
