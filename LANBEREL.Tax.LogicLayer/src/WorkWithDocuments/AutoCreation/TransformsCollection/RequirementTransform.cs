/*
 * Builds the header of an ON_OPDOCNO_1_912_01_05_02_02 object from a source XML document; the
 * environment supplies its stream, its file name and an InventoryType. Sides are mirrored: the
 * source's СвПолуч block, with ПолучФЛ and ПолучЮЛ, fills the target's СвОтпр. The source's СвОтпр
 * supplies КодНО for the target's СвПолуч. ИмяФайлТреб starts as the source file's base name and
 * is adjusted while scanning entries under ИнфСообДок. There the InventoryType decides whether a
 * matching entry moves that name into ИмяФайлТребПояс.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_02_02;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Utility.Extensions;
using System.IO;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection
{
    public class RequirementTransform : ObjectiveDocumentTransform<ON_OPDOCNO_1_912_01_05_02_02>
    {
        private ISearchParamEngineService _searchSvc;

        #region Constructor
        public RequirementTransform(IAutoCreationEnvironment env)
            : base(env)
        {
            _searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService)
                            as ISearchParamEngineService;
        }
        #endregion

        #region Overrides of TransformBase<ON_OPDOCNO_1_912_05_05_02_02>
        /// <summary>
        /// Mutates and returns entityObject; Документ and ИдФайлОсн must already exist on it.
        /// </summary>
        protected override ON_OPDOCNO_1_912_01_05_02_02 TransformObject(ON_OPDOCNO_1_912_01_05_02_02 entityObject)
        {
            var inputStream = _environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as Stream;
            // Unboxing requires an InventoryType under InventoryTypeParam; a null or differently
            // typed value throws here.
            var inventoryType = (InventoryType) _environment.GetParam(AutoCreationEnvironmentParams.InventoryTypeParam);

            using (var reader = XmlReader.Create(inputStream))
            {
                var rootNode = XElement.Load(reader, LoadOptions.PreserveWhitespace);

                // GetFileNameWithoutExtension drops both directory and extension, e.g.
                // "C:\in\name.xml" gives "name"; a null file name yields null.
                entityObject.Документ.ИдФайлОсн.ИмяФайлТреб = Path.GetFileNameWithoutExtension(_environment.GetParam(AutoCreationEnvironmentParams.SourceFileName) as string);

                #region Документ
                // The source's recipient block feeds the target's sender block, so ПризПолучУП
                // becomes ПризОтпрУП; SenderIsRep is not consulted in this transform.
                var svOtpr = rootNode.Descendants(XName.Get("СвПолуч")).FirstOrDefault();
                if(svOtpr.IsNotNull())
                {
                    entityObject.Документ.СвОтпр = new ФайлДокументСвОтпр();
                    entityObject.Документ.СвОтпр.ПризОтпрУП = svOtpr.Attribute(@"ПризПолучУП").With(a => a.Value);

                    var otprfl = svOtpr.Descendants(XName.Get("ПолучФЛ")).FirstOrDefault();
                    if (otprfl.IsNotNull())
                    {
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

                    var otprul = svOtpr.Descendants(XName.Get("ПолучЮЛ")).FirstOrDefault();
                    if (otprul.IsNotNull())
                    {
                        entityObject.Документ.СвОтпр.ОтпрЮЛ = new СвЮЛТип
                        {
                            ИННЮЛ = otprul.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value),
                            КПП = otprul.Attribute(XName.Get("КПП")).With(a => a.Value),
                            НаимОрг = otprul.Attribute(XName.Get("НаимОрг")).With(a => a.Value)
                        };
                    }
                }
                #endregion

                #region СвПолуч
                // КодНО of the source's first СвОтпр is copied into a new target СвПолуч,
                // replacing any existing one.
                var svPoluch = rootNode.Descendants(XName.Get("СвОтпр")).FirstOrDefault();
                if(svPoluch.IsNotNull())
                {
                    entityObject.Документ.СвПолуч = new ФайлДокументСвПолуч
                                                        {
                                                            КодНО = svPoluch.Attribute(XName.Get("КодНО")).With(a => a.Value)
                                                        };
                }
                #endregion

                #region ИнфСообДок
                // Elements() below yields the child elements of every ИнфСообДок found, in
                // document order, so a later matching entry overwrites what an earlier one set.
                var infSoobDok = rootNode.Descendants(XName.Get("ИнфСообДок"));

                string financeFile = _environment.GetParam(AutoCreationEnvironmentParams.SourceFileName) as string;
                if (infSoobDok.IsNotNull())
                {
                    foreach (var infSoobDokElement in infSoobDok.Elements())
                    {
                        if(infSoobDokElement.IsNotNull())
                        {
                            // The first branch takes every prefixed entry in clarification mode,
                            // so the else branch is reached only for other inventory types.
                            if (inventoryType == InventoryType.ClarificationInventory && infSoobDokElement.Value.StartsWith(@"1165050"))
                            {
                                // Entries match the source file by base name only, e.g. source
                                // "D:\in\1165050_a.xml" and entry "1165050_a.zip" both give
                                // "1165050_a"; the comparison is ordinal and case-sensitive.
                                if (Path.GetFileNameWithoutExtension(financeFile) == Path.GetFileNameWithoutExtension(infSoobDokElement.Value))
                                {
                                    // On a clarification match the base name moves from
                                    // ИмяФайлТреб to ИмяФайлТребПояс, and ИдФайлНалОтч is set to
                                    // an empty string rather than left as it was.
                                    entityObject.Документ.ИдФайлОсн.ИмяФайлТреб = null;
                                    entityObject.Документ.ИдФайлОсн.ИмяФайлТребПояс = Path.GetFileNameWithoutExtension(financeFile);
                                    entityObject.Документ.ИдФайлОсн.ИдФайлНалОтч = string.Empty;

                                }
                            }
                            else if (infSoobDokElement.Value.StartsWith(@"1165050"))
                            {
                                if (Path.GetFileNameWithoutExtension(financeFile) == Path.GetFileNameWithoutExtension(infSoobDokElement.Value))
                                {
                                    // Outside clarification mode, a match writes the same source
                                    // base name that was set at the start.
                                    entityObject.Документ.ИдФайлОсн.ИмяФайлТреб = Path.GetFileNameWithoutExtension(financeFile);
                                }
                            }
                        }
                    }
                    // Returning inside the using block still disposes the reader before the method
                    // exits.
                    return entityObject;
                }
                #endregion
            }

            return entityObject;
        }
        #endregion
    }
}
