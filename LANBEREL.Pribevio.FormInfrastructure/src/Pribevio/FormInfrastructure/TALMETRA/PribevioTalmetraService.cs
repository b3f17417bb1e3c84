/*
 * Validates an XML document in four steps. A detector identifies its form, the schema facade
 * supplies every XSD for that form, a strategy built from those schemas checks the stream, and the
 * base class translates the raw errors. Translation uses the first schema together with the form's
 * version, description schema and translation types. The stream position around the check is
 * restored, so callers can read the data again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using LANBEREL.Utility.Extensions;

using TALMETRA_CE = LANBEREL.TalmetraCore.Entities;
using TALMETRA_E = LANBEREL.TalmetraCore.Enums;

using LANBEREL.TalmetraCheck;

using LANBEREL.Pribevio.FormInfrastructure.TALMETRA.CheckStrategies;
using LANBEREL.Pribevio.FormInfrastructure.Forms;

namespace Pribevio.FormInfrastructure.TALMETRA
{
	public sealed class PribevioTalmetraService : BaseTranslatedTalmetraService, IPribevioTalmetraService
	{
		IFormSchemasFacade _schemasFacade;
		LANBEREL.TalmetraCore.ITalmetraEntitiesFactory _talmetraEntitiesFactory;
		IPribevioCheckStrategyFactory _checkStrategyFactory;
		IDocumentFormDetector _documentFormDetector;

		public PribevioTalmetraService(
			IFormSchemasFacade schemasFacade,
			LANBEREL.TalmetraCore.ITalmetraEntitiesFactory talmetraEntitiesFactory,
			IPribevioCheckStrategyFactory checkStrategyFactory,
			IDocumentFormDetector documentFormDetector)
		{
			_schemasFacade = schemasFacade;
			_talmetraEntitiesFactory = talmetraEntitiesFactory;
			_checkStrategyFactory = checkStrategyFactory;
			_documentFormDetector = documentFormDetector;
		}

		override public TALMETRA_CE.ITalmetraResult Check(System.IO.Stream data)
		{
			// A null detection result stops the check with an exception before any schema is
			// requested.
			var pribevioFormInfo = _documentFormDetector.DetectForm(data);
			if (pribevioFormInfo.IsNull())
				throw new Exception("ФСС: не удалось найти схему для документа.");

			var allXsdSchemas = _schemasFacade.GetAllXsd(pribevioFormInfo);
			var checkStrategy = _checkStrategyFactory.CreateXsdsCheckStrategy(allXsdSchemas);

			// The position is saved after detection. The check therefore starts from wherever
			// detection left the stream, and the stream is returned to that same point.
			var position = data.Position;
			IEnumerable<TALMETRA_CE.ITalmetraError> results = checkStrategy.Check(data);
			data.Position = position;

			// Only the first XSD of the list is passed to translation. With an empty list this is
			// null.
			return Translate(new TALMETRA_CE.TalmetraResult(results), allXsdSchemas.FirstOrDefault(), pribevioFormInfo.Version,
				pribevioFormInfo.DescriptionSchema,
				pribevioFormInfo.TalmetraTranslationTypes);
		}
	}
}
