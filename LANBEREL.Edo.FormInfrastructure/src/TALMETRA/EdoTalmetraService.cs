/*
 * Runs format-logic checks on a document stream in two stages. The facade detects the form and
 * supplies its XSD, and an XSD check strategy from the factory validates the data. If that stage
 * finds errors, they are translated and returned at once. Only a document that passes the schema
 * stage goes on to Schematron validation against the same XSD. Both results are translated with
 * the form's version, schema description and translation types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.Edo.FormInfrastructure.Enums;
using LANBEREL.Edo.FormInfrastructure.Formservice.Facade;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCore;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.FormInfrastructure.TALMETRA
{
	/// <summary>
    /// Cервис проверки ФЛК
    /// </summary>
    public  sealed class EdoTalmetraService : BaseTranslatedTalmetraService, IEdoTalmetraService
    {
    	#region Fields
    	private IFormSchemasFacade _schemasFacade;
        private ITalmetraEntitiesFactory _talmetraEntitiesFactory;
        private ICheckStrategyFactory _checkStrategyFactory;
        #endregion

        #region .ctor
        /// <summary>
        /// конструктор сервиса
        /// </summary>
        public EdoTalmetraService(IFormSchemasFacade schemasFacade, ITalmetraEntitiesFactory talmetraEntitiesFactory, ICheckStrategyFactory checkStrategyFactory)
        {
            _schemasFacade = schemasFacade;
            _talmetraEntitiesFactory = talmetraEntitiesFactory;
            _checkStrategyFactory = checkStrategyFactory;
        }
        #endregion
        #region public members

        public override ITalmetraResult Check(Stream data)
        {
            var info = _schemasFacade.DetectForm(data);

            // When detection finds no form, the check ends with an exception rather than an empty
            // result.
            if (info.IsNull())
                throw new Exception("ЭДО: Не возможно провести проверку ФЛК");

            Stream xsdStream = _schemasFacade.GetXSD(info);
            ICheckStrategy checkStratagy = _checkStrategyFactory.CreateXsdCheckStrategy(xsdStream);
            // The position is saved and restored around the schema check so that the data can be
            // read again.
            long pos = data.Position;
            IEnumerable<ITalmetraError> checkErrors = checkStratagy.Check(data);
            data.Position = pos;
            // Any schema error skips the Schematron stage. The version string is empty when the
            // form has none.
            if (checkErrors.Count() > 0)
                return Translate(new TalmetraResult(checkErrors), xsdStream, info.Version.HasValue ? info.Version.ToString() : string.Empty, info.DescriptionSchema, info.TalmetraTranslationTypes);

            // Both streams are rewound, because the XSD stream is read again by the Schematron
            // validator and later by translation.
            data.Position = 0;
            xsdStream.Position = 0;
            List<ITalmetraError> errors = ValidateBySchematron(data, xsdStream);

            return Translate(new TalmetraResult(errors), xsdStream, info.Version.HasValue ? info.Version.ToString() : string.Empty, info.DescriptionSchema, info.TalmetraTranslationTypes);
        }

        #endregion
        #region private members
        private List<ITalmetraError> ValidateBySchematron(Stream xmlStream, Stream xsdStream)
        {
            // A new validator is made on each call from a fixed template namespace string and the
            // entities factory.
            var uschValidator = new UschSchematronValidator("LANBEREL.TalmetraCore.Schematron.XsltImplementation.Templates.", _talmetraEntitiesFactory);
            return uschValidator.Validate(xmlStream, xsdStream);
        }
        #endregion
    }
}
