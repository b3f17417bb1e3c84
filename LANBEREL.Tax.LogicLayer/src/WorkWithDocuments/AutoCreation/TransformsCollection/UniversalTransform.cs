/*
 * Builds the signer and taxpayer sections of a cover form from the source XML and the environment.
 * The form's file count is set to "0", and the whole source stream is loaded into an XElement
 * tree. The signer is created anew with ПрПодп "4" when a procuration is present or "3" otherwise,
 * and the procuration's first УчСвДов gives the representative document name. Signer contact data,
 * the representative document and taxpayer details are then copied from the first matching
 * elements of the source. The source stream's starting position is restored at the end.
 */
namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using Schema = Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_02_02;
    using SystemPath = System.IO.Path;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.FormInfrastructure.SearchParamEngine;
    using LANBEREL.PrintDocuments;

    public class UniversalTransform : ObjectiveDocumentTransform<Schema.ON_OPDOCNO_1_912_01_05_02_02>
    {
        private ISearchParamEngineService _searchSvc;

        public UniversalTransform(IAutoCreationEnvironment env)
            : base(env)
        {
            _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
        }

        protected override Schema.ON_OPDOCNO_1_912_01_05_02_02 TransformObject(Schema.ON_OPDOCNO_1_912_01_05_02_02 entityObject)
        {
            // The XmlReader below reads the source stream directly and moves its position; pos
            // lets it be put back for whoever reads the stream next.
            var source = _environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as Stream;
            var pos = source.Position;

            // The file count is set to "0" whatever the source contains.
            entityObject.Документ.ДокНапрНО.КолФайл = "0";

            // With default reader settings, the reader does not close the stream on disposal,
            // which is what allows the position to be reset after this block.
            using (var xml = XmlReader.Create(source))
            {
                var doc = XElement.Load(xml, LoadOptions.PreserveWhitespace);
                entityObject.Документ.Подписант = new Schema.ФайлДокументПодписант();

                // подписант
                if (_environment.Contains(AutoCreationEnvironmentParams.ProcurationContent))
                {
                    entityObject.Документ.Подписант.ПрПодп = "4";

                    // The procuration bytes are parsed as a separate XML document, and only its
                    // first УчСвДов element is used.
                    using (var ms = new MemoryStream((byte[])_environment.GetParam(AutoCreationEnvironmentParams.ProcurationContent)))
                    {
                        using (var docXml = XmlReader.Create(ms))
                        {
                            var ucSvDov = XElement.Load(docXml, LoadOptions.PreserveWhitespace).Descendants(XName.Get("УчСвДов")).FirstOrDefault();

                            if (ucSvDov.IsNotNull())
                            {
                                var nomDover = ucSvDov.Attribute(XName.Get("НомДовер")).With(a => a.Value);
                                var dataNach = ucSvDov.Attribute(XName.Get("ДатаНач")).With(a => a.Value);

                                entityObject.Документ.Подписант.СвПред = new Schema.ФайлДокументПодписантСвПред
                                {
                                    НаимДок = string.Format("Доверенность №{0} от {1}", nomDover, dataNach)
                                };
                            }
                        }
                    }
                }
                else
                {
                    entityObject.Документ.Подписант.ПрПодп = "3";
                }

                if (_environment.Contains(AutoCreationEnvironmentParams.SignerFIO))
                {
                    // Words split on single spaces fill Фамилия, Имя and Отчество in that order;
                    // missing words leave null and words past the third are ignored.
                    var fio = (_environment.GetParam(AutoCreationEnvironmentParams.SignerFIO) as string).Split(' ');

                    entityObject.Документ.Подписант.ФИО = new Schema.ФИОТип
                    {
                        Фамилия = fio.Length > 0 ? fio[0] : null,
                        Имя = fio.Length > 1 ? fio[1] : null,
                        Отчество = fio.Length > 2 ? fio[2] : null
                    };
                }

                // Only the first Подписант anywhere in the source is read; the name and ПрПодп set
                // above are kept, and only contact fields are taken from it.
                var signer = doc.Descendants(XName.Get("Подписант")).FirstOrDefault();

                if (signer.IsNotNull())
                {
                    // Email
                    var email = signer.Attribute(XName.Get("E-mail")).With(a => a.Value);
                    entityObject.Документ.Подписант.Email = email;

                    // ИННФЛ
                    var innfl = signer.Attribute(XName.Get("ИННФЛ")).With(a => a.Value);
                    entityObject.Документ.Подписант.ИННФЛ = innfl;

                    // Тлф
                    var tlf = signer.Attribute(XName.Get("Тлф")).With(a => a.Value);
                    entityObject.Документ.Подписант.Тлф = tlf;

                    // This runs after the procuration step, so a СвПред in the source replaces the
                    // document name built from the procuration.
                    var representative = signer.Descendants(XName.Get("СвПред")).FirstOrDefault();

                    if (representative.IsNotNull())
                    {
                        var n = representative.Attribute(XName.Get("НаимДок")).With(a => a.Value);
                        entityObject.Документ.Подписант.СвПред = new Schema.ФайлДокументПодписантСвПред { НаимДок = n};
                    }
                }

                var takerPay = doc.Descendants(XName.Get("СвНП")).FirstOrDefault();

                if (takerPay.IsNotNull())
                {
                    // СвНП is created whenever the source has a СвНП element, even if neither НПФЛ
                    // nor НПЮЛ is found inside it.
                    entityObject.Документ.СвНП = new Schema.ФайлДокументСвНП();

                    var idcPerson = takerPay.Descendants(XName.Get("НПФЛ")).FirstOrDefault();

                    if (idcPerson.IsNotNull())
                    {
                        // ФИО stays null when the НПФЛ has no ФИО child element; otherwise each
                        // name part is read from an attribute of that element.
                        entityObject.Документ.СвНП.НПФЛ = new Schema.СвФЛТип
                        {
                            ИННФЛ = idcPerson.Attribute(XName.Get("ИННФЛ")).With(a => a.Value),
                            ФИО = !idcPerson.Element(XName.Get("ФИО")).IsNotNull()
                                ? null
                                : new Schema.ФИОТип
                                {
                                    Имя = idcPerson.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Имя")).With(a => a.Value)),
                                    Фамилия = idcPerson.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Фамилия")).With(a => a.Value)),
                                    Отчество = idcPerson.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Отчество")).With(a => a.Value))
                                }
                        };
                    }

                    // This is checked independently of НПФЛ, so a source holding both fills both
                    // branches of СвНП.
                    var idcJur = takerPay.Descendants(XName.Get("НПЮЛ")).FirstOrDefault();

                    if (idcJur.IsNotNull())
                    {
                        entityObject.Документ.СвНП.НПЮЛ = new Schema.СвЮЛТип
                        {
                            ИННЮЛ = idcJur.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value),
                            КПП = idcJur.Attribute(XName.Get("КПП")).With(a => a.Value),
                            НаимОрг = idcJur.Attribute(XName.Get("НаимОрг")).With(a => a.Value)
                        };
                    }
                }
            }

            source.Position = pos;

            return entityObject; 
        }

        private string GetParam(Stream dataSource, TaxParamNames paramName)
        {
            return (_searchSvc.GetParamValue(dataSource, paramName) as string)
                .With(s => { return !s.IsNullEmpty() ? s : null; });
        }

    }
}
