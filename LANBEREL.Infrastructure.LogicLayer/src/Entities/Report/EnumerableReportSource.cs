/*
 * Adapts any sequence of objects to IReportSource. Fields come from the public properties of the
 * first item's runtime type, and each value is read from its item by reflection through the
 * GetProperty extension.
 */
using System;
using System.Collections;
using System.Reflection;

namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
	public class EnumerableReportSource : IReportSource
	{
		public IEnumerable Source { get; set; }

		private PropertyInfo[] GetPropertes()
		{
			var itemType = GetItemType();
			return itemType == null ? new PropertyInfo[0] : itemType.GetProperties();
		}

		private Type GetItemType()
		{
			// Only the first item is inspected, so a sequence of mixed types reports the first
			// item's properties. An empty sequence gives null and therefore no fields.
			foreach (var obj in Source)
			{
				return obj.GetType();
			}
			
			return null;
		}

		public EnumerableReportSource(IEnumerable source)
		{
			Source = source;
		}

		public ReportFieldCollection GetFields()
		{
			var list = new ReportFieldCollection();
			foreach (var pi in GetPropertes())
			{
				list.Add(pi.Name, pi.PropertyType);
			}
			return list;
		}

		public IEnumerable GetItems()
		{
			return Source;
		}

		public object GetFieldValue(object dataItem, string fieldName)
		{
			// A null item yields an empty string rather than null.
			if (dataItem == null) return string.Empty;
			return dataItem.GetProperty<object>(fieldName);
		}

	}
}
