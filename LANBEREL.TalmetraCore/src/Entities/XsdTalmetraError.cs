/*
 * An error with source CommonByXSD that carries the line number, an optional sequence of tag paths
 * and a classified error type.
 */
namespace LANBEREL.TalmetraCore.Entities
{
	using LANBEREL.TalmetraCore.Enums;
	using System.Collections.Generic;

	public class XsdTalmetraError : BaseTranslatedTalmetraError, IXsdTalmetraError
	{
		public XsdTalmetraError(int lineNumber, string description)
			: base(description, TalmetraErrorSource.CommonByXSD)
		{
			// Starts with an empty list, so TagPathes stays non-null when the longer constructor
			// receives null.
			TagPathes = new List<ITagPath>();
			LineNumber = lineNumber;
		}

		public XsdTalmetraError(int lineNumber, string description, IEnumerable<ITagPath> tagPathes, ValidationErrorType errorType)
			: this(lineNumber, description)
		{
			if(tagPathes != null)
			{
				TagPathes = tagPathes;
			}

			ErrorType = errorType;
		}



		public int LineNumber { get; set; }

		public IEnumerable<ITagPath> TagPathes { get; set; }

		public ValidationErrorType ErrorType { get; set; }



		public override ITalmetraError Clone()
		{
			// The copy gets the same TagPathes reference rather than a new sequence. Translated is
			// set after construction because the constructor does not copy it.
			return new XsdTalmetraError(LineNumber, Description, TagPathes, ErrorType) { Translated = this.Translated };
		}
	}
}
