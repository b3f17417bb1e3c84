/*
 * Wraps an IConnection so a view can edit it. Each setter writes straight through to the wrapped
 * connection, or to its company codes. It then marks the adapter as edited and raises change
 * notification so bindings refresh.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Edo.Module.Views
{
	public class ConnectionAdapter : PropertyChangedObject
	{
		private readonly IConnection _connection;
		public ConnectionAdapter(IConnection connection)
		{
			_connection = connection;
		}
		public string ResponsibleFirstName
		{
			get
			{
				return _connection.ResponsibleFirstName;
			}
			set
			{
				// IsEdited is set before the value is written and stays true until a caller clears
				// it. It raises no change notification itself.
				IsEdited = true;
				_connection.ResponsibleFirstName = value;
				RaisePropertyChanged(() => ResponsibleFirstName);
			}
		}
		public string ResponsibleLastName
		{
			get
			{
				return _connection.ResponsibleLastName;
			}
			set
			{
				IsEdited = true;
				_connection.ResponsibleLastName = value;
				RaisePropertyChanged(() => ResponsibleLastName);
			}
		}
		public string ResponsiblePatronymic
		{
			get
			{
				return _connection.ResponsiblePatronymic;
			}
			set
			{
				IsEdited = true;
				_connection.ResponsiblePatronymic = value;
				RaisePropertyChanged(() => ResponsiblePatronymic);
			}
		}
		public string MainKpp
		{
			get
			{
				// Both the getter and the setter require the wrapped connection's Company and
				// Codes to be non-null.
				return _connection.Company.Codes.MainKpp;
			}
			set
			{
				IsEdited = true;
				_connection.Company.Codes.MainKpp = value;
				RaisePropertyChanged(() => MainKpp);
			}
		}
		public IConnection AdaptedItem => _connection;
		public bool IsEdited { get; set; }
	}
}
