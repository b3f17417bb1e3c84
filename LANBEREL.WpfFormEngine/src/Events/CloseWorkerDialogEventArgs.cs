/*
 * Event arguments carrying the worker list given to the constructor; the reference is stored as
 * passed and stays replaceable through the setter.
 */
using System;
using System.Collections.Generic;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.OrgStructureInteraction.Entities;

namespace LANBEREL.WpfFormEngine.Events {
	public class CloseWorkerDialogEventArgs : EventArgs {
		public CloseWorkerDialogEventArgs(IList<IShortWorkerInfo> selectedWorkers) {
			SelectedWorkers = selectedWorkers;
		}
		public IList<IShortWorkerInfo> SelectedWorkers {
			get;
			set;
		}
	}
}
