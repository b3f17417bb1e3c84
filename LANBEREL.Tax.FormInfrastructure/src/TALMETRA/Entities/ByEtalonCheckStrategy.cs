/*
 * Runs the external Etalon checker over a document and turns each report message it returns into a
 * fatal TALMETRA error through the entities factory. The thread culture is forced to ru-RU only
 * around the checker call, and an exception raised during the check becomes a single error rather
 * than escaping to the caller.
 */
using System.Collections.Generic;
using Etalon = TALMETRA.Etalon;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCheck.Utils;
using LANBEREL.TalmetraCore;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.Utility.Extensions;
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace LANBEREL.Tax.FormInfrastructure.TALMETRA.Entities
{
    class ByEtalonCheckStrategy : CompositeCheckStrategy
    {
        private ITalmetraEntitiesFactory _talmetraEntitiesFactory;

        public ByEtalonCheckStrategy(ITalmetraEntitiesFactory talmetraEntitiesFactory)
        {
            _talmetraEntitiesFactory = talmetraEntitiesFactory;
        }

        /// <summary>
        /// Reports that the errors should not go through schema-based translation;
        /// TaxTalmetraService translates only when a schema is present or this is true.
        /// </summary>
        public override bool CanTranslate { get { return false; } }

        public override IEnumerable<ITalmetraError> Check(Stream data)
        {
            var errors = new List<ITalmetraError>();
            try
            {
                var checker = new Etalon.Checker();

                List<Etalon.TaxSummary> summaries = new List<Etalon.TaxSummary>();

                CultureInfo oldCulture = null;
                // The culture is swapped only when it differs, so oldCulture stays null when there
                // is nothing to restore.
                if (Thread.CurrentThread.CurrentCulture.Name != "ru-RU")
                {
                    oldCulture = Thread.CurrentThread.CurrentCulture;
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
                }

                IEnumerable<Etalon.ReportMessage> res;
                try
                {
                    res = checker.VerifyAndAnalyze(data, summaries);
                }
                finally
                {
                    // Restores the caller's culture even if the checker throws, so the change does
                    // not leak to later work on this thread.
                    if (oldCulture != null)
                    {
                        Thread.CurrentThread.CurrentCulture = oldCulture;
                    }
                }

                foreach (var message in res)
                {
                    errors.Add(_talmetraEntitiesFactory.GetXsdTalmetraError(message.Line, message.Message, null, ValidationErrorType.FatalError));
                }
            }
            catch (Exception e)
            {
                // Line -1 marks an error that is not tied to a position in the document, and the
                // exception message is inserted into the text.
                errors.Add(_talmetraEntitiesFactory.GetXsdTalmetraError(-1, "Ошибка в стороннем модуле ФЛК: {0}".SetParams(e.Message), null, ValidationErrorType.FatalError));
            }

            return errors;
        }
    }
}
