using System.Collections.Generic;
using System.IO;
using LANBEREL.TalmetraCore;
using LANBEREL.TalmetraCore.Entities;

namespace LANBEREL.TalmetraCheck
{
    /// <summary>
    /// Checks a document against an XSD schema. The schema stream is kept and read again on every
    /// check, so it must stay open and seekable.
    /// </summary>
    public class ByXsdCheckStartegy : CompositeCheckStrategy
    {
        protected readonly Stream _schemaStream;
        protected readonly ITalmetraEntitiesFactory _talmetraEntitiesFactory;
        protected readonly ITalmetraValidatingReaderFactory _talmetraReaderFactory;

        public ByXsdCheckStartegy(Stream xsdStream, ITalmetraEntitiesFactory talmetraEntitiesFactory, ITalmetraValidatingReaderFactory talmetraReaderFactory)
        {
            _schemaStream = xsdStream;
            _talmetraEntitiesFactory = talmetraEntitiesFactory;
            _talmetraReaderFactory = talmetraReaderFactory;
        }

        public override IEnumerable<ITalmetraError> Check(Stream data)
        {
            return CheckByXSD(data);
        }

        /// <summary>
        /// Reads the whole document through the validating reader, from the current position of
        /// the data and from the start of the schema.
        /// </summary>
        protected IEnumerable<ITalmetraError> CheckByXSD(Stream data)
        {
            _schemaStream.Position = 0L;
            var reader = _talmetraReaderFactory.GetReader(data, _schemaStream);
            while (reader.Read())
            {
            }
            return reader.Errors;
        }
    }
}
