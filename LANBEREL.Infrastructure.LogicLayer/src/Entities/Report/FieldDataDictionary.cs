/*
 * Stores one value per RowField and formats it with that field's DataFormatString. Setting a
 * non-null value also records its runtime type on the field.
 */
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
	internal class FieldDataDictionary
	{
		private readonly Dictionary<RowField, object> _internalData = new Dictionary<RowField, object>();

		internal string GetFormattedString(RowField field)
		{
			return string.Format(field.DataFormatString, _internalData[field]);
		}

		public object this[RowField field]
		{
			get
			{
				// Reading a field that was never set throws KeyNotFoundException.
				return _internalData[field];
			}
			set
			{
				if (value != null)
				{
					field.DataType = value.GetType();
				}

				_internalData[field] = value;
			}
		}
	}
}
