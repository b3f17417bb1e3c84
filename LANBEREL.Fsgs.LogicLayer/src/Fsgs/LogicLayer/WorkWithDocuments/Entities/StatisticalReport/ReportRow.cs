/*
 * Wraps one ReportRowXML and forwards its numeric code and the three strings S1 to S3 to the
 * wrapped object, raising PropertyChanged on each set. The cell collection is built lazily over
 * the same row object and cached. RowSource exposes the wrapped row so that collections can find
 * it again, as ReportRows.Remove does.
 */
using LANBEREL.Utility.Extensions;
using System.ComponentModel;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport {
	public class ReportRow : IReportRow, INotifyPropertyChanged {
		IReportCells _reportCells;
		private ReportRowXML _reportRowXML;

		public ReportRow(ReportRowXML reportRowXML) {
			this._reportRowXML = reportRowXML;
		}

		public ulong Code {
			get { return _reportRowXML.Code; }
			set {
				_reportRowXML.Code = value;
				OnPropertyChanged("Code");
			}
		}

		public string S1 {
			get { return _reportRowXML.S1; }
			set {
				_reportRowXML.S1 = value;
				OnPropertyChanged("S1");
			}
		}

		public string S2 {
			get { return _reportRowXML.S2; }
			set {
				_reportRowXML.S2 = value;
				OnPropertyChanged("S2");
			}
		}

		public string S3 {
			get { return _reportRowXML.S3; }
			set {
				_reportRowXML.S3 = value;
				OnPropertyChanged("S3");
			}
		}

		public IReportCells Cells {
			// The first read builds a ReportCells over the wrapped row and keeps it, so later
			// reads on this wrapper return the same instance.
			get {
				if (_reportCells.IsNull())
					_reportCells = new ReportCells(_reportRowXML);

				return _reportCells;
			}
			// Setting replaces only the cached wrapper; the row's cell array is not changed here.
			set {
				_reportCells = value;
				OnPropertyChanged("Cells");
			}
		}

		public ReportRowXML RowSource { get { return _reportRowXML; } }

		public bool HasChanges {
			get {
				return _reportRowXML.HasChanges;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name) {
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
