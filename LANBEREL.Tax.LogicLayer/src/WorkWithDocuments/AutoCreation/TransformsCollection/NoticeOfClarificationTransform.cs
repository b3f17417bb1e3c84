/*
 * Fills the header of an ON_OPDOCNO_1_912_01_05_02_02 object from a source XML document read from
 * the environment's SourceDocumentStream parameter. TransformObject parses the stream once into an
 * XElement tree. It finds the first ИмяОбрабФайла, СвОтпр and Документ at any depth and copies
 * their values into entityObject.Документ, replacing its СвОтпр and СвПолуч objects wholesale. A
 * missing source element leaves the matching target part as it was. ПризОтпрУП prefers the
 * environment's SenderIsRep value over the source attribute.
 */
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_02_02;
using LANBEREL.Utility.Extensions;
using LANBEREL.Tax.LogicLayer.Enums;
using System.IO;


namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection
{
    public class NoticeOfClarificationTransform : ObjectiveDocumentTransform<ON_OPDOCNO_1_912_01_05_02_02>
    {
        /// <summary>
        /// Read from the environment at construction; the as cast yields null if the stored
        /// parameter is not an ISearchParamEngineService.
        /// </summary>
        private ISearchParamEngineService _searchSvc;

        #region Constructor
        public NoticeOfClarificationTransform(IAutoCreationEnvironment env) : base(env)
        {
            _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) 
                            as ISearchParamEngineService;
        }
        #endregion

        #region Overrides of TransformBase<ON_OPDOCNO_1_912_05_05_02_02>
        /// <summary>
        /// Mutates and returns the same entityObject passed in; its Документ and ИдФайлОсн must
        /// already exist, since they are dereferenced without checks.
        /// </summary>
        protected override ON_OPDOCNO_1_912_01_05_02_02 TransformObject(ON_OPDOCNO_1_912_01_05_02_02 entityObject)
        {
            // The environment must hold a readable Stream under SourceDocumentStream;
            // XmlReader.Create(Stream) leaves CloseInput false by default, so disposing the reader
            // does not close that stream.
            using (var reader = XmlReader.Create(_environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as Stream))
            {
                var rootNode = XElement.Load(reader, LoadOptions.PreserveWhitespace);

                // Descendants searches the whole tree, so the first ИмяОбрабФайла at any depth
                // wins; its Value joins all text inside it, with whitespace kept because of
                // PreserveWhitespace.
                var guhcsfaktIdentifier = rootNode
                                            .Descendants(XName.Get("ИмяОбрабФайла"))
                                            .FirstOrDefault();
                if (guhcsfaktIdentifier.IsNotNull())
                {
                    entityObject.Документ.ИдФайлОсн.ИдФайлНалОтч = guhcsfaktIdentifier.Value;
                }

                var svOtpr = rootNode.Descendants(XName.Get("СвОтпр")).FirstOrDefault();
                if(svOtpr.IsNotNull())
                {
                    // A new object discards any sender data already on entityObject as soon as a
                    // СвОтпр element is found.
                    entityObject.Документ.СвОтпр = new ФайлДокументСвОтпр();
                    string priz;
                    // When SenderIsRep is present it overrides the source: true gives "2" and
                    // false gives "1". The cast requires the stored value to be a bool.
                    if (_environment.Contains(AutoCreationEnvironmentParams.SenderIsRep))
                    {
                        priz = (bool)_environment.GetParam(AutoCreationEnvironmentParams.SenderIsRep)
                                ? @"2"
                                : @"1";
                    }
                    else
                    {
                        // Without SenderIsRep, the value is copied from the ПризОтпрУП attribute
                        // of the source СвОтпр.
                        priz = svOtpr.Attribute(@"ПризОтпрУП").With(a => a.Value);
                    }
                    entityObject.Документ.СвОтпр.ПризОтпрУП = priz;

                    var otprfl = svOtpr.Descendants(XName.Get("ОтпрФЛ")).FirstOrDefault();
                    if (otprfl.IsNotNull())
                    {
                        // ФИО is built only when an ФИО child exists; each name part then comes
                        // from its own attribute of that child.
                        entityObject.Документ.СвОтпр.ОтпрФЛ = new СвФЛТип
                                                                {
                                                                    ИННФЛ = otprfl.Attribute(XName.Get("ИННФЛ")).With(a => a.Value),
                                                                    ФИО = !otprfl.Element(XName.Get("ФИО")).IsNotNull()
                                                                                ? null
                                                                                : new ФИОТип
                                                                                    {
                                                                                        Имя = otprfl.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Имя")).With(a => a.Value)),
                                                                                        Фамилия = otprfl.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Фамилия")).With(a => a.Value)),
                                                                                        Отчество = otprfl.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Отчество")).With(a => a.Value))
                                                                                    }
                                                                };
                    }

                    // ОтпрФЛ and ОтпрЮЛ are searched independently, so a source carrying both
                    // fills both target parts.
                    var otprul = svOtpr.Descendants(XName.Get("ОтпрЮЛ")).FirstOrDefault();
                    if (otprul.IsNotNull())
                    {
                        entityObject.Документ.СвОтпр.ОтпрЮЛ = new СвЮЛТип
                        {
                            КПП = otprul.Attribute(XName.Get("КПП")).With(a => a.Value),
                            ИННЮЛ = otprul.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value),
                            НаимОрг = otprul.Attribute(XName.Get("НаимОрг")).With(a => a.Value)
                        };
                    }
                }

                // КодНО of the first Документ element goes into a new СвПолуч, replacing any
                // existing one.
                var doc = rootNode.Descendants(XName.Get("Документ")).FirstOrDefault();
                if(doc.IsNotNull())
                {
                    entityObject.Документ.СвПолуч = new ФайлДокументСвПолуч
                                                        {
                                                            КодНО = doc.Attribute(XName.Get("КодНО")).With(a => a.Value)
                                                        };
                }
            }

            return entityObject;
        }
        #endregion
    }
}
