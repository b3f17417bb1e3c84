/*
 * Presents the Cells array of one ReportRowXML as a collection of cells keyed by code. Each lookup
 * and each enumeration builds fresh ReportCell wrappers over the stored objects, so edits through
 * a wrapper land in the row. Events raised by one wrapper are not seen by holders of another
 * wrapper. Additions go through the Add extension, and its result is assigned back to the row's
 * Cells.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Extensions;
using System.ComponentModel;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport {
	public class ReportCells : IReportCells, INotifyPropertyChanged {
		private ReportRowXML _reportRowXML;

		public ReportCells(ReportRowXML reportRowXML) {
			this._reportRowXML = reportRowXML;
		}

		public IReportCell this[string code] {
			get {
				// Only the first cell with a matching code is used, and null is returned when none
				// matches.
				var reportCellXML = _reportRowXML.Cells.FirstOrDefault(c => c.Code == code);

                if (reportCellXML.IsNull()) return null;

				return new ReportCell(reportCellXML);
			}
			set {
				var reportCellXML = _reportRowXML.Cells.FirstOrDefault(c => c.Code == code);
                // An unknown code creates a new cell preset to "0" and appends it before the value
                // is written, so a set on a missing code adds the cell.
                if (reportCellXML.IsNull()) {
					reportCellXML = new ReportColXML { Code = code, Value = "0" };
					_reportRowXML.Cells = _reportRowXML.Cells.Add(reportCellXML);
				}

				// Only the value is copied from the given cell; its own code is ignored and the
				// indexer's code is kept.
				reportCellXML.Value = value.Value;
				OnPropertyChanged("ReportCells");
			}
		}

		public IEnumerator<IReportCell> GetEnumerator() {
			return _reportRowXML.Cells.Select((c) => new ReportCell(c)).Cast<IReportCell>().GetEnumerator();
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

		public void AddCell(string code, double value) {
			var newreportCellXML = new ReportColXML {
				Code = code,
				Value = value.ToString()
			};

			// The double becomes text through ToString, which follows the current culture, so 1.5
			// may be stored as "1,5".
			_reportRowXML.Cells = _reportRowXML.Cells.Add(newreportCellXML);

		}

		/// <summary>
		/// value defaults to null, so a cell added with only a code has no value.
		/// </summary>
		public void AddCell(string code, string value = null) {
			var newreportCellXML = new ReportColXML {
				Code = code,
				Value = value
			};

			_reportRowXML.Cells = _reportRowXML.Cells.Add(newreportCellXML);

		}

		public void RemoveByCode(string code) {
			// Only the first cell found with this code is targeted.
			var cellToRemove = _reportRowXML.Cells.FirstOrDefault(c => c.Code == code);
			_reportRowXML.Cells = _reportRowXML.Cells.Remove(cellToRemove);
		}
	}
}
