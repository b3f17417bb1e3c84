/*
 * Holds a list of errors and reports Error whenever the list has any entry, NoError when it is
 * empty.
 */
namespace LANBEREL.TalmetraCore.Entities
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using LANBEREL.TalmetraCore.Enums;

	public class TalmetraResult : ITalmetraResult
	{
		private IList<ITalmetraError> _errors;



		public TalmetraResult(IEnumerable<ITalmetraError> errors)
		{
			// Copies the input into a new list. A null sequence makes ToList throw.
			this._errors = errors.ToList();
		}



		public TalmetraStatus Status
		{
			get
			{
				return this._errors.Count <= 0 ? TalmetraStatus.NoError : TalmetraStatus.Error;
			}
		}

		public IList<ITalmetraError> Errors
		{
			get
			{
				return this._errors;
			}

			set
			{
				// Status is read live from this list, so replacing it changes Status at once.
				this._errors = value;
			}
		}
	}
}
