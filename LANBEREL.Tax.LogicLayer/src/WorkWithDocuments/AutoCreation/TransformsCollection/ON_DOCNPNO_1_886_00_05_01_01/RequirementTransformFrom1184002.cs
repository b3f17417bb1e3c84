/*
 * Two transforms fill a tax-authority document object (Файл) from a source XML document held in
 * the auto-creation environment. Each reads the source stream, file name and search service from
 * the environment, then loads the source XML once with XElement. RequirementTransformFrom1184002
 * fills the sender from an optional procuration XML or from search-service values, and takes the
 * recipient authority from the source's own sender block. UniversalTransform fills the signer
 * block and the taxpayer block (СвНП) instead. It also saves the source stream position and puts
 * it back after the work is done.
 */
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Utility.Extensions;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using System;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection.ON_DOCNPNO_1_886_00_05_01_01
{
  /// <summary>
  /// Builds the sender (СвОтпрДок), the recipient (СвПолДок) and the referenced file name for the
  /// outgoing document.
  /// </summary>
  public class RequirementTransformFrom1184002 : ObjectiveDocumentTransform<Файл>
  {
    private ISearchParamEngineService _searchSvc;
    string _fileName;

    public RequirementTransformFrom1184002(IAutoCreationEnvironment env)
      : base(env)
    {
      // Both values come from the environment with `as`, so a missing or wrongly typed parameter
      // leaves the field null rather than throwing here.
      _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
      _fileName = _environment.GetParam(AutoCreationEnvironmentParams.SourceFileName) as string;
    }

    /// <summary>
    /// Sender data comes first from the procuration XML when its bytes are non-empty, and otherwise
    /// from the search service over the source stream. The recipient is the authority named as
    /// sender in the source document.
    /// </summary>
    protected override Файл TransformObject(Файл entityObject)
    {
      var sourceDocumentStream = _environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as Stream;

      LANBEREL.Tax.LogicLayer.Enums.InventoryType invType = (LANBEREL.Tax.LogicLayer.Enums.InventoryType)_environment.GetParam(AutoCreationEnvironmentParams.InventoryTypeParam);
      // Creates the document body if it is missing, so the cast below yields a usable
      // ФайлДокументДокПредстНО.
      if (entityObject.Документ.Item == null) entityObject.Документ.Item = new ФайлДокументДокПредстНО();
      var doc = entityObject.Документ.Item as ФайлДокументДокПредстНО;
      // The file name without extension becomes the default for doc.Item, for example "a.xml"
      // gives "a"; the ИнфСообДок loop below can only set this same value again.
      doc.Item = Path.GetFileNameWithoutExtension(_environment.GetParam(AutoCreationEnvironmentParams.SourceFileName) as string);
      using (XmlReader xmlReader = XmlReader.Create(sourceDocumentStream))
      {

        // PreserveWhitespace keeps text values exactly as written, so the file names compared at
        // the end are not trimmed.
        XElement xdoc = XElement.Load(xmlReader, LoadOptions.PreserveWhitespace);

        entityObject.Документ.СвОтпрДок = new ОтпрПолТип();
        //--------------------------------------------------------------------------                
        // Доверенность
        var procContent = _environment.GetParam(AutoCreationEnvironmentParams.ProcurationContent) as byte[];
        var procService = _environment.GetParam(AutoCreationEnvironmentParams.ProcurationService);
        if (!procContent.IsNullEmpty())
        {
          using (XmlReader xmlReader2 = XmlReader.Create(new MemoryStream(procContent)))
          {
            XElement xdoc2 = XElement.Load(xmlReader2, LoadOptions.PreserveWhitespace);
            // An organisation block in the procuration takes precedence; the individual block is
            // checked only when no СвОрг element exists.
            XElement orgSigner = xdoc2.Descendants("СвОрг").FirstOrDefault();
            if (orgSigner.IsNotNull())
            {
              entityObject.Документ.СвОтпрДок.Item = new LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.СвЮЛТип()
              {
                ИННЮЛ = orgSigner.Attribute("ИННЮЛ").With(a => a.Value),
                КПП   = orgSigner.Attribute("КПП").With(a => a.Value),
                НаимОрг = orgSigner.Attribute("НаимОрг").With(a => a.Value)
              };
            }
            else
            {
              // When the procuration has neither СвОрг nor СведФизЛ, the sender block stays empty
              // with no Item.
              XElement fIndivSigner = xdoc2.Descendants("СведФизЛ").FirstOrDefault();
              if (fIndivSigner.IsNotNull())
              {
                entityObject.Документ.СвОтпрДок.Item = new LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01.СвФЛТип()
                {
                  ИННФЛ = fIndivSigner.Attribute("ИННФЛ").With(a => a.Value),
                  ФИО = fIndivSigner.Element("ФИО").IsNotNull() ?
                  new ФИОТип()
                  {
                    Имя = fIndivSigner.Element("ФИО").With(e => e.Attribute("Имя").With(a => a.Value)),
                    Фамилия = fIndivSigner.Element("ФИО").With(e => e.Attribute("Фамилия").With(a => a.Value)),
                    Отчество = fIndivSigner.Element("ФИО").With(e => e.Attribute("Отчество").With(a => a.Value))
                  } : null
                };
              }
            }
          }
        }
        //Документ подписан руководителем или ИП
        else
        {
          // A null INN leaves the sender Item unset.
          string fIndivInnfl = _searchSvc.GetParamValue(sourceDocumentStream, TaxParamNames.ExpBuhINNFL)?.ToString();
          if (fIndivInnfl != null)
          {
            // A length above 10 is treated as an individual, for example 12 characters gives
            // СвФЛТип, while 10 characters gives an organisation with КПП and name.
            if (fIndivInnfl.Length > 10)
            {
              entityObject.Документ.СвОтпрДок.Item = new СвФЛТип()
              {
                ИННФЛ = fIndivInnfl,
                ФИО = new ФИОТип()
                {
                  Имя      = _searchSvc.GetParamValue(sourceDocumentStream, TaxParamNames.NameSignerFl)?.ToString(),
                  Фамилия  = _searchSvc.GetParamValue(sourceDocumentStream, TaxParamNames.SurnameSignerFl)?.ToString(),
                  Отчество = _searchSvc.GetParamValue(sourceDocumentStream, TaxParamNames.MiddleNameSignerFl)?.ToString()
                }
              };
            }
            else
            {
              entityObject.Документ.СвОтпрДок.Item = new СвЮЛТип()
              {
                ИННЮЛ = fIndivInnfl,
                КПП = _searchSvc.GetParamValue(sourceDocumentStream, TaxParamNames.KPPValue)?.ToString(),
                НаимОрг = _searchSvc.GetParamValue(sourceDocumentStream, TaxParamNames.NameCompany)?.ToString()
              };
            }
          }
        }
        //--------------------------------------------------------------------------                
        XElement elemSovDocSvNal = xdoc.Descendants("СвОтпрДок").FirstOrDefault();
        // The recipient is set only when the source XML has a СвОтпрДок element; its first ОтпрНО
        // supplies the authority code and name.
        if (elemSovDocSvNal.IsNotNull())
        {
          elemSovDocSvNal = elemSovDocSvNal.Descendants("ОтпрНО").FirstOrDefault();
          entityObject.Документ.СвПолДок = new ОтпрПолТип()
          { Item = new ОтпрПолТипОтпрНО()
          { КодНО = elemSovDocSvNal.Attribute("КодНО").With(a => a.Value),
            НаимНО = elemSovDocSvNal.Attribute("НаимНО").With(a => a.Value)
          }
          };
        }

        // Every child element of every ИнфСообДок is compared with the source file name.
        var sovDocSvDKAN = xdoc.Descendants("ИнфСообДок");

        if (sovDocSvDKAN.IsNotNull())
        {
          foreach (var d in sovDocSvDKAN.Elements())
          {
            if (d.IsNotNull())
            {
              // Names are compared without extensions, so "a.xml" matches a child whose value is
              // "a.txt".
              if (Path.GetFileNameWithoutExtension(_fileName) == Path.GetFileNameWithoutExtension(d.Value))
                doc.Item = Path.GetFileNameWithoutExtension(_fileName);
            }
          }
        }
      }
      return entityObject;

    }
  }

  /// <summary>
  /// Fills the signer (Подписант), the document reference, and the taxpayer (СвНП) for a reply
  /// document.
  /// </summary>
  public class UniversalTransform : ObjectiveDocumentTransform<Файл>
  {
    private ISearchParamEngineService _searchSvc;
    string _fileName;

    public UniversalTransform(IAutoCreationEnvironment env)
      : base(env)
    {
      _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
      _fileName = _environment.GetParam(AutoCreationEnvironmentParams.SourceFileName) as string;
    }

    /// <summary>
    /// Signer data is built in layers: the procuration or its absence sets the signer kind,
    /// SignerFIO sets the name, and the source's Подписант block then overwrites contact details
    /// and СвПред.
    /// </summary>
    protected override Файл TransformObject(Файл entityObject)
    {
      // The stream position is saved here and restored before returning. XmlReader.Create does not
      // close the stream by default, so callers can keep reading from the same place.
      Stream sourceDocumentStream = (Stream)_environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream);
      // СохроняемТекущую позицию потока, для возвращения её в конце трансформации
      var curPosition = sourceDocumentStream.Position;


      if (entityObject.Документ.Item == null) entityObject.Документ.Item = new ФайлДокументДокПредстНО();
      var doc = entityObject.Документ.Item as ФайлДокументДокПредстНО;
      // The file count is always set to "0", and doc.Item is set only when a non-blank source file
      // name exists.
      doc.КолФайл = "0";
      if (_fileName.IsNotNullEmptyOrWhiteSpace())
      {
        doc.Item = Path.GetFileNameWithoutExtension(_fileName);
      }

      using (XmlReader xmlReader = XmlReader.Create(sourceDocumentStream))
      {
        XElement xdoc = XElement.Load(xmlReader, LoadOptions.PreserveWhitespace);
        entityObject.Документ.Подписант = new ФайлДокументПодписант();
        //--------------------------------------------------------------------------                
        // Доверенность
        if (_environment.Contains(AutoCreationEnvironmentParams.ProcurationContent))
        {
          // Представитель
          entityObject.Документ.Подписант.ПрПодп = ФайлДокументПодписантПрПодп.Item3;
          // Setting the Specified flag is what makes the serializer write ПрПодп.
          entityObject.Документ.Подписант.ПрПодпSpecified = true;
          using (MemoryStream ms = new MemoryStream((byte[])_environment.GetParam(AutoCreationEnvironmentParams.ProcurationContent)))
          using (XmlReader xmlReader2 = XmlReader.Create(ms))
          {
            XElement xdoc2 = XElement.Load(xmlReader2, LoadOptions.PreserveWhitespace);
            // The title is built only when УчСвДов exists, for example number 5 with date
            // 01.01.2020 gives "Доверенность №5 от 01.01.2020"; missing attributes leave empty
            // slots.
            XElement orgSigner = xdoc2.Descendants("УчСвДов").FirstOrDefault();
            if (orgSigner.IsNotNull())
            {
              string number = orgSigner.Attribute("НомДовер").With(a => a.Value);

              string date = orgSigner.Attribute("ДатаНач").With(a => a.Value);

              entityObject.Документ.Подписант.СвПред = new ФайлДокументПодписантСвПред()
              {
                НаимДок = $"Доверенность №{number} от {date}"
              };          
            }
          }
        }
        else
        {
          // Документ подписан руководителем или ИП
          entityObject.Документ.Подписант.ПрПодп = ФайлДокументПодписантПрПодп.Item2;
          // Without a procuration, the signer is marked as Item2.
          entityObject.Документ.Подписант.ПрПодпSpecified = true;
        }

        if (_environment.Contains(AutoCreationEnvironmentParams.SignerFIO))
        {
          // The name is split on single spaces as surname, first name and patronymic. "A B" leaves
          // Отчество null, while a double space produces an empty Имя.
          string[] fio = (_environment.GetParam(AutoCreationEnvironmentParams.SignerFIO) as string).Split(' ');
          entityObject.Документ.Подписант.ФИО = new ФИОТип() { Фамилия = fio.Length > 0 ? fio[0] : null, Имя = fio.Length > 1 ? fio[1] : null, Отчество = fio.Length > 2 ? fio[2] : null };
        }

        // Достаем инфо о подписанте из документа и проставляем его в ответ
        XElement signerBlock = xdoc.Descendants("Подписант").FirstOrDefault();
        // Values from the source Подписант block overwrite E-mail, ИННФЛ and Тлф. A СвПред found
        // there replaces the one built from the procuration.
        if (signerBlock.IsNotNull())
        {
          entityObject.Документ.Подписант.Email = signerBlock.Attribute("E-mail").With(a => a.Value);
          entityObject.Документ.Подписант.ИННФЛ = signerBlock.Attribute("ИННФЛ").With(a => a.Value);
          entityObject.Документ.Подписант.Тлф = signerBlock.Attribute("Тлф").With(a => a.Value);
          XElement representBlock = signerBlock.Descendants("СвПред").FirstOrDefault();
          if (representBlock.IsNotNull())
          {
            entityObject.Документ.Подписант.СвПред =
              new ФайлДокументПодписантСвПред()
              {
                НаимДок = representBlock.Attribute("НаимДок").With(a => a.Value)
              };
          }

        }

        //--------------------------------------------------------------------------
        // Создаём блок  СвНП
        entityObject.Документ.СвНП = new ФайлДокументСвНП();
        // The same length rule as in the requirement transform decides the type: more than 10
        // characters gives an individual and anything shorter gives an organisation. A null INN
        // leaves СвНП with no Item.
        string inn = _searchSvc.GetParamValue(sourceDocumentStream, TaxParamNames.ExpBuhINNFL)?.ToString();
        if (inn != null)
        {
          if (inn.Length > 10)
          {
            entityObject.Документ.СвНП.Item = new СвФЛТип()
            {
              ИННФЛ = inn,
              ФИО = new ФИОТип()
              {
                Имя = _searchSvc.GetParamValue(sourceDocumentStream, TaxParamNames.NameSignerFl)?.ToString(),
                Фамилия = _searchSvc.GetParamValue(sourceDocumentStream, TaxParamNames.SurnameSignerFl)?.ToString(),
                Отчество = _searchSvc.GetParamValue(sourceDocumentStream, TaxParamNames.MiddleNameSignerFl)?.ToString()
              }
            };
          }
          else
          {
            entityObject.Документ.СвНП.Item = new СвЮЛТип()
            {
              ИННЮЛ = inn,
              КПП = _searchSvc.GetParamValue(sourceDocumentStream, TaxParamNames.KPPValue)?.ToString(),
              НаимОрг = _searchSvc.GetParamValue(sourceDocumentStream, TaxParamNames.NameCompany)?.ToString()
            };
          }
        }
      }

      // Восстанавливаем первоначальную позицию потока
      sourceDocumentStream.Position = curPosition;
      // Returns the same object it received, now filled in.
      return entityObject;
    }
  }
}
