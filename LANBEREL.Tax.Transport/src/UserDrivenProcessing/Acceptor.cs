/*
 * Builds an acceptance receipt for an incoming document, signs it and adds it to an outgoing
 * package. CreateDocuments calls BuildAcception to get the receipt XML and its file id, signs that
 * content with the own certificate, then adds the file and its signature to the package builder.
 * BuildAcception takes codes from the document's original file name and party data from NpParty
 * and RecipientParty, falling back to the processor's own properties. OnProcessingCompleted marks
 * the document Accepted before the base completion logic runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Tax.Transport.Misc;
using LANBEREL.Tax.Transport.Packages;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.Transport.UserDrivenProcessing
{
  using LANBEREL.Repository;
  using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.KV_ON_1_892_00_05_03_01;

  /// <summary>
  /// Only overrides the package content step and the completion step; everything else comes from
  /// AbstractDocumentUserProcessor.
  /// </summary>
  internal class Acceptor : AbstractDocumentUserProcessor
  {
    /// <summary>
    /// Passes all dependencies to the base unchanged. The optional delegates default to null, and
    /// reportingStatistic moves to the last position in the base call.
    /// </summary>
    public Acceptor(ITaxDalFacade db, IConnection connection, ITaxSettingsService settings, IVariableResources varResources,
      ITaxReportingStatisticRepository reportingStatistic,
      CertificateSearchDelegate searchCertFunc = null, SignatureFileCreateDelegate signCreateFunc = null,
      DecryptPackageFileDelegate decryptPackageFileFunc = null, Func<PackageFile, PackageFile> unzipPackageFileFunc = null)
      : base(db, connection, settings, varResources, searchCertFunc, signCreateFunc, decryptPackageFileFunc,
        unzipPackageFileFunc, reportingStatistic)
    {

    }

    /// <summary>
    /// BuildAcception runs first because its file id is needed later, when the package entry is
    /// named.
    /// </summary>
    protected override void CreateDocuments(PackageBuilder pkgBuilder)
    {
      string kvFileId;
      var kvPkgFile = BuildAcception(out kvFileId);
      
      // The detached signature is made over the receipt before it is encrypted, so it covers the
      // plain XML.
      var kvSgnFile = _signCreateFunc.Invoke(PackageFile.NewName(), kvPkgFile.ContentAsStream, this.SelfCertificate);
      // The own certificate is appended to the recipient certificates, and Union drops a duplicate
      // if it is already among them.
      var kvDocFile = pkgBuilder.AddFile(kvPkgFile, 
                                         true, 
                                         true,
                                         RecipientCertificates.Union(new[] { SelfCertificate }).ToArray());
      
      // The entry is named fileId + ".xml", so it matches the ИдФайл value written inside the XML.
      kvDocFile.Setup("квитанцияОПриеме",
        6,
        ContentType.Xml,
        kvFileId + ".xml");
      // The signature is bound to the entry just added, not to the raw kvPkgFile.
      pkgBuilder.AddSignature(kvDocFile, kvSgnFile, LANBEREL.Tax.Repository.Enums.SignerRole.Abonent);
    }

    protected override void OnProcessingCompleted()
    {
      // The document is set to accepted before the base completion step runs, so that step already
      // sees the new state.
      Document.AcceptState = DocumentAcceptState.Accepted;
      base.OnProcessingCompleted();
    }

    /// <summary>
    /// Returns the serialized receipt, and passes the id used both inside the XML and for the
    /// package entry name back through fileId.
    /// </summary>
    PackageFile BuildAcception(out string fileId)
    {
      // Prefix, RelayTaxCode, TaxCode, Inn and Kpp all come from this parse of
      // Document.OriginalName.
      var pieces = FileNameParts.Parse(Document.OriginalName);

      var kvFileIdTemplate = "KV_{0}_{1}_{2}_{3}{4}_{5}_{6}";
      // Example: Prefix "P", relay "1234", tax code "5678", INN "7701234567", KPP "770101" on 5
      // March 2024 gives "KV_P_1234_5678_7701234567770101_20240305_<guid>". INN and KPP have no
      // separator between them. The GUID keeps two receipts made on the same day from colliding.
      fileId = string.Format(kvFileIdTemplate,
                             pieces.Prefix,
                             pieces.RelayTaxCode,
                             pieces.TaxCode,
                             pieces.Inn, pieces.Kpp, DateTime.Now.ToString("yyyyMMdd"), Guid.NewGuid().ToString());

      // When the party's own name is not valid, both name blocks fall back to the same Surname,
      // Name and Patronymic values. A middle name that is empty or just "-" becomes null.
      var npFio = NpParty.IsFioValid()
                    ? new ФИОТип()
                    {
                      Имя = NpParty.FirstName,
                      Отчество = NpParty.MiddleName.NullOnEmptyOrOneOf("-"),
                      Фамилия = NpParty.LastName,
                    }
                    : new ФИОТип()
                    {
                      Фамилия = Surname,
                      Имя = Name,
                      Отчество = Patronymic.NullOnEmptyOrOneOf("-"),
                    };

      // receiverFio is used twice: for a recipient that is a person, and always for ФИОДолж.
      var receiverFio = RecipientParty.IsFioValid()
                    ? new ФИОТип()
                    {
                      Имя = RecipientParty.FirstName,
                      Отчество = RecipientParty.MiddleName.NullOnEmptyOrOneOf("-"),
                      Фамилия = RecipientParty.LastName,
                    }
                    : new ФИОТип()
                    {
                      Фамилия = Surname,
                      Имя = Name,
                      Отчество = Patronymic.NullOnEmptyOrOneOf("-"),
                    };

      // The time and date in ВремНапр and ДатаНапр come from createdDate, while ДатаПрин reads
      // DateTime.Now separately, so the two dates can differ around midnight.
      var createdDate = GetMimeDate();
      // НОПром is null when the relay code equals the tax code. ИмяПринятФайла lists the
      // document's original name without its extension first, then each attachment's OriginalName,
      // or its Name when OriginalName is empty. For example, "report.xml" plus an attachment with
      // an empty OriginalName and the Name "a1.bin" gives ["report", "a1"].
      var file = new Файл()
      {
        ИдФайл = fileId,
        ВерсПрог = _varResources.XTaxSystem,
        Документ = new ФайлДокумент()
        {
          СвПолДок = new ОтпрПол()
          {
            Item = pieces.Inn.Length != 12
              ? new СвЮЛ()
                {
                  ИННЮЛ = RecipientParty.Inn.Or(InnRecepient),
                  НаимОрг = RecipientParty.OrgName.Or(NameRecepient),
                  КПП = RecipientParty.Kpp.Or(KppRecepient),
                }
              : (object)new СвФЛ()
                        {
                          // The choice between СвЮЛ and СвФЛ here depends on the length of the INN
                          // parsed from the file name, not on RecipientParty.Inn. A 10-digit INN
                          // gives СвЮЛ, and only a 12-digit one gives СвФЛ.
                          ИННФЛ = RecipientParty.Inn.Or(InnRecepient),
                          ФИО = receiverFio
                        },
          },
          СвОтпрДок = new ОтпрПол()
          {
            Item = new СвНО()
                   {
                     КодНО = pieces.TaxCode,
                     НаимНО = pieces.TaxCode,
                   },
          },
          НОПром = pieces.RelayTaxCode != pieces.TaxCode
                 ? new СвНО()
                   {
                     КодНО = pieces.RelayTaxCode,
                     НаимНО = pieces.RelayTaxCode,
                   }
                 : null,
          СвАдр = new ФайлДокументСвАдр()
                  {
                    Item = ((NpParty.Inn.IsNullEmpty() ? InnNP.Length : NpParty.Inn.Length) != 12)
                      ? new СвЮЛ()
                        {
                          ИННЮЛ = NpParty.Inn.Or(InnNP),
                          НаимОрг = NpParty.OrgName.Or(NameNP),
                          КПП = NpParty.Kpp.Or(KppNP),
                        }
                      : (object)new СвФЛ()
                                {
                                  // Here the length test uses NpParty.Inn, or InnNP when
                                  // NpParty.Inn is null or empty. Each field takes the NpParty
                                  // value and falls back to the matching NP property.
                                  ИННФЛ = NpParty.Inn.Or(InnNP),
                                  ФИО = npFio
                                },
                  },
          ФИОДолж = receiverFio,
          СвКвит = new ФайлДокументСвКвит()
                   {
                     ВремНапр = createdDate.ToString("HH.mm.ss"),
                     ДатаНапр = createdDate.ToString("dd.MM.yyyy"),
                     ДатаПост = Document.RelatedMessage.Date.ToString("dd.MM.yyyy"),
                     ДатаПрин = DateTime.Now.ToString("dd.MM.yyyy"),
                     КНД = "1167001",
                     НаимВидДок = "Квитанция о приеме",
                     ИмяПринятФайла = new[] { Path.GetFileNameWithoutExtension(Document.OriginalName) }
                       .Concat(from a in Document.Attachments.Select(d => new { d, fname = string.IsNullOrEmpty(d.OriginalName) ? d.Name : d.OriginalName })
                               select Path.GetFileNameWithoutExtension(a.fname))
                       .ToArray(),
                   }
        },
      };

      // The file gets a fresh generated name here. Its final name inside the package is set later
      // by Setup in CreateDocuments.
      return PackageFile.From(PackageFile.NewName(), file);
    }
  }
}
