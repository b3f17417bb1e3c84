/*
 * Wraps one ReportColXML so that reading or setting the cell's code or value goes straight to that
 * object, and each set raises PropertyChanged for the changed property. HasChanges is read from
 * the wrapped object and is not tracked here.
 */
using LANBEREL.Utility.Extensions;
using System.ComponentModel;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport {
	public class ReportCell : IReportCell, INotifyPropertyChanged {
		private ReportColXML _reportColXML;

		public ReportCell(ReportColXML reportColXML) {
			this._reportColXML = reportColXML;    
		}

		public string Code {
			get { return _reportColXML.Code; }
			set {
				_reportColXML.Code = value;
				OnPropertyChanged("Code");
			}
		}

		public string Value {
			get { return _reportColXML.Value; }
			set {
				_reportColXML.Value = value;
				OnPropertyChanged("Value");
			}
		}

		public bool HasChanges {
		  get {
            return _reportColXML.HasChanges;
		  }
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name) {
			// The handler is copied to a local first, so a subscriber removed between the null
			// check and the call cannot cause a call on null.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

	}
}
