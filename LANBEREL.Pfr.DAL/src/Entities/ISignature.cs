/*
 * Signature entity: a named, read-only content stream with the signer's certificate thumbprint,
 * role and a verified flag.
 */
using System.IO;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Pfr.DAL.Entities
{
  /// <summary>
  /// Подпись
  /// </summary>
  public interface ISignature : IEntity
  {
    string Name { get; set; }

    string CertThumbprint { get; set; }

    Stream Content { get; }

    SignerRole Type { get; set; }

    bool Verified { get; set; }
  }
}
