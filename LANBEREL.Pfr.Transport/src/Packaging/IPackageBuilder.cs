using System.Collections.Generic;
using System.IO;
using LANBEREL.Pfr.Repository.CommonTypes;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.Transport.Packaging
{
    /// <summary>
    /// Collects documents into one package and then adds the description and any special documents.
    /// </summary>
    public interface IPackageBuilder
    {
        /// <summary>
        /// Список сертификатов ПФР из дополнительных (входящих в состав пакета) документов 
        /// </summary>
        /// <remarks>
        /// Этот список будет добавлен к (а не заменять собой) списку, полученному от системы верхнего уровня 
        /// для шифрования контентов пакетов - последние сертификаты адресата из атрибутов отправителя, 
        /// которые указаны ответственными лицами как дефолтные для отправки соответствующих данных, 
        /// плюс от нулл-провайдера
        /// </remarks>
        List<string> ExtraPFRCertThumbprints { get; }

        /// <summary>
        /// Adds one document from the stream. When zip or crypt is set, the content is zipped and
        /// encrypted for cryptThumbprint. closeStream decides whether the stream is closed once the
        /// document is added.
        /// </summary>
        IPackageFile AddDocument(
                 Stream stream, bool closeStream, string originalFileName
                 , ContentType contentType, DocumentType exchangeDocumentType
                 , PFRDocumentType documentType
                 , bool zip
                 , bool crypt, string cryptThumbprint
                 , bool storeOriginalDataHashOnly
       );

        /// <summary>
        /// Adds the description signed with the given certificate and role, without any special
        /// documents.
        /// </summary>
        void AddDescription(SignerRole signerRole, string signerThumbprint);

        /// <summary>
        /// Adds the description together with the special documents from AddSpecialDocuments, in a
        /// single step.
        /// </summary>
        void AddDescriptionAndSpecDocuments(SignerRole signerRole, string signerThumbprint,
                                           string recepientThumbprint,
                                           string subject, string responseTo, PFRLetterKind category);

        IPackage Package { get; }
    }
}
