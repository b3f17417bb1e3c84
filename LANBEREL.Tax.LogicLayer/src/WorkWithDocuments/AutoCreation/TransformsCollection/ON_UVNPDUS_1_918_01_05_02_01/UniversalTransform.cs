/*
 * Fills the signer block, the file count and the taxpayer block of a Файл object that already
 * exists. The data comes from the source XML stream, from optional procuration XML and from a
 * signer name held in the auto-creation environment. The stream position is saved before reading
 * and restored at the end, so later readers of the shared stream start where they did before. The
 * signer sign and the representative document depend on whether non-empty procuration bytes are
 * present. The taxpayer type is chosen by the length of the INN that the search service finds.
 */
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_UVNPDUS_1_918_01_05_02_01;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection.ON_UVNPDUS_1_918_01_05_02_01
{
    /// <summary>
    /// Универсальный преобразователь
    /// </summary>
    public class UniversalTransform : ObjectiveDocumentTransform<Файл>
    {
        /// <summary>
        /// Set with an as cast, so it is null when the environment key holds another type. Every
        /// taxpayer field is read through it.
        /// </summary>
        ISearchParamEngineService _searchSvc;

        public UniversalTransform(IAutoCreationEnvironment env)
            : base(env)
        {
            _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
        }

        protected override Файл TransformObject(Файл entityObject)
        {
            var dataSourceMemoryStream = _environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as Stream;
            long position = dataSourceMemoryStream.Position;

            // КолФайл is always set to "0", whatever the source contains.
            entityObject.Документ.КолФайл = "0";

            //Подписант
            using (var reader = XmlReader.Create(dataSourceMemoryStream))
            {
                var xDocument = XElement.Load(reader, LoadOptions.PreserveWhitespace);

                entityObject.Документ.Подписант = new ФайлДокументПодписант();

                //Действия подписанта по поручению
                if (_environment.Contains(AutoCreationEnvironmentParams.ProcurationContent) && (_environment.GetParam(AutoCreationEnvironmentParams.ProcurationContent) as byte[]).Length > 0)
                {
                    // Non-empty procuration bytes give ПрПодп Item3. A missing key or zero-length
                    // bytes give Item2. The bytes are fetched from the environment again to build
                    // a new MemoryStream.
                    entityObject.Документ.Подписант.ПрПодп = ФайлДокументПодписантПрПодп.Item3;

                    using (var memStream = new MemoryStream(_environment.GetParam(AutoCreationEnvironmentParams.ProcurationContent) as byte[]))
                    {
                        using (var subReader = XmlReader.Create(memStream))
                        {
                            var xSubDocument = XElement.Load(subReader, LoadOptions.PreserveWhitespace);

           
                            // Only the first УчСвДов is used, and its НомДовер and ДатаНач are
                            // formatted into НаимДок. For example, НомДовер 15 gives "Доверенность
                            // №15 от" followed by the ДатаНач text. Without УчСвДов, СвПред stays
                            // unset at this point.
                            var procuration = xSubDocument.Descendants(XName.Get("УчСвДов")).FirstOrDefault();
                            if (procuration.IsNotNull())
                            {
                                var numberAttorney = procuration.Attribute(XName.Get("НомДовер")).With(a => a.Value);
                                var dateBegin = procuration.Attribute(XName.Get("ДатаНач")).With(a => a.Value);

                                entityObject.Документ.Подписант.СвПред = new ФайлДокументПодписантСвПред
                                                                             {
                                                                                 НаимДок = string.Format("Доверенность №{0} от {1}", numberAttorney, dateBegin)
                                                                             };
                            }
                        }
                    }
                }
                else
                {
                    entityObject.Документ.Подписант.ПрПодп = ФайлДокументПодписантПрПодп.Item2;
                }

                if (_environment.Contains(AutoCreationEnvironmentParams.SignerFIO))
                {
                    // Splits on single spaces in the order surname, first name, patronymic. "A B
                    // C" fills all three fields and "A" fills only Фамилия. "A  B" with two spaces
                    // gives an empty Имя and Отчество B, and any words after the third are
                    // dropped.
                    string[] fio = (_environment.GetParam(AutoCreationEnvironmentParams.SignerFIO) as string).Split(' ');
                    entityObject.Документ.Подписант.ФИО = new ФИОТип()
                    {
                        Фамилия = fio.Length > 0 ? fio[0] : null,
                        Имя = fio.Length > 1 ? fio[1] : null,
                        Отчество = fio.Length > 2 ? fio[2] : null
                    };
                }

                // Contact data comes from the first Подписант in the source. A СвПред inside that
                // element replaces any СвПред built from the procuration above, so the source's
                // НаимДок takes precedence.
                var signerElement = xDocument.Descendants(XName.Get("Подписант")).FirstOrDefault();
                if (signerElement.IsNotNull())
                {
                    entityObject.Документ.Подписант.Email = signerElement.Attribute(XName.Get("E-mail")).With(a => a.Value);
                    entityObject.Документ.Подписант.ИННФЛ = signerElement.Attribute(XName.Get("ИННФЛ")).With(a => a.Value);
                    entityObject.Документ.Подписант.Тлф = signerElement.Attribute(XName.Get("Тлф")).With(a => a.Value);
                    var procurationElement = signerElement.Descendants(XName.Get("СвПред")).FirstOrDefault();
                    if (procurationElement.IsNotNull())
                    {
                        entityObject.Документ.Подписант.СвПред = new ФайлДокументПодписантСвПред
                        {
                            НаимДок = procurationElement.Attribute(XName.Get("НаимДок")).With(a => a.Value)
                        }; 

                    }

                }


                //СвНП
                entityObject.Документ.СвНП = new ФайлДокументСвНП();
                // An INN longer than 10 characters (12, for example) makes the taxpayer a person,
                // with SECONDNAME as Фамилия and LASTNAME as Отчество. An INN of 10 or fewer
                // characters makes it a legal entity, with KPP and the full organization name. A
                // null INN leaves СвНП without Item.
                var inn = _searchSvc.GetParamValue(dataSourceMemoryStream, TaxParamNames.INN)?.ToString();
                if (inn != null)
                {
                    if (inn.Length > 10)
                    {
                        entityObject.Документ.СвНП.Item = new СвФЛТип
                        {
                            ИННФЛ = inn,
                            ФИО = new ФИОТип()
                            {
                                Имя = _searchSvc.GetParamValue(dataSourceMemoryStream, TaxParamNames.FIRSTNAME)?.ToString(),
                                Фамилия = _searchSvc.GetParamValue(dataSourceMemoryStream, TaxParamNames.SECONDNAME)?.ToString(),
                                Отчество = _searchSvc.GetParamValue(dataSourceMemoryStream, TaxParamNames.LASTNAME)?.ToString()
                            } 
                        };
                    }
                    else
                    {
                        entityObject.Документ.СвНП.Item = new СвЮЛТип
                        {
                            ИННЮЛ = inn,
                            КПП = _searchSvc.GetParamValue(dataSourceMemoryStream, TaxParamNames.KPP)?.ToString(),
                            НаимОрг = _searchSvc.GetParamValue(dataSourceMemoryStream, TaxParamNames.ORG_FULL_NAME)?.ToString()
                        };
                    }
                }
            }

            //Начало потока документа
            dataSourceMemoryStream.Position = position;

            return entityObject;
        }



        /// <summary>
        /// Casts the search result to string, so a non-string value becomes null, and passes it
        /// through With with a lambda that maps an empty string to null.
        /// </summary>
        private string GetParam(Stream dataSource, TaxParamNames paramName)
        {
            return (_searchSvc.GetParamValue(dataSource, paramName) as string)
                       .With(s => !s.IsNullEmpty() ? s : null);
        }
    }
}
