/*
 * Each validation request is handed to a new InternalValidationController built from the five
 * dependencies stored here, and that controller's result is returned unchanged. There are two
 * entry points. One takes a file path and a callback that picks one connection from a set. The
 * other takes an in-memory stream, a flag saying whether the stream is signed, and a file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Validators
{
    /// <summary>
    /// контроллер валидации файлов результатов обработки деклараций
    /// </summary>
    public class ValidationControler : IValidationControler
    {
        private IPribevioFormInfoFacade _infoFacade;
        private IFormSchemasFacade _schemaFacade;
        private IDocumentFormDetector _documentFormDetector;

        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioDalFacade _dalFacade;

        /// <summary>
        /// All five dependencies are stored exactly as given, with no null checks, and are passed
        /// on in the same order to every inner controller.
        /// </summary>
        public ValidationControler(
            IPribevioFormInfoFacade infoFacade,
            IFormSchemasFacade schemaFacade,
            IDocumentFormDetector documentFormDetector,
            IPribevioUoWService uowService,
            IPribevioDalFacade dalFacade)
        {
            _infoFacade = infoFacade;
            _schemaFacade = schemaFacade;
            _documentFormDetector = documentFormDetector;
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        #region IValidationControler implementation

        /// <summary>
        /// процесс выполнения проверки
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public IValidationDocumentResult Validate(
            string filePath,
            Func<IEnumerable<IConnection>, IConnection> chooseConnectionFunc)
        {
            // A fresh inner controller per call means separate calls share only the injected
            // services, never per-run state. The connection chooser is forwarded as the last
            // argument.
            return new InternalValidationController(filePath, _infoFacade, _schemaFacade, _documentFormDetector, _uowService, _dalFacade,
                                                          chooseConnectionFunc).Validate();
        }

        /// <summary>
        /// Checks data already in memory; isStreamSigned tells the inner controller whether the
        /// stream carries a signature, and originalFileName stands in for the missing path.
        /// </summary>
        public IValidationDocumentResult Validate(Stream dataStream, bool isStreamSigned, string originalFileName)
        {
            // Unlike the path overload, this one passes no connection chooser to the inner
            // controller.
            return new InternalValidationController(dataStream, isStreamSigned, originalFileName, _infoFacade, _schemaFacade, _documentFormDetector, _uowService, _dalFacade).Validate();
        }
        #endregion
    }
}
