/*
 * Builds the header of an ON_OPDOCNO_1_912_01_05_02_02 object from a source XML document taken
 * from the environment's SourceDocumentStream. TransformObject parses the stream once and stamps
 * ИдФайлОсн.Журнал with a fixed value. It derives the recipient КодНО from the root's ИдФайл
 * attribute through OnGuchsfaktFileName.TryParse, then copies sender data from the first СвНП
 * element. СведИП and СведЮЛ are read independently, and the КПП from СведЮЛ is also placed in a
 * new СвНП.НПЮЛ.
 */
using System.Xml.Linq;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_02_02;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Utility.Extensions;
using System.Linq;
using System.Xml;
using System.IO;


namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection
{
    public class OnGuchsfaktTransform : ObjectiveDocumentTransform<ON_OPDOCNO_1_912_01_05_02_02>
    {
        private ISearchParamEngineService _searchSvc;

        #region Constructor
        public OnGuchsfaktTransform(IAutoCreationEnvironment env)
            : base(env)
        {
            _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) 
                            as ISearchParamEngineService;
        }
        #endregion

        #region Overrides of TransformBase<ON_OPDOCNO_1_912_05_05_02_02>
        /// <summary>
        /// Mutates and returns entityObject. Документ and ИдФайлОсн must already be set on it, and
        /// parts whose source elements are missing are left untouched.
        /// </summary>
        protected override ON_OPDOCNO_1_912_01_05_02_02 TransformObject(ON_OPDOCNO_1_912_01_05_02_02 entityObject)
        {
            using (var reader = XmlReader.Create(_environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as Stream))
            {
                var rootNode = XElement.Load(reader, LoadOptions.PreserveWhitespace);
                // Set unconditionally before any lookup, so it is present even when the source
                // holds none of the elements read below.
                entityObject.Документ.ИдФайлОсн.Журнал = @"ЖУРНАЛ";
                var idattr = rootNode.Attribute(@"ИдФайл");
                if (idattr.IsNotNull())
                {
                    // ИдФайл is taken without an extension, so ".xml" is appended before parsing;
                    // if TryParse returns null, СвПолуч keeps its previous value.
                    var fn = OnGuchsfaktFileName.TryParse(idattr.Value + ".xml");
                    if(fn.IsNotNull())
                    {
                        // The "0000" format zero-pads the code to at least four digits, e.g. 77
                        // becomes "0077" while 12345 stays "12345".
                        entityObject.Документ.СвПолуч = new ФайлДокументСвПолуч {КодНО = fn.TargetTaxCode.ToString("0000")};
                    }
                }

                var svNP = rootNode.Descendants(XName.Get("СвНП")).FirstOrDefault();
                if(svNP.IsNotNull())
                {
                    // A new СвОтпр replaces any earlier one whenever СвНП exists, even if neither
                    // СведИП nor СведЮЛ is found below it.
                    entityObject.Документ.СвОтпр = new ФайлДокументСвОтпр();
                    // There is no attribute fallback here: without SenderIsRep, ПризОтпрУП stays
                    // as the new ФайлДокументСвОтпр leaves it. A true flag maps to "2" and false
                    // to "1".
                    if(_environment.Contains(AutoCreationEnvironmentParams.SenderIsRep))
                    {
                        entityObject.Документ.СвОтпр.ПризОтпрУП = (bool) _environment.GetParam(AutoCreationEnvironmentParams.SenderIsRep)
                                ? @"2"
                                : @"1";
                    }

                    var sveip = svNP.Descendants(XName.Get("СведИП")).FirstOrDefault();
                    if(sveip.IsNotNull())
                    {
                        // ФИО is created only if ФИОИП exists; its three parts are then read from
                        // that element's attributes one by one.
                        entityObject.Документ.СвОтпр.ОтпрФЛ = new СвФЛТип
                                                                   {
                                                                       ИННФЛ = sveip.Attribute(XName.Get("ИННФЛ")).With(a => a.Value),
                                                                       ФИО = !sveip.Element(XName.Get("ФИОИП")).IsNotNull()
                                                                                 ? null
                                                                                 : new ФИОТип
                                                                                       {
                                                                                           Имя = sveip.Element(XName.Get("ФИОИП")).With(e => e.Attribute(XName.Get("Имя")).With(a => a.Value)),
                                                                                           Фамилия = sveip.Element(XName.Get("ФИОИП")).With(e => e.Attribute(XName.Get("Фамилия")).With(a => a.Value)),
                                                                                           Отчество = sveip.Element(XName.Get("ФИОИП")).With(e => e.Attribute(XName.Get("Отчество")).With(a => a.Value))
                                                                                       }
                                                                   };
                    }

                    var svlegal = svNP.Descendants(XName.Get("СведЮЛ")).FirstOrDefault();
                    if(svlegal.IsNotNull())
                    {
                        entityObject.Документ.СвОтпр.ОтпрЮЛ = new СвЮЛТип
                        {
                            ИННЮЛ = svlegal.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value),
                            КПП = svlegal.Attribute(XName.Get("КПП")).With(a => a.Value),
                            НаимОрг = svlegal.Attribute(XName.Get("НаимОрг")).With(a => a.Value)
                        };
                        // Only КПП is carried into СвНП.НПЮЛ, and the new СвНП replaces any
                        // existing one, so other values held there are lost.
                        entityObject.Документ.СвНП = new ФайлДокументСвНП();
                        entityObject.Документ.СвНП.НПЮЛ = new СвЮЛТип();
                        entityObject.Документ.СвНП.НПЮЛ.КПП = svlegal.Attribute(XName.Get("КПП")).With(a => a.Value);
                    }
                }
            }

            return entityObject;
        }
        #endregion
    }
}
