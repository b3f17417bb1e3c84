/*
 * Holds an array of ReportSectionXML and presents it as sections looked up by numeric code,
 * building a new ReportSection wrapper on each access. Added and removed sections replace the held
 * array through the Add and Remove extensions. HasChanges is true when any held section reports
 * changes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Extensions;
using System.ComponentModel;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport {
	public class ReportSections : IReportSections, INotifyPropertyChanged {
		/// <summary>
		/// Additions and removals reassign this field with the result of the array extensions.
		/// </summary>
		ReportSectionXML[] _reportSectionXML;

		public ReportSections(ReportSectionXML[] reportSectionXML) {
			this._reportSectionXML = reportSectionXML;    
		}

		public IReportSection this[ulong code] {
			get {
				// The first section with the code is used; null is returned when none matches.
				var reportSectionXML = _reportSectionXML.FirstOrDefault(s => s.Code == code);

                if (reportSectionXML.IsNull()) return null;

				return new ReportSection(reportSectionXML);
			}
			set {
				var reportSectionXML = _reportSectionXML.FirstOrDefault(s => s.Code == code);
				// A missing code creates a section with that code and appends it before its fields
				// are set from the assigned value.
				if (reportSectionXML.IsNull()) {
					reportSectionXML = new ReportSectionXML { Code = code };
					_reportSectionXML = _reportSectionXML.Add(reportSectionXML);
				}

				// The code is then taken from the assigned section, so it may differ from the code
				// passed to the indexer.
				reportSectionXML.Code = value.Code;
				reportSectionXML.Rows = value.Rows.Select(r => new ReportRowXML()).Cast<ReportRowXML>().ToArray();
				OnPropertyChanged("ReportSections");
			}
		}

		public IEnumerator<IReportSection> GetEnumerator() {
			return _reportSectionXML.Select((s) => new ReportSection(s)).Cast<IReportSection>().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name) {
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

		public void AddReportSection(ulong code, IReportRows rows = null) {
			ReportSectionXML newreportRowXML;
			if (rows != null) {
				newreportRowXML = new ReportSectionXML {
					Code = code,
					Rows = rows.Select(r => new ReportRowXML()).Cast<ReportRowXML>().ToArray()
				};
			}
			else {
				newreportRowXML = new ReportSectionXML {
					Code = code,
					Rows = new ReportRowXML[0]
				};
			}

			// The new section is appended without a check, so a code may occur twice, and lookups
			// then see the first.
			_reportSectionXML = _reportSectionXML.Add(newreportRowXML);
		}

		public void RemoveByCode(ulong code) {
			var reportSectionToRemove = _reportSectionXML.FirstOrDefault(s => s.Code == code);
			_reportSectionXML = _reportSectionXML.Remove(reportSectionToRemove);
		}

		public bool HasChanges {
			get {
			  // An empty array yields false.
			  return _reportSectionXML.Any(i => i.HasChanges);
			}
		}

	}
}
