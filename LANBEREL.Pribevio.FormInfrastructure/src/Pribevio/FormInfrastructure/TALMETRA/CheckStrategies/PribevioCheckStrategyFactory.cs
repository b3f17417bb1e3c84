/*
 * Builds a check strategy that validates a document stream against a set of XSD schema streams
 * through a validating reader. The factory collects the schemas into a list once. Each Check
 * rewinds them, reads the whole document through the reader and returns the reader's errors.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCore;
using LANBEREL.TalmetraCore.Entities;

namespace LANBEREL.Pribevio.FormInfrastructure.TALMETRA.CheckStrategies
{
	public class PribevioCheckStrategyFactory : IPribevioCheckStrategyFactory
	{
		private readonly ITalmetraValidatingReaderFactory _talmetraReaderFactory;

		public PribevioCheckStrategyFactory(ITalmetraValidatingReaderFactory talmetraReaderFactory)
		{
			_talmetraReaderFactory = talmetraReaderFactory;
		}

		public ICheckStrategy CreateXsdsCheckStrategy(IEnumerable<Stream> xsdSchemas)
		{
			// ToList enumerates the sequence now. The same Stream objects are reused by every
			// later Check, so they have to stay open and seekable.
			return new XsdsCheckStrategy(xsdSchemas.ToList(), _talmetraReaderFactory);
		}

		/// <summary>
		/// Документ проверяется сразу по основной схеме формы и подключаемым ею схемам.
		/// </summary>
		private sealed class XsdsCheckStrategy : CompositeCheckStrategy
		{
			private readonly List<Stream> _schemas;
			private readonly ITalmetraValidatingReaderFactory _readerFactory;

			public XsdsCheckStrategy(List<Stream> schemas, ITalmetraValidatingReaderFactory readerFactory)
			{
				_schemas = schemas;
				_readerFactory = readerFactory;
			}

			public override IEnumerable<ITalmetraError> Check(Stream data)
			{
				// Each check reads every schema from its start, whatever position an earlier check
				// left.
				_schemas.ForEach(s => s.Position = 0L);
				var reader = _readerFactory.GetReader(data, _schemas);
				// The loop body is empty because reading to the end is the work. Errors are
				// returned only after the whole document has been read.
				while (reader.Read())
				{
				}
				return reader.Errors;
			}
		}
	}
}
