/*
 * Describes a signature entity: its content stream, signer certificate thumbprint and note, signer
 * role, validity flag and error text. It is the type returned by the AddSignature methods of
 * IAttachment and IDocument.
 */
using System.IO;

using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.DAL.Entities
{
    /// <summary>
    /// Сущность "Подпись"
    /// </summary>
    public interface ISignature : IContentEntity
    {

        string CertificateNote { get; set; }

        bool IsValid { get; set; }

        Stream Content { get; }

        string Name { get; set; }

        string CertificateThumbprint { get; set; }

        SignerRole SignerRole { get; set; }

        string ErrorDescription { get; set; }

        bool HasContent { get; }
    }
}
