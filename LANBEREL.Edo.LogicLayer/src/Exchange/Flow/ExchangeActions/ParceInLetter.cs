/*
 * Abstract base for incoming-letter parsers that differ by format version. CanExecute reads the
 * Version search parameter from the package's first main document and compares it with the
 * subclass's TargetLetterVersion. ProcessAttachments runs the base processing and then counts the
 * new document's attachments in the company's reporting statistics.
 */
namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    using Edo.DAL.Entities;
    using Edo.Repository.Enums;
    using Edo.Repository.ExchangeFlow.ExchangeActions;
    using System;
    using System.IO;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.Converting;
    using LANBEREL.Utility.Streams;

    public abstract class ParceInLetter : ParceDocument
    {
        #region Properties (1)

        /// <summary>
        /// Целевая версия обрабатываемого документа
        /// </summary>
        protected abstract decimal TargetLetterVersion { get; }

        #endregion

        protected override void ProcessAttachments(ActionContext context, Edo.Repository.Package.IPackage inputPackage, IDocument newDocument)
        {
            base.ProcessAttachments(context, inputPackage, newDocument);
            foreach (var attachment in newDocument.Attachments)
            {
                // Each attachment raises both counters by one, so a letter with three attachments
                // adds 3 to Incoming and 3 to Total.
                _reportingStatistic.IncrementCounter(_targetConn.Company, Enums.CounterType.Incoming);
                _reportingStatistic.IncrementCounter(_targetConn.Company, Enums.CounterType.Total);
            }
        }

        protected override bool CanExecute()
        {
            var doc = Context.InputBuilder.PackageDescription.AnyFirstDocumentByType(Context.Environment.TransactionRule.MainDocuments);
            // The main document's bytes are fetched from the built input package by file name and
            // wrapped in a temporary stream that is disposed after the check.
            using (var strm = StreamLocator.GetTempStream(Context.InputBuilder.GetResult().GetFile(doc.File.Name).ContentAsArray))
            {
                var version = SearchParamService.GetParamValue(strm, LANBEREL.FormInfrastructure.SearchParamEngine.TaxParamNames.Version) as string;
                // A missing or blank version returns false before ToDecimal is reached. Any
                // non-string value also returns false, because the as cast turns it into null.
                return !version.IsNullEmptyOrWhiteSpace() && version.ToDecimal() == TargetLetterVersion;
            }
        }
    }
}
