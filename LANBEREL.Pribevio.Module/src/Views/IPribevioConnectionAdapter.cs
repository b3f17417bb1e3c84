/*
 * Editable, validating wrapper around a connection: registration number and email are settable,
 * IDataErrorInfo and the errors info interface report validation, and further members track
 * modification, disabled state, check status, registration and CanSedoRequest.
 */
using System.ComponentModel;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
	public interface IPribevioConnectionAdapter : INotifyPropertyChanged, IViewModelErrorsInfo, IDataErrorInfo
	{
		string ConectionRegNumber { get; set; }
		string ConnectionEmail { get; set; }
		bool IsEmptyCreated { get; }
		bool IsModified { get; }
		IConnection AdaptedItem { get;  }
		bool IsDisabled { get; set; }
		CheckConnectionStatusEnum ConnectionStatus { get; set; }
		string AdditionalRegistrationMessage { get; set; }
	    bool ConnectionRegistered { get; set; }

	    bool CanSedoRequest { get; set; }
	}
}
