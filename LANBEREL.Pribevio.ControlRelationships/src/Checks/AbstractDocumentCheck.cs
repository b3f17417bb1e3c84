/*
 * Base for checks that read a document stream and return status results: subclasses implement
 * Execute, call Deserialize to turn the stream's XML into a typed object, and report through the
 * three overridable status helpers.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

#pragma warning disable CS0618

namespace LANBEREL.Pribevio.ControlRelationships.Checks
{
    internal abstract class AbstractDocumentCheck : IDocumentCheck
    {
        public abstract System.Collections.Generic.IEnumerable<IControlCheckResult> Execute(Stream documentContent);

        protected T Deserialize<T>(Stream sourceData)
        {
            var dser = new XmlSerializer(typeof (T));
            // Rewinds so a stream already read elsewhere is parsed from its start; a non-seekable
            // stream throws here.
            sourceData.Position = 0;
            // With DTDs prohibited and no resolver, a document containing a DOCTYPE fails to
            // deserialize instead of having external entities resolved.
            var settings = new XmlReaderSettings {DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null};
            using (var reader = XmlReader.Create(sourceData, settings))
            {
                return (T) dser.Deserialize(reader);
            }
        }

        protected virtual IControlCheckResult Success(string description)
        {
            return new ControlCheckResult {CheckStatus = ControlCheckStatus.Success, Description = description};
        }

        protected virtual IControlCheckResult Error(string description)
        {
            return new ControlCheckResult {CheckStatus = ControlCheckStatus.Error, Description = description};
        }

        protected virtual IControlCheckResult NotChecked(string description)
        {
            return new ControlCheckResult {CheckStatus = ControlCheckStatus.NotChecked, Description = description};
        }
    }
}
