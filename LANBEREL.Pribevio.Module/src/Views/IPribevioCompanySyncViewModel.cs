/*
 * Busy-aware sync view model exposing connection sync adapters, a flag for showing sync info and a
 * settable info dialog request.
 */
using System.Collections.Generic;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
	public interface IPribevioCompanySyncViewModel: IDelayBusyViewModel
	{
	    UserDialogRequest InfoDialog { get; set; }
		bool IsShowSyncInfo { get; }
		IEnumerable<ConnectionSyncAdapter> Connections { get; }
	}
}
